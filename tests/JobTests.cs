// One test a job of ../shared/JOBS.md, on the example host's scenes, driven as the host drives them.
// The engine's statics are shared, so the tests run one at a time.
using System;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share Engine's statics, Time.time and the PlayerPrefs file, so each one first resets
/// what it reads, through FirstLaunch, Open or PlayerPrefs.DeleteAll.
/// </summary>
public class JobTests
{
	static GameObject Find (string name) => Engine.Find(name);
	/// <summary>
	/// Throws if no object has the name; returns null when the object's material has no texture.
	/// </summary>
	static string Texture (string name) => Find(name).GetComponent<Renderer>().material.mainTexture?.name;
	static string[] Textures (params string[] names) => names.Select(Texture).ToArray();

	/// <summary>A first start of the program: no saved settings, the menu loads and its intro plays.</summary>
	static void FirstLaunch ()
	{
		// DeleteAll empties both the cached values and the file, so the next menu load sees a
		// first run; quit and sounds are cleared because an earlier test may have left them set.
		PlayerPrefs.DeleteAll();
		Engine.quit = false;
		Engine.sounds.Clear();
		Program.Start();
	}

	/// <summary>
	/// buildScene is set because a test may open a scene before any Start; the one Frame runs the
	/// new scripts' Start, which Load alone doesn't.
	/// </summary>
	static void Open (string scene)
	{
		Engine.buildScene = Scenes.Build;
		Engine.Load(scene);
		Engine.Frame();
	}

	static string Host (string words)
	{
		// The child's AppContext.BaseDirectory holds example.dll, so it reads and writes the same
		// PlayerPrefs.txt as the tests; this process's cached values are never reloaded from that
		// file once loaded.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "example.dll " + words) { RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory };
		using Process host = Process.Start(start);
		string output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		return output;
	}

	[Fact]
	public void FirstLaunchWritesDefaultsAndALaterLaunchKeepsTheChoices ()
	{
		FirstLaunch();
		Assert.Equal(new object[] { 1, 1, 1, 0, 0, "EN", 1 }, new object[] { PlayerPrefs.GetInt("InitOK"), PlayerPrefs.GetInt("soundEnabled"),
			PlayerPrefs.GetInt("gfxEnabled"), PlayerPrefs.GetInt("bgIndex"), PlayerPrefs.GetInt("manualMove"), PlayerPrefs.GetString("GAME_LANGUAGE"), PlayerPrefs.GetInt("singleMode") });
		Assert.Equal(1, AudioListener.volume);
		// 2 is neither 0 nor 1; the next menu load is expected to turn the volume to 0, keep
		// bgIndex and set singleMode back to 1.
		PlayerPrefs.SetInt("soundEnabled", 2);
		PlayerPrefs.SetInt("bgIndex", 3);
		PlayerPrefs.SetInt("singleMode", 0);
		Program.Start();
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(3, PlayerPrefs.GetInt("bgIndex"));
		Assert.Equal(1, PlayerPrefs.GetInt("singleMode"));
	}

	[Fact]
	public void SettingsSurviveTheProgramsEnd ()
	{
		PlayerPrefs.DeleteAll();
		// Print lists the settings file after each word, so turning the sound off in options shows
		// soundEnabled=0; a second run with no words prints only the start line, expected at
		// volume 0 from that file.
		Assert.Contains("soundEnabled=0", Host("Button_5 BTN_sound"));
		Assert.StartsWith("== start: scene _menu, listener volume 0", Host(""));
		// Removes the file the child wrote, since this process's cache, emptied above, never read
		// it.
		PlayerPrefs.DeleteAll();
	}

	[Fact]
	public void IntroFadesTheButtonsInOneAfterAnotherAndSlidesTheTitlesIn ()
	{
		PlayerPrefs.DeleteAll();
		Open("_menu");
		menuManager manager = Find("Menu").GetComponent<menuManager>();
		Assert.All(manager.menuButtons, button => Assert.Equal((0f, -8f), (button.GetComponent<Renderer>().material.color.a, button.transform.localPosition.x)));
		// 0.5 s is 25 frames: the first button has moved while the fifth still waits at -8, so
		// they start one after another.
		Engine.Run(0.5f);
		Assert.True(manager.menuButtons[0].transform.localPosition.x > -8);
		Assert.Equal(-8, manager.menuButtons[4].transform.localPosition.x);
		Engine.Run(2.5f);
		for (int i = 0; i < 5; i++)
		{
			Assert.True(manager.menuButtons[i].GetComponent<Renderer>().material.color.a >= 1);
			Assert.Equal(manager.finalPositionX[i], manager.menuButtons[i].transform.localPosition.x);
		}
		Assert.Equal((4.1f, -5f), (manager.logos[0].transform.localPosition.z, manager.logos[1].transform.localPosition.z));
	}

