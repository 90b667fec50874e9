/*
 * Fills Engine.levels with eight builder methods, indexed 0 to 7. Each builder creates that
 * level's GameObjects, adds their components and sets their public fields to fixed values. Helpers
 * keep the builders short: Add makes a named object holding one component, Art a blank 256×256
 * texture that only carries a name, Skin an empty GUISkin, and BackKey a back-key dialog with
 * fixed text and layout. Within a builder, each object is made before any field that points at it
 * is set. Player.Boot calls Register after Engine.Reset and before Engine.Load.
 */
using UnityEngine;

/// <summary>
/// Builds each level's objects and sets their fields as its scene would, with blank placeholder art.
/// </summary>
public static class Levels
{
	public static void Register()
	{
		// The index is the level number, so Player started with 0 as its first argument begins at
		// the logo.
		Engine.levels[0] = LogoLevel;
		Engine.levels[1] = MenuLevel;
		Engine.levels[2] = GalleryLevel;
		Engine.levels[3] = ModelViewerLevel;
		Engine.levels[4] = ArViewerLevel;
		Engine.levels[5] = BlankLevel;
		Engine.levels[6] = RocketLevel;
		Engine.levels[7] = MovieLevel;
	}

	static T Add<T>(string name) where T : Component, new()
	{
		// The GameObject constructor adds the object to Engine.objects and gives it a Transform,
		// so the returned component already has a place in the scene.
		return new GameObject(name).AddComponent<T>();
	}

	static Texture2D Art(string name)
	{
		// The size is fixed and no pixels are set; only the name matters, since Show and GUI
		// drawing print texture.name.
		return new Texture2D(256, 256, TextureFormat.RGB24, false) { name = name };
	}

	static GUISkin Skin(string name)
	{
		// An empty skin still answers any style name, because GetStyle creates a style the first
		// time a name is asked for.
		return new GUISkin { name = name };
	}

	// The back key: loads level, or where level is -1 asks to quit and hides the objects meanwhile.
	static SingleBackQuitDialog BackKey(int level, params GameObject[] hidden)
	{
		SingleBackQuitDialog dialog = Add<SingleBackQuitDialog>("BackKey");
		dialog.LevelToLoad = level;
		dialog.CustomSkin = Skin("DialogSkin");
		dialog.WindowText = "Do you really want to quit?";
		dialog.WindowName = "Quit";
		dialog.BackButtonText = "Back";
		dialog.QuitButtonText = "Quit";
		// With no objects passed, params gives an empty array here, not null.
		dialog.DisabledObjects = hidden;
		dialog.DialogRect = new Rect(0.25f, 0.25f, 0.5f, 0.5f);
		dialog.TextRect = new Rect(0.1f, 0.15f, 0.8f, 0.3f);
		// In the same units as DialogRect, Back spans x 0.1 to 0.45 and Quit 0.55 to 0.9, so the
		// two sit side by side with a 0.1 gap, below the text band at y 0.15 to 0.45.
		dialog.ButtonBackRect = new Rect(0.1f, 0.6f, 0.35f, 0.25f);
		dialog.ButtonQuitRect = new Rect(0.55f, 0.6f, 0.35f, 0.25f);
		return dialog;
	}

	static void LogoLevel()
	{
		GameObject intro = new GameObject("Intro");
		intro.AddComponent<Intro>();
		// Intro starts inactive, so FindObjectsOfType and GetComponentsInChildren skip it until it
		// is made active; Logo holds it as next_object.
		intro.active = false;
		Logo logo = Add<Logo>("Logo");
		logo.logo_texture = Art("logo");
		// The five phases, 0.5 + 1 + 1 + 1 + 0.5, add up to 4.
		logo.pre_time = 0.5f;
		logo.fade_in_time = 1;
		logo.show_time = 1;
		logo.fade_out_time = 1;
		logo.post_time = 0.5f;
		logo.next_object = intro;
		logo.scipable = true;
	}

