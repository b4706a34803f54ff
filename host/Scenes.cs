// The game's scenes, built in code as the editor's scene files would hold them: names, tags and layers are
// the ones the scripts look for; sizes and places are the host's choice.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>The scenes in build order.</summary>
	public static void Register()
	{
		// Clearing first lets Register run again without duplicates. The order of the list is the
		// build index that Application.loadedLevel and LoadLevel(int) use.
		Engine.levels.Clear();
		Engine.levels.Add(new KeyValuePair<string, Action>("Splash", Splash));
		Engine.levels.Add(new KeyValuePair<string, Action>("Menu", Menu));
		Engine.levels.Add(new KeyValuePair<string, Action>("Main", Main));
		Engine.levels.Add(new KeyValuePair<string, Action>("Cubetazo", Cubetazo));
	}

	/// <summary>
	/// The GameObject constructor adds itself to Engine.objects, so these helpers only build into
	/// the scene while its builder runs during a load.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0)
	{
		var made = new GameObject(name);
		made.transform.position = new Vector3(x, y);
		return made;
	}

	/// <summary>
	/// A collider is added only when width is above zero, and height is then taken as given.
	/// Sprite("pez", 1, -1) is drawn but never collides.
	/// </summary>
	static GameObject Sprite(string name, float x, float y, float width = 0, float height = 0)
	{
		GameObject made = Make(name, x, y);
		made.AddComponent<SpriteRenderer>();
		if (width > 0)
			made.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return made;
	}

	/// <summary>
	/// Each control gets its own object at the origin. A parent makes the control's IsVisible
	/// follow the parent's, so hiding a panel hides its children.
	/// </summary>
	static T Control<T>(string name, dfControl parent = null) where T : dfControl, new()
	{
		T control = Make(name).AddComponent<T>();
		control.parent = parent;
		return control;
	}

	static void Splash()
	{
		GameObject loader = Make("loader");
		loader.AddComponent<AudioSource>();
		// The loader plays its clip through the AudioSource added just before, which prints
		// "sound: jingle" when played.
		loader.AddComponent<menu_loader>().sonido = new AudioClip("jingle");
		Make("timer").AddComponent<finLevelTimer>();
		Make("ads").AddComponent<publicidad>();
	}

	static void Menu()
	{
		kukulcanintro intro = Make("intro").AddComponent<kukulcanintro>();
		// The menu serpent's pieces lie 2 units apart along y 0, from the head at x 6 to the tail
		// at x -4; the feathers carry no collider.
		intro.cabeza = Sprite("cabeza", 6, 0, 2, 1);
		intro.plumas_front = Sprite("plumas_front", 6.5f, 0);
		intro.cuello = Sprite("cuello", 4, 0, 2, 1);
		intro.cuerpo_l = Sprite("cuerpo_l", 2, 0, 2, 1);
		intro.cuerpo_m = Sprite("cuerpo_m", 0, 0, 2, 1);
		intro.cuerpo_s = Sprite("cuerpo_s", -2, 0, 2, 1);
		intro.cola = Sprite("cola", -4, 0, 2, 1);
		GameObject rider = Sprite("rider", 0, 1, 1, 1);
		// This rider has no tag and no drag and falls under gravity scale 1 onto the pieces below
		// it.
		intro.player = rider.AddComponent<Rigidbody2D>();
		intro.anim = rider.AddComponent<Animator>();

		dfButton jugarButton = Control<dfButton>("jugar");
		intro.boton = jugarButton.gameObject.AddComponent<jugar>();
		// Click holds the handler method, which the host calls when "click jugar" names this
		// visible button.
		jugarButton.Click = intro.boton.empezar;
		dfButton tutButton = Control<dfButton>("tut");
		tutButton.Click = tutButton.gameObject.AddComponent<tut>().consin;
		dfButton scoresButton = Control<dfButton>("puntajes");
		scoresButton.Click = scoresButton.gameObject.AddComponent<showScores>().showLeaderBoard;
		dfButton cubetazoButton = Control<dfButton>("cubetazo");
		loadLvl cubetazoLoader = cubetazoButton.gameObject.AddComponent<loadLvl>();
		cubetazoLoader.lvlName = "Cubetazo";
		cubetazoButton.Click = cubetazoLoader.load;
		Control<dfLabel>("mejor").gameObject.AddComponent<mostrarMejor>();
		Make("pruebaAds").AddComponent<pruebaAds>();
		// The background script gets the serpent sprite "serpiente", which has no collider.
		Make("fondo").AddComponent<dinamicBg>().snake = Sprite("serpiente", 0, 0);
	}

	static ParticleSystem Particles(string name, float x, float y)
	{
		GameObject made = Make(name, x, y);
		made.AddComponent<Renderer>();
		return made.AddComponent<ParticleSystem>();
	}

	/// <summary>A body piece of the serpent, on its own phase, 15 degrees behind the piece before it.</summary>
	static kukulSegment Segment(string name, float x, float grados)
	{
		GameObject piece = Sprite(name, x, 0, 2, 1);
		piece.tag = "kukul";
		// Layer 11 is shared with the head and the limit box, so one IgnoreLayerCollision call on
		// layer 11 covers all of them.
		piece.layer = 11;
		piece.AddComponent<Animator>();
		kukulSegment segment = piece.AddComponent<kukulSegment>();
		segment.grados = grados;
		return segment;
	}

	static void Main()
	{
		GameObject head = Sprite("cabeza", 6, 0, 2, 1);
		head.tag = "cabeza";
		head.layer = 11;
		gameEngine game = head.AddComponent<gameEngine>();
		game.cabeza = head;
		game.cielo = Sprite("cielo", 0, 10);
		head.AddComponent<enCabeza>().kukulcan = game.cielo;
		// The neck sits at x 4 with grados -15, and the loop continues it. For i = 1, "cuerpo1" is
		// at x 2 with -30; for i = 5, "cuerpo5" is at x -6 with -90. Each piece is 2 units left
		// and 15 degrees behind the one before it.
		Segment("cuello", 4, -15).esCuello = true;
		for (int i = 1; i <= 5; i++)
			Segment("cuerpo" + i, 4 - 2 * i, -15 - 15 * i);
		// The tail, the feathers and the clouds are plain sprites without colliders.
		game.cola = Sprite("cola", -8, 0);
		game.plumas_back = Sprite("plumas_back", 6.5f, 0);
		game.plumas_front = Sprite("plumas_front", 6.5f, 0);
		game.limites = Make("limites", 7.5f, 0);
		game.limites.layer = 11;
		// The limit box is 1 wide and 40 high, centred at (7.5, 0), so it spans y -20 to 20 just
		// right of the head.
		game.limites.AddComponent<BoxCollider2D>().size = new Vector2(1, 40);
		game.nube = Sprite("nube", 30, 20);
		game.nube.AddComponent<opacityLevel>();
		game.nubeFront = Sprite("nubeFront", 40, 25);
		// Only the front cloud gets opacity 128; the back cloud keeps the script's default.
		game.nubeFront.AddComponent<opacityLevel>().opacity = 128;
		game.chispas = Particles("chispas", 6, 1);
		game.puntosLbl = Control<dfLabel>("puntos");
		game.mejorLbl = Control<dfLabel>("mejor");
		game.velocidadLbl = Control<dfLabel>("velocidad");
		game.customGuiStyle = new GUIStyle();
		GameObject manita = Sprite("manita", 0, -3);
		game.manitaAnim = manita.AddComponent<Animator>();
		game.manitaSprite = manita.GetComponent<SpriteRenderer>();
		game.camaraMain = Make("camaraMain").AddComponent<Camera>();
		game.camaraFin = Make("camaraFin").AddComponent<Camera>();
		// Both cameras start enabled, and Screen lists every enabled one; game.camara refers to
		// the main camera's object.
		game.camara = game.camaraMain.gameObject;

		// The rider's 1x1 box has its bottom at y 1, and "cuerpo1" at x 2 has its top at y 0.5.
		// The rider starts 0.5 above it, falls with gravity scale 3 and drag 4, and lands on it.
		GameObject rider = Sprite("rider", 2, 1.5f, 1, 1);
		rider.tag = "Player";
		rider.layer = 9;
		rider.AddComponent<player>();
		Rigidbody2D body = rider.AddComponent<Rigidbody2D>();
		body.drag = 4;
		body.gravityScale = 3;
		rider.AddComponent<Animator>();
		for (int i = 1; i <= 2; i++)
			Sprite("ave" + i, 4 + 20 * i, 10 * i, 1, 1).AddComponent<ave>();
		Sprite("pluma", 20, 0, 0.5f, 0.5f).AddComponent<pluma>().cabeza = head;

		finNivel fin = Make("fin", 0, -10).AddComponent<finNivel>();
		// The 200x2 box spans x -100 to 100 and y -11 to -9, so anything falling below the serpent
		// meets it.
		fin.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(200, 2);
		fin.game = game;
		fin.gameOverdfPanel = Control<dfPanel>("gameOver");
		// Hiding the panel also hides score, best, reintentar and menu, which are created with it
		// as their parent.
		fin.gameOverdfPanel.Hide();
		gameOverPanel panel = fin.gameOverdfPanel.gameObject.AddComponent<gameOverPanel>();
		panel.game = game;
		panel.scoreLbl = Control<dfLabel>("score", fin.gameOverdfPanel);
		panel.bestLbl = Control<dfLabel>("best", fin.gameOverdfPanel);
		dfButton retry = Control<dfButton>("reintentar", fin.gameOverdfPanel);
		retry.Click = retry.gameObject.AddComponent<retryBtn>().reload;
		dfButton menu = Control<dfButton>("menu", fin.gameOverdfPanel);
		loadLvl menuLoader = menu.gameObject.AddComponent<loadLvl>();
		menuLoader.lvlName = "Menu";
		menu.Click = menuLoader.load;

		ParticleSystem rain = Particles("lluvia", 0, 5);
		// Particles also adds a plain Renderer, so the rain is listed on screen only because it is
		// playing from the start.
		rain.Play();
		rain.gameObject.AddComponent<lluvia>();
	}

	static AudioSource Sound(string name)
	{
		AudioSource source = Make(name).AddComponent<AudioSource>();
		// The object and its clip share the name, so playing this source prints "sound: " followed
		// by that name.
		source.clip = new AudioClip(name);
		return source;
	}

	static void Cubetazo()
	{
		GameObject character = Sprite("lucks", 0, 0);
		character.AddComponent<Animator>();
		lucks scene = character.AddComponent<lucks>();
		scene.pez = Sprite("pez", 1, -1);
		scene.charco = Sprite("charco", 0, -2);
		scene.bg = Sprite("bg", 0, 0);
		scene.dialogo1 = Sound("dialogo1");
		scene.cubetazo = Sound("cubetazo");
		scene.aaaah = Sound("aaaah");
		scene.agua = Particles("agua", 0, 1);
		scene.repetir = Control<dfButton>("repetir");
		scene.repetir.Click = scene.repetir.gameObject.AddComponent<Repetir>().empezar;
		scene.donar = Control<dfButton>("donar");
		scene.donar.Click = scene.donar.gameObject.AddComponent<Donar>().donar;
		dfButton bucket = Control<dfButton>("cubeta");
		// The bucket starts with the "CubetaLlena" sprite, which the button line of the screen
		// shows.
		bucket.BackgroundSprite = "CubetaLlena";
		Mojar wetter = bucket.gameObject.AddComponent<Mojar>();
		wetter.player = scene;
		// The atlas sits on its own object named "atlas", apart from the bucket.
		wetter.atlas = Make("atlas").AddComponent<dfAtlas>();
		bucket.Click = wetter.empezar;
	}
}