	[Fact]
	public void EscapeOnTheMenuQuits ()
	{
		FirstLaunch();
		Program.Do("Escape");
		Assert.True(Engine.quit);
	}

	/// <summary>
	/// Columns: the object tapped, the button whose texture changes, the texture stem, the scene
	/// then loaded and the singleMode saved; the bars are expected to act as their buttons.
	/// </summary>
	[Theory]
	[InlineData("Button_1", "Button_1", "start", "game", 1)]
	[InlineData("Button_BG_1P", "Button_1", "start", "game", 1)]
	[InlineData("Button_2", "Button_2", "start2", "game", 0)]
	[InlineData("Button_BG_2P", "Button_2", "start2", "game", 0)]
	[InlineData("Button_3", "Button_3", "help", "help", 1)]
	[InlineData("Button_4", "Button_4", "about", "credit", 1)]
	[InlineData("Button_5", "Button_5", "options", "options", 1)]
	public void AMenuButtonShowsItsHoverTextureAndClicksThenLoadsItsScene (string tapped, string button, string texture, string scene, int singleMode)
	{
		FirstLaunch();
		Assert.Equal(texture + "_normal", Texture(button));
		Engine.Tap(Find(tapped));
		// Tap runs one frame and 0.1 s five more: hover texture and click show while _menu is
		// still loaded; ten frames later the new scene is in.
		Engine.Run(0.1f);
		Assert.Equal((texture + "_hover", "_menu"), (Texture(button), Engine.sceneName));
		Assert.Equal(new[] { "menuClick" }, Engine.sounds);
		Engine.Run(0.2f);
		Assert.Equal((scene, singleMode), (Engine.sceneName, PlayerPrefs.GetInt("singleMode")));
	}

