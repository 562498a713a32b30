/*
 * Polls the Escape key once per fixed update in an endless coroutine. In scene 1, and in scene 2
 * during the Loby state, a press opens the quit popup and pauses time. The popup buttons either
 * quit the application or close the popup and restore time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AndroidEscapeManager : MonoBehaviour
{
	[SerializeField]
	Animator escapePopUpAnimator;

	private void Awake()
	{
		StartCoroutine(nameof(DoCheckQuit));
	}

	IEnumerator DoCheckQuit()
	{
		WaitForFixedUpdate wait = new WaitForFixedUpdate();

		while (true)
		{
			yield return wait;

			if (Input.GetKeyDown(KeyCode.Escape))
			{
				// Scene 1 always opens the dialog. Scene 2 opens it only in the Loby (station) state.
				if(SceneManager.GetActiveScene().buildIndex == 1)
				{
					escapePopUpAnimator.SetTrigger("Open");
					Time.timeScale = 0f;
				}
				else if(SceneManager.GetActiveScene().buildIndex == 2)
				{
					if (GameManager.instance.state != GameManager.State.Loby) continue;
					escapePopUpAnimator.SetTrigger("Open");
					Time.timeScale = 0f;
				}
			}
		}
	}

	public void OnClickQuitButton()
	{
		Application.Quit();
	}
	public void OnClickNoQuitButton()
	{
		// Resets time scale to 1 to undo the pause set when the popup opened.
		Time.timeScale = 1f;
		escapePopUpAnimator.SetTrigger("Close");

		EsmPlayer.instance.DoClosePopUpSound();
	}
}
