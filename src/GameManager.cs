/*
 * Runs one level. Awake publishes the instance in _manager, Start counts the active Enemy-tagged
 * objects once, and while acclometer is set each frame turns the main camera by the tilt.
 * BulletShoot casts a ray along the camera's forward, destroys any Enemy it hits and shows
 * levelComplete when the count reaches zero. LevelPause toggles the pause panel and stops or
 * restarts time with it.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager _manager;
	public GameObject levelDetails;
	public GameObject pausePanel;
	public GameObject levelComplete;
	public bool acclometer = true;
	private int enemies;

	void Awake()
	{
		_manager = this;
	}

	void Start()
	{
		enemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
	}

	void Update()
	{
		if (acclometer)
			Camera.main.transform.eulerAngles = new Vector3(-Input.acceleration.y * 90, Input.acceleration.x * 90, 0);
	}

	public void OFFLevelDetails()
	{
		levelDetails.SetActive(false);
	}

	public void BulletShoot()
	{
		Transform aim = Camera.main.transform;
		RaycastHit hit;
		if (Physics.Raycast(aim.position, aim.forward, out hit) && hit.transform.gameObject.tag == "Enemy")
		{
			Destroy(hit.transform.gameObject);
			enemies--;
			if (enemies == 0)
				levelComplete.SetActive(true);
		}
	}

	public void LevelPause()
	{
		pausePanel.SetActive(!pausePanel.activeSelf);
		Time.timeScale = pausePanel.activeSelf ? 0 : 1;
	}

	// "Theme1Level3" -> "Theme1Level4"
	public void NextMission()
	{
		string level = Application.loadedLevelName;
		int number = level.LastIndexOf("Level") + 5;
		LoadingGame.levelname = level.Substring(0, number) + (int.Parse(level.Substring(number)) + 1);
		Application.LoadLevel("LoadingScene");
	}
}