	[Fact]
	public void SupportOpensTheStorePageAndResetMakesTheNextMenuLoadAFirstRun ()
	{
		FirstLaunch();
		PlayerPrefs.SetInt("soundEnabled", 0);
		Program.Do("support");
		// Do ran a tap and 50 frames; openedURL stays set because only Print clears it.
		Assert.Equal("market://details?id=YOUR-APP-ID-HERE", Engine.openedURL);
		Program.Do("RESET");
		Assert.False(PlayerPrefs.HasKey("InitOK") || PlayerPrefs.HasKey("soundEnabled"));
		Program.Start();
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("InitOK"), PlayerPrefs.GetInt("soundEnabled")));
	}

	[Fact]
	public void OptionsOpenWithTheSavedSettings ()
	{
		FirstLaunch();
		PlayerPrefs.SetInt("soundEnabled", 0);
		PlayerPrefs.SetInt("gfxEnabled", 0);
		PlayerPrefs.SetInt("bgIndex", 3);
		PlayerPrefs.SetInt("manualMove", 1);
		PlayerPrefs.SetString("GAME_LANGUAGE", "DE");
		// Do taps and runs one second, so the options scene has loaded and run Start.
		Program.Do("Button_5");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(new[] { "sound_off", "gfx_off", "background_3", "unchecked", "checked", "flag_DE" },
			Textures("BTN_sound", "BTN_gfx", "BG_preview", "BTN_movementAuto", "BTN_movementManual", "Lang_preview"));
		// A stored background outside 0 to 3 shows the last one.
		PlayerPrefs.SetInt("bgIndex", 9);
		// Reloading options alone makes it read the stored 9 afresh.
		Open("options");
		Assert.Equal(("background_4", 4), (Texture("BG_preview"), optionsManager.bgIndex));
	}

	[Fact]
	public void OptionsChangesAreSavedAndOkGoesBackToTheMenu ()
	{
		FirstLaunch();
		Program.Do("Button_5");
		Program.Do("BTN_sound");
		Program.Do("BTN_gfx");
		Program.Do("BTN_movementManual");
		Program.Do("BTN_L_next");
		Assert.Equal(new[] { "sound_off", "gfx_off", "unchecked", "checked", "flag_DE" },
			Textures("BTN_sound", "BTN_gfx", "BTN_movementAuto", "BTN_movementManual", "Lang_preview"));
		Assert.Equal(new object[] { 0, 0, 1, "DE" }, new object[] { PlayerPrefs.GetInt("soundEnabled"), PlayerPrefs.GetInt("gfxEnabled"),
			PlayerPrefs.GetInt("manualMove"), PlayerPrefs.GetString("GAME_LANGUAGE") });
		Program.Do("BTN_sound");
		Program.Do("BTN_movementAuto");
		Program.Do("BTN_L_prev");
		Assert.Equal(new object[] { 1, 0, "EN" }, new object[] { PlayerPrefs.GetInt("soundEnabled"), PlayerPrefs.GetInt("manualMove"), PlayerPrefs.GetString("GAME_LANGUAGE") });
		// Going back from background 0 wraps to 4.
		Program.Do("BTN_prev");
		Assert.Equal(("background_4", 4), (Texture("BG_preview"), PlayerPrefs.GetInt("bgIndex")));
		// Then forward wraps: 4, 0, 1, 2.
		Program.Do("BTN_next");
		Program.Do("BTN_next");
		Program.Do("BTN_next");
		Assert.Equal(("background_2", 2), (Texture("BG_preview"), PlayerPrefs.GetInt("bgIndex")));
		// Cleared so only the OK tap's sound is counted.
		Engine.sounds.Clear();
		Engine.Tap(Find("OK_Btn"));
		// Ten frames after the tap the scene is still options; five frames later it is _menu.
		Engine.Run(0.2f);
		Assert.Equal(("options", "tapOk"), (Engine.sceneName, Engine.sounds.Single()));
		Engine.Run(0.1f);
		Assert.Equal("_menu", Engine.sceneName);
		Program.Do("Button_5");
		Assert.Equal("background_2", Texture("BG_preview"));
	}

	[Fact]
	public void TextsShowTheSavedLanguageInItsFont ()
	{
		FirstLaunch();
		PlayerPrefs.SetString("GAME_LANGUAGE", "DE");
		Program.Start();
		TextMesh title = Find("Text_GameName").GetComponent<TextMesh>(), rate = Find("Text_Rate").GetComponent<TextMesh>();
		Assert.Equal(("Snakes & Ladders im Aquarium", "BigBottom_1", "BigBottom_1"), (title.text, title.font.name, Find("Text_GameName").GetComponent<Renderer>().material.name));
		// A text that needs no coloured font keeps its own.
		Assert.Equal(("Wenn du das Spiel magst, bitte bewerte uns..", "Arial"), (rate.text, rate.font.name));
		Assert.Null(LanguageManager.Translate("LANG_NOT_IN_THE_TABLES"));
		LanguageManager.currentLang = "FR";
		// A language with no table translates every entry to null.
		Assert.Null(LanguageManager.Translate("LANG_GAME_NAME"));
	}

	[Fact]
	public void PrizeStarShowsThePointMovesGrowsFadesAndGoes ()
	{
		Open("game");
		GameObject star = Find("StarPrize");
		Assert.Equal(starPrize.point.ToString(), star.GetComponent<TextMesh>().text);
		Assert.InRange(starPrize.point, 1, 6);
		Engine.Run(1.1f);
		// Checked 55 frames after the frame that ran Start.
		Assert.Equal((0f, 1.3f, 3.3f, 1f, 3.3f), (star.transform.position.x, star.transform.position.z, star.transform.localScale.x, star.transform.localScale.y, star.transform.localScale.z));
		Engine.Run(1.2f);
		Assert.True(star.GetComponent<Renderer>().material.color.a < 1);
		Engine.Run(1);
		Assert.Null(Find("StarPrize"));
	}

	[Fact]
	public void StarSpinsSixtyDegreesASecondFromARandomTurn ()
	{
		Open("game");
		float turn = Find("SpinningStar").transform.eulerAngles.y;
		// The start turn is up to 90, plus the one frame Open ran at 60° a second: 60 × 0.02 =
		// 1.2.
		Assert.InRange(turn, 0, 90 + 60 * Engine.frameTime);
		Engine.Run(1);
		// At most 91.2 + 60 < 360, so Rotate's % 360 never wraps here; compared to two decimals.
		Assert.Equal(turn + 60, Find("SpinningStar").transform.eulerAngles.y, 2);
	}

	[Fact]
	public void SelectionCircleBlinksBetweenDarkAndLight ()
	{
		Open("game");
		Renderer circle = Find("SelectionCircle").GetComponent<Renderer>();
		// 100 frames are two seconds; each frame the colour must be grey, with r = g = b.
		float[] shades = Enumerable.Range(0, 100).Select(frame =>
		{
			Engine.Frame();
			Assert.Equal(circle.material.color.r, circle.material.color.g);
			Assert.Equal(circle.material.color.r, circle.material.color.b);
			return circle.material.color.r;
		}).ToArray();
		Assert.InRange(shades.Min(), 0.3f, 0.33f);
		Assert.InRange(shades.Max(), 0.97f, 1f);
	}

	[Fact]
	public void EffectsRemoveThemselvesAfterTheirDelay ()
	{
		Open("game");
		// Time.time runs on across tests, so times here count from Open's frame: HitEffect goes
		// between 1.4 and 1.6 s, Particles between delay - 0.1 and delay + 0.1.
		float delay = Find("Particles").GetComponent<particleSelfDestroy>().delay;
		Engine.Run(1.4f);
		Assert.NotNull(Find("HitEffect"));
		Engine.Run(0.2f);
		Assert.Null(Find("HitEffect"));
		Engine.Run(delay - 1.7f);
		Assert.NotNull(Find("Particles"));
		Engine.Run(0.2f);
		Assert.Null(Find("Particles"));
	}
}