	static void MenuLevel()
	{
		GUISkin skin = Skin("MenuSkin");
		GUITexture background = Add<GUITexture>("Background");
		background.texture = Art("menu_background");
		MainMenu menu = Add<MainMenu>("MainMenu");
		// The background is built first so that the menu can be handed it.
		menu.backg = background;
		menu.scale4ku3 = 1;
		menu.scale16ku9 = 1.33f;
		menu.osa = true;
		About about = Add<About>("About");
		about.guiskin = skin;
		Add<OnOffControl>("MenuKey").ControlledObject = about.gameObject;
		Add<SinglePersistent>("Persistent");
		SingleBackQuitDialog dialog = BackKey(-1, about.gameObject, background.gameObject);
		ChangeSkinFont fonts = Add<ChangeSkinFont>("SkinFont");
		fonts.FontLD = new Font("FontLD");
		fonts.FontSD = new Font("FontSD");
		fonts.FontHD = new Font("FontHD");
		// The dialog's own skin is listed next to the menu skin, which is why BackKey's result is
		// kept.
		fonts.GuiSkins = new GUISkin[] { skin, dialog.CustomSkin };
	}

	static void GalleryLevel()
	{
		Add<TouchManager>("TouchManager");
		Gallery gallery = Add<Gallery>("Gallery");
		gallery.folderName = "Gallery";
		gallery.folderNameHalf = "GalleryHalf";
		// This MenuSkin is a new skin object, not the one built in MenuLevel.
		Add<Loader>("Loader").skin = Skin("MenuSkin");
		BackKey(1);
	}

	static void BlankLevel()
	{
		// Unlike the other levels, this one has only a Loader and no back key.
		Add<Loader>("Loader");
	}

	static void ModelViewerLevel()
	{
		Add<TouchManager>("TouchManager");
		GameObject target = new GameObject("CameraTarget");
		// With the parts below placed at x = -28.9 + 10i, part 1 ("Engine") sits at -18.9, exactly
		// at this target.
		target.transform.position = new Vector3(-18.9f, 2.4f, 0);
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		TouchOrbit orbit = camera.AddComponent<TouchOrbit>();
		orbit.target = target.transform;
		orbit.zoom.enable = true;
		// The starting distance of 45 lies under distanceMax 60.
		orbit.zoom.distance = 45;
		orbit.zoom.distanceMax = 60;
		orbit.limits.yEnable = true;
		LineRender line = camera.AddComponent<LineRender>();
		line.mat = new Material { name = "Line" };
		line.enabled = false;

		// The parts' collider meshes, in a row across the overview.
		Material glow = new Material { name = "Glow" };
		// All three parts share the one glow material instance handed to Illuminator, so a change
		// to its colour shows on every part.
		GameObject meshes = new GameObject("ColliderMeshes");
		string[] parts = { "Tank", "Engine", "Nozzle" };
		for (int i = 0; i < parts.Length; i++)
		{
			GameObject part = new GameObject(parts[i]);
			part.transform.parent = meshes.transform;
			part.transform.position = new Vector3(-28.9f + 10 * i, 2.4f, 0);
			// A collider is a box at its object's position, sized by its scale, so each part is a
			// 6-unit box; with centres 10 apart there is a 4-unit gap between neighbours.
			part.transform.localScale = new Vector3(6, 6, 6);
			part.AddComponent<Collider>();
			part.AddComponent<Renderer>().material = glow;
		}

		Selector selector = Add<Selector>("Selector");
		selector.cameraTarget = target;
		selector.camera = camera;
		selector.touchOrbit = orbit;
		Illuminator illuminator = Add<Illuminator>("Illuminator");
		illuminator.selector = selector;
		illuminator.collMesh = meshes;
		illuminator.material = glow;
		GUITexture pin = Add<GUITexture>("Pin");
		pin.texture = Art("pin");
		pin.enabled = false;
		InfoWindow info = Add<InfoWindow>("InfoWindow");
		// This throws if Resources finds nothing under Info, and the cast throws if the first
		// asset isn't a TextAsset.
		info.infoTable = (TextAsset)Resources.LoadAll("Info")[0];
		info.windowSkin = Skin("WindowSkin");
		info.fonts = new Font[] { new Font("HeadSmall"), new Font("HeadBig"), new Font("TextSmall"), new Font("TextBig") };
		info.pinTexture = pin;
		info.winSize = new Vector2(0.4f, 0.3f);
		info.windowBackgroundTexture = new Texture2D[] { Art("window_head"), Art("window_body") };
		info.camera = camera;
		info.selector = selector;
		BackKey(1);
	}

