// The start: does Unity's part. Boots the game, builds each scene it loads (blank art), runs the steps.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Count of icons made so far; not even Engine.Reset clears it. Icon uses it to give each new
	/// icon its own grid cell.
	/// </summary>
	static int buttons;

	/// <summary>
	/// Runs one scripted session, with each argument as one Step, such as a button name, "x,y",
	/// "wait=2" or "tilt=0.5,0".
	/// </summary>
	public static void Main(string[] args)
	{
		Boot();
		Array.ForEach(args, Step);
	}

	public static void Boot()
	{
		// Set before anything loads, so every scene change, the first one included, calls Build
		// once the old scene's unkept objects are gone.
		Engine.sceneLoaded = Build;
		Make("GameConfigs").AddComponent<GameConfigs>().gameObject.AddComponent<AndroidInApps>();
		Run();
	}

	public static void Step(string step)
	{
		Console.WriteLine("> " + step);
		// Numbers come from the text after the first '=', or from the whole step when there is
		// none. "tilt=0.5,0" gives [0.5, 0], "500,520" gives [500, 520], and plain names give
		// null.
		float[] xy = step.Contains(',') || step.Contains('=') ? Array.ConvertAll(step.Substring(step.IndexOf('=') + 1).Split(','), s => float.Parse(s, CultureInfo.InvariantCulture)) : null;
		// Find sees only active objects, so a button on a hidden panel gives null here and such a
		// step only runs time.
		Rect? button = GameObject.Find(step)?.GetComponent<GUITexture>()?.GetScreenRect();
		// Prefixes win over a button of the same name. A button is tapped at its centre: an icon
		// at (1200, 100, 100, 100) is tapped at (1250, 150).
		if (step.StartsWith("wait="))
			Engine.Run(xy[0]);
		else if (step.StartsWith("tilt="))
			Input.acceleration = new Vector3(xy[0], xy[1], 0);
		else if (button != null)
			Engine.Tap(button.Value.x + button.Value.width / 2, button.Value.y + button.Value.height / 2);
		else if (xy != null)
			Engine.Tap(xy[0], xy[1]);
		// One second of frames follows every step. The tap is read in the first frame, a LoadLevel
		// it causes takes effect at that frame's end, and the new scene's Awake and Start run in
		// the frames after.
		Run();
	}

	static void Run()
	{
		Engine.Run(1);
		// Lists by name the active objects that draw something, as the visible state after the
		// step.
		var shown = Engine.objects.Where(o => o.activeInHierarchy && (o.GetComponent<GUITexture>() != null || o.GetComponent<SpriteRenderer>() != null));
		Console.WriteLine("[" + Application.loadedLevelName + "] " + string.Join(", ", shown.Select(o => o.name)));
	}

	/// <summary>
	/// Rebuilds each loaded scene's objects. Any name starting with Theme, such as Theme2Level1,
	/// gets a level, and names not listed get nothing.
	/// </summary>
	static void Build(string scene)
	{
		Console.WriteLine("scene " + scene);
		if (scene == "Menu")
			Menu();
		else if (scene == "store")
			Store();
		else if (scene == "LoadingScene")
			Loading();
		else if (scene.StartsWith("Theme"))
			Level();
	}

	static void Menu()
	{
		// All MenuManager fields are set here, before the next frame runs its Start, which hides
		// every panel but the main menu.
		MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
		Transform main = (menu.mainMenu = Panel("Main menu", "SETTINGS", "PLAY", "STORE")).transform;
		menu.settings = Panel("Settings", "SETTINGS_HOME");
		Sound(menu.settings.transform);
		menu.themeSelection = Panel("Theme selection", "THEME_HOME", "SATRT MISSION 1", "SATRT MISSION 2", "NEXT", "PRE", "NEXT1", "PRE1");
		menu.gunSelection = Panel("Gun selection", "GUN0", "GUN1", "GUN2", "GUN3", "GUN4", "GUNSELECTION_PLAY");
		menu.store = Panel("Store", "STORE_HOME", "STORE_NEXT", "STORE_PRE");
		menu.pages = Pictures("Theme 1 page ", 3, menu.themeSelection.transform);
		menu.pages1 = Pictures("Theme 2 page ", 3, menu.themeSelection.transform);
		menu.storePages = Pictures("Store page ", 3, menu.store.transform);
		GunSelection guns = MainCamera().AddComponent<GunSelection>();
		guns.guns = Pictures("Gun ", 5, menu.gunSelection.transform);
		guns.buyButton = Button("GUNBUYBUTTON", menu.gunSelection.transform);
		type3Script moreGames = Button("MG", main).AddComponent<type3Script>();
		moreGames.MGIcon = Picture("MG icon", moreGames.transform);
		moreGames.type3Spark1 = Picture("Spark 1", moreGames.transform);
		moreGames.type3Spark2 = Picture("Spark 2", moreGames.transform);
		type1Script type1 = Picture("Type 1 icon", main).AddComponent<type1Script>();
		type1.arrowImg = Picture("Arrow", type1.transform);
		type1.type1SpirteList = Art(4);
		Picture("Type 2 icon", main).AddComponent<type2script>();
		Picture("Type 4 icon", main).AddComponent<type4Script>().type4SpirteList = Art(5);
		Make("Menu1").AddComponent<Menu1>();
		Make("MenuAd").AddComponent<MenuAd>();
	}

	static void Store()
	{
		Store_RS store = Make("Store_RS").AddComponent<Store_RS>();
		store.Btn_Buy_NoAds = Icon("Btn_Buy_NoAds");
		store.Btn_Buy_MiniPack = Icon("Btn_Buy_MiniPack");
		store.Btn_Buy_ThemsPack = Icon("Btn_Buy_ThemsPack");
		store.Btn_Buy_BoosterPack = Icon("Btn_Buy_BoosterPack");
		store.Btn_Buy_ProPack = Icon("Btn_Buy_ProPack");
	}

	static void Loading()
	{
		Make("LoadingGame").AddComponent<LoadingGame>();
		loadRotater rotater = Picture("Loading spinner").AddComponent<loadRotater>();
		rotater.bg = Picture("Loading background");
		rotater.loadingTxt = Make("Loading text").AddComponent<TextMesh>();
	}

	static void Level()
	{
		GameManager level = Make("GameManager").AddComponent<GameManager>();
		level.levelDetails = Panel("Level details", "PLAYMISSION");
		level.pausePanel = Panel("Pause");
		level.levelComplete = Panel("Level complete", "NEXT MISSION", "RETRY MISSION", "HOME");
		// Only level details starts out shown.
		level.pausePanel.SetActive(false);
		level.levelComplete.SetActive(false);
		Sound(Panel("Controls", "SHOOT", "PAUSE", "ACCEL", "RETRY").transform);
		// GameManager aims and shoots from Camera.main, so a level needs this camera.
		MainCamera();
		// A tilt of x 0.5 (45 degrees) aims at the second.
		Enemy("Enemy 1", 0);
		Enemy("Enemy 2", 10);
		Make("InGameAd").AddComponent<InGameAd>();
	}

	static GameObject Make(string name, Transform parent = null)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		return o;
	}

	static GameObject Picture(string name, Transform parent = null)
	{
		GameObject o = Make(name, parent);
		o.AddComponent<SpriteRenderer>().sprite = new Sprite();
		return o;
	}

	/// <summary>
	/// Names are the prefix plus the index: "Store page " with 3 gives Store page 0 to Store page
	/// 2.
	/// </summary>
	static GameObject[] Pictures(string name, int count, Transform parent) => Enumerable.Range(0, count).Select(i => Picture(name + i, parent)).ToArray();

	/// <summary>
	/// Each sprite is a separate blank object, so sprites can only be told apart by reference.
	/// </summary>
	public static Sprite[] Art(int count) => Enumerable.Range(0, count).Select(i => new Sprite()).ToArray();

	static GUITexture Icon(string name, Transform parent = null)
	{
		GUITexture texture = Make(name, parent).AddComponent<GUITexture>();
		texture.texture = new Texture();
		// Ten icons per row from x 1000, with rows 100 apart and y back at 0 after 100 icons. The
		// 13th icon (buttons 12) gets (1200, 100). Raw taps left of x 1000 never land on an icon.
		texture.pixelInset = new Rect(1000 + 100 * (buttons % 10), 100 * (buttons++ / 10 % 10), 100, 100);
		return texture;
	}

	static GameObject Button(string name, Transform parent) => Icon(name, parent).gameObject.AddComponent<ButtonClick>().gameObject;

	static GameObject Panel(string name, params string[] names)
	{
		// The panel is a root picture and its buttons are children, so hiding the panel hides them
		// from Find and from the engine's updates.
		GameObject panel = Picture(name);
		foreach (string button in names)
			Button(button, panel.transform);
		return panel;
	}

	static void Sound(Transform parent)
	{
		Button("SOUND", parent);
		AudioEffect effect = Icon("AudioEffect", parent).gameObject.AddComponent<AudioEffect>();
		effect.soundOn = new Texture();
		effect.soundOff = new Texture();
	}

	static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera");
		// Camera.main finds the camera by this tag.
		camera.tag = "MainCamera";
		return camera.AddComponent<Camera>().gameObject;
	}

	static void Enemy(string name, float x)
	{
		GameObject enemy = Picture(name);
		enemy.tag = "Enemy";
		enemy.AddComponent<BoxCollider>();
		// At scale 2 the box spans x -1 to 1 (or 9 to 11) and z 9 to 11. The untilted camera at
		// the origin, looking along +z, hits only Enemy 1.
		enemy.transform.position = new Vector3(x, 0, 10);
		enemy.transform.localScale = new Vector3(2, 2, 2);
	}
}
