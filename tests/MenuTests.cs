/*
 * Checks the menu scenes: the main menu, robot select, mode select, the scene-change trigger and
 * the loading screen. A scene change shows up in loaded about two seconds after its button, and
 * each menu runs only its first change. Saved progress in PlayerPrefs makes some buttons open a
 * yes or no notice instead. The notice disables the panel's buttons until No restores them or Yes
 * goes on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
	[Fact]
	public void NewGameWithSavedProgressAsksBeforeOverwriting ()
	{
		PlayerPrefs.SetInt ("GAME_LEVEL", 3);
		BoxCollider[] buttons = Panel ();
		MainMenu menu = Menu ();
		// With GAME_LEVEL 3 saved, NewGame shows the notice, hides ngui and disables the panel's
		// colliders. A second NewGame while the notice is open loads nothing, even with the level
		// cleared.
		menu.SendMessage ("NewGame");
		Assert.True (menu.notice.active);
		Assert.False (menu.ngui.active);
		Assert.All (buttons, b => Assert.False (b.enabled));
		PlayerPrefs.SetInt ("GAME_LEVEL", 0);
		menu.SendMessage ("NewGame");
		Engine.Run (3);
		Assert.Empty (loaded);
		menu.SendMessage ("No");
		Assert.False (menu.notice.active);
		Assert.True (menu.ngui.active);
		Assert.All (buttons, b => Assert.True (b.enabled));
		PlayerPrefs.SetInt ("GAME_LEVEL", 3);
		menu.SendMessage ("NewGame");
		// Yes clears GAME_LEVEL to 0 and loads the first scene about two seconds later.
		menu.SendMessage ("Yes");
		Engine.Run (2.1f);
		Assert.Equal (0, PlayerPrefs.GetInt ("GAME_LEVEL"));
		Assert.Equal (new[] { "Fantasy Gun Master Scene_7" }, loaded);
	}

	[Theory]
	[InlineData (2, 0, "Fantasy Gun Master Scene_0")]
	[InlineData (40, 0, "Fantasy Gun Master Scene_10")]
	[InlineData (2, 1, "Fantasy Gun Master Scene_11")]
	public void LoadGamePicksTheSavedLevelsScene (int level, int type, string scene)
	{
		PlayerPrefs.SetInt ("GAME_LEVEL", level);
		PlayerPrefs.SetInt ("GAME_TYPE", type);
		Menu ().SendMessage ("LoadGame");
		Engine.Run (2.1f);
		Assert.Equal (new[] { scene }, loaded);
	}

	[Fact]
	public void OnlyTheFirstSceneChangeOfAMenuRuns ()
	{
		MainMenu menu = Menu ();
		// On one menu only Rank loads and the later Shop is dropped. Each fresh Menu starts its
		// own change, and MoreGame and Exit print to the console instead of loading.
		menu.SendMessage ("Rank");
		menu.SendMessage ("Shop");
		Engine.Run (2.1f);
		Menu ().SendMessage ("Shop");
		Engine.Run (2.1f);
		Menu ().SendMessage ("MoreGame");
		Menu ().SendMessage ("Exit");
		Assert.Equal (new[] { "ZombiesVsRobot_Rank", "Fantasy Gun Master Shop" }, loaded);
		Assert.Contains ("OpenURL market://search?q=pub:SamplePublisher", Output);
		Assert.Contains ("Quit", Output);
	}

	[Fact]
	public void RobotSelectPlaysTheTappedRobotFromItsAttackTime ()
	{
		PlayerPrefs.SetInt ("ROBOT_SKIN", 1);
		Transform focus = new GameObject ("Particle_Focus").transform;
		Camera camera = Make<Camera> ("Camera", "MainCamera");
		camera.transform.position = new Vector3 (0, 0, -5);
		// Size 3.84 over 384 half-height pixels is 100 pixels a unit, centred at (512, 384). A
		// click at y 84 is 300 pixels below, world y of -3, on the floor. One at x 312 is 200
		// pixels left, world x of -2, on robot 0.
		camera.orthographicSize = 3.84f; // 100 pixels a unit on the 1024x768 screen
		Animation[] robots = { Make<Animation> ("robot02_high2_0"), Make<Animation> ("robot02_high2_1") };
		robots [0].transform.position = new Vector3 (-2, 0, 0);
		robots [1].transform.position = new Vector3 (2, 0, 0);
		Make<BoxCollider> ("Floor").transform.position = new Vector3 (0, -3, 0);
		Robot_Select select = Make<AudioSource> ("Robot_Select").gameObject.AddComponent<Robot_Select> ();
		select.robot = robots.Select (r => r.gameObject).ToArray ();
		select.animation_time = new float[2];
		foreach (Animation robot in robots)
			robot.gameObject.AddComponent<BoxCollider> ();
		robots [0] ["attack"].time = 0.3f;
		// The saved skin of 1 starts robot 1 and moves the focus to its x of 2.
		Engine.Frame ();
		Assert.True (robots [1].isPlaying);
		Assert.False (robots [0].isPlaying);
		Assert.Equal (2, focus.position.x);
		robots [1] ["attack"].time = 0.7f;
		select.audio.Stop ();
		Engine.Click (new Vector3 (512, 84, 0));
		Engine.Frame ();
		Assert.False (select.audio.isPlaying);
		Assert.Equal (1, PlayerPrefs.GetInt ("ROBOT_SKIN"));
		Engine.Click (new Vector3 (312, 384, 0));
		// Tapping robot 0 saves skin 0, plays the sound and swaps the robots. Robot 1's attack
		// time of 0.7 is kept in animation_time, and robot 0 resumes from its own 0.3.
		Engine.Frame ();
		Assert.True (select.audio.isPlaying);
		Assert.Equal (0, PlayerPrefs.GetInt ("ROBOT_SKIN"));
		Assert.True (robots [0].isPlaying);
		Assert.False (robots [1].isPlaying);
		Assert.Equal (0.3f, robots [0] ["attack"].time);
		Assert.Equal (0.7f, select.animation_time [1]);
		Assert.Equal (-2, focus.position.x);
		select.SendMessage ("Next");
		select.SendMessage ("Back");
		// Next and Back together give one load, of the mode select scene.
		Engine.Run (2.1f);
		Assert.Equal (new[] { "ZombiesVsRobot_Mode_Select" }, loaded);
	}

	/// <summary>
	/// Set by ModeSelect so the tests can read the panel buttons, the gate's messages and the
	/// robot's position.
	/// </summary>
	BoxCollider[] buttons;
	Recorder gate;
	Transform robot;

	/// <summary>The mode select scene: the panel, the gate, the robot that walks out, and the select.</summary>
	Mode_Select ModeSelect ()
	{
		buttons = Panel ();
		gate = Make<Recorder> ("OpenGate");
		robot = Make<SimpleMove> ("robot02_high2_0").transform;
		robot.gameObject.AddComponent<CharacterController> ();
		robot.gameObject.AddComponent<Animation> ();
		robot.gameObject.AddComponent<AudioSource> ();
		Mode_Select select = Make<Mode_Select> ("Mode_Select");
		select.notice = Prefab ("notice");
		Engine.Frame ();
		return select;
	}

	[Fact]
	public void ChampaignOpensTheGateWalksTheRobotOutThenLoadsTheMission ()
	{
		PlayerPrefs.SetInt ("GAME_TYPE", 2);
		ModeSelect ().SendMessage ("Champaign");
		Assert.Contains ("Open", gate.got);
		Assert.All (buttons, b => Assert.False (b.enabled));
		Engine.Run (0.9f);
		Assert.Equal (0, robot.position.z);
		Engine.Run (0.2f);
		Assert.True (robot.position.z > 0);
		Assert.True (robot.animation.isPlaying);
		Engine.Run (0.9f);
		Assert.Equal (0, PlayerPrefs.GetInt ("GAME_TYPE"));
		Engine.Run (2.1f);
		Assert.Equal (new[] { "ZombiesVsRobot_Mission_0" }, loaded);
	}

	[Fact]
	public void ChampaignWithSavedProgressWaitsForYesOrNo ()
	{
		PlayerPrefs.SetInt ("GAME_LEVEL", 4);
		PlayerPrefs.SetInt ("GAME_TYPE", 2);
		Mode_Select select = ModeSelect ();
		select.SendMessage ("Champaign");
		Assert.NotNull (GameObject.Find ("notice(Clone)"));
		// While the notice is open, each of the four buttons does nothing: no load and no Open.
		foreach (string button in new[] { "Champaign", "Survival", "Boss_Trials", "Back" })
			select.SendMessage (button);
		Engine.Run (4.1f);
		Assert.Empty (loaded);
		Assert.DoesNotContain ("Open", gate.got);
		select.SendMessage ("No");
		// The notice clone goes a frame after No, and the buttons come back on.
		Engine.Frame ();
		Assert.Null (GameObject.Find ("notice(Clone)"));
		Assert.All (buttons, b => Assert.True (b.enabled));
		select.SendMessage ("Champaign");
		// Yes goes on with Champaign but keeps the saved level of 4, setting only the game type to
		// 0.
		select.SendMessage ("Yes");
		Engine.Run (4.1f);
		Assert.Null (GameObject.Find ("notice(Clone)"));
		Assert.Equal (new[] { "ZombiesVsRobot_Mission_0" }, loaded);
		Assert.Equal (4, PlayerPrefs.GetInt ("GAME_LEVEL"));
		Assert.Equal (0, PlayerPrefs.GetInt ("GAME_TYPE"));
	}

	[Theory]
	[InlineData ("Survival", 1, "ZombiesVsRobot_Servival")]
	[InlineData ("Boss_Trials", 2, "ZombiesVsRobot_Boss_Trials")]
	[InlineData ("Back", 9, "ZombiesVsRobot_Robot_Select")]
	public void ModeButtonsSetTheGameTypeAndLoadTheirLevels (string button, int type, string level)
	{
		// Starting from 9 shows that Back leaves the game type alone while the other buttons set
		// theirs.
		PlayerPrefs.SetInt ("GAME_TYPE", 9);
		ModeSelect ().SendMessage (button);
		Engine.Run (4.1f);
		Assert.Equal (type, PlayerPrefs.GetInt ("GAME_TYPE"));
		Assert.Equal (new[] { level }, loaded);
	}

	[Fact]
	public void MoveSceneLoadsOnceWhenThePlayerEnters ()
	{
		Recorder fade = Make<Recorder> ("Fade", "FadeInOut");
		Recorder loading = Prefab ("Loading").AddComponent<Recorder> ();
		MoveScene move = Make<MoveScene> ("MoveScene");
		move.loadLevel = "Next";
		move.loading_process = loading.gameObject;
		// An Enemy entering is ignored. Two Player entries give one fadeOut, and the loading clone
		// and the level load come between 1.9 and 2.1 seconds.
		move.SendMessage ("OnTriggerEnter", Make<BoxCollider> ("Zombie", "Enemy"));
		Engine.Run (2.1f);
		Assert.DoesNotContain ("fadeOut", fade.got);
		BoxCollider player = Make<BoxCollider> ("Player", "Player");
		move.SendMessage ("OnTriggerEnter", player);
		move.SendMessage ("OnTriggerEnter", player);
		Assert.Equal (new[] { "Awake", "fadeOut" }, fade.got);
		Engine.Run (1.9f);
		Assert.Empty (loading.got);
		Engine.Run (0.2f);
		Assert.Equal (new[] { "Awake" }, loading.got);
		Assert.Equal (new[] { "Next" }, loaded);
	}

	[Fact]
	public void LoadingDrawsTheNextTextureCentredEachGui ()
	{
		Loading loading = Make<Loading> ("Loading");
		Texture2D fade = new Texture2D (1, 1);
		loading.loading_Texture = new[] { new Texture2D (100, 50), new Texture2D (40, 20) };
		loading.fadeOutTexture = fade;
		// Each GUI pass draws the fade full-screen, if it is set, then the next texture centred on
		// the 1024x768 screen. For example 100x50 sits at ((1024-100)/2, (768-50)/2), which is
		// (462, 359), and 40x20 at (492, 374). The third frame wraps to texture 0, and an empty
		// array draws nothing.
		Engine.Frame ();
		Assert.Equal (new[] { (new Rect (0, 0, 1024, 768), (Texture)fade), (new Rect (462, 359, 100, 50), loading.loading_Texture [0]) }, Engine.Draws);
		loading.fadeOutTexture = null;
		Engine.Frame ();
		Assert.Equal (new[] { (new Rect (492, 374, 40, 20), (Texture)loading.loading_Texture [1]) }, Engine.Draws);
		Engine.Frame ();
		Assert.Equal (loading.loading_Texture [0], Engine.Draws.Single ().texture);
		loading.loading_Texture = new Texture2D[0];
		Engine.Frame ();
		Assert.Empty (Engine.Draws);
	}
}
