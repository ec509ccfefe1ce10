/*
 * Runs the robot-skin selection screen. Start restores the saved ROBOT_SKIN and plays that robot's
 * animation. A mouse release then raycasts up to 10 units, and clicking a collider named
 * robot02_high2_0 or robot02_high2_1 selects skin 0 or 1. The choice plays a sound, switches the
 * animation and saves it to ROBOT_SKIN. Back and Next load the main menu or mode select through
 * the guarded Move_Scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Robot_Select : MonoBehaviour
{
	public string loadLevel;
	public GameObject loading_process;
	private Transform particle_focus;
	public GameObject[] robot;
	/// <summary>
	/// Holds each robot's saved position in its attack clip, so the robots need at least two
	/// entries here.
	/// </summary>
	public float[] animation_time;
	private int select;
	private bool key_flag;
	

	public virtual void Start ()
	{
		particle_focus = GameObject.Find ("Particle_Focus").transform;
		select = PlayerPrefs.GetInt ("ROBOT_SKIN");
		PlayAnimation ();
		audio.Play ();
	}
	

	public virtual void Update ()
	{
		if (Input.GetMouseButtonUp (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast (ray, out hit, 10f)) {
				// Any other hit leaves select at -1, so nothing plays and the saved skin is
				// unchanged.
				select = -1;
				
				if (hit.collider.name.Equals ("robot02_high2_0")) {
					select = 0;
				} else if (hit.collider.name.Equals ("robot02_high2_1")) {
					select = 1;
				}
				
				if (select >= 0) {
					audio.Play ();
					
					PlayAnimation ();
					PlayerPrefs.SetInt ("ROBOT_SKIN", select);
				}
			}
		}
	}
	
	public virtual void PlayAnimation ()
	{
		// Runs only when the chosen robot is idle, so clicking the robot already playing does
		// nothing.
		if (select == 0) {
			if (!robot [0].animation.isPlaying) {
				// Saves where the outgoing robot stopped before its animation is stopped. Example:
				// robot 1 at 0.4 s into attack resumes from 0.4 s when selected again.
				animation_time [1] = robot [1].animation ["attack"].time;
				robot [0].animation ["attack"].time = animation_time [0];
				robot [0].animation.Play ();
				
				robot [1].animation.Stop ();
				// Moves the focus particle onto the selected robot.
				particle_focus.position = robot [0].transform.position;
			}
		} else if (select == 1) {
			if (!robot [1].animation.isPlaying) {
				animation_time [0] = robot [0].animation ["attack"].time;
				robot [1].animation ["attack"].time = animation_time [1];
				robot [1].animation.Play ();
				
				robot [0].animation.Stop ();
				particle_focus.position = robot [1].transform.position;
			}
		}
	}
	
	public virtual void Back ()
	{
		StartCoroutine_Auto (Move_Scene ("ZombiesVsRobot_Main"));
	}
	
	public virtual void Next ()
	{
		StartCoroutine_Auto (Move_Scene ("ZombiesVsRobot_Mode_Select"));
	}

	public virtual IEnumerator Move_Scene (string scene)
	{
		// Set once and never cleared, so whichever of Back or Next is clicked first wins.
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
