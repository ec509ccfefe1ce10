/*
 * Waits one second after start, then loads the Fantasy Gun Master Main scene asynchronously and
 * yields until loading finishes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Default : MonoBehaviour {
	public GameObject loading_process; // 로딩 프로세스...
	public virtual IEnumerator Start () {
		yield return new WaitForSeconds(1);
		
		AsyncOperation async = Application.LoadLevelAsync("Fantasy Gun Master Main");
		yield return async;
	}
}
