/*
 * Drives the main menu: starting a new game, continuing a saved one, and the buttons that open
 * other scenes or quit. The save is the PlayerPrefs key GAME_LEVEL. NewGame resets everything at
 * once when GAME_LEVEL is 0. Otherwise it opens the notice dialog, and that dialog's Yes or No
 * then finishes the choice. All scene changes go through Move_Scene, which fades out, waits, and
 * then loads the scene asynchronously.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
	public GameObject loading_process;
	private bool key_flag;
	private bool help_flag;
	public GameObject notice;
	public GameObject ngui;
	/// <summary>
	/// Lookup table from saved level (index 0 to 13) to the number appended to the scene name in
	/// LoadGame. It has 14 entries, so index 13, the clamp limit, is the last valid slot.
	/// </summary>
	public UnityScript.Lang.Array gameLevelData;
	

	public MainMenu ()
	{
		gameLevelData = new UnityScript.Lang.Array (new object[] { 7, 8, 0, 8, 7, 6, 4, 7, 3, 2, 5, 2, 9, 10 });
	}
	
	public virtual void Start ()
	{
		Debug.Log ("GAME_LEVEL: " + PlayerPrefs.GetInt ("GAME_LEVEL"));
		// Hiding the notice here matters because NewGame treats an active notice as "dialog
		// already open" and ignores the click.
		notice.active = false;
	}
	

	public virtual void NewGame ()
	{
		// Acts as a modal lock, so a second NewGame click while the dialog is up does nothing.
		if (notice.active == true) {
			return;
		}
		
		if (Check_SaveData ()) {
			// Turning off the panel's colliders keeps the menu buttons from being clicked through
			// the dialog; No turns them back on.
			Set_Boxcollider (false);
			notice.active = true;
			ngui.active = false;
		} else {
			Yes ();
		}
	}
	
	public virtual bool Check_SaveData ()
	{
		Debug.Log ("GAME_LEVEL: " + PlayerPrefs.GetInt ("GAME_LEVEL"));
		return PlayerPrefs.GetInt ("GAME_LEVEL") > 0;
	}
	
	public virtual void LoadGame ()
	{
		int level = PlayerPrefs.GetInt ("GAME_LEVEL");
		// Clamping to 13 keeps the index inside gameLevelData. For example, a saved level of 20
		// becomes 13, which maps to scene 10.
		if (level >= 13) {
			level = 13;
		}
		
		
		if (PlayerPrefs.GetInt ("GAME_TYPE") == 0) {
			// Example: GAME_LEVEL 2 reads gameLevelData[2] = 0 and loads "Fantasy Gun Master
			// Scene_0". Any GAME_TYPE other than 0 always goes to scene 11.
			StartCoroutine_Auto (Move_Scene ("Fantasy Gun Master Scene_" + gameLevelData [level]));
		} else {
			StartCoroutine_Auto (Move_Scene ("Fantasy Gun Master Scene_11"));
		}
	}
	
	public virtual void MoreGame ()
	{
		Application.OpenURL ("market://search?q=pub:SamplePublisher");
	}
	
	public virtual void Set_Boxcollider (bool flag)
	{
		Component[] components = GameObject.FindWithTag ("Panel").GetComponentsInChildren (typeof(BoxCollider));
		foreach (BoxCollider obj in components) {
			obj.enabled = flag;	
		}
	}
	
	public virtual void Yes ()
	{
		PlayerPrefs.SetInt ("GAME_TYPE", 0);
		// Resets the save to level 0, so Check_SaveData reports no save until GAME_LEVEL is raised
		// again.
		PlayerPrefs.SetInt ("GAME_LEVEL", 0);
		PlayerPrefs.SetInt ("CurrentWeaponID", 1);
		PlayerPrefs.SetInt ("AmmoClip", 0);
		PlayerPrefs.SetInt ("RevolverAmmoClip", 0);
		StartCoroutine_Auto (Move_Scene ("Fantasy Gun Master Scene_7"));
	}
	
	public virtual void No ()
	{
		notice.active = false;
		ngui.active = true;
		Set_Boxcollider (true);
	}
	
	public virtual void Rank ()
	{
		StartCoroutine_Auto (Move_Scene ("ZombiesVsRobot_Rank"));
	}
	
	public virtual void Shop ()
	{
		StartCoroutine_Auto (Move_Scene ("Fantasy Gun Master Shop"));
	}
	

	public virtual void Exit ()
	{
		Application.Quit ();
	}
	
	public virtual IEnumerator Move_Scene (string scene)
	{
		// key_flag is set once and never cleared here, so after the first call every later scene
		// request on this instance is ignored. This keeps repeated clicks from starting several
		// loads.
		if (key_flag) {
			yield break;
		}
		
		key_flag = true;
		
		// fadeout 을 위한 변수
		GameObject loading = GameObject.FindWithTag ("FadeInOut");
		if (loading) {
			loading.SendMessage ("fadeOut");
		}
		
		// 로딩 시간 보정
		yield return new WaitForSeconds (2);
		
		if (loading_process) {
			Instantiate (loading_process, transform.position, transform.rotation);
		}
		
		AsyncOperation async = Application.LoadLevelAsync (scene);
		yield return async;
	}
	
	public virtual void Main ()
	{
	}
}
