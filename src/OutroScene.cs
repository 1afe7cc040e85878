/*
 * Hides the fade object at start, shows it after one delay, then loads the named scene after a
 * second delay, with both delays counted from Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OutroScene : MonoBehaviour {

	[SerializeField]
	GameObject _fade;
	[SerializeField]
	float _startFadeTime = 2.5f;
	[SerializeField]
	float _startNextSceneTime = 7f;
	[SerializeField]
	string _nextSceneName = "Outro1";
		
	void Start () {
		if (_fade != null) { _fade.SetActive (false); }
		// Invoke finds methods by their name string, so renaming StartFade or LoadNextScene stops
		// them from running without a compile error.
		Invoke ("StartFade", _startFadeTime);
		Invoke ("LoadNextScene", _startNextSceneTime);
	}

	// Update is called once per frame
	void Update () {
		
	}

	private void StartFade() {
		if (_fade != null) { _fade.SetActive (true); }
	}

	private void LoadNextScene() {
		SceneManager.LoadScene (_nextSceneName);
	}

}
