// The example's scenes, built from the game's classes as a designer would set them up in Unity's editor,
// with blank placeholder sprites, colliders and clips. Prefabs wait under an inactive object.
using System.Linq;
using Holoville.HOTween.Path;
using UnityEngine;

/// <summary>
/// Every scene builder below calls camera() first, because that call sets the static prefabs holder
/// that prefab() parents to; on the first scene load a builder that skipped it would find the
/// holder null.
/// </summary>
public static class scenes {

	static GameObject prefabs;

	public static void register()
	{
		// The names registered here are the same strings the scenes pass on: toscene and namalevel
		// "menu" in title, and nexlevel "level2" and "level3" in the levels.
		Engine.Register("title", title);
		Engine.Register("menu", menu);
		// Each item string is "handler label": pointer() makes the first word the Signal's method
		// on the object holding T, and uses the second as the button's name and text.
		Engine.Register("selship", () => select<shipselect>("selaplha alpha", "selbeta beta"));
		Engine.Register("seldiff", () => select<seldiff>("s_easy easy", "s_normal normal", "s_hard hard"));
		Engine.Register("selevel", () => {
			// The fourth item, stgbonus, becomes levelsel's texbonus; FindObjectOfType finds the
			// levelsel that select just added.
			menupointer mp = select<levelsel>("stg1 stage1", "stg2 stage2", "stg3 stage3", "stgbonus bonus");
			Object.FindObjectOfType<levelsel>().texbonus = mp.items[3].GetComponent<TextMesh>();
		});
		// The arguments are the displayed level name, the next scene's name and the wave entries;
		// level4 passes no wave entries, so level() gives it spnmgr_r instead of spawn_mgr.
		Engine.Register("level1", () => level("L-1", "level2", "0,3", "1,3", "2,4", "3,2", "2"));
		Engine.Register("level2", () => level("L-2", "level3", "1,2", "0,3", "2,3", "3,2", "2"));
		Engine.Register("level3", () => level("L-3", "", "2,2", "0,2", "1,3", "3,2", "2"));
		Engine.Register("level4", () => level("L-4", ""));
	}

