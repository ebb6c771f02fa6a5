/*
 * Menu button handlers that reload the current scene or load another scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InGameMenu : MonoBehaviour 
{
	public void restartGame()
	{
		Application.LoadLevel (Application.loadedLevel);
	}

	public void selectLevel()
	{
		Application.LoadLevel ("seletlevel");
	}

	public void mainMenu()
	{
		Application.LoadLevel ("main");
	}
}
