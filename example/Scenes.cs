// The example host's scenes, built in code as the Unity editor would have saved them: named objects with
// every inspector field the scripts read filled. Textures, clips and fonts are placeholders named after
// what they stand for.
using System.Linq;
using UnityEngine;

/// <summary>
/// Build is set as Engine.buildScene; Engine.Load clears the old scene, calls it, then runs every
/// Awake, and each object made here joins Engine.objects through its constructor.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Any other name builds nothing, so help or credit loads an empty scene that still sets
	/// Engine.sceneName.
	/// </summary>
	public static void Build (string name)
	{
		if(name=="_menu")
			MenuScene();
		else if(name=="options")
			OptionsScene();
		else if(name=="game")
			GameScene();
	}

	static void MenuScene ()
	{
		float[] rows = { 3, 1.5f, 0, -1.5f, -3 };
		// Index i names Button_(i+1) at row i, so Button_1 sits at (0, 1, 3); menuManager and Menu
		// both take the buttons in this order.
		GameObject[] buttons = rows.Select((z, i) => Make("Button_" + (i + 1), 0, 1, z, 3, 1)).ToArray();
		// Raycast returns the highest box holding the point: Button_BG_1P's centre (1, 3) lies in
		// Button_1's box too, as |1 - 0| ≤ 1.5, so a tap there hits Button_1; Button_BG_2P's
		// centre (-2, 1.5) is outside Button_2's box, as 2 > 1.5.
		Make("Button_BG_1P", 1, 0.5f, 3, 8, 1.4f);
		Make("Button_BG_2P", -2, 0.5f, 1.5f, 8, 1.4f);
		Make("support", 7, 1, -3, 2, 1);
		Make("RESET", 7, 1, -1.5f, 2, 1);
		GameObject[] titles = { Make("Title_1", 0, 1, 4.1f, 6, 1), Make("Title_2", 0, 1, -5, 6, 1) };
		Text("Text_GameName", "LANG_GAME_NAME", 0, 6.5f);
		Text("Text_Options", "LANG_OPTIONS", 7, 4.5f);
		Text("Text_Rate", "LANG_RATE_US", 7, -4.5f).GetComponent<changeLanguage>().needsColoredFont = false;

		GameObject holder = Holder("Menu");
		menuManager manager = holder.AddComponent<menuManager>();
		manager.menuButtons = buttons;
		manager.logos = titles;
		// One end x for each button by index; the intro test expects button i to stop exactly
		// there.
		manager.finalPositionX = new float[] { -2, 2, -1, 0, 1 };
		Menu menu = holder.AddComponent<Menu>();
		menu.startBtn = buttons[0];
		menu.start2Btn = buttons[1];
		menu.helpBtn = buttons[2];
		menu.aboutBtn = buttons[3];
		menu.optionsBtn = buttons[4];
		menu.startTex_normal = Texture("start_normal");
		menu.startTex_hover = Texture("start_hover");
		menu.start2Tex_normal = Texture("start2_normal");
		menu.start2Tex_hover = Texture("start2_hover");
		menu.helpTex_normal = Texture("help_normal");
		menu.helpTex_hover = Texture("help_hover");
		menu.aboutTex_normal = Texture("about_normal");
		menu.aboutTex_hover = Texture("about_hover");
		menu.optionsTex_normal = Texture("options_normal");
		menu.optionsTex_hover = Texture("options_hover");
		menu.menuClickSfx = new AudioClip { name = "menuClick" };
	}

	static void OptionsScene ()
	{
		optionsManager options = Holder("Options").AddComponent<optionsManager>();
		options.tapSfx = new AudioClip { name = "tap" };
		options.tapOkSfx = new AudioClip { name = "tapOk" };
		options.soundBTN = Make("BTN_sound", 2, 1, 3, 1.5f, 1);
		// Index 0 is off or unchecked and 1 is on or checked; the tests expect a saved
		// soundEnabled of 0 to show sound_off.
		options.soundBtnTextures = Textures("sound_off", "sound_on");
		options.gfxBTN = Make("BTN_gfx", 2, 1, 1.5f, 1.5f, 1);
		options.gfxBtnTextures = Textures("gfx_off", "gfx_on");
		options.bgPrevBTN = Make("BTN_prev", -2, 1, 0, 1.5f, 1);
		options.bgPreviewPlane = Make("BG_preview", 0, 1, 0, 2, 1);
		options.bgNextBTN = Make("BTN_next", 2, 1, 0, 1.5f, 1);
		// Indices 0 to 4; the tests expect a stored 9 to show background_4.
		options.bgTextures = Textures("background_0", "background_1", "background_2", "background_3", "background_4");
		options.langPrevBTN = Make("BTN_L_prev", -2, 1, -1.5f, 1.5f, 1);
		options.langPreviewPlane = Make("Lang_preview", 0, 1, -1.5f, 2, 1);
		options.langNextBTN = Make("BTN_L_next", 2, 1, -1.5f, 1.5f, 1);
		options.langTextures = Textures("flag_EN", "flag_DE");
		options.autoBTN = Make("BTN_movementAuto", 0, 1, -3, 1.5f, 1);
		options.manualBTN = Make("BTN_movementManual", 2, 1, -3, 1.5f, 1);
		options.movementCheckTextures = Textures("unchecked", "checked");
		// No field holds OK_Btn; the tests tap it by name and expect tapOk, then _menu.
		Make("OK_Btn", 0, 1, -4.5f, 1.5f, 1);
		Text("Text_Options", "LANG_OPTIONS", 0, 4.5f);
		Text("Text_Sound", "LANG_SOUND", -3, 3);
		Text("Text_Effects", "LANG_VISUAL_EFFECT", -3, 1.5f);
		Text("Text_Language", "LANG_LANGUAGE", -5, -1.5f);
		Text("Text_Movement", "LANG_MOVEMENT", -3, -3);
	}

	static void GameScene ()
	{
		// A star block sets the point, a roll of 1 to 6, before the star starts. Objects have no children
		// here, so the star holds its own 3D number.
		starPrize.point = Random.Range(1, 7);
		GameObject star = Make("StarPrize", 4, 1, -3, 1, 1);
		star.AddComponent<TextMesh>().font = new Font { name = "Arial" };
		star.AddComponent<starPrize>().child3DText = star;
		Make("SpinningStar", -4, 1, 3, 1, 1).AddComponent<starRotator>();
		Make("SelectionCircle", 0, 1, -3, 1, 1).AddComponent<selectionCircle>();
		new GameObject("HitEffect").AddComponent<selfDestroy>();
		new GameObject("Particles").AddComponent<particleSelfDestroy>();
	}

	/// <summary>
	/// Width is the x scale and depth the z scale; Raycast takes half of each about the position,
	/// so width 3 and depth 1 cover x ± 1.5 and z ± 0.5. The Renderer starts white with no texture,
	/// which Print shows as "-".
	/// </summary>
	static GameObject Make (string name, float x, float y, float z, float width, float depth)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		made.transform.localScale = new Vector3(width, 1, depth);
		made.AddComponent<Renderer>();
		return made;
	}

	/// <summary>The scene's scripts holder, with its AudioSource and the language tables.</summary>
	static GameObject Holder (string name)
	{
		GameObject holder = new GameObject(name);
		// Height -10 puts the holder under everything, so where its ± 0.5 box about the origin
		// overlaps Button_3 at (0, 1, 0), Button_3 is hit.
		holder.transform.position = new Vector3(0, -10, 0);
		holder.AddComponent<AudioSource>();
		holder.AddComponent<LanguageManager>();
		holder.AddComponent<stringTable_EN>();
		holder.AddComponent<stringTable_DE>();
		return holder;
	}

	static GameObject Text (string name, string langEntry, float x, float z)
	{
		// At height 2 a text lies above every object Make places at 1, so it takes the hit where
		// their boxes overlap.
		GameObject text = Make(name, x, 2, z, 3, 0.8f);
		text.AddComponent<TextMesh>().font = new Font { name = "Arial" };
		changeLanguage language = text.AddComponent<changeLanguage>();
		language.is3dText = true;
		language.langEntry = langEntry;
		return text;
	}

	static Texture2D Texture (string name) => new Texture2D { name = name };

	static Texture2D[] Textures (params string[] names) => names.Select(Texture).ToArray();
}
