/*
 * Each test builds the few objects that one game script needs, runs frames through Engine and
 * checks what the script leaves behind: text, sound, rotation, textures, colour, clicks, sprite
 * switching, camera size, frame rate and the cached triangle meshes.
 */
using UnityEngine;
using Xunit;

public class DisplayTests : EngineTest
{
	[Fact]
	public void FpsShowsTheFrameRateAfterEachInterval ()
	{
		FPS fps = Make<GUIText> ("FPS").gameObject.AddComponent<FPS> ();
		Engine.Frame ();
		Assert.Equal ("", fps.guiText.text);
		// After 25 frames of 0.02 s the text reads 1 / 0.02 = 50, shown as 50.00.
		Engine.Run (0.5f);
		Assert.Equal ((1 / Time.deltaTime).ToString ("f2"), fps.guiText.text);
		FPS alone = Make<FPS> ("Alone");
		Engine.Frame ();
		Assert.False (alone.enabled);
		Assert.Contains ("FramesPerSecond needs a GUIText component!", Output);
	}

	[Fact]
	public void GameEffectPlaysEveryPlayTimeButNotInTheShop ()
	{
		GameEffect effect = Make<AudioSource> ("Effect").gameObject.AddComponent<GameEffect> ();
		effect.play_time = 1;
		Engine.Run (0.9f);
		Assert.False (effect.audio.isPlaying);
		Engine.Run (0.2f);
		Assert.True (effect.audio.isPlaying);
		effect.audio.Stop ();
		Application.LoadLevel ("Fantasy Gun Master Shop");
		Engine.Run (1);
		// The object outlives the level load, which removes every root object not kept across
		// loads, so the script must keep it.
		Assert.True (effect.gameObject);
		Assert.False (effect.audio.isPlaying);
		Application.LoadLevel ("Fantasy Gun Master Main");
		Engine.Run (0.8f);
		Assert.False (effect.audio.isPlaying);
		Engine.Run (0.2f);
		Assert.True (effect.audio.isPlaying);
	}

	[Fact]
	public void RotateObjectTurnsAboutYBySpeedDegreesASecond ()
	{
		Rotate_Object rotate = Make<Rotate_Object> ("Rotate");
		rotate.speed = 90;
		Engine.Run (1);
		Vector3 forward = rotate.transform.TransformDirection (Vector3.forward);
		// At 90 degrees a second over 50 frames it makes a quarter turn about Y, which takes
		// forward (0, 0, 1) to (1, 0, 0).
		Assert.Equal (1, forward.x, 3);
		Assert.Equal (0, forward.z, 3);
	}

	[Fact]
	public void CChangesTheTextureByItsName ()
	{
		PlayerPrefs.SetInt ("ROBOT_SKIN", 2);
		Texture texture = new Texture2D (1, 1);
		string[] names = { "robot_", "tree_", "" };
		Renderer[] renderers = new Renderer[3];
		for (int i = 0; i < 3; i++) {
			renderers [i] = Make<MeshRenderer> ("Model");
			renderers [i].material.mainTexture = texture;
			renderers [i].gameObject.AddComponent<c> ().texture_name = names [i];
		}
		// With ROBOT_SKIN 2, robot_ becomes robot_2, tree_ gets a digit from 1 to 9, and an empty
		// name leaves the texture alone.
		Engine.Frame ();
		Assert.Equal ("robot_2", renderers [0].material.mainTexture.name);
		Assert.Matches ("^tree_[1-9]$", renderers [1].material.mainTexture.name);
		Assert.Same (texture, renderers [2].material.mainTexture);
	}

