/*
 * Main-menu button handlers: two swap the main panel for a loading object, one opens a store page
 * and one quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainManager : MonoBehaviour 
{
	public GameObject freeDriveLoad;
	public GameObject selectLoad;
	public GameObject main;

	public void SelectLevel()
	{
		selectLoad.SetActive (true);
		main.SetActive (false);
	}

	public void FreeDrive()
	{
		freeDriveLoad.SetActive (true);
		main.SetActive (false);
	}

	public void RateGame()
	{
		Application.OpenURL ("market://details?id=YOUR_APP_ID");
	}

	public void QuitGame()
	{
		Application.Quit ();
	}
}
