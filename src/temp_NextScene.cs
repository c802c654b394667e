using UnityEngine;

/// <summary>
/// Clase temporal execptecional como el resto.
/// </summary>
public class temp_NextScene : MonoBehaviour {
	[SerializeField]
	int next_scene_id;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnClick() {
		UnityEngine.SceneManagement.SceneManager.LoadScene (this.next_scene_id);
	}

}