	[Fact]
	public void TextColorColoursItsMaterialAndLogsWhatAClickHits ()
	{
		Camera camera = Make<Camera> ("Camera", "MainCamera");
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.orthographicSize = 3.84f; // 100 pixels a unit on the 1024x768 screen
		GameObject text = Prefab ("Text");
		text.AddComponent<MeshRenderer> ();
		text.AddComponent<BoxCollider> ();
		text.AddComponent<TextColor> ().color = new Color (1, 0, 0, 1);
		text.active = true;
		// This is checked before any frame runs, so the colour is set in Awake, which setting
		// active runs.
		Assert.Equal (new Color (1, 0, 0, 1), text.GetComponent<Renderer> ().material.GetColor ("_Color"));
		// The centre pixel 512,384 maps to x 0, y 0, and the ray along +z meets a unit box about
		// the origin; 812 is 300 pixels, 3 units, to the right, past the box's half-width of 0.5.
		Engine.Click (new Vector3 (812, 384, 0));
		Engine.Frame ();
		Assert.Equal ("", Output);
		Engine.Click (new Vector3 (512, 384, 0));
		Engine.Frame ();
		Assert.Contains ("OnMouseDown", Output);
		Assert.Contains ("Text (UnityEngine.GameObject)", Output);
	}

	[Fact]
	public void SpriteOnOffSwitchesTheSprite ()
	{
		UISprite sprite = Make<UISprite> ("Sprite");
		sprite.gameObject.AddComponent<SpriteOnOff> ();
		sprite.SendMessage ("SetEnable", false);
		Assert.False (sprite.enabled);
		sprite.SendMessage ("SetEnable", true);
		Assert.True (sprite.enabled);
	}

	[Theory]
	[InlineData (1024, 768, 0.46875f)]
	[InlineData (960, 480, 0.6666667f)]
	public void NguiResolutionFitsTheLayoutOnTheScreen (int width, int height, float size)
	{
		Screen.SetResolution (width, height, true);
		Camera camera = Make<Camera> ("Camera");
		Make<NGUI_Resoultion> ("UI Root");
		Engine.Frame ();
		Assert.Equal (size, camera.orthographicSize, 5);
	}

	[Fact]
	public void Set60FpsSetsTheFrameRate ()
	{
		Make<Set60Fps> ("Set60Fps");
		Engine.Frame ();
		Assert.Equal (60, Application.targetFrameRate);
	}

	[Fact]
	public void TrianglesBuildsCachedMeshesOfAtMost21666Triangles ()
	{
		// At 200 x 150 there are 30000 triangles, one per grid cell: 21666 in the first mesh and
		// the other 8334 in the second.
		Mesh[] meshes = Triangles.GetMeshes (200, 150);
		Assert.Equal (new[] { 21666 * 3, 8334 * 3 }, System.Array.ConvertAll (meshes, m => m.triangles.Length));
		// Triangle 21666 is the first of the second mesh: column 66 of 200, row 108 of 150.
		Mesh mesh = meshes [1];
		for (int i = 0; i < 3; i++) {
			Assert.Equal (i, mesh.triangles [i]);
			// Each vertex maps the cell's uv2 from the range 0 to 1 onto -1 to 1, so 0.33 gives
			// -0.34 and 0.72 gives 0.44, all at z 1.
			Assert.Equal (0.33f * 2 - 1, mesh.vertices [i].x, 5);
			Assert.Equal (0.72f * 2 - 1, mesh.vertices [i].y, 5);
			Assert.Equal (1, mesh.vertices [i].z);
			Assert.Equal (new Vector2 (0.33f, 0.72f), mesh.uv2 [i]);
		}
		Assert.Equal (new[] { new Vector2 (0, 0), new Vector2 (1, 0), new Vector2 (0, 1) }, mesh.uv [0..3]);
		Assert.Same (meshes, Triangles.GetMeshes (200, 150));
		// Swapped sides rebuild: triangle 21666 is column 66 of 150, row 144 of 200.
		Assert.Equal (new Vector2 (0.44f, 0.72f), Triangles.GetMeshes (150, 200) [1].uv2 [0]);
		// Building meshes for other sides destroyed the old ones, so both read false.
		Assert.False (meshes [0] || meshes [1]);
		Triangles.Cleanup ();
		Assert.False (Triangles.HasMeshes ());
	}
}
