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
		Engine.levels.Clear();
		Engine.levels.Add(new KeyValuePair<string, Action>("Splash", Splash));
		Engine.levels.Add(new KeyValuePair<string, Action>("Menu", Menu));
		Engine.levels.Add(new KeyValuePair<string, Action>("Main", () => { }));
		Engine.levels.Add(new KeyValuePair<string, Action>("Cubetazo", () => { }));
	}

	static GameObject Make(string name, float x = 0, float y = 0)
	{
		var made = new GameObject(name);
		made.transform.position = new Vector3(x, y);
		return made;
	}

	static GameObject Sprite(string name, float x, float y, float width = 0, float height = 0)
	{
		GameObject made = Make(name, x, y);
		made.AddComponent<SpriteRenderer>();
		if (width > 0)
			made.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return made;
	}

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
		loader.AddComponent<menu_loader>().sonido = new AudioClip("jingle");
		Make("timer").AddComponent<finLevelTimer>();
		Make("ads").AddComponent<publicidad>();
	}

	static void Menu()
	{
		kukulcanintro intro = Make("intro").AddComponent<kukulcanintro>();
		intro.cabeza = Sprite("cabeza", 6, 0, 2, 1);
		intro.plumas_front = Sprite("plumas_front", 6.5f, 0);
		intro.cuello = Sprite("cuello", 4, 0, 2, 1);
		intro.cuerpo_l = Sprite("cuerpo_l", 2, 0, 2, 1);
		intro.cuerpo_m = Sprite("cuerpo_m", 0, 0, 2, 1);
		intro.cuerpo_s = Sprite("cuerpo_s", -2, 0, 2, 1);
		intro.cola = Sprite("cola", -4, 0, 2, 1);
		GameObject rider = Sprite("rider", 0, 1, 1, 1);
		intro.player = rider.AddComponent<Rigidbody2D>();
		intro.anim = rider.AddComponent<Animator>();

		dfButton jugarButton = Control<dfButton>("jugar");
		intro.boton = jugarButton.gameObject.AddComponent<jugar>();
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
		Make("fondo").AddComponent<dinamicBg>().snake = Sprite("serpiente", 0, 0);
	}
}
