/*
 * Runs the mode-select screen, where Campaign, Survival and Boss Trials each open a gate, start
 * the robot walking and load their scene. Each mode stores its number in the GAME_TYPE preference
 * (0, 1 or 2) before loading. While the save-overwrite notice exists, the _notice reference acts
 * as a lock: every mode button and Back return at once. Yes and No destroy the notice. Survival
 * and Boss_Trials are iterators, so their bodies run only when started as coroutines.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Mode_Select : MonoBehaviour
{
	public string loadLevel;
	public GameObject loading_process;
	public GameObject notice;
	/// <summary>
	/// Holds the spawned notice instance. A non-null value means the confirm dialog is open and
	/// blocks other actions.
	/// </summary>
	private GameObject _notice;
	private bool key_flag;
	
	public virtual void Back ()
	{
		if (_notice) {
			return;
		}
		
		StartCoroutine_Auto (Move_Scene ("ZombiesVsRobot_Robot_Select"));
	}
	
	public virtual void Champaign ()
	{
		if (_notice) {
			return;
		}
		
		if (Check_SaveData ()) {
			Set_Boxcollider (false);
			// Only reached when a save exists. Yes then continues the campaign and No re-enables
			// the panel colliders.
			_notice = (GameObject)Instantiate(notice, new Vector3 (0, 10000, 0), Quaternion.identity);
		} else {
			StartCoroutine_Auto (Move_Champaign ());
		}
	}
	
	public virtual bool Check_SaveData ()
	{
		return PlayerPrefs.GetInt ("GAME_LEVEL") > 0;
	}
	
	public virtual IEnumerator Move_Champaign ()
	{
		Set_Boxcollider (false);
		StartCoroutine_Auto (OpenGate ());
		// This 2-second wait covers OpenGate's 1-second delay, so the robot starts walking before
		// the fade-out begins. Move_Scene then adds 2 more seconds before loading.
		yield return new WaitForSeconds (2);
		PlayerPrefs.SetInt ("GAME_TYPE", 0);
		StartCoroutine_Auto (Move_Scene ("ZombiesVsRobot_Mission_0"));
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
		Destroy (_notice);
		StartCoroutine_Auto (Move_Champaign ());
	}
	
	public virtual void No ()
	{
		Destroy (_notice);
		Set_Boxcollider (true);
	}
	
	public virtual IEnumerator Survival ()
	{
		// A yield break here makes the coroutine end immediately while the dialog is open.
		if (_notice) {
			yield break;
		}
		
		Set_Boxcollider (false);
		StartCoroutine_Auto (OpenGate ());
		yield return new WaitForSeconds (2);
		PlayerPrefs.SetInt ("GAME_TYPE", 1);
		StartCoroutine_Auto (Move_Scene ("ZombiesVsRobot_Servival"));
	}
	
	public virtual IEnumerator Boss_Trials ()
	{
		if (_notice) {
			yield break;
		}
		
		Set_Boxcollider (false);
		StartCoroutine_Auto (OpenGate ());
		yield return new WaitForSeconds (2);
		PlayerPrefs.SetInt ("GAME_TYPE", 2);
		StartCoroutine_Auto (Move_Scene ("ZombiesVsRobot_Boss_Trials"));
	}
	
	public virtual IEnumerator OpenGate ()
	{
		GameObject gate = GameObject.Find ("OpenGate");
		// DontRequireReceiver makes a missing Open handler silent, but GameObject.Find must still
		// find an object named OpenGate.
		gate.SendMessage ("Open", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds (1);
		// Sends Set_Play_Flag(true), which a SimpleMove on that robot uses to start walking
		// forward.
		GameObject.Find ("robot02_high2_0").SendMessage ("Set_Play_Flag", true, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual IEnumerator Move_Scene (string scene)
	{
		// key_flag stays set, so only the first scene change requested on this instance ever runs.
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
