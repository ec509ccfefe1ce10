/*
 * Reports mission success when a Player or Friend reaches this trigger by messaging the object
 * named Info, while Move_Scene is a separate coroutine that fades the screen, spawns a loading
 * object and then loads a scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Evacuation : MonoBehaviour {
	public string loadLevel; // 씬 이름...
	public GameObject loading_process; // 로딩 프로세스...
	public virtual void OnTriggerEnter ( Collider other ) {
		if( other.tag == "Player" || other.tag == "Friend" ) // 플레이어나 친구가 대피소에 도착했을때...
			GameObject.Find("Info").SendMessage("MissionSuccess", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual IEnumerator Move_Scene ( string scene ) {
        GameObject loading = GameObject.FindWithTag("FadeInOut");
		// 화면이 서서히 어두워지고...
        if (loading) 
            loading.SendMessage("fadeOut");
        yield return new WaitForSeconds(2);
		
		// 로딩 Object 생성...
        if (loading_process)
            Instantiate(loading_process, transform.position, transform.rotation);
       	AsyncOperation async = Application.LoadLevelAsync(scene);
		yield return async;
	}	
}
