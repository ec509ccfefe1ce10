/*
 * Trigger volume that loads the scene named in loadLevel when a collider tagged Player enters it.
 * Colliders with other tags are ignored. key_flag makes only the first entry start a load, so
 * repeated or overlapping entries cannot queue several scene loads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MoveScene : MonoBehaviour
{
	public string loadLevel;
	public GameObject loading_process;
	private bool key_flag;
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.tag != "Player") {
			return;
		}
		
		StartCoroutine_Auto (Move_Scene (loadLevel));
	}
	
	public virtual IEnumerator Move_Scene (string scene)
	{
		if (key_flag) {
			yield break;
		}
		
		// Set before the first yield, so a second trigger in the same frame already sees the flag.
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
