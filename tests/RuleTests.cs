// The rules and branches that the jobs rest on, in a level whose own waves and ship's guns are held still.
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests {

	static GameObject holder;

	/// <summary>
	/// Resets, runs the optional prefs step before the level loads so the level starts with them,
	/// then turns off the waves object and calls ded on the ship's playershoot, leaving only what
	/// each test spawns.
	/// </summary>
	static void calm(System.Action prefs = null)
	{
		play.reset();
		if(prefs != null)
		{
			prefs();
		}
		play.load("level1", false);
		Engine.Find("waves").SetActive(false);
		play.get<playershoot>().ded();
	}

	// Prefabs wait under an inactive object, as in the scenes.
	static GameObject prefab(string name, string tag = "Untagged")
	{
		if(holder == null)
		{
			holder = new GameObject("testprefabs");
			holder.SetActive(false);
		}
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.parent = holder.transform;
		return g;
	}

	/// <summary>
	/// An en-tagged prefab with 10 lives, a boom prefab for explod and an enemyai_z running the
	/// given lines with cango set.
	/// </summary>
	static GameObject robot(params string[] seq)
	{
		GameObject g = prefab("robot", "en");
		g.AddComponent<enHP>().lives = 10;
		g.GetComponent<enHP>().explod = prefab("boom");
		enemyai_z ai = g.AddComponent<enemyai_z>();
		ai.cango = true;
		ai.seq = seq.ToList();
		return g;
	}

	static GameObject spawn(GameObject prefab, float x, float y)
	{
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
	}

	static bool near(Transform t, float x, float y)
	{
		return Vector3.Distance(t.position, new Vector3(x, y, 0)) < 0.5f;
	}

	static int alive(string name)
	{
		return Engine.Active<Transform>().Count(t => t.gameObject.name == name);
	}

	[Fact]
	public void enemy_scripts_move_and_turn_absolutely_relatively_toward_the_player_and_end()
	{
		calm();
		// From (-300, 0): f goes to (100, 0), t moves by (0, -50), ma goes 100 along angle 0 to
		// (200, -50), r turns to 90, ma,c goes 100 along that 90 to (200, 50), p,p goes to the
		// player at (0, -200), and r,p from (-300, 0) faces it at atan2(-200, 300) ≈ -33.7
		// degrees.
		Transform t = spawn(robot("m,100,0,f,0.3,1", "m,0,-50,t,0.3,1", "ma,0,100,0.3,1", "r,90,0.2,1", "ma,c,100,0.3,1",
			"m,p,p,f,0.3,1", "m,-300,0,f,0.1,0.2", "r,p,0.2,1", "end"), -300, 0).transform;
		Assert.True(play.until(() => near(t, 100, 0), 1));
		Assert.True(play.until(() => near(t, 100, -50), 1.2f));
		Assert.True(play.until(() => near(t, 200, -50), 1.2f));
		Assert.True(play.until(() => t.eulerAngles.z > 89.9f, 1.2f));
		Assert.True(play.until(() => near(t, 200, 50), 1.2f));
		Assert.True(play.until(() => near(t, 0, -200), 1.2f));
		Assert.True(play.until(() => near(t, -300, 0), 1.5f));
		Assert.True(play.until(() => Mathf.Abs(Mathf.DeltaAngle(t.eulerAngles.z, Mathf.Atan2(-200, 300) * Mathf.Rad2Deg)) < 0.5f, 1));
		Assert.True(play.until(() => t == null, 1.5f));
		// Auto-turn keeps one turn tween toward the player, not one more each frame.
		t = spawn(robot("r,pa,0.2,0", "w,9"), 200, 100).transform;
		play.run("wait 1.5");
		// From (200, 100) the player at (0, -200) lies at atan2(-300, -200) ≈ -123.7 degrees.
		Assert.True(Mathf.Abs(Mathf.DeltaAngle(t.eulerAngles.z, Mathf.Atan2(-300, -200) * Mathf.Rad2Deg)) < 1);
		Assert.Single(Holoville.HOTween.HOTween.GetTweenersByTarget(t, false));
	}

	[Fact]
	public void enemy_scripts_branch_repeat_and_guard_hp()
	{
		calm();
		// The robot is expected to climb past 50 and settle at 60, ignore hits from then on
		// (hurt(9) leaves hp at 10), and be gone within 0.3 s once hp is set to 5, half its lives.
		enHP hp = spawn(robot("m,0,10,t,0.05,0.1", "if,0,>,y,50", "hp,f,0,0", "rpb,0.5,3,0.1", "rp,6,0", "m,500,0,f,0.1,0.2", "end"), 0, 0).GetComponent<enHP>();
		Assert.True(play.until(() => hp.transform.position.y > 50, 2));
		play.run("wait 1");
		Assert.Equal(60, hp.transform.position.y, 1);
		Assert.False(hp.canhurt);
		hp.hurt(9);
		Assert.Equal(10, hp.hp);
		hp.hp = 5;
		play.run("wait 0.3");
		Assert.True(hp == null);
	}

	[Fact]
	public void enemy_scripts_switch_guns_and_spawn()
	{
		calm();
		GameObject r = robot("g,0.1,-1,0.5", "g,-1,0,0.5", "spwn,0,0.5", "w,5");
		r.GetComponent<enemyai_z>().spwn = new[] { prefab("child") };
		r.GetComponent<enemyai_z>().gunz = new GameObject[2];
		for(int i = 0; i < 2; i++)
		{
			GameObject g = prefab("gun" + i);
			g.transform.parent = r.transform;
			g.AddComponent<enGun1>().bull = prefab("pellet" + i);
			g.GetComponent<enGun1>().jml = 1;
			g.GetComponent<enGun1>().shotdelay = 0.1f;
			r.GetComponent<enemyai_z>().gunz[i] = g;
		}
		spawn(r, -100, 0);
		// Both guns fire by 0.6 s; from 0.7 s to 1.1 s gun 0 adds no pellets while gun 1 passes
		// its count, and the spawn line adds one child between 1.1 s and 1.3 s.
		play.run("wait 0.6");
		Assert.True(alive("pellet0(Clone)") > 0 && alive("pellet1(Clone)") > 0);
		play.run("wait 0.1");
		int n = alive("pellet0(Clone)");
		play.run("wait 0.4");
		Assert.Equal(n, alive("pellet0(Clone)"));
		Assert.True(alive("pellet1(Clone)") > n);
		Assert.Equal(0, alive("child(Clone)"));
		play.run("wait 0.2");
		Assert.Equal(1, alive("child(Clone)"));
	}

	[Fact]
	public void enemy_scripts_pause_reverse_and_stop_their_path()
	{
		calm();
		GameObject r = robot("w,0.5", "ptwn,0.5,0.6", "rev,0.5", "stoptwn,1");
		enemyai_z ai = r.GetComponent<enemyai_z>();
		ai.mHop = r.AddComponent<Holoville.HOTween.Path.HOPath>();
		ai.mHop.points = new[] { new Vector3(200, 0, 0) };
		ai.speed = 100;
		Transform t = spawn(r, 0, 0).transform;
		// x is sampled in pairs: unchanged from 0.7 to 1.0 s while paused, falling from 1.6 to 1.8
		// s once reversed, unchanged from 2.3 to 2.8 s once stopped.
		play.run("wait 0.7");
		float x = t.position.x;
		play.run("wait 0.3");
		Assert.Equal(x, t.position.x);
		play.run("wait 0.6");
		x = t.position.x;
		play.run("wait 0.2");
		Assert.True(t.position.x < x);
		play.run("wait 0.5");
		x = t.position.x;
		play.run("wait 0.5");
		Assert.Equal(x, t.position.x);
		// An end midway along the path stops it, so the pooled enemy's next use runs its own path.
		r.GetComponent<enemyai_z>().seq = new System.Collections.Generic.List<string> { "w,0.5", "end" };
		r.CreatePool();
		t = r.Spawn(Vector3.zero).transform;
		play.run("wait 0.7");
		t.GetComponent<enemyai_z>().seq.RemoveAt(1);
		// The end line is removed from the live copy's list, and Spawn must hand back that same
		// pooled object.
		Assert.Same(t, r.Spawn(Vector3.zero).transform);
		play.run("wait 1.6");
		Assert.True(t.gameObject.activeSelf);
		// Run again, it stays active and is expected to put x at 147, to the nearest unit, 1.6 s
		// later.
		Assert.Equal(147, t.position.x, 0);
	}

	/// <summary>
	/// The caller sets fields on the b1 of an inactive enbull prefab before it is copied to (x, y)
	/// at angle.
	/// </summary>
	static b1 shot(float x, float y, float angle, System.Action<b1> set)
	{
		GameObject g = prefab("shot", "enbull");
		g.AddComponent<SpriteRenderer>();
		set(g.AddComponent<b1>());
		return ((GameObject)Object.Instantiate(g, new Vector3(x, y, 0), Quaternion.Euler(new Vector3(0, 0, angle)))).GetComponent<b1>();
	}

	[Fact]
	public void bullets_accelerate_resize_turn_and_animate()
	{
		calm();
		b1 b = shot(0, 0, 0, s => { s.accel = "100,400,1"; s.sizes = "2,1"; s.turnwait = 0.5f; s.turndelay = 0.25f; s.angturn = 90;
			s.sprs = new[] { new Sprite(), new Sprite() }; s.fps = 4; });
		Assert.Equal(100, b.speed);
		play.run("wait 0.5");
		// accel 100,400,1 gives 100 + 300 * 0.5 = 250 halfway through the second, and sizes 2,1
		// gives 1.5 at that point.
		Assert.Equal(250, b.speed, 0);
		Assert.Equal(1.5f, b.transform.localScale.x, 1);
		Assert.Equal(b.sprs[0], b.GetComponent<SpriteRenderer>().sprite);
		play.run("wait 0.3");
		Assert.Equal(b.sprs[1], b.GetComponent<SpriteRenderer>().sprite);
		play.run("wait 0.3");
		Assert.Equal(400, b.speed);
		// After 1.1 s the speed has reached 400 and the 90 degree turn after turnwait 0.5 has
		// finished.
		Assert.Equal(90, b.transform.eulerAngles.z, 1);
		b.gameObject.SetActive(false);
		// Deactivating puts the scale back to 1, so a reused copy starts its size change afresh.
		Assert.Equal(1, b.transform.localScale.x);
	}

	[Fact]
	public void the_scenes_squad_bullets_fly_faster_and_grow_and_its_homing_bullets_turn_to_the_ship()
	{
		calm();
		GameObject[] spawners = play.get<manager>().spawnmgr.spwnr;
		spawn(spawners[2].GetComponent<spawner>().enn, 0, 330);
		play.run("wait 0.1");
		b1 squadshot = Engine.Active<b1>().First(b => b.gameObject.name == "enaccel(Clone)");
		float speed = squadshot.speed;
		play.run("wait 1");
		// Within a second the enaccel shot must gain at least 150 speed, staying at or under 320,
		// and its scale reach 2.
		Assert.InRange(squadshot.speed, speed + 150, 320);
		Assert.Equal(2, squadshot.transform.localScale.x, 1);
		// The shot of the gun on child 1 of spawner 3's enemy, fired from (100, -250), must face
		// within 30 degrees of the ship a second later.
		b1 homer = spawn(spawners[3].GetComponent<spawner>().enn.transform.GetChild(1).GetComponent<enGun1>().bull, 100, -250).GetComponent<b1>();
		play.run("wait 1");
		Vector3 to = GameObject.FindGameObjectWithTag("Player").transform.position - homer.transform.position;
		Assert.InRange(Mathf.DeltaAngle(homer.transform.eulerAngles.z, Mathf.Atan2(to.y, to.x) * Mathf.Rad2Deg), -30, 30);
	}

	[Fact]
	public void bullets_home_on_a_target_or_on_where_the_player_was()
	{
		calm();
		GameObject target = new GameObject("target");
		target.transform.position = new Vector3(200, 0, 0);
		b1 chaser = shot(0, 100, 90, s => { s.homing = 1; s.speed = 100; s.turnsped = 0.05f; });
		chaser._target = target;
		b1 aimer = shot(0, 0, 0, s => { s.homing = 2; s.homdelay = 0.2f; s.speed = 100; s.turnsped = 0.05f; });
		play.run("wait 0.5");
		// The player moves at 0.5 s, after the aimer's 0.2 s delay, so the aimer must still head
		// for (0, -200), where the player was, while the chaser heads for its target.
		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(300, 300, 0);
		play.run("wait 0.2");
		foreach(var (b, at) in new[] { (chaser, target.transform.position), (aimer, new Vector3(0, -200, 0)) })
		{
			Vector3 to = at - b.transform.position;
			Assert.InRange(Mathf.DeltaAngle(b.transform.eulerAngles.z, Mathf.Atan2(to.y, to.x) * Mathf.Rad2Deg), -5, 5);
		}
		Assert.True(play.until(() => !chaser.cantrack, 3));
		Assert.True(Vector3.Distance(chaser.transform.position, target.transform.position) < 10);
	}

	[Fact]
	public void bullets_past_the_view_are_dropped_unless_homing_or_unbounded()
	{
		calm();
		b1 plain = shot(0, 330, 90, s => { });
		b1 homer = shot(10, 330, 90, s => { s.homing = 1; s.homdelay = 9; });
		b1 free = shot(20, 330, 90, s => { s.nobound = true; });
		b1 inside = shot(0, 300, 90, s => { });
		// y 330 is past the 300 half height; only the plain shot there is dropped, while homing,
		// nobound and the one at 300 stay.
		play.run("wait 0.02");
		Assert.True(plain == null);
		Assert.True(homer && free && inside);
	}

	static float[] volley(float wideangle, int jml)
	{
		calm();
		GameObject g = prefab("gun");
		enGun1 gun = g.AddComponent<enGun1>();
		gun.bull = prefab("pellet");
		gun.jml = jml;
		gun.wideangle = wideangle;
		gun.shotangle = 270;
		gun.shotdelay = 9;
		spawn(g, 0, 0).GetComponent<enGun1>().goo();
		return Engine.Active<Transform>().Where(t => t.gameObject.name == "pellet(Clone)").Select(t => t.eulerAngles.z).ToArray();
	}

	[Fact]
	public void guns_spread_their_shots_over_the_angle()
	{
		// 90 over 4 shots spaced 90 / 3 = 30 around 270 gives 225 to 315; -90 gives the same in
		// reverse; a full 360 is expected to yield three directions 120 apart; one shot with no
		// spread flies at 270.
		Assert.Equal(new float[] { 225, 255, 285, 315 }, volley(90, 4));
		Assert.Equal(new float[] { 315, 285, 255, 225 }, volley(-90, 4));
		Assert.Equal(new float[] { 210, 330, 90 }, volley(360, 4));
		Assert.Equal(new float[] { 270 }, volley(0, 1));
	}

	static GameObject waves()
	{
		GameObject boss = robot("w,99");
		boss.GetComponent<enHP>().bosses = true;
		boss.GetComponent<enHP>().hpbar = prefab("bar");
		boss.GetComponent<enHP>().hpbar.AddComponent<hpbarscript>().bars = holder.transform;
		GameObject g = prefab("wavelist");
		spawn_mgr sm = g.AddComponent<spawn_mgr>();
		// Spawner 0 holds a plain robot and spawner 1 the boss, each with counter 1.
		sm.spwnr = new[] { robot("w,99"), boss }.Select(e => { spawner sp = prefab("spawner").AddComponent<spawner>(); sp.enn = e; sp.counter = 1; return sp.gameObject; }).ToArray();
		sm.seq = new System.Collections.Generic.List<string> { "0,1", "0.5", "1,1", "0,0.5" };
		sm.mgr = play.get<manager>();
		return g;
	}

	[Fact]
	public void wave_list_runs_in_order_waits_for_its_boss_then_clears_the_stage()
	{
		calm();
		spawn_mgr sm = spawn(waves(), 0, 0).GetComponent<spawn_mgr>();
		play.run("wait 0.1");
		Assert.Equal(1, play.count("en"));
		// curpos is expected to reach 1 by 1.1 s and 2 by 1.6 s, then hold at 2 while the boss
		// from entry 1,1 lives.
		play.run("wait 1");
		Assert.Equal(1, sm.curpos);
		play.run("wait 0.5");
		Assert.Equal(2, sm.curpos);
		play.run("wait 4");
		Assert.True(sm.inboss);
		Assert.Equal(2, sm.curpos);
		// Killing every enemy moves curpos to 3, the 0,0.5 entry, and the stage clears only once
		// its robot dies too.
		Engine.Active<enHP>().ForEach(e => e.mati());
		play.run("wait 0.5");
		Assert.Equal(3, sm.curpos);
		play.run("wait 1");
		Assert.Null(Engine.Find("clear(Clone)"));
		Engine.Active<enHP>().ForEach(e => e.mati());
		Assert.True(play.until(() => Engine.Find("clear(Clone)") != null, 1));
		calm();
		GameObject bosslast = waves();
		// Without the last entry the boss is the final wave, and its death alone clears the stage.
		bosslast.GetComponent<spawn_mgr>().seq.RemoveAt(3);
		sm = spawn(bosslast, 0, 0).GetComponent<spawn_mgr>();
		Assert.True(play.until(() => sm.inboss, 7));
		Engine.Active<enHP>().ForEach(e => e.mati());
		Assert.True(play.until(() => Engine.Find("clear(Clone)") != null, 1));
	}

	[Fact]
	public void random_waves_deal_each_wave_once_before_repeats_and_end_each_round_with_a_boss()
	{
		calm();
		GameObject g = prefab("random");
		spnmgr_r r = g.AddComponent<spnmgr_r>();
		r.popcorn = Enumerable.Range(0, 3).Select(i => prefab("pop")).ToList();
		r.miden = Enumerable.Range(0, 2).Select(i => prefab("mid")).ToList();
		r.bosses = Enumerable.Range(0, 2).Select(i => prefab("boss")).ToList();
		r.waveperboss = 4;
		r.awaldelay = 99;
		r = spawn(g, 0, 0).GetComponent<spnmgr_r>();
		play.run("wait 0.02");
		// A round deals waveperboss popcorn and mid waves in turn, p,m four times, then 2, b and
		// 2: 4 * 2 + 3 = 11 entries, and one round per boss gives 22.
		Assert.Equal(22, r.seq.Count);
		Assert.Equal(new[] { "2", "b,0,2", "2" }, r.seq.Skip(8).Take(3));
		Assert.Equal(new[] { "2", "b,1,2", "2" }, r.seq.Skip(19));
		// The first three popcorn entries hold 0, 1 and 2 in some order, so a wave repeats only
		// after its pool is used up; mid waves likewise.
		Assert.Equal(new[] { "0", "1", "2" }, r.seq.Where(e => e[0] == 'p').Take(3).Select(e => e.Split(',')[1]).OrderBy(i => i));
		Assert.Equal(new[] { "0", "1" }, r.seq.Where(e => e[0] == 'm').Take(2).Select(e => e.Split(',')[1]).OrderBy(i => i));
		// Unshuffled, the pools would deal 0,1,2,0,1,2,0,1 and 0,1,0,1,0,1,0,1.
		Assert.NotEqual("0120120101010101", string.Concat(r.seq.Where(e => e[0] == 'p').Concat(r.seq.Where(e => e[0] == 'm')).Select(e => e.Split(',')[1])));
		g.GetComponent<spnmgr_r>().waveperboss = 1;
		r = spawn(g, 0, 0).GetComponent<spnmgr_r>();
		play.run("wait 0.02");
		Assert.Equal(new[] { "p", "m", "2", "b", "2", "p", "m", "2", "b", "2" }, r.seq.Select(e => e.Split(',')[0]));
	}

	static spawner clearing(GameObject enn, float awaldelay)
	{
		spawner sp = prefab("spawner").AddComponent<spawner>();
		sp.enn = enn;
		sp.counter = 1;
		sp.awaldelay = awaldelay;
		sp.dondestroy = sp.clearondeath = true;
		return spawn(sp.gameObject, 0, 0).GetComponent<spawner>();
	}

	[Fact]
	public void a_spawner_that_clears_on_death_kills_only_the_enemies_it_still_owns()
	{
		calm();
		GameObject e = robot("w,99");
		spawner first = clearing(e, 0);
		play.run("wait 0.1");
		enHP mine = Engine.Active<enHP>().Single();
		first.gameObject.SetActive(false);
		play.run("wait 0.1");
		Assert.False(mine.gameObject.activeSelf);
		first.gameObject.SetActive(true);
		clearing(e, 0.2f);
		play.run("wait 0.3");
		// The second spawner reuses mine from the pool 0.2 s later, and deactivating first again
		// must then leave it alive.
		Assert.True(mine.gameObject.activeSelf);
		first.gameObject.SetActive(false);
		play.run("wait 0.1");
		Assert.True(mine.gameObject.activeSelf);
	}

	[Fact]
	public void decimal_settings_read_the_same_under_a_decimal_comma_locale()
	{
		calm();
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		// de-DE writes a half as 0,5, so the point decimals in accel and the move line must read
		// the same under it; by 0.7 s both have run their course.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try
		{
			b1 b = shot(0, 0, 0, s => { s.accel = "100,400,0.5"; });
			Transform t = spawn(robot("m,100,0,f,0.5,0", "w,9"), 0, 0).transform;
			play.run("wait 0.7");
			Assert.Equal(400, b.speed);
			Assert.Equal(100, t.position.x, 1);
		}
		finally
		{
			System.Globalization.CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void combo_multiplies_points_up_to_ten_lapses_after_two_seconds_and_earns_bombs()
	{
		calm(() => PlayerPrefs.SetFloat("multi", 1.5f));
		play.run("wait 0.02");
		manager m = play.get<manager>();
		for(int i = 0; i < 12; i++)
		{
			m.addscore(10);
		}
		Assert.Equal(10, m.combo);
		// With multi 1.5, each addscore(10) adds 10 * combo * 1.5; combos 1 to 10 sum to 55 and
		// the two calls at the cap add 20, so 15 * 75 = 1125.
		Assert.Equal(15 * (55 + 20), manager.score);
		m.addscore(300);
		Assert.Equal(1, play.get<playershoot>().jmlbomb);
		// comboscore counts points without multi: 10 * 75 from the first calls plus 300 * 10 =
		// 3000 from this one, less 3000 taken with the earned bomb, leaving 750.
		Assert.Equal(10 * 75 + 3000 - 3000, m.comboscore);
		Assert.NotNull(Engine.Find("plusbomb(Clone)"));
		play.run("wait 2.1");
		Assert.Equal(0, m.combo + m.comboscore);
	}

	[Fact]
	public void shield_ignores_hits_while_flashing_takes_coins_anyway_and_a_hit_at_ten_kills()
	{
		calm(() => PlayerPrefs.SetFloat("pshield", 30));
		playershield ps = play.get<playershield>();
		GameObject bullet = prefab("enshot", "enbull"), coin = prefab("coin2", "coin");
		// 4 by 4 colliders spawned at (0, -200), where the script test shows the player.
		bullet.AddComponent<BoxCollider2D>().size = coin.AddComponent<BoxCollider2D>().size = new Vector2(4, 4);
		spawn(bullet, 0, -200);
		play.run("wait 0.02");
		Assert.Equal(20, ps.spoin);
		spawn(bullet, 0, -200);
		spawn(coin, 0, -200);
		play.run("wait 0.02");
		// A second hit during the flash is ignored, yet the coin still scores 5.
		Assert.Equal(20, ps.spoin);
		Assert.Equal(5, manager.score);
		for(int hit = 0; hit < 2; hit++)
		{
			Assert.True(play.until(() => ps.cantouch, 2));
			spawn(bullet, 0, -200);
			play.run("wait 0.02");
		}
		// The two later hits take 20 to 10 and then 10 to 0, which leaves canshot false and shows
		// game over.
		Assert.Equal(0, ps.spoin);
		Assert.False(play.get<playershoot>().canshot);
		Assert.NotNull(Engine.Find("gameover(Clone)"));
	}

	[Fact]
	public void high_scores_rank_by_score_then_time_and_keep_five()
	{
		play.reset();
		HighScoreManager h = HighScoreManager._instance;
		h.SaveHighScore("AAA", 100, "L-1", 50);
		h.SaveHighScore("BBB", 300, "L-1", 50);
		h.SaveHighScore("CCC", 100, "L-2", 40);
		h.SaveHighScore("DDD", 100, "L-3", 60);
		h.SaveHighScore("EEE", 200, "L-1", 50);
		h.SaveHighScore("FFF", 50, "L-1", 10);
		h.SaveHighScore("GGG", 400, "L-1", 90);
		// Scores 400, 300 and 200 lead; of the three 100s, CCC at 40 ranks above AAA at 50, so the
		// lower time wins, and DDD and FFF drop out of the five.
		Assert.Equal("GGG BBB EEE CCC AAA", string.Join(" ", h.GetHighScore().Select(s => s.name)));
	}

	[Fact]
	public void name_entry_ignores_fire2_at_the_first_letter_and_wraps_the_letters()
	{
		play.reset();
		menumanager.inhiscore = true;
		manager.score = 5000;
		play.load("menu", false);
		play.run("wait 0.1", "press Fire2", "axis Vertical 1", "wait 0.02", "axis Vertical 0", "press Fire1", "press Fire1", "press Fire1");
		// Fire2 at the first letter does nothing, up from A wraps to 9, and three Fire1 presses
		// then give 999.
		Assert.Equal("999", HighScoreManager._instance.GetHighScore()[0].name);
	}
}
