using UnityEngine;
using UnityEngine.SceneManagement;

public class CutSceneScript : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		// Invoke runs on scaled time, so timeScale must be 1 for Gameplay to load after 12
		// seconds.
		Time.timeScale = 1;
		Invoke ("GoToGameplay", 12f);
	}

	void GoToGameplay ()
	{
		SceneManager.LoadScene ("Gameplay");
	}

	// Update is called once per frame
	void Update()
	{

	}
}