	static void ArViewerLevel()
	{
		// The found and lost commands call SetTracked on every such handler, and the models below
		// are its children, so they follow its position.
		DefaultTrackableEventHandler target = Add<DefaultTrackableEventHandler>("ImageTarget");
		string[] names = { "Core", "Pump", "Turbine" };
		GameObject[] models = new GameObject[names.Length];
		Texture2D[] icons = new Texture2D[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			models[i] = new GameObject(names[i]);
			models[i].transform.parent = target.transform;
			// Each model gets its own Steel material instance, so changing one leaves the others
			// alone.
			models[i].AddComponent<Renderer>().material = new Material { name = "Steel" };
			// Icons and models share the same index, so icons[i] is the icon for models[i].
			icons[i] = Art("icon_" + names[i]);
		}
		SelectionSlider strip = Add<SelectionSlider>("IconStrip");
		strip.icons = icons;
		strip.skinButton = Skin("IconSkin");
		Reactor reactor = Add<Reactor>("Reactor");
		reactor.GuiSkin = Skin("ReactorSkin");
		reactor.trackable = target;
		reactor.selectionSlider = strip;
		reactor.gameObjects = models;
		reactor.skinObject = models[0];
		reactor.skinMaterials = new Material[] { new Material { name = "SkinSteel" }, new Material { name = "SkinCopper" } };
		reactor.scaleMin = 0.5f;
		reactor.scaleMax = 2;
		// The starting scale of 1 lies inside the range 0.5 to 2.
		reactor.scale = 1;
		reactor.rectSlider = new Rect(0.9f, 0.1f, 0.08f, 0.6f);
		reactor.sliderSizeTH = 0.1f;
		// The button shares the slider's column, x 0.9 to 0.98, and sits just below it: the slider
		// spans y 0.1 to 0.7, the button 0.75 to 0.85.
		reactor.rectButton = new Rect(0.9f, 0.75f, 0.08f, 0.1f);
		BackKey(1);
	}

	static void RocketLevel()
	{
		GameObject camera = new GameObject("Camera");
		camera.AddComponent<Camera>();
		ZalnetecGyroCam gyroCam = camera.AddComponent<ZalnetecGyroCam>();
		GUITexture menu = Add<GUITexture>("RocketMenu");
		menu.texture = Art("rocket_menu");
		// The rocket menu starts hidden; Raketa is handed its GameObject as MainMenu.
		menu.gameObject.active = false;
		Raketa rocket = Add<Raketa>("Rocket");
		rocket.GyroCam = gyroCam;
		rocket.Radius = 1;
		rocket.SndMotor = Add<AudioSource>("Motor");
		rocket.MainMenu = menu.gameObject;
		rocket.GuiSkin = Skin("RocketSkin");
		// Front at z 30 and sides at x ±30, each 60 units across, close three sides of a 60-unit
		// box around the origin; the side at z -30 stays open.
		Wall("WallFront", new Vector3(0, 0, 30), new Vector3(60, 60, 2));
		Wall("WallLeft", new Vector3(-30, 0, 0), new Vector3(2, 60, 60));
		Wall("WallRight", new Vector3(30, 0, 0), new Vector3(2, 60, 60));
		BackKey(1);
	}

	static void Wall(string name, Vector3 position, Vector3 size)
	{
		Collider wall = Add<Collider>(name);
		wall.transform.position = position;
		wall.transform.localScale = size;
	}

	static void MovieLevel()
	{
		MoviePlayer movie = Add<MoviePlayer>("Movie");
		movie.level = 1;
		movie.iOSMovie = "intro.m4v";
		movie.androidMovie = "intro.mp4";
	}
}
