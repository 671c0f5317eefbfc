using UnityEngine;

public class LoadingGame : MonoBehaviour
{
	public static string levelname;

	void Start()
	{
		// A paused level leaves the time stopped
		Time.timeScale = 1;
		Application.LoadLevel(levelname);
	}
}
