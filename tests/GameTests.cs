/*
 * Plays the game on the stub engine and checks what is shown, what the console logged and what
 * PlayerPrefs holds. The constructor clears the engine and routes all console output, Debug.Log
 * included, into this test's own log, so tests cannot run in parallel over this shared static
 * state. Most tests drive the game through Program.Step, by button name or by raw tap, with each
 * step followed by one second of frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	StringWriter log = new StringWriter();
	string Log => log.ToString();

	public GameTests()
	{
		// Reset leaves StaticVariables, Time.time and AudioListener.volume as earlier tests left
		// them, so Sound sets soundOff itself.
		Engine.Reset();
		Console.SetOut(log);
	}

	static bool Shown(string name) => GameObject.Find(name) != null;

	// Boots on the first call.
	static void Play(params string[] steps)
	{
		if (Application.loadedLevelName == null)
			Program.Boot();
		Array.ForEach(steps, Program.Step);
	}

	static Sprite Sprite(MonoBehaviour icon) => icon.GetComponent<SpriteRenderer>().sprite;

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void Boot(int noAds)
	{
		PlayerPrefs.SetInt("NoAdsBuy", noAds);
		GameObject boot = new GameObject("boot").AddComponent<GameConfigs>().gameObject;
		// 0.4 s is 20 frames. After 10 more, the test expects Menu loaded and the boot object kept
		// across the load.
		Engine.Run(0.4f);
		Assert.True(Log.Contains("interstitial requested") == (noAds == 0) && PlayerPrefs.GetInt("isFirstTime") == 1 && Application.loadedLevelName == null);
		Engine.Run(0.2f);
		Assert.True(Application.loadedLevelName == "Menu" && Engine.objects.Contains(boot));
	}

	[Fact]
	public void Ads()
	{
		Play();
		Assert.DoesNotContain("shown", Log);
		Play("PLAY", "SATRT MISSION 1", "GUNSELECTION_PLAY");
		Assert.True(Log.Contains("AdMob interstitial shown") && Application.loadedLevelName == "Theme1Level1");
		Play("RETRY");
		Assert.Contains("Unity Ads video shown", Log);
		// Two minutes of frames pass before the last retry, and with NoAdsBuy at 1 the test
		// expects an interstitial requested but not shown.
		Engine.Run(120);
		PlayerPrefs.SetInt("NoAdsBuy", 1);
		Play("RETRY");
		Assert.True(AdMobAndroid.isInterstitalReady());
	}

	[Fact]
	public void MoreGames()
	{
		Play("MG");
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer", Log);
	}

	[Theory]
	[InlineData("noads", false, 1, null, 0)]
	[InlineData("unlockguns", true, 0, "1_1_1_1_1_1", 0)]
	[InlineData("unlocklevels", false, 0, null, 15)]
	[InlineData("unlockgunsandlevels", true, 0, "1_1_1_1_1_1", 15)]
	public void Purchase(string product, bool owned, int noAds, string guns, int levels)
	{
		Play("500,520");
		GooglePurchase purchase = new GooglePurchase { productId = "com.usaarmysniper." + product };
		// Owned products arrive through the inventory query and new ones as purchases. Both events
		// are invoked without a null check, so a handler must already be subscribed.
		if (owned)
			GoogleIABManager.queryInventorySucceededEvent(new List<GooglePurchase> { purchase }, new List<GoogleSkuInfo>());
		else
			GoogleIABManager.purchaseSucceededEvent(purchase);
		Engine.Frame();
		// The unlocklevels row, for example, expects Menu, NoAdsBuy 0, no UnlockedGuns pref
		// (GetString gives the null default) and 15 in both level prefs. Only noads expects the
		// store scene.
		Assert.Equal((noAds == 1 ? "store" : "Menu", noAds, guns, levels, levels), (Application.loadedLevelName, PlayerPrefs.GetInt("NoAdsBuy"), PlayerPrefs.GetString("UnlockedGuns", null), PlayerPrefs.GetInt("UnlockedLevels"), PlayerPrefs.GetInt("UnlockedLevels1")));
	}

	[Fact]
	public void DebugMenuAndStore()
	{
		Play("200,520", "500,520", "Btn_Buy_NoAds", "Btn_Buy_MiniPack", "Btn_Buy_ThemsPack", "Btn_Buy_BoosterPack", "Btn_Buy_ProPack");
		Assert.Contains("noads\nGoogleIAB.queryInventory", Log);
		Assert.Matches("(?s)unlockguns\n.*unlocklevels\n.*unlockgunsandlevels\n.*Restore Is clicked", Log);
		Assert.True(Log.Contains("Renlatia showPromo clicked.") && PlayerPrefs.GetInt("NoAdsBuy") == 0);
	}

	[Fact]
	public void MenuScreens()
	{
		Play("SETTINGS");
		Assert.True(Shown("Settings") && !Shown("Main menu"));
		// STORE_NEXT three times from page 0 clamps at 2, and STORE_PRE goes back to 1.
		Play("SETTINGS_HOME", "STORE", "STORE_NEXT", "STORE_NEXT", "STORE_NEXT", "STORE_PRE");
		Assert.True(Shown("Store page 1") && !Shown("Store page 2"));
		Play("STORE_HOME", "PLAY", "PRE", "NEXT", "NEXT1", "NEXT1", "PRE1");
		Assert.True(Shown("Theme 1 page 1") && !Shown("Theme 1 page 0") && Shown("Theme 2 page 1"));
		Play("THEME_HOME", "PLAY", "SATRT MISSION 2");
		Assert.True(Shown("Gun selection") && !Shown("Theme selection") && StaticVariables.ThemeName == "Theme2");
	}

	[Fact]
	public void Guns()
	{
		// The default UnlockedGuns of 1_0_0_0_0_0 leaves gun 2 locked, so its buy button shows
		// until every flag is 1.
		Play("PLAY", "SATRT MISSION 1", "GUN0");
		Assert.True(Shown("Gun 0") && !Shown("GUNBUYBUTTON"));
		Play("GUN2", "GUNBUYBUTTON");
		Assert.True(Shown("Gun 2") && !Shown("Gun 0") && Shown("GUNBUYBUTTON") && Log.Contains("purchaseProduct com.usaarmysniper.unlockguns"));
		PlayerPrefs.SetString("UnlockedGuns", "1_1_1_1_1_1");
		Play("GUN2");
		Assert.False(Shown("GUNBUYBUTTON"));
	}

	[Fact]
	public void LevelAndSceneFlow()
	{
		// Untilted, the first SHOOT's ray along +z hits only Enemy 1. The test expects the SHOOT
		// after the tilt to leave Enemy 2, and the one after the second ACCEL to remove it.
		Play("PLAY", "SATRT MISSION 2", "GUNSELECTION_PLAY", "RETRY", "PLAYMISSION", "SHOOT", "ACCEL", "tilt=0.5,0", "SHOOT");
		Assert.True(!Shown("Level details") && !Shown("Enemy 1") && Shown("Enemy 2"));
		Play("ACCEL", "SHOOT", "PAUSE");
		Assert.True(!Shown("Enemy 2") && Shown("Level complete") && Shown("Pause") && Time.timeScale == 0);
		Play("PAUSE");
		Assert.True(!Shown("Pause") && Time.timeScale == 1);
		Play("NEXT MISSION", "SHOOT", "tilt=0,0", "SHOOT", "PAUSE", "HOME");
		// Each flow becomes, for example, "RETRY\nscene LoadingScene\nscene Theme2Level1", so the
		// scene lines must directly follow the step's own echo.
		foreach (string flow in new[] { "GUNSELECTION_PLAY?Theme2Level1", "RETRY?Theme2Level1", "NEXT MISSION?Theme2Level2", "HOME?Menu" })
			Assert.Contains(flow.Replace("?", "\nscene LoadingScene\nscene "), Log);
		// PAUSE came before HOME, yet time runs again because LoadingGame sets timeScale to 1 on
		// the way to Menu.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Sound()
	{
		StaticVariables.soundOff = false;
		Play("SETTINGS", "SOUND");
		GUITexture icon = GameObject.Find("AudioEffect").GetComponent<GUITexture>();
		Assert.True(icon.texture == icon.GetComponent<AudioEffect>().soundOff && AudioListener.volume == 0);
		Play("SOUND");
		Assert.True(icon.texture == icon.GetComponent<AudioEffect>().soundOn && AudioListener.volume == 1);
	}

	[Fact]
	public void LoadingScreen()
	{
		loadRotater rotater = new GameObject("loading").AddComponent<loadRotater>();
		rotater.bg = rotater.gameObject;
		SpriteRenderer bg = rotater.bg.AddComponent<SpriteRenderer>();
		rotater.loadingTxt = rotater.gameObject.AddComponent<TextMesh>();
		Engine.Frame();
		Assert.Equal(0, bg.color.a);
		Engine.Run(1.5f);
		Assert.Equal("Loading...", rotater.loadingTxt.text);
		Engine.Run(0.5f);
		Assert.Equal("Loading.", rotater.loadingTxt.text);
		Engine.Run(1.1f);
		// Frames so far are 1 + 75 + 25 + 55 = 156, so the expected z angle is -3 degrees per
		// frame, -468 in all.
		Assert.Equal((1, -3 * 156), (bg.color.a, rotater.transform.eulerAngles.z));
	}

	[Fact]
	public void Character()
	{
		Transform character = new GameObject("character").AddComponent<CharacterController>().transform;
		character.gameObject.AddComponent<CharacterMovement>();
		CharacterMovement.horizontal = 1;
		CharacterMovement.jump = true;
		Engine.Run(0.2f);
		Assert.True(character.position.y > 1 && !CharacterMovement.jump);
		Engine.Run(1);
		// That is 60 frames, or 1.2 s, in all. x at 1.2 with horizontal 1 means one unit per
		// second, and the jump has landed back at y 0.
		Assert.True(character.position.y == 0 && Math.Round(character.position.x, 2) == 1.2);
	}

	[Fact]
	public void AnimatedIcons()
	{
		Play();
		type1Script type1 = GameObject.Find("Type 1 icon").GetComponent<type1Script>();
		type3Script type3 = GameObject.Find("MG").GetComponent<type3Script>();
		type4Script type4 = GameObject.Find("Type 4 icon").GetComponent<type4Script>();
		Transform flip = GameObject.Find("Type 2 icon").transform, spark = type3.type3Spark2.transform;
		// Started with the menu, 0.5 s ago.
		Engine.Run(0.06f);
		Assert.True(flip.localScale.y == 0 && Math.Round(type3.MGIcon.transform.localScale.y, 1) == 0.7 && Sprite(type4) == type4.type4SpirteList[1]);
		Engine.Run(0.6f);
		Assert.True(flip.localScale.y == 1 && spark.position.x == 1.13f && Math.Round(type1.arrowImg.transform.position.x, 1) == 0.8);
		Engine.Run(0.4f);
		Assert.True(spark.position.y == -0.42f && Sprite(type1) == type1.type1SpirteList[1]);
		Engine.Run(1.2f);
		Assert.Same(type4.type4SpirteList[0], Sprite(type4));
		Engine.Run(2.2f);
		Assert.Same(type1.type1SpirteList[0], Sprite(type1));
	}

	[Fact]
	public void ClickLog()
	{
		ClickEventManager.CheckGUIClick("Setting");
		ClickEventManager.CheckGUIClick(null);
		// The whole log must be exactly these two lines, so the null name writes nothing.
		Assert.Equal("Setting\nsetting clicked\n", Log);
	}
}
