using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Clase de solución temporal.
/// </summary>
public class temp_Wait_and_Next_Scene : MonoBehaviour {

	[SerializeField]
	int next_scene_id;
	[SerializeField]
	float seconds_to_wait = 3f;

	// Use this for initialization
	void Start () {
		StartCoroutine (wait ());
	}
	
	// Update is called once per frame
	void Update () {
	}

	IEnumerator wait() {
		yield return new WaitForSeconds(this.seconds_to_wait);
		this.OnClick ();
	}

	public void OnClick() {
		UnityEngine.SceneManagement.SceneManager.LoadScene (this.next_scene_id);
	}

}
