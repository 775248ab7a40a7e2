/*
 * Builds the pre-level briefing from PlayerPrefs. For each bird type with a nonzero target count
 * it records the count, the display name and, for some types, an animation name chosen from
 * movement flags. In certain level ranges it then fills one content row per bird with a spinning
 * model and a "Hit N ..." line; other ranges get one fixed sentence instead. Play keeps one
 * briefing object and its canvas alive across the load into loading_Screen. Cancel returns to
 * level_Screen, and Panel_Off hands control back to Object_Spawner.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class instruction_Controller : MonoBehaviour
{
	public static instruction_Controller instance;
	public GameObject[] birds;
	public Transform content;
	/// <summary>
	/// animString, birdsStr, birdCounts and birdstor share slot order 0 to 4: eagle, raven,
	/// rooster, stork, yellow.
	/// </summary>
	string[] animString = new string[5];
	public Text bird1;
	public Text bird2;
	public Text bird3;
	public Text singleLineInstruction;

	string[] birdsStr = new string[5];
	/// <summary>
	/// bird_str ends up holding the name of the last enabled bird type checked in Start, and only
	/// the headshot sentence reads it.
	/// </summary>
	string bird_str;
	string bird_str2;
	int TotalBirds2;
	int[] birdCounts = new int[5];
	int NoOfBirds;
	int count;
	int[] birdstor = new int[5];

	void Start ()
	{
		instruction_panel.SetActive (true);
		if (PlayerPrefs.GetInt ("eagle") != 0)
		{
			birdCounts [0] = PlayerPrefs.GetInt ("eagle");
			birdsStr [0] = "Eagle";
			bird_str = "Eagle";
			GameObject spinner = new GameObject ();
			// The movement flags are checked in order, so with both walk and run set the eagle
			// gets Walking; with neither set, its animation name stays null.
			if (PlayerPrefs.GetInt ("walk") == 1)
				animString [0] = "Walking";
			else if (PlayerPrefs.GetInt ("run") == 1)
				animString [0] = "Running";
			
			birdstor [0] = 0;
			count++;
			spinner.AddComponent<BirdsRotate> ();
		}
		if (PlayerPrefs.GetInt ("reven") != 0)
		{
			birdCounts [1] = PlayerPrefs.GetInt ("reven");
			birdsStr [1] = "Raven";
			bird_str = "Raven";
			GameObject spinner = new GameObject ();
			birdstor [1] = 1;
			count++;
			if (PlayerPrefs.GetInt ("LoadedLevelNumber") >= 41 && PlayerPrefs.GetInt ("LoadedLevelNumber") <= 50)
			{

			}
			spinner.AddComponent<BirdsRotate> ();
		}
		if (PlayerPrefs.GetInt ("rooster") != 0)
		{
			birdCounts [2] = PlayerPrefs.GetInt ("rooster");
			birdsStr [2] = "Rooster";
			bird_str = "Rooster";
			GameObject spinner = new GameObject ();
			if (PlayerPrefs.GetInt ("walk") == 1)
				animString [2] = "Walking";
			else if (PlayerPrefs.GetInt ("eat") == 1)
				animString [2] = "Eating";
			else if (PlayerPrefs.GetInt ("jump") == 1)
				animString [2] = "Jumping";
			else if (PlayerPrefs.GetInt ("run") == 1)
				animString [2] = "Running";
			
			birdstor [2] = 2;
			count++;
			spinner.AddComponent<BirdsRotate> ();
		}
		if (PlayerPrefs.GetInt ("stork") != 0)
		{
			birdCounts [3] = PlayerPrefs.GetInt ("stork");
			bird_str = "stork";
			birdsStr [3] = "stork";
			GameObject spinner = new GameObject ();
			if (PlayerPrefs.GetInt ("walk") == 1)
				animString [3] = "Walking";
			else if (PlayerPrefs.GetInt ("eat") == 1)
				animString [3] = "Eating";
			
			birdstor [3] = 3;
			count++;
			spinner.AddComponent<BirdsRotate> ();
		}
		if (PlayerPrefs.GetInt ("yellow") != 0)
		{
			birdCounts [4] = PlayerPrefs.GetInt ("yellow");
			birdsStr [4] = "Yellow";
			bird_str = "Yellow";
			GameObject spinner = new GameObject ();
			count++;
			spinner.AddComponent<BirdsRotate> ();
			birdstor [4] = 4;
		}
		// Rows are built for levels 21 to 55 and 91 upward; && binds tighter than ||, so level 95
		// qualifies and level 60 does not.
		if (PlayerPrefs.GetInt ("LoadedLevelNumber") >= 21 && PlayerPrefs.GetInt ("LoadedLevelNumber") <= 55 || PlayerPrefs.GetInt ("LoadedLevelNumber") >= 91)
		{
			int[] listedBirds = new int[3];
			int k = 0;
			// Collects the slot indexes of enabled birds in slot order, e.g. nonzero counts for
			// eagle and stork give {0, 3}.
			for (int j = 0; j < birdCounts.Length; j++)
			{
				if (birdCounts [j] != 0)
				{
					listedBirds [k] = j;
					k++;
				}
			}
			// count was raised once per nonzero bird above, so it equals the number of entries
			// written to listedBirds.
			for (int i = 0; i < count; i++)
			{
				content.GetChild (i).gameObject.SetActive (true);
				// Row i uses child i of content: the model is spawned at that row's position with
				// the prefab's own rotation and parented under the row's second child.
				GameObject rowBird = Instantiate (birds [birdstor [listedBirds [i]]], content.GetChild (i).position, birds [birdstor [listedBirds [i]]].transform.rotation);
				rowBird.transform.SetParent (content.GetChild (i).GetChild (1));
				if (birdstor [listedBirds [i]] != 4)
					rowBird.transform.localScale = new Vector3 (3f, 3f, 3f);
				else
					rowBird.transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);
				rowBird.AddComponent<BirdsRotate> ();
				// Levels 41 to 50 play the chosen animation and name it in the row, e.g. "Hit 3
				// Walking Eagle"; other levels read "Hit 3 Eagle".
				if (PlayerPrefs.GetInt ("LoadedLevelNumber") >= 41 && PlayerPrefs.GetInt ("LoadedLevelNumber") <= 50)
				{
					rowBird.GetComponent<Animation> ().Play (animString [listedBirds [i]]);
					content.GetChild (i).GetChild (0).GetComponent<Text> ().text = "Hit " + birdCounts [listedBirds [i]].ToString () + " " + animString [listedBirds [i]] + " " + birdsStr [listedBirds [i]];
				} else
				{
					content.GetChild (i).GetChild (0).GetComponent<Text> ().text = "Hit " + birdCounts [listedBirds [i]].ToString () + " " + birdsStr [listedBirds [i]];
				}
				// In levels 51 to 55 with headshot set, each row text is cleared and one sentence
				// built from TotalBirds and bird_str replaces them.
				if (PlayerPrefs.GetInt ("LoadedLevelNumber") >= 51 && PlayerPrefs.GetInt ("LoadedLevelNumber") <= 55 && PlayerPrefs.GetInt ("headshot") == 1)
				{
					content.GetChild (i).GetChild (0).GetComponent<Text> ().text = string.Empty;
					singleLineInstruction.text = "Hit " + PlayerPrefs.GetInt ("TotalBirds") + " " + bird_str + " birds HeadShot Which are on the roof or the electric wire.";
				}
			}
		}
		// Levels 56 to 90 build no rows and show only one fixed sentence.
		if (PlayerPrefs.GetInt ("LoadedLevelNumber") >= 56 && PlayerPrefs.GetInt ("LoadedLevelNumber") <= 60)
		{
			singleLineInstruction.text = "Hit birds which are on the barrel.";
		}
		if (PlayerPrefs.GetInt ("LoadedLevelNumber") >= 61 && PlayerPrefs.GetInt ("LoadedLevelNumber") <= 90)
		{
			singleLineInstruction.text = "Hit birds in given Arrows.";
		}
	}

	public void Play ()
	{
		// The briefing played keeps itself and its canvas alive through the load into
		// loading_Screen; an older kept one and its canvas go.
		if (instance != this)
		{
			if (instance != null)
			{
				Destroy (instance.canvas);
				Destroy (instance.gameObject);
			}
			instance = this;
			DontDestroyOnLoad (this.gameObject);
			DontDestroyOnLoad (canvas);
		}
		SceneManager.LoadSceneAsync ("loading_Screen");
		instruction_panel.SetActive (false);
		canvas.SetActive (false);
	}

	public void Cancel ()
	{
		SceneManager.LoadSceneAsync ("level_Screen");
	}

	public void Panel_Off ()
	{
		// Resumes play in Object_Spawner, turns off its instruction camera, resets the main
		// camera's field of view to 50 and swaps this canvas for the spawner's.
		Object_Spawner.instance.pauseFlag = false;
		Object_Spawner.instance.EscBool = false;
		Object_Spawner.instance.instruction_Cam.SetActive (false);
		instruction_panel.SetActive (false);
		Camera.main.fieldOfView = 50f;
		canvas.SetActive (false);
		Object_Spawner.instance.canvas.SetActive (true);
	}

	public GameObject instruction_panel;
	public GameObject canvas;
	public GameObject instruction_camera;
}
