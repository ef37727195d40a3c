/*
 * Draws immediate-mode debug controls on each GUI pass. A toggle for the shared DebugGame flag
 * appears in every scene. When the flag is on, scenes whose name starts with "Game" also get a
 * button that shows or hides DebugPanel, and MenuScene gets a button that erases all PlayerPrefs.
 */
using UnityEngine;

public class DebugController : MonoBehaviour
{
	public GameObject DebugPanel;
	private GameManager gameManager;

	private void Awake()
	{
		gameManager = GameManager.Instance;
	}

	private void Win()
	{
	}

	private void Lose()
	{
	}

	private void OnGUI()
	{
		if(Application.loadedLevelName.StartsWith("Game"))
		{
			if(gameManager.DebugGame)
			{
				if(GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.05f, Screen.width * 0.07f, Screen.height * 0.05f), "Debug"))
				{
					DebugPanel.SetActive(!DebugPanel.activeSelf);
				}
			}
		}
		else if(Application.loadedLevelName.Equals("MenuScene"))
		{
			if(gameManager.DebugGame)
			{
				if(GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.05f, Screen.width * 0.07f, Screen.height * 0.05f), "Reset"))
				{
					PlayerPrefs.DeleteAll();
				}
			}
		}

		gameManager.DebugGame = GUI.Toggle(new Rect(Screen.width * 0.9f, Screen.height * 0.0f, Screen.width * 0.2f, Screen.height * 0.1f), gameManager.DebugGame, "Debug Menu");
	}
}