	/// <summary>
	/// The parent is set first and localPosition after it, so x and y are relative to the parent,
	/// or world coordinates when parent is null; setting the position before the parent would keep
	/// the world point instead.
	/// </summary>
	static GameObject obj(string name, float x, float y, Transform parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// Children of the inactive holder are inactive in the hierarchy while their own active flag
	/// stays true.
	/// </summary>
	static GameObject prefab(string name, string tag = "Untagged")
	{
		return obj(name, 0, 0, prefabs.transform, tag);
	}

	static Sprite blank(string name, float w, float h)
	{
		return new Sprite { name = name, size = new Vector2(w, h) };
	}

	/// <summary>
	/// w and h size both the placeholder sprite, which takes the object's name, and, when collider
	/// is set, a BoxCollider2D of the same size; ship() adds its own smaller collider instead.
	/// </summary>
	static SpriteRenderer sprite(GameObject g, float w, float h, bool collider = false)
	{
		if(collider)
		{
			g.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
		}
		SpriteRenderer r = g.AddComponent<SpriteRenderer>();
		r.sprite = blank(g.name, w, h);
		return r;
	}

	static AudioClip clip(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}

	static TextMesh text(string name, string s, float x, float y, Transform parent = null)
	{
		TextMesh t = obj(name, x, y, parent).AddComponent<TextMesh>();
		t.text = s;
		return t;
	}

	/// <summary>
	/// The label is the name itself, and the 120 by 30 collider is the clickable area; the Signal
	/// calls SendMessage with method on target, so target needs a component with that method. mp
	/// stays null for buttons outside a pointer's list.
	/// </summary>
	static tombol button(string name, float x, float y, Transform parent, GameObject target, string method, menupointer mp = null)
	{
		TextMesh t = text(name, name, x, y, parent);
		t.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(120, 30);
		tombol b = t.gameObject.AddComponent<tombol>();
		b.onpress = new Signal(target, method);
		b.mp = mp;
		return b;
	}

	/// <summary>
	/// orthographicSize 300 makes the view 600 units tall, from y -300 to 300, so HUD texts sit
	/// near ±280 and spawners' ypos of 330 is just above the top. Each call also makes a fresh
	/// inactive prefabs holder for this scene.
	/// </summary>
	static void camera()
	{
		GameObject g = obj("camera", 0, 0, null, "MainCamera");
		g.AddComponent<Camera>().orthographicSize = 300;
		g.AddComponent<camerafix>();
		prefabs = obj("prefabs", 0, 0);
		prefabs.SetActive(false);
	}

	/// <summary>
	/// Items stack down from y 100 in steps of 50, so the fifth one (i = 4) sits at y -100; the
	/// pointer starts level with the first, at x -120. Every item's handler goes to the same
	/// target.
	/// </summary>
	static menupointer pointer(Transform parent, GameObject target, string[] items)
	{
		GameObject g = obj("pointer", -120, 100, parent);
		sprite(g, 16, 16);
		menupointer mp = g.AddComponent<menupointer>();
		mp.jrk = 120;
		mp.items = items.Select((s, i) => button(s.Split(' ')[1], 0, 100 - i * 50, parent, target, s.Split(' ')[0], mp).gameObject).ToArray();
		return mp;
	}

	/// <summary>
	/// Two components both name the menu scene: presszx through toscene, and mwaitngo through
	/// namalevel with a delay of 10.
	/// </summary>
	static void title()
	{
		camera();
		text("title", "shooter", 0, 100);
		text("press", "press Fire1 or Fire2", 0, -100);
		GameObject g = obj("start", 0, 0);
		g.AddComponent<presszx>().toscene = "menu";
		mwaitngo w = g.AddComponent<mwaitngo>();
		w.delay = 10;
		w.namalevel = "menu";
	}

	/// <summary>
	/// The object is named after T and is every item's target, so each handler name must be a
	/// method of T for SendMessage to reach it.
	/// </summary>
	static menupointer select<T>(params string[] items) where T : MonoBehaviour
	{
		camera();
		GameObject g = obj(typeof(T).Name, 0, 0);
		g.AddComponent<T>();
		return pointer(null, g, items);
	}

	/// <summary>
	/// The menu slides its panels into view: high scores sit below the main panel, options above, credits
	/// further below.
	/// </summary>
	static void menu()
	{
		camera();
		sprite(obj("bgmenu", 0, 0), 800, 600).gameObject.AddComponent<bgmenu>();
		// The music object is a template under the inactive holder, handed to menumanager as
		// prefabgm.
		GameObject music = prefab("music");
		music.AddComponent<AudioSource>().clip = clip("music", 120);
		GameObject mg = obj("menumanager", 0, 0);
		menumanager mm = mg.AddComponent<menumanager>();
		mm.prefabgm = music;
		// The menu buttons and the three panels below are children of the manager object, the
		// panels at y offsets -480, 480 and -960, so moving the manager moves them all together.
		menupointer mp = pointer(mg.transform, mg, new[] { "goplay play", "gohiscore hiscore", "gooptions options", "gocredit credits", "exit exit" });

		Transform hs = obj("scores", 0, -480, mg.transform).transform;
		// The table's four columns are texts at x -200, -60, 60 and 180, all on y 150.
		showhiscore sh = obj("table", 0, 0, hs).AddComponent<showhiscore>();
		sh.zname = text("names", "", -200, 150, sh.transform);
		sh.score = text("points", "", -60, 150, sh.transform);
		sh.lvl = text("levels", "", 60, 150, sh.transform);
		sh.time = text("times", "", 180, 150, sh.transform);
		button("scoresback", 0, -250, hs, mg, "gomenu");
		GameObject ins = obj("insertname", 0, -120, hs);
		mm.insertname = ins;
		keyboard kb = ins.AddComponent<keyboard>();
		kb.selector = mp;
		kb.list = sh;
		kb.outputstring = text("entry", "", 0, 30, ins.transform);
		string keys = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		// Builds 28 keys: 26 letters, then ok at i = 26 and erase at i = 27, 14 to a row, 45 apart
		// across and 40 down. Example: i = 13 (N) is at x 285, y 0; i = 14 (O) starts the second
		// row at x -300, y -40; ok lands at x 240 and erase at x 285, both on y -40.
		for(int i = 0; i < keys.Length + 2; i++)
		{
			// -i / 14 negates before dividing, but integer division truncates toward zero, so it
			// equals -(i / 14): -13 / 14 is 0 and -27 / 14 is -1.
			TextMesh k = text(i < keys.Length ? "key" + keys[i] : i == keys.Length ? "ok" : "erase", "", -300 + i % 14 * 45, -i / 14 * 40, ins.transform);
			k.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(40, 30);
			keyz z = k.gameObject.AddComponent<keyz>();
			z.parkey = kb;
			// ok and erase carry a space as their letter and are told apart by okbtn and erase;
			// letter keys keep an empty text, and only ok and erase get a label.
			z.huruf = i < keys.Length ? keys[i] : ' ';
			z.okbtn = i == keys.Length;
			z.erase = i > keys.Length;
			k.text = z.okbtn ? "ok" : z.erase ? "erase" : "";
		}
		// Child 0 of insertname is the entry text made before the loop, so key i is child i + 1
		// and ok and erase are children 27 and 28; any child added ahead of the keys would shift
		// these indices.
		kb.okbutton = kb.transform.GetChild(keys.Length + 1).gameObject;
		kb.erasebtn = kb.transform.GetChild(keys.Length + 2).gameObject;
		// The text field is made after the keys, as child 29, so it leaves those indices alone.
		TextMesh field = text("textfield", "", 0, 70, ins.transform);
		field.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(120, 30);
		field.gameObject.AddComponent<usertexfild>().lishiscore = sh;

		Transform op = obj("optionspanel", 0, 480, mg.transform).transform;
		text("speed", "ship speed", 0, 60, op);
		// The bar is tagged barslide and is 420 wide, spanning x -210 to 210; the slider's minx
		// and maxx of -200 and 200 lie inside that span.
		sprite(obj("bar", 0, 0, op, "barslide"), 420, 8, true);
		slider sl = obj("slider", 0, 0, op).AddComponent<slider>();
		sprite(sl.gameObject, 16, 24, true);
		sl.minx = -200;
		sl.maxx = 200;
		sl.spd = 4;
		// The sound button's handler goes to the manager, and its sounftex component is stored in
		// the button's snd field.
		tombol snd = button("sound", 0, -80, op, mg, "mutetoogle");
		snd.snd = snd.gameObject.AddComponent<sounftex>();
		button("optionsback", 0, -160, op, mg, "gomenu");

		Transform cr = obj("creditspanel", 0, -960, mg.transform).transform;
		text("thanks", "made with Unity and HOTween", 0, 100, cr);
		// The link's own renderer sprite serves as sprnohover; the hover sprite is a separate
		// blank with no renderer of its own.
		GameObject link = obj("link", 0, 0, cr);
		btn_hover bh = link.AddComponent<btn_hover>();
		bh.sprnohover = sprite(link, 200, 40, true).sprite;
		bh.sprhover = blank("linkhover", 200, 40);
		bh.tourl = "https://example.com/";
		button("creditsback", 0, -160, cr, mg, "gomenu");
	}

	/// <summary>
	/// Player shots are tagged bull and enemy shots enbull, both among the tags that host's show
	/// counts. The square sprite and collider both take size, 8 unless given.
	/// </summary>
	static b1 bullet(string name, string tag, float speed, GameObject explod, float size = 8)
	{
		GameObject g = prefab(name, tag);
		sprite(g, size, size, true);
		b1 b = g.AddComponent<b1>();
		b.speed = speed;
		b.explod = explod;
		return b;
	}

	// A weapon part that stays where it is and hurts what it touches while it lasts.
	static b1 beam(b1 b)
	{
		b.dontdestroy = b.nobound = true;
		b.ovrtimedmg = 1;
		return b;
	}

	/// <summary>
	/// effect() adds no collider and keeps the Untagged tag, so callers add those themselves, as
	/// the coin below does; it returns the object, so T's settings are reached with GetComponent.
	/// </summary>
	static GameObject effect<T>(string name, float size) where T : Component
	{
		GameObject g = prefab(name);
		sprite(g, size, size);
		g.AddComponent<T>();
		return g;
	}

	/// <summary>
	/// Every gun starts with shotangle 270 and the enshot clip; the option guns below override
	/// both.
	/// </summary>
	static enGun1 gun(Transform parent, GameObject bull, int jml, float wideangle, float shotdelay, float x = 0)
	{
		GameObject g = obj("gun", x, 0, parent);
		enGun1 eg = g.AddComponent<enGun1>();
		eg.bull = bull;
		eg.jml = jml;
		eg.wideangle = wideangle;
		eg.shotangle = 270;
		eg.shotdelay = shotdelay;
		eg.sfx = clip("enshot", 0.2f);
		return eg;
	}

	/// <summary>
	/// With no parent the enemy becomes a prefab; with one it is a plain child, as the squad's
	/// wings are, and these stay inactive because the squad itself sits under the prefab holder.
	/// </summary>
	static GameObject enemy(string name, int lives, float size, GameObject explod, Transform parent = null, params string[] seq)
	{
		GameObject g = parent == null ? prefab(name, "en") : obj(name, 0, 0, parent, "en");
		sprite(g, size, size, true);
		enHP hp = g.AddComponent<enHP>();
		hp.lives = lives;
		hp.explod = explod;
		enemyai_z ai = g.AddComponent<enemyai_z>();
		ai.cango = true;
		ai.seq = seq.ToList();
		return g;
	}

	/// <summary>
	/// randx is true only when the two ends differ, so zako's -200 to 200 range gets true and the
	/// drone's -350 to -350 gets false. ypos is 330 at both ends, above the view's top at 300.
	/// </summary>
	static GameObject spawner(GameObject enn, int jml, float x0, float x1, float delay, int counter)
	{
		spawner sp = prefab(enn.name + "s").AddComponent<spawner>();
		sp.enn = enn;
		sp.jml = jml;
		sp.xpos = new Vector2(x0, x1);
		sp.randx = x0 != x1;
		sp.ypos = new Vector2(330, 330);
		sp.delay = delay;
		sp.counter = counter;
		sp.counterdelay = 1.5f;
		return sp.gameObject;
	}

	/// <summary>
	/// The shared array is read by position: shot, missile, coin, bombring, then blast as explod
	/// and shockwave as ringexplod, matching the array built in level(). The per-skill arrays have
	/// three entries each, and both callers pass three skills.
	/// </summary>
	static GameObject ship(string name, bool autotarget, TextMesh shieldtex, TextMesh bombtex, GameObject[] shared, params GameObject[] skills)
	{
		GameObject g = obj(name, 0, -200, null, "Player");
		sprite(g, 32, 32);
		// The collider is 8 by 8, a quarter of the 32-unit sprite's width, so only the ship's
		// centre collides.
		g.AddComponent<BoxCollider2D>().size = new Vector2(8, 8);
		g.AddComponent<MoveShip>();
		playershoot sh = g.AddComponent<playershoot>();
		sh.delay = 0.1f;
		sh.delaymisil = 1;
		sh.bull = shared[0];
		sh.misil = shared[1];
		sh.coin = shared[2];
		sh.bombring = shared[3];
		sh.skillobj = skills;
		sh.skilldelay = new float[] { 3, 6, 10 };
		sh.skillcurdelay = new float[3];
		sh.skillmana = new[] { 1, 2, 3 };
		sh.skillsprt = skills.Select(s => blank(s.name, 24, 24)).ToArray();
		sh.jml = 3;
		sh.jrkgun = 12;
		sh.angle = 14;
		sh.anglemisil = 40;
		sh.canshot = true;
		sh.curangle = 90;
		sh.autotarget = autotarget;
		sh.bomtex = bombtex;
		playershield ps = g.AddComponent<playershield>();
		ps.maxshield = 100;
		ps.delay = 1;
		ps.tex = shieldtex;
		ps.explod = shared[4];
		ps.ringexplod = shared[5];
		return g;
	}

	/// <summary>
	/// A level: the manager with its HUD, pause and texts, clouds, both ships with their weapons, and the
	/// waves. A wave list runs the given entries; without any, the random wave manager deals the bonus stage.
	/// </summary>
	static void level(string lvl, string next, params string[] waves)
	{
		camera();
		GameObject mg = obj("manager", 0, 0);
		manager m = mg.AddComponent<manager>();
		mg.AddComponent<AudioSource>().clip = clip("stage", 120);
		m.scoretex = text("score", "", -330, 280);
		m.timer = text("time", "", -330, 250);
		m.texcombo = text("combo", "", 330, 220);
		m.texcomboscore = text("comboscore", "", 330, 190);
		m.posscombo = m.texcombo.transform;
		m.dislevel = lvl;
		m.nexlevel = next;
		// The game over and clear texts are made under the prefab holder, so they are templates,
		// and the chained assignment gives both zzroll components the same roll clip object.
		m.gmovertex = text("gameover", "game over", 0, 0, prefabs.transform).gameObject;
		m.clr = text("clear", "clear", 0, 0, prefabs.transform).gameObject;
		m.gmovertex.AddComponent<zzroll>().sfx = m.clr.AddComponent<zzroll>().sfx = clip("roll", 1);
		m.plusbomprefab = effect<plusbm>("plusbomb", 16);
		text("plusbombtext", "+bomb", 0, 0, m.plusbomprefab.transform);
		m.awans = new[] { effect<awan_s>("cloud1", 64), effect<awan_s>("cloud2", 48) };
		m.goawan = true;
		// pauseobj is a scene object, not a prefab; its four buttons send their handlers to the
		// manager, as does the pause button at the top right.
		m.pauseobj = obj("pauseobj", 0, 0);
		button("resume", 0, 60, m.pauseobj.transform, mg, "resume");
		button("retry", 0, 20, m.pauseobj.transform, mg, "reset");
		button("menu", 0, -20, m.pauseobj.transform, mg, "tomenu");
		tombol snd = button("sound", 0, -60, m.pauseobj.transform, mg, "mutetoogle");
		snd.snd = snd.gameObject.AddComponent<sounftex>();
		button("pause", 330, 280, null, mg, "pause");

		GameObject spark = effect<destroyafter>("spark", 6);
		spark.GetComponent<destroyafter>().delay = 0.1f;
		GameObject explosion = effect<flashing>("explosion", 32);
		explosion.GetComponent<flashing>().delay = 0.05f;
		explosion.GetComponent<flashing>().dedtimer = 0.3f;
		explosion.AddComponent<destroyafter>().delay = 0.4f;
		explosion.AddComponent<AudioSource>();
		explosion.AddComponent<sound_s>().explod = new[] { clip("explode", 0.6f) };
		GameObject blast = effect<AudioSource>("blast", 32);
		blast.AddComponent<sound_s>().explod = new[] { clip("blast", 0.8f) };
		blast.AddComponent<sounds2>();
		GameObject shockwave = effect<ringexpand>("shockwave", 32);
		shockwave.GetComponent<ringexpand>().delay = 0.3f;
		shockwave.GetComponent<ringexpand>().size = 3;
		GameObject bombring = effect<ringexpand>("bombring", 64);
		bombring.GetComponent<ringexpand>().delay = 0.5f;
		bombring.GetComponent<ringexpand>().size = 8;

		GameObject shot = bullet("bullet", "bull", 900, spark).gameObject;
		b1 missile = bullet("missile", "bull", 450, spark);
		missile.homing = 1;
		missile.turnsped = 0.15f;
		missile.lifetime = 3;
		missile.gameObject.AddComponent<TrailRenderer>();
		customtrail trail = missile.gameObject.AddComponent<customtrail>();
		trail.Otrm = effect<destroyafter>("trail", 6);
		trail.Otrm.GetComponent<destroyafter>().delay = 0.15f;
		trail.Otrm.GetComponent<destroyafter>().istrail = true;
		trail.Otrm.GetComponent<destroyafter>().mycolor = Color.white;
		trail.Otrm.GetComponent<destroyafter>().gradtime = 0.1f;
		trail.jrktrail = 0.03f;
		// effect() leaves the coin Untagged and without a collider, so both are added here.
		GameObject coin = effect<coin_s>("coin", 12);
		coin.tag = "coin";
		coin.AddComponent<BoxCollider2D>().size = new Vector2(12, 12);
		coin.GetComponent<coin_s>().speed = 500;

		mlauncher launcher = prefab("launcher").AddComponent<mlauncher>();
		launcher.misil = missile.gameObject;
		launcher.jml = 5;
		launcher.ang = 60;
		launcher.curang = 90;
		launcher.sfx = clip("launch", 0.5f);
		// bullet() gave the laser an 8 by 8 collider; it is resized here to 600 by 20.
		plaser_s laser = beam(bullet("laser", "bull", 0, spark)).gameObject.AddComponent<plaser_s>();
		laser.GetComponent<BoxCollider2D>().size = new Vector2(600, 20);
		laser.adly = 0.1f;
		laser.bdly = 0.2f;
		laser.cdly = 1.5f;
		laser.asz = new Vector3(1, 0.1f, 1);
		laser.bsz = Vector3.one;
		laser.efek = clip("laser", 2);
		rotatearound orbit = prefab("orbit").AddComponent<rotatearound>();
		orbit.waktu = 1;
		orbit.tloop = 3;
		orbit.efek = clip("orbit", 0.3f);
		opt_s option = prefab("option").AddComponent<opt_s>();
		option.delay = 5;
		gvoids hole = beam(bullet("void", "bull", 0, spark, 48)).gameObject.AddComponent<gvoids>();
		hole.GetComponent<b1>().killother = true;
		hole.jarak = 150;
		hole.gsize = 3;
		hole.delay = 3;
		hole.efk = obj("voidcore", 0, 0, hole.transform).transform;
		sprite(hole.efk.gameObject, 32, 32);
		// Runs for i = -1 and 1: two orbs on orbit at x -60 and 60, and two option guns at x -40
		// and 40, each with one shot at angle 90, shotdelay 0.15 and no sound.
		for(int i = -1; i <= 1; i += 2)
		{
			beam(bullet("orb", "bull", 0, spark, 16)).transform.parent = orbit.transform;
			// The orb just parented is orbit's last child, so it is placed through GetChild after
			// parenting, which makes the offset local to orbit.
			orbit.transform.GetChild(orbit.transform.childCount - 1).localPosition = new Vector3(i * 60, 0, 0);
			enGun1 og = gun(option.transform, shot, 1, 0, 0.15f, i * 40);
			og.autoshoot = true;
			og.shotangle = 90;
			og.sfx = null;
		}

		// Both ships get the same shield and bomb texts.
		TextMesh shieldtex = text("shield", "", -330, -250), bombtex = text("bombs", "", -330, -280);
		GameObject[] shared = { shot, missile.gameObject, coin, bombring, blast, shockwave };
		// Both ships are built in every level: alpha with launcher, laser and orbit, beta with
		// option, void and launcher, and autotarget on for beta only. The two share the one
		// launcher prefab.
		m.player = ship("alpha", false, shieldtex, bombtex, shared, launcher.gameObject, laser.gameObject, orbit.gameObject);
		m.player2 = ship("beta", true, shieldtex, bombtex, shared, option.gameObject, hole.gameObject, launcher.gameObject);
		obj("setlevel", 0, 0).AddComponent<setlevel>().levl = lvl;

		// Any stored ship name other than alpha picks beta; the bomb button and the bomb icons are
		// tied only to the chosen ship.
		GameObject chosen = PlayerPrefs.GetString("ship", "alpha") == "alpha" ? m.player : m.player2;
		button("bomb", 330, -280, null, chosen, "bomb");
		bombicon bi = obj("bombicons", -250, -280).AddComponent<bombicon>();
		bi.ply = chosen.GetComponent<playershoot>();
		bi.bicon = prefab("bombicon");
		sprite(bi.bicon, 12, 12);
		bi.poss = bi.transform;
		bi.jarak = 16;
		skillpointer sp = obj("skillpointer", 0, -280).AddComponent<skillpointer>();
		sp.jarak = 30;
		sp.poss = new Transform[3];
		// Makes four slots at x 100, 160, 220 and 280: three skills, then the fire mode. The fire
		// mode slot gets skillno 0 through i % 3, is the only one with Qshot, and stays out of the
		// pointer's three positions.
		for(int i = 0; i < 4; i++)
		{
			skill_status ss = obj(i < 3 ? "skill" + i : "firemode", 100 + i * 60, -280).AddComponent<skill_status>();
			ss.skillno = i % 3;
			ss.Qshot = i == 3;
			ss.spr = sprite(ss.gameObject, 24, 24);
			ss.tm = text("skillstate" + i, "", 0, 20, ss.transform);
			ss.mana = text("skillcost" + i, "", 0, -20, ss.transform);
			ss.spread = blank("spread", 24, 24);
			ss.focus = blank("focus", 24, 24);
			if(i < 3)
			{
				sp.poss[i] = ss.transform;
			}
		}

		GameObject enbullet = bullet("enbullet", "enbull", 200, spark).gameObject;
		b1 accel = bullet("enaccel", "enbull", 60, spark);
		accel.accel = "60,320,1.5";
		accel.sizes = "2,1";
		b1 homer = bullet("enhoming", "enbull", 160, spark);
		homer.homing = 2;
		homer.homdelay = 0.2f;
		homer.turnsped = 0.3f;
		homer.lifetime = 4;
		homer.sprs = new[] { blank("homing1", 8, 8), blank("homing2", 8, 8) };
		homer.fps = 8;
		b1 turner = bullet("enturn", "enbull", 180, spark);
		turner.turnwait = 0.6f;
		turner.turndelay = 0.5f;
		turner.angturn = 90;
		b1 aimer = bullet("enaim", "enbull", 150, spark);
		aimer.homing = 2;
		aimer.homdelay = 0.5f;
		aimer.turnsped = 0.1f;
		aimer.lifetime = 5;

		GameObject zako = enemy("zako", 2, 24, explosion, null, "m,0,-260,t,2.5,1", "g,0,-1,0", "ma,p,500,2.5,2.6", "end");
		gun(zako.transform, enbullet, 3, 30, 1).homing = true;
		GameObject drone = enemy("drone", 3, 24, explosion, null, "g,0,-1,0");
		gun(drone.transform, turner.gameObject, 1, 0, 1.2f);
		enemyai_z path = drone.GetComponent<enemyai_z>();
		path.mHop = drone.AddComponent<HOPath>();
		path.mHop.points = new[] { new Vector3(0, -150, 0), new Vector3(250, -300, 0), new Vector3(500, -150, 0), new Vector3(700, -300, 0) };
		path.speed = 160;
		path.yoyo = false;
		path.orientopath = true;
		GameObject squad = prefab("squad");
		squad.AddComponent<engrup>();
		// Three wings at x -60, 0 and 60, the middle one 20 higher.
		for(int i = -1; i <= 1; i++)
		{
			enemy("wing", 2, 24, explosion, squad.transform, "m,0,-120,t,1.5,1.5", "r,p,0.3,0.5", "w,2", "m,0,-600,t,3,3", "end").transform.localPosition = new Vector3(i * 60, i == 0 ? 20 : 0, 0);
		}
		// The squad waits above the view while its wings fly in, so its gun hangs below it, inside the view.
		enGun1 volley = gun(squad.transform, accel.gameObject, 5, 60, 1.5f);
		volley.autoshoot = true;
		volley.transform.localPosition = new Vector3(0, -60, 0);
		GameObject boss = enemy("boss", 40, 96, explosion, null, "m,0,-190,t,2,2", "g,0.1,-1,0", "m,-150,0,t,1.5,1.5", "m,150,0,t,1.5,1.5", "rpb,0.5,2,0",
			"g,2,1,0", "hp,f,0,1", "hp,t,0,0", "r,p,0.3,0.3", "r,pa,0.2,1", "r,px,0.2,0", "ma,c,0,0.5,0.5", "if,2,<,y,500", "rp,8,0.5");
		// The boss's enHP gets the bosses flag, jmlexplod 4 and an hpbar prefab whose bars child
		// is a 300 by 8 sprite.
		enHP bosshp = boss.GetComponent<enHP>();
		bosshp.bosses = true;
		bosshp.jmlexplod = 4;
		bosshp.hpbar = prefab("hpbar");
		hpbarscript bar = bosshp.hpbar.AddComponent<hpbarscript>();
		bar.stpos = new Vector3(0, 280, 0);
		bar.bars = obj("bars", 0, 0, bar.transform).transform;
		sprite(bar.bars.gameObject, 300, 8);
		gun(boss.transform, enbullet, 12, 360, 1.2f).angturn = "30;1,-30;1";
		gun(boss.transform, homer.gameObject, 2, 60, 2);
		enGun1 pods = gun(boss.transform, aimer.gameObject, 1, 0, 1.5f);
		pods.jmlpos = 3;
		pods.jrkpos = new Vector2(30, 0);
		enemyai_z bossai = boss.GetComponent<enemyai_z>();
		// The boss's gunz are children 0 to 2, which are exactly its three guns because enemy()
		// adds no children; zako and drone likewise take their only gun as child 0. Any child
		// added to an enemy before its guns would shift these.
		bossai.gunz = Enumerable.Range(0, 3).Select(i => boss.transform.GetChild(i).gameObject).ToArray();
		zako.GetComponent<enemyai_z>().gunz = new[] { zako.transform.GetChild(0).gameObject };
		path.gunz = new[] { drone.transform.GetChild(0).gameObject };

		// The random manager takes these by position: 0 and 1 as popcorn, 2 as miden and 3 as
		// bosses.
		GameObject[] spawners = { spawner(zako, 4, -200, 200, 0.4f, 2), spawner(drone, 3, -350, -350, 0.6f, 1), spawner(squad, 1, 0, 0, 0, 1), spawner(boss, 1, 0, 0, 0, 1) };
		// Each level gets one wave manager, registered on the manager as spawnmgr for a wave list
		// or as spnR for the random one.
		if(waves.Length > 0)
		{
			spawn_mgr sm = obj("waves", 0, 0).AddComponent<spawn_mgr>();
			sm.spwnr = spawners;
			sm.seq = waves.ToList();
			sm.delay = 1;
			sm.mgr = m;
			m.spawnmgr = sm;
		}else
		{
			spnmgr_r r = obj("waves", 0, 0).AddComponent<spnmgr_r>();
			r.popcorn = spawners.Take(2).ToList();
			r.miden = spawners.Skip(2).Take(1).ToList();
			r.bosses = spawners.Skip(3).ToList();
			r.dly_pop = new Vector2(1, 2);
			r.dly_mid = new Vector2(2, 3);
			r.waveperboss = 2;
			r.awaldelay = 1;
			r.mgr = m;
			m.spnR = r;
		}
	}
}
