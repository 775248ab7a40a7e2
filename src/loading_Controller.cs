using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;//Import this Library in order to Load Next Scene.
using UnityEngine.UI;//use for text in UI.
using System.Linq;

public class loading_Controller : MonoBehaviour
{
	//it is use for change text from 0% to 100%.
	public Text loadVal;
	bool isAdLoad;

	public GameObject panel1, panel2, panel3;

	// Use this for initialization
	void Start ()
	{
		// "Game" cycles 1→2→3→1, so each load shows the next tip panel.
		if (!PlayerPrefs.HasKey ("Game"))
		{
			PlayerPrefs.SetInt ("Game", 1);
		}

		if (PlayerPrefs.GetInt ("Game") == 1)
		{
			PlayerPrefs.SetInt ("Game", 2);
			panel1.SetActive (true);
		} else if (PlayerPrefs.GetInt ("Game") == 2)
		{
			PlayerPrefs.SetInt ("Game", 3);
			panel2.SetActive (true);
		} else if (PlayerPrefs.GetInt ("Game") == 3)
		{
			PlayerPrefs.SetInt ("Game", 1);
			panel3.SetActive (true);
		}

		isAdLoad = false;
		StartCoroutine (AsynchronousLoad ("play"));

	}

	IEnumerator AsynchronousLoad (string scene)
	{
		yield return null;

		//Begin to load the Scene you specify
		AsyncOperation ao = SceneManager.LoadSceneAsync (scene);

		//Don't let the Scene activate until you allow it to
		ao.allowSceneActivation = false;
		while (!ao.isDone)
		{
			// While activation is held, loading stops at 0.9, so dividing by 0.9 maps it to
			// 0–100%.
			float progress = Mathf.Clamp01 (ao.progress / .9f);
			loadVal.text = (progress * 100).ToString ("0") + "%";
			// Activation is only released once loading has reached 0.9.
			if (ao.progress == 0.9f)
			{
				if (!isAdLoad)
				{
					isAdLoad = true;
				}
				//Activate the Scene
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}
	public void OpenGameLink (string link)
	{
		Application.OpenURL (link);
	}
}
