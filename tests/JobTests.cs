// One short test for each job in the game's job list, played through the example's scenes.
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests {

	[Fact]
	public void title_goes_to_the_menu_on_fire_or_after_its_delay()
	{
		play.load("title");
		Assert.Contains("scene menu", play.run("wait 0.1", "press Fire2"));
		// Reloading starts the title afresh, so this half times the delay alone: no menu by 9.9 s,
		// the menu by 10.1 s, which puts the limit between them.
		play.load("title");
		Assert.DoesNotContain("scene menu", play.run("wait 9.9"));
		Assert.Contains("scene menu", play.run("wait 0.2"));
	}

	[Fact]
	public void main_menu_moves_the_pointer_slides_the_panels_and_quits()
	{
		play.load("menu");
		menupointer mp = play.get<menupointer>();
		// The axis goes back to 0 between steps, as a released stick would; the pointer is
		// expected at 4 after one step up and at 1 after the two steps down below.
		play.run("wait 0.2", "axis Vertical 1", "wait 0.1", "axis Vertical 0", "wait 0.1");
		Assert.Equal(4, mp.curpos);
		play.run("axis Vertical -1", "wait 0.1", "axis Vertical 0", "wait 0.1", "axis Vertical -1", "wait 0.1", "axis Vertical 0");
		Assert.Equal(1, mp.curpos);
		Transform menu = play.get<menumanager>().transform;
		// Each wait lets a slide finish before the root's height is read: 480 after options, 0
		// after the back button, and -480 after the last Fire1.
		play.run("press Fire1", "wait 0.5", "click options", "wait 0.6");
		Assert.Equal(480, menu.position.y);
		play.run("click scoresback", "wait 1.1");
		Assert.Equal(0, menu.position.y);
		play.run("click options", "wait 1.2", "click optionsback", "wait 1.2", "press Fire1", "wait 1.1");
		Assert.Equal(-480, menu.position.y);
		Assert.Contains("scene selship", play.run("click play"));
		// bgmenu is expected to outlive the change to ship select, while the level select test
		// expects it gone once a stage loads.
		Assert.NotNull(play.get<bgmenu>());
		play.load("menu");
		Assert.Contains("quit", play.run("wait 0.1", "press Pause"));
		play.load("menu");
		Assert.Contains("quit", play.run("wait 0.1", "click exit"));
	}

	[Fact]
	public void sound_button_mutes_the_menu_the_level_and_its_effects()
	{
		play.load("menu");
		play.run("wait 0.2", "click sound");
		Assert.True(play.get<menumanager>().bgmz.mute);
		Assert.Equal(1, PlayerPrefs.GetInt("vol"));
		Assert.Equal("sound off", play.text("sound"));
		play.run("click play", "click alpha", "click normal", "click stage3");
		Assert.True(play.get<manager>().GetComponent<AudioSource>().mute);
		// Sounds logged so far are dropped, so the 8 s wait shows only what plays while muted;
		// after unmuting, 4 s must log at least one.
		Engine.sounds.Clear();
		play.run("wait 8");
		Assert.Empty(Engine.sounds);
		play.run("press Pause", "click sound", "click resume");
		Assert.Equal(0, PlayerPrefs.GetInt("vol"));
		Assert.False(play.get<manager>().GetComponent<AudioSource>().mute);
		play.run("wait 4");
		Assert.NotEmpty(Engine.sounds);
	}

	[Fact]
	public void speed_slider_stores_the_speed_that_the_ship_flies_at()
	{
		play.load("menu");
		play.run("wait 0.1", "axis Horizontal -1", "wait 0.5", "axis Horizontal 0");
		// Half a second of left input is expected to bring mov to 284 - 30 * 4 = 164.
		Assert.Equal(284 - 30 * 4, PlayerPrefs.GetFloat("mov"), 2);
		play.run("drag slider 500 300");
		// Dragging to x 500 should store 200 + 100 * 16/9 * 600/800 ≈ 200 + 133.33 = 333.33, a
		// value that depends on the 800 by 600 screen the camera test restores.
		Assert.Equal(200 + 100 * 16 / 9f * 600 / 800, PlayerPrefs.GetFloat("mov"), 2);
		play.run("click play", "click alpha", "click normal", "click stage1", "axis Horizontal 1", "wait 1", "axis Horizontal 0");
		// One second of full right input is then expected to carry the ship to an x equal to the
		// stored mov, within 1.
		Assert.Equal(PlayerPrefs.GetFloat("mov"), GameObject.FindGameObjectWithTag("Player").transform.position.x, 1);
	}

	[Fact]
	public void credits_link_lights_up_and_opens_its_address()
	{
		play.load("menu");
		btn_hover link = play.get<btn_hover>();
		Assert.Contains("open https://example.com/", play.run("wait 0.1", "click link"));
		Assert.Equal(link.sprhover, link.GetComponent<SpriteRenderer>().sprite);
		play.run("click creditsback");
		Assert.Equal(link.sprnohover, link.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void ship_select_stores_the_ship()
	{
		play.load("selship");
		Assert.Contains("scene seldiff", play.run("click beta"));
		Assert.Equal("beta", PlayerPrefs.GetString("ship"));
	}

	[Fact]
	public void difficulty_sets_the_multiplier_and_shield()
	{
		play.load("seldiff");
		// One step up from the starting item, then Fire1, picks the entry that stores multi 4 and
		// pshield 10; the loop checks the clicked easy and normal entries the same way.
		Assert.Contains("scene selevel", play.run("wait 0.1", "axis Vertical 1", "wait 0.1", "axis Vertical 0", "press Fire1"));
		Assert.Equal(4, PlayerPrefs.GetFloat("multi"));
		Assert.Equal(10, PlayerPrefs.GetFloat("pshield"));
		foreach(var (item, multi, shield) in new[] { ("easy", 0.5f, 200f), ("normal", 1f, 100f) })
		{
			play.load("seldiff");
			play.run("click " + item);
			Assert.Equal(multi, PlayerPrefs.GetFloat("multi"));
			Assert.Equal(shield, PlayerPrefs.GetFloat("pshield"));
		}
	}

	[Fact]
	public void level_select_starts_a_clean_run_and_keeps_the_bonus_locked()
	{
		play.load("menu");
		play.run("click play", "click alpha", "click easy");
		PlayerPrefs.SetInt("score", 500);
		PlayerPrefs.SetInt("pbom", 3);
		Assert.DoesNotContain("scene", play.run("wait 0.1", "click bonus"));
		Assert.Equal(0.5f, play.get<levelsel>().texbonus.color.a);
		// The stage gets OnMouseDown directly, so the loading text can be read before the scene
		// loads within the next 0.1 s.
		Engine.SendMouse(Engine.Find("stage2"), "OnMouseDown");
		Assert.Equal("loading", play.text("loading"));
		Assert.Contains("scene level2", play.run("wait 0.1"));
		Assert.Equal(0, PlayerPrefs.GetInt("score") + PlayerPrefs.GetInt("pbom"));
		Assert.Equal("lvl-2", PlayerPrefs.GetString("startlevel"));
		Assert.Null(play.get<bgmenu>());
		PlayerPrefs.SetInt("bonus", 1);
		// Only the stored bonus of 1 differs from the locked case above, and now the same click
		// loads level4.
		play.load("selevel", false);
		Assert.Contains("scene level4", play.run("wait 0.1", "click bonus"));
	}

	[Fact]
	public void only_the_chosen_ship_flies_and_fire1_slows_it_into_focus()
	{
		play.reset();
		PlayerPrefs.SetString("ship", "beta");
		play.load("level1", false);
		GameObject ship = GameObject.FindGameObjectWithTag("Player");
		Assert.Equal("beta", ship.name);
		Assert.Equal(1, play.count("Player"));
		play.run("axis Horizontal 1", "wait 1");
		Assert.Equal(284, ship.transform.position.x, 1);
		play.run("hold Fire1", "wait 1");
		// The next second with Fire1 held adds only 142 to 145, about half of 284, and sets
		// infocus.
		Assert.InRange(ship.transform.position.x, 284 + 142, 284 + 145);
		Assert.True(ship.GetComponent<playershoot>().infocus);
		play.run("wait 3");
		// Three more seconds would overshoot 300 * 16/9 ≈ 533.3, the right edge of a 16:9 view
		// with half height 300 as in the camera test, so the ship is expected to stop there.
		Assert.Equal(300 * 16 / 9f, ship.transform.position.x, 1);
		play.run("axis Horizontal -1", "wait 0.5");
		Assert.True(ship.transform.position.x < 300 * 16 / 9f - 20);
	}

	[Fact]
	public void ship_fires_the_level_pattern_and_its_bullets_return_to_the_pool()
	{
		play.load("level3");
		System.Collections.Generic.HashSet<b1> seen = new System.Collections.Generic.HashSet<b1>();
		for(int i = 0; i < 30; i++)
		{
			play.run("wait 0.1");
			// The set keeps distinct objects, so one taken back from the pool and fired again is
			// counted once; 20 to 40 are expected over the 30 samples.
			seen.UnionWith(Engine.Active<b1>().Where(b => b.gameObject.name == "bullet(Clone)"));
		}
		Assert.Equal(4, play.get<playershoot>().jml);
		Assert.InRange(seen.Count, 20, 40);
		Assert.Contains(Engine.Active<b1>(), b => b.gameObject.name == "missile(Clone)");
		play.reset();
		PlayerPrefs.SetString("ship", "beta");
		play.load("level1", false);
		Assert.True(play.until(() => play.get<playershoot>().curangle != 90, 5));
	}

	[Fact]
	public void skills_cost_bombs_and_wait_for_their_cooldown()
	{
		play.reset();
		PlayerPrefs.SetInt("pbom", 3);
		play.load("level1", false);
		// The component is fetched only when the first 0.1 s logs nothing; otherwise ply stays
		// null.
		playershoot ply = play.run("wait 0.1") == "" ? play.get<playershoot>() : null;
		Assert.Equal("OK", play.text("skillstate2"));
		play.run("press Fire2");
		Assert.NotNull(Engine.Find("launcher(Clone)"));
		play.run("wait 0.5", "press Fire2");
		// Two Fire2 presses 0.5 s apart leave 2 of the 3 bombs, while skillcost2 shows 3 and
		// skillstate2 reads NO.
		Assert.Equal(2, ply.jmlbomb);
		// Parsing with the invariant culture reads a point decimal the same under any locale; a
		// wait of 2 to 3 is expected.
		Assert.InRange(float.Parse(play.text("skillstate0"), System.Globalization.CultureInfo.InvariantCulture), 2, 3);
		Assert.Equal("NO", play.text("skillstate2"));
		Assert.Equal("3", play.text("skillcost2"));
		play.run("press Fire3", "wait 0.2");
		// Fire3 uses the last 2 bombs, and its laser is parented to the ship, so it moves with it.
		Assert.Equal(ply.transform, Engine.Find("laser(Clone)").transform.parent);
		Assert.Equal(0, ply.jmlbomb);
		play.run("hold Fire1", "wait 0.1");
		Assert.Equal("focus", Engine.Find("firemode").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void bomb_turns_enemy_bullets_into_coins_that_score()
	{
		play.reset();
		PlayerPrefs.SetInt("pbom", 1);
		play.load("level1", false);
		// More than 3 enemy bullets are awaited so the bomb has several to turn; each becomes one
		// coin.
		Assert.True(play.until(() => play.count("enbull") > 3, 15));
		int n = play.count("enbull");
		play.run("click bomb");
		Assert.Equal(n, play.count("coin"));
		Assert.Equal(": 0", play.text("bombs"));
		int score = manager.score;
		Assert.True(play.until(() => play.count("coin") == 0, 3));
		// Collecting every coin within 3 s adds at least 5 points per coin, e.g. 20 or more for 4
		// coins.
		Assert.True(manager.score >= score + 5 * n);
	}

	[Fact]
	public void waves_bring_enemies_that_run_their_scripts_follow_paths_and_shoot()
	{
		play.load("level1");
		Assert.True(play.until(() => play.count("en") > 0, 3));
		Transform zako = Engine.Find("zako(Clone)").transform;
		float y = zako.position.y;
		play.run("wait 0.5");
		Assert.True(zako.position.y < y);
		Assert.True(play.until(() => play.count("enbull") > 0, 5));
		Assert.True(play.until(() => Engine.Find("drone(Clone)") != null, 10));
		Transform drone = Engine.Find("drone(Clone)").transform;
		play.run("wait 0.5");
		Assert.NotEqual(0, drone.eulerAngles.z);
	}

	[Fact]
	public void bonus_level_deals_shuffled_waves_then_its_boss()
	{
		play.load("level4");
		spnmgr_r r = play.get<spnmgr_r>();
		play.run("wait 0.1");
		// Only the first field of each dealt entry is compared; the boss entry b sits at index 5,
		// which is where curpos is expected when the boss appears.
		Assert.Equal(new[] { "p", "m", "p", "m", "2", "b", "2" }, r.seq.Select(s => s.Split(',')[0]));
		Assert.True(play.until(() => Engine.Find("boss(Clone)") != null, 30));
		Assert.Equal(5, r.curpos);
	}

	[Fact]
	public void hit_enemies_flash_lose_hp_explode_and_score()
	{
		play.load("level1");
		Assert.True(play.until(() => Engine.Active<enHP>().Any(e => e.hp < e.lives), 5));
		Assert.Contains(Engine.Active<SpriteRenderer>(), r => r.color.g == 0.65f);
		Assert.True(play.until(() => manager.score > 0, 5));
		Assert.Equal(14, manager.score);
		Assert.NotNull(Engine.Find("explosion(Clone)"));
	}

	[Fact]
	public void boss_gets_a_bar_clears_bullets_when_it_dies_and_holds_the_waves()
	{
		play.load("level1");
		spawn_mgr sm = play.get<spawn_mgr>();
		Assert.True(play.until(() => Engine.Find("boss(Clone)") != null, 20));
		enHP boss = Engine.Find("boss(Clone)").GetComponent<enHP>();
		Assert.True(play.until(() => sm.inboss && play.count("enbull") > 0, 5));
		// The bar's x scale is the boss's hp share, e.g. 30 of 40 hp gives 0.75.
		Assert.Equal((float)boss.hp / boss.lives, Engine.Find("bars").transform.localScale.x);
		// curpos holds at 3 while the boss lives and moves to 4 within 0.3 s of mati, by which
		// time enemy bullets and the hp bar are gone.
		Assert.Equal(3, sm.curpos);
		boss.mati();
		play.run("wait 0.3");
		Assert.Equal(0, play.count("enbull"));
		Assert.Null(Engine.Find("hpbar(Clone)"));
		Assert.Equal(4, sm.curpos);
	}

	[Fact]
	public void ship_hits_cost_shield_and_the_last_one_ends_the_run()
	{
		play.reset();
		PlayerPrefs.SetFloat("pshield", 20);
		PlayerPrefs.SetString("startlevel", "lvl-1");
		play.load("level1", false);
		GameObject ship = GameObject.FindGameObjectWithTag("Player");
		manager m = play.get<manager>();
		Assert.True(play.until(() => play.count("en") > 0, 3));
		m.combo = 3;
		ship.transform.position = GameObject.FindGameObjectWithTag("en").transform.position;
		play.run("wait 0.02");
		// Starting from 20, one contact reads 10% and the second 0%, so each hit costs 10 here;
		// the hit also sets timeScale 0.2 and half alpha on the ship.
		Assert.Equal("10%", play.text("shield"));
		Assert.Equal(0.2f, Time.timeScale);
		Assert.Equal(0.5f, ship.GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(0, m.combo);
		Assert.True(play.until(() => ship.GetComponent<playershield>().cantouch && play.count("en") > 0, 5));
		ship.transform.position = GameObject.FindGameObjectWithTag("en").transform.position;
		play.run("wait 0.02");
		Assert.Equal("0%", play.text("shield"));
		Assert.Equal("game over", play.text("gameover(Clone)"));
		Assert.Contains("scene menu", play.run("wait 3"));
		// A run begun at lvl-1 leads to name entry in the menu; the same game over in a run begun
		// at lvl-2 does not.
		Assert.NotNull(Engine.Find("insertname"));
		play.reset();
		PlayerPrefs.SetString("startlevel", "lvl-2");
		play.load("level2", false);
		play.run("wait 0.1");
		play.get<manager>().gameover();
		Assert.Contains("scene menu", play.run("wait 3"));
		Assert.Null(Engine.Find("insertname"));
	}

	[Fact]
	public void clearing_a_stage_carries_the_run_on_and_unlocks_the_bonus()
	{
		play.load("level1");
		Assert.True(play.until(() => Application.loadedLevelName == "level2", 40));
		play.run("wait 0.02");
		Assert.True(manager.score > 0);
		Assert.Equal(PlayerPrefs.GetInt("score"), manager.score);
		Assert.Equal(PlayerPrefs.GetFloat("pshield"), play.get<playershield>().spoin);
		play.reset();
		PlayerPrefs.SetString("startlevel", "lvl-1");
		play.load("level3", false);
		Assert.True(play.until(() => Engine.Find("clear(Clone)") != null, 40));
		// Clearing level3 is expected to set bonus to 1 and return to the menu with its root at y
		// 480.
		Assert.Equal(1, PlayerPrefs.GetInt("bonus"));
		Assert.Contains("scene menu", play.run("wait 3"));
		Assert.Equal(480, play.get<menumanager>().transform.position.y);
	}

	[Fact]
	public void pause_stops_time_and_retry_restarts_with_the_entry_score()
	{
		play.reset();
		PlayerPrefs.SetInt("score", 100);
		play.load("level1", false);
		Assert.True(play.until(() => manager.score > 100, 5));
		play.run("press Pause");
		string time = play.text("time");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Engine.Find("resume"));
		Assert.NotNull(Engine.Find("sound"));
		play.run("wait 2", "press Pause");
		Assert.Equal(time, play.text("time"));
		Assert.Null(Engine.Find("retry"));
		Assert.Contains("scene level1", play.run("click pause", "click retry"));
		// Retry is expected to restore 100, the score stored before the level began, not the
		// higher one reached.
		Assert.Equal(100, manager.score);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void hud_shows_score_time_combo_shield_and_bombs()
	{
		play.reset();
		PlayerPrefs.SetFloat("waktu", 125);
		PlayerPrefs.SetInt("pbom", 2);
		play.load("level1", false);
		play.run("wait 0.02");
		play.get<manager>().addscore(10);
		play.get<manager>().addscore(10);
		play.run("wait 0.02");
		// Points are 10 times the combo: 10 at combo 1 plus 20 at combo 2 gives 30, padded to six
		// digits.
		Assert.Equal("000030", play.text("score"));
		// waktu 125 shows as 02:05, since 125 = 2 * 60 + 5.
		Assert.Equal("02:05", play.text("time"));
		Assert.Equal("2x", play.text("combo"));
		Assert.Equal("+30", play.text("comboscore"));
		Assert.Equal("100%", play.text("shield"));
		Assert.Equal(": 2", play.text("bombs"));
	}

	[Fact]
	public void high_score_table_is_seeded_once_and_kept()
	{
		play.load("menu");
		play.run("wait 0.02");
		// A fresh table holds five seeded rows of ZZZ, 1000, L-1 and 05:00; a second load must not
		// add five more.
		Assert.Equal("name\nZZZ\nZZZ\nZZZ\nZZZ\nZZZ\n", play.text("names"));
		Assert.Equal("score\n01000\n01000\n01000\n01000\n01000\n", play.text("points"));
		Assert.Equal("lvl\nL-1\nL-1\nL-1\nL-1\nL-1\n", play.text("levels"));
		Assert.Equal("time\n05:00\n05:00\n05:00\n05:00\n05:00\n", play.text("times"));
		play.load("menu", false);
		play.run("wait 0.02");
		Assert.Equal(5, HighScoreManager._instance.GetHighScore().Count);
	}

	[Fact]
	public void name_entry_by_stick_saves_the_run_and_refreshes_the_table()
	{
		play.reset();
		menumanager.inhiscore = true;
		manager.score = 5000;
		manager.level = "L-2";
		manager.waktu = 65;
		play.load("menu", false);
		play.run("wait 0.1", "axis Vertical -1", "wait 0.02", "axis Vertical 0");
		Assert.Equal("B", play.text("entry").Substring(0, 1));
		// These five presses, one of them Fire2, are expected to save BBB with 5000 on top and
		// close the entry.
		play.run("press Fire1", "press Fire2", "press Fire1", "press Fire1", "press Fire1");
		Assert.StartsWith("name\nBBB\n", play.text("names"));
		Assert.StartsWith("score\n05000\n", play.text("points"));
		Assert.Null(Engine.Find("insertname"));
		Assert.True(play.get<menupointer>().canmove);
		menumanager.inhiscore = true;
		manager.score = 4000;
		play.load("menu", false);
		play.run("wait 0.1", "click ok");
		Assert.StartsWith("name\nBBB\nA\n", play.text("names"));
		menumanager.inhiscore = true;
		manager.score = 4500;
		play.load("menu", false);
		play.run("wait 0.1", "click keyC", "click keyA", "click erase", "click ok");
		// 4500 falls between 5000 and 4000, so CA takes the second row.
		Assert.StartsWith("name\nBBB\nCA\n", play.text("names"));
	}

	[Fact]
	public void typed_name_entry_takes_three_characters_backspace_and_return()
	{
		play.reset();
		menumanager.inhiscore = true;
		manager.score = 5000;
		play.load("menu", false);
		// abcd is cut to abc, the escaped backspace removes c, and x with the escaped return
		// completes abx and closes the field.
		play.run("wait 0.1", "type abcd", "type \\b", "type x\\n");
		Assert.Equal("abx", HighScoreManager._instance.GetHighScore()[0].name);
		Assert.Null(Engine.Find("textfield"));
		menumanager.inhiscore = true;
		manager.score = 10;
		play.load("menu", false);
		play.run("wait 0.1");
		Assert.Null(Engine.Find("textfield"));
	}

	[Fact]
	public void clouds_drift_down_with_a_fast_burst_at_the_start()
	{
		play.load("level1");
		play.run("wait 0.02");
		Assert.Equal(600, awan_s.speed);
		Assert.Equal(11, Engine.Active<awan_s>().Count);
		play.run("wait 4.5");
		Assert.Equal(300, awan_s.speed);
		// The starting 600 falls to 300 by 4.5 s and one of the 11 clouds is gone; all stay within
		// 306 of the middle, just past the 300 half height.
		Assert.Equal(10, Engine.Active<awan_s>().Count);
		Assert.All(Engine.Active<awan_s>(), a => Assert.InRange(a.transform.position.y, -306, 306));
	}

	[Fact]
	public void camera_fits_the_view_to_16_9_with_bars()
	{
		play.load("menu");
		play.run("wait 0.02");
		Camera cam = Camera.main;
		Assert.Equal(300, cam.orthographicSize);
		// On 800 by 600 (4:3) the 16:9 view fills the width, so its height is (4/3) / (16/9) =
		// 0.75 of the screen with 0.125 bars above and below.
		Assert.Equal(0.75f, cam.rect.height, 3);
		Assert.Equal(0.125f, cam.rect.y, 3);
		try
		{
			Engine.SetScreen(2400, 900);
			play.run("wait 0.02");
			Assert.Equal(1, cam.rect.height);
			// On 2400 by 900 (8:3) the view fills the height and its width is (16/9) / (8/3) ≈
			// 0.667.
			Assert.Equal(16 / 9f / (2400 / 900f), cam.rect.width, 3);
		}
		finally
		{
			// Other tests, such as the slider's 600/800 term, rely on 800 by 600, so the size is
			// restored even when a check fails.
			Engine.SetScreen(800, 600);
		}
	}
}
