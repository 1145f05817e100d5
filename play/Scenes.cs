// The scenes, as the editor would hold them: each builder creates the GameObjects that the game's
// scripts find by name or tag or are handed in a public field, with blank placeholder textures,
// clips, fonts and materials named after their field. Rectangles are fractions of the screen.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// One object per name for the whole run, so every scene and every button asking for a name
	/// shares the same asset.
	/// </summary>
	static readonly Dictionary<string, UnityEngine.Object> assets = new Dictionary<string, UnityEngine.Object>();

	static T Asset<T>(string name) where T : UnityEngine.Object, new()
	{
		UnityEngine.Object a;
		if (!assets.TryGetValue(name, out a)) assets[name] = a = new T { name = name };
		return (T)a;
	}

	static Texture Tex(string name) { return Asset<Texture2D>(name); }

	static AudioClip Clip(string name, float length)
	{
		AudioClip c = Asset<AudioClip>(name);
		c.length = length;
		return c;
	}

	static GameObject Obj(string name, Vector3 position, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = position;
		return g;
	}

	static GameObject Ui(string name, string texture, float x, float y, float w, float h, bool shown = true)
	{
		GameObject g = new GameObject(name);
		GUITexture t = g.AddComponent<GUITexture>();
		t.texture = texture == null ? null : Tex(texture);
		// Fractions become pixels from the Screen size at build time, so a screen command affects
		// only scenes built after it; at 1280×720, x 0.05 and w 0.2 give 64 and 256 px.
		t.pixelInset = new Rect(x * Screen.width, y * Screen.height, w * Screen.width, h * Screen.height);
		t.enabled = shown;
		return g;
	}

	static GameObject Text(string name, string text, float x, float y, bool shown = true)
	{
		GameObject g = new GameObject(name);
		GUIText t = g.AddComponent<GUIText>();
		t.text = text;
		t.pixelOffset = new Vector2(x * Screen.width, y * Screen.height);
		t.fontSize = Screen.height / 24;
		t.enabled = shown;
		return g;
	}

	static GameObject Button(string name, float x, float y, float w, float h, bool shown = true, string texture = null)
	{
		// A button shows the texture named after itself unless one is given, as accelCheck starts
		// with textureCheck.
		GameObject g = Ui(name, texture ?? name, x, y, w, h, shown);
		BtnAction b = g.AddComponent<BtnAction>();
		b.btnSunet = Clip("btnSunet", 0.2f);
		b.textureCheck = Tex("textureCheck");
		b.textureUnchecked = Tex("textureUnchecked");
		b.textureMusicOn = Tex("textureMusicOn");
		b.textureMusicOff = Tex("textureMusicOff");
		b.submit = Tex("submit");
		b.selectControl = Tex("selectControl");
		b.loading = Tex("loading");
		b.menu = Tex("menu");
		return g;
	}

	public static void Register()
	{
		Engine.RegisterScene("Splash", Splash);
		Engine.RegisterScene("preloader", () => new GameObject("interstitial").AddComponent<showInterstitial>());
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Map1", Map1);
		Engine.RegisterScene("End", End);
	}

	static void Splash()
	{
		new GameObject("goToNext").AddComponent<goToNext>();
		// The AudioSource shares its object with BackgroundMusic and starts with track1 as its
		// clip; nothing here plays it.
		GameObject music = new GameObject("backgroundMusic");
		AudioSource source = music.AddComponent<AudioSource>();
		BackgroundMusic m = music.AddComponent<BackgroundMusic>();
		m.intro = Clip("intro", 8);
		m.track1 = Clip("track1", 120);
		m.track2 = Clip("track2", 100);
		source.clip = m.track1;
	}

	static void Menu()
	{
		// Only the background and the first three buttons are shown at the start; everything else
		// is built hidden.
		Ui("background", "menu", 0, 0, 1, 1);
		Button("playButton", 0.05f, 0.6f, 0.2f, 0.1f);
		Button("moreGames", 0.05f, 0.45f, 0.2f, 0.1f);
		Button("settings", 0.05f, 0.3f, 0.2f, 0.1f);
		Button("accel", 0.3f, 0.65f, 0.15f, 0.08f, false);
		Button("accelCheck", 0.47f, 0.65f, 0.06f, 0.08f, false, "textureCheck");
		Button("arrows", 0.3f, 0.5f, 0.15f, 0.08f, false);
		Button("arrowCheck", 0.47f, 0.5f, 0.06f, 0.08f, false, "textureUnchecked");
		Button("start", 0.3f, 0.2f, 0.12f, 0.08f, false);
		Button("menu", 0.44f, 0.2f, 0.12f, 0.08f, false);
		Ui("settingsBackground", "settingsBackground", 0.58f, 0.05f, 0.4f, 0.9f, false);
		string[] rows = { "laps", "music", "video", "map" };
		string[] labels = { "laps", "musicName", "videoQ", "mapText" };
		// Row i sits 0.13 lower, and rows pairs button names with label names, e.g. i = 3 builds
		// mapDec and mapInc at y 0.36 and the text mapText at 0.41.
		for (int i = 0; i < 4; i++)
		{
			float y = 0.75f - i * 0.13f;
			Button(rows[i] + "Dec", 0.62f, y, 0.05f, 0.08f, false);
			Text(labels[i], "", 0.7f, y + 0.05f, false);
			Button(rows[i] + "Inc", 0.85f, y, 0.05f, 0.08f, false);
		}
		Button("resetDefault", 0.62f, 0.15f, 0.15f, 0.08f, false);
		Button("backButton", 0.8f, 0.15f, 0.12f, 0.08f, false);
		new GameObject("http://www.example.com/more-games").tag = "emi";
	}

	// The circuit: a ring about Centre, ridden clockwise, with its checkpoints on the middle line,
	// "gard" boxes along its inner edge and "gard1" boxes along its outer edge, all inside NewCircuit.
	public static readonly Vector3 Centre = new Vector3(150, 0, 150);
	/// <summary>
	/// Middle is the radius of the road's middle line and HalfWidth half its width, so the road
	/// runs from 90 to 110 from Centre; Wall is the thickness of the barrier boxes.
	/// </summary>
	const float Middle = 100, HalfWidth = 10, Wall = 30;
	const int Sides = 26;
	/// <summary>
	/// The last name is the player's: Map1 takes the last bike as the player.
	/// </summary>
	public static readonly string[] Bikes = { "Jonel", "Bryo", "Samwheel", "Nawmee", "Maryuce", "Player" };

	// A point of the ring at a bearing (degrees clockwise from north) and a distance from its centre.
	public static Vector3 OnRing(float bearing, float distance)
	{
		// North is +z and east +x: bearing 90 at distance 100 gives Centre + (100, 0, 0) = (250,
		// 0, 150).
		double r = bearing * Math.PI / 180;
		return Centre + new Vector3((float)Math.Sin(r) * distance, 0, (float)Math.Cos(r) * distance);
	}

	// The bearing of a checkpoint; the start is a little past the last one.
	static float Bearing(int checkpoint) { return checkpoint * 360f / 13 - 15; }

	static GameObject Box(string name, Vector3 position, float yaw, Vector3 size)
	{
		GameObject g = Obj(name, position);
		g.transform.eulerAngles = new Vector3(0, yaw, 0);
		g.AddComponent<BoxCollider>().size = size;
		return g;
	}

	static void Map1()
	{
		// Each side is 2 × (100 + 10 + 30 + 10) = 300, so the box spans 0 to 300 in x and z, 10
		// beyond the outer wall at 140.
		Box("NewCircuit", Centre, 0, new Vector3(2 * (Middle + HalfWidth + Wall + 10), 20, 2 * (Middle + HalfWidth + Wall + 10)));
		for (int i = 0; i < Sides; i++)
		{
			// Each box is turned by its bearing so Wall lies along the radius. Its length is 1.1
			// times the side of a 26-gon at the road edge it faces, 2·r·tan(π/26), so neighbours
			// overlap: for r = 90 it is about 24.
			float bearing = (i + 0.5f) * 360f / Sides, tan = (float)Math.Tan(Math.PI / Sides) * 2.2f;
			// Centred at 75, an inner box runs from 60 to the road edge at 90; an outer box, at
			// 125, runs from 110 to 140.
			Box("gard", OnRing(bearing, Middle - HalfWidth - Wall / 2), bearing, new Vector3((Middle - HalfWidth) * tan, 20, Wall));
			Box("gard1", OnRing(bearing, Middle + HalfWidth + Wall / 2), bearing, new Vector3((Middle + HalfWidth + Wall) * tan, 20, Wall));
		}
		// Turned 90 past their bearing, checkpoints are 6 thick along the riding direction and 30
		// across, 5 beyond each side of the 20-wide road; cp13 is at 345 and cp1 at about 12.7.
		for (int i = 1; i <= 13; i++)
			Box("cp" + i, OnRing(Bearing(i), Middle), Bearing(i) + 90, new Vector3(2 * HalfWidth + 10, 20, 6));
		Obj("obstacol", OnRing(Bearing(3), Middle));
		// viewEnd is on the outer road edge at the bearing of the last checkpoint, 1 above the
		// ground.
		GameObject end = Obj("viewEnd", OnRing(Bearing(13), Middle + HalfWidth) + new Vector3(0, 1, 0));
		end.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);

		// The HUD; Coeficient keeps each element's place and size as fractions of the screen.
		List<GameObject> hud = new List<GameObject>
		{
			Ui("map-holder", "map-holder", 0, 0.68f, 0.16f, 0.26f),
			Ui("images", "images", 0.8f, 0.45f, 0.2f, 0.45f), Ui("odomoter-holder", "odomoter-holder", 0.75f, 0, 0.25f, 0.45f),
			Ui("in-stanga", "in-stanga", 0.2f, 0.9f, 0.3f, 0.1f), Ui("race-type", "race-type", 0.5f, 0.9f, 0.2f, 0.1f),
			Ui("exitBtn", "exitBtn", 0.72f, 0.92f, 0.06f, 0.08f), Ui("wrong", "wrong", 0.4f, 0.5f, 0.2f, 0.15f),
			Ui("acceleration", "acceleration", 0.86f, 0.05f, 0.12f, 0.2f), Ui("break", "break", 0.02f, 0.05f, 0.12f, 0.2f),
			Ui("left", "left", 0.16f, 0.05f, 0.1f, 0.15f), Ui("right", "right", 0.28f, 0.05f, 0.1f, 0.15f),
			Button("cameraGUI", 0.4f, 0.02f, 0.08f, 0.1f), Button("pauseBtn", 0.92f, 0.92f, 0.06f, 0.08f),
			Button("playPauseBtn", 0.45f, 0.4f, 0.1f, 0.12f), Button("musicBtn", 0.84f, 0.92f, 0.06f, 0.08f, true, "textureMusicOff"),
			Button("menu2", 0.45f, 0.25f, 0.1f, 0.1f),
			Text("currLap", "1", 0.24f, 0.95f), Text("maxLap", "3", 0.3f, 0.95f), Text("speed", "0", 0.85f, 0.1f), Text("myTime", "0:00.000", 0.5f, 0.95f),
		};
		// No texture at first: semafor puts in red after 1 s of game time.
		GameObject light = Ui("semafor", null, 0.45f, 0.6f, 0.1f, 0.2f);
		semafor s = light.AddComponent<semafor>();
		s.rosu = Tex("rosu"); s.galben = Tex("galben"); s.verde = Tex("verde");
		hud.Add(light);
		foreach (GameObject g in hud) g.AddComponent<Coeficient>();
		Ui("player-holder", "player-holder", 0.8352f, 0.825f, 0.101f, 0.0316f).AddComponent<PlayerPoz>();
		Ui("dotPlayer", "dotPlayer", 0, 0, 0, 0);

		// Built before the bikes, since Bike finds it by name, and every bike then shares this one
		// emitter.
		Obj("brakeParticle", new Vector3(0, -100, 0)).AddComponent<ParticleEmitter>();
		GameObject[] bikes = new GameObject[Bikes.Length];
		for (int i = 0; i < Bikes.Length; i++)
		{
			// Bike i starts at bearing 10 − 2i, alternately 4 outside and 4 inside the middle
			// line, turned to ride clockwise: Jonel at 10 and radius 104, the player at 0 and 96.
			bikes[i] = Bike(Bikes[i], OnRing(10 - 2 * i, Middle + (i % 2 == 0 ? 4 : -4)), 10 - 2 * i + 90);
			Ui("dotOpponet" + i, "dotOpponet", 0, 0, 0, 0).tag = "dotOpponet";
		}
		MotorControl player = bikes[bikes.Length - 1].GetComponent<MotorControl>();
		// The player's xs and zs get six points 5 outside the middle line, at the bearings of
		// checkpoints 3, 5, 7, 9, 11 and 13.
		for (int i = 0; i < 6; i++)
		{
			Vector3 at = OnRing(Bearing(2 * i + 3), Middle + 5);
			player.xs[i] = at.x; player.zs[i] = at.z;
		}
		MotorGUI gui = player.gameObject.AddComponent<MotorGUI>();
		gui.arrow = Asset<Texture2D>("arrow"); gui.tachoMeter = Asset<Texture2D>("tachoMeter");
		gui.GUISkin = Asset<GUISkin>("GUISkin");
		gui.font = Asset<Font>("font"); gui.font2 = Asset<Font>("font2"); gui.font3 = Asset<Font>("font3");
		// Both rear-view objects are children of the player's bike, 20 up and 10 behind or ahead
		// in its own space, so they move with it.
		GameObject rear = Obj("rearView", new Vector3(0, 20, -10), player.transform);
		rear.AddComponent<RearLookAt>().target = Obj("rearViewTarget", new Vector3(0, 20, 10), player.transform).transform;

		GameObject camera = Obj("Main Camera", Vector3.zero);
		camera.AddComponent<MotorCamera>().target = player.transform;
		TextureStick colours = new GameObject("textureStick").AddComponent<TextureStick>();
		// players and culoare pair by index, so culoare[i] is the colour for bikes[i] and the last
		// entry is the player's; each is fully opaque.
		colours.players = bikes;
		byte[][] rgb = { new byte[] { 200, 30, 30 }, new byte[] { 30, 200, 30 }, new byte[] { 30, 30, 200 }, new byte[] { 200, 200, 30 }, new byte[] { 200, 30, 200 }, new byte[] { 240, 240, 240 } };
		for (int i = 0; i < 6; i++) colours.culoare[i] = new Color32(rgb[i][0], rgb[i][1], rgb[i][2], 255);

		string[] traffic = { "bus", "pickup", "coupe" };
		for (int i = 0; i < 3; i++)
		{
			// Three cars at bearings 90, 180 and 270 on the middle line, turned along the road,
			// each tagged with its own name.
			GameObject car = Box(traffic[i], OnRing(90 * (i + 1), Middle), 90 * (i + 1) + 90, new Vector3(2, 3, 5));
			car.tag = traffic[i];
			car.AddComponent<Rigidbody>();
			car.AddComponent<Movement>();
		}
		GameObject map = Ui("harta", "harta", 0, 0.7f, 0.14f, 0.22f);
		map.AddComponent<Coeficient>();
		map.AddComponent<Harta>();
	}

	// A bike as MotorControl finds it: its body, tyres, steering, axles and wheels.
	static GameObject Bike(string name, Vector3 position, float yaw)
	{
		GameObject bike = Obj(name, position + new Vector3(0, 0.5f, 0));
		bike.tag = "Motor";
		bike.transform.eulerAngles = new Vector3(0, yaw, 0);
		bike.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
		bike.AddComponent<Rigidbody>().mass = 200;
		bike.AddComponent<BoxCollider>().size = new Vector3(20, 30, 78);
		AudioSource engine = bike.AddComponent<AudioSource>();
		engine.clip = Clip("engine", 2);
		engine.loop = true;
		// Played at once and set to loop, so the engine sound keeps playing through the race.
		engine.Play();

		// The body hangs under Sport Coupe with two materials, frame and paint; its four tyres sit
		// 15 ahead of or behind it, chosen by _F in the name.
		Transform coupe = Obj("Sport Coupe", Vector3.zero, bike.transform).transform;
		GameObject body = Obj("sportCoupe", Vector3.zero, coupe);
		body.AddComponent<Renderer>().materials = new[] { new Material { name = "frame" }, new Material { name = "paint" } };
		foreach (string tyre in new[] { "SCTire_FL", "SCTire_FR", "SCTire_RL", "SCTire_RR" })
			Obj(tyre, new Vector3(0, 5, tyre.Contains("_F") ? 15 : -15), body.transform).AddComponent<Renderer>();

		// The front axle and wheel hang under Steer, so turning Steer turns the front wheel; the
		// back axle hangs straight from the bike.
		Transform steer = Obj("Steer", new Vector3(0, 0, 3), bike.transform).transform;
		Transform axleFront = Obj("AxleFront", Vector3.zero, steer).transform;
		GameObject wheelFront = Obj("WheelFront", Vector3.zero, axleFront);
		wheelFront.AddComponent<frontWheel>();
		wheelFront.AddComponent<BoxCollider>().size = new Vector3(5, 10, 10);
		Transform axleBack = Obj("AxleBack", new Vector3(0, 0, -3), bike.transform).transform;
		Transform wheelBack = Obj("WheelBack", Vector3.zero, axleBack).transform;

		MotorControl m = bike.AddComponent<MotorControl>();
		m.wheelFront = wheelFront.transform; m.axleFront = axleFront;
		m.wheelBack = wheelBack; m.axlelBack = axleBack;
		m.bikeSteer = steer;
		m.wheelDrive = JWheelDrive.Back;
		m.AutomaticWheelRadius = false;
		// A child of its own, since the bike's AudioSource already holds the engine clip.
		GameObject gear = Obj("switchGear", Vector3.zero, bike.transform);
		m.switchGear = gear.AddComponent<AudioSource>();
		m.switchGear.clip = Clip("switchGear", 0.3f);
		m.brakeSound = Clip("brakeSound", 1);
		m.brakeParticle = GameObject.Find("brakeParticle");
		return bike;
	}

	static void End()
	{
		for (int i = 1; i <= 3; i++) Text("locul" + i, "", 0.4f, 0.75f - i * 0.08f);
		string[] stats = { "position", "top-speed", "average", "best-lap", "scratches", "colissions", "opponents-colission", "score", "performance" };
		for (int i = 0; i < stats.Length; i++)
		{
			// Three columns by i % 3 and three rows by i / 3, all hidden: score (i = 7) is at 0.4,
			// 0.15, with its text scoreT at 0.57, 0.2.
			Ui(stats[i], stats[i], 0.1f + (i % 3) * 0.3f, 0.35f - (i / 3) * 0.1f, 0.15f, 0.08f, false);
			Text(stats[i] + "T", "", 0.27f + (i % 3) * 0.3f, 0.4f - (i / 3) * 0.1f, false);
		}
		// EndGame gets the stats names, the same names as the images above.
		new GameObject("endGame").AddComponent<EndGame>().namesGUI = stats;
		Button("MenuBtn", 0.1f, 0.02f, 0.15f, 0.08f);
		Button("replayBtn", 0.75f, 0.02f, 0.15f, 0.08f);
		new GameObject("interstitial").AddComponent<showInterstitial>();
	}
}
