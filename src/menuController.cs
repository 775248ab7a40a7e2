/*
 * Drives the main menu. On start it adds the last run's dollars into the stored total, shows the
 * totals, resets Last_Earn_Dollar to zero and shows the stored mute flags on the music and sound
 * icons. Buttons open and close a settings slide-out, flip the isMusicMuted and isMuted flags, and
 * open or close panels behind a shared blur overlay. The back key closes whichever panel is open
 * or else shows the exit panel. A run without the LevelSettings18 key wipes all PlayerPrefs and
 * unlocks only Level1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class menuController : MonoBehaviour
{

	public static menuController instance;
	/// <summary>
	/// clickVal is 0 while the settings slide-out is closed and 1 while it is open; Setting_btn
	/// chooses between opening and closing by it.
	/// </summary>
	int clickVal;
	public Toggle setting;
	public Image music, sound;
	public Sprite music_off, music_on, sound_off, sound_on;

	public GameObject achievement_Panel, blood_projector, bird_blood_partical, blur_panel, game_Instruction_Panel, exit_panel;
	public Text Last_Earn_Dollar, Total_Earn_Dollar, Total_Headshots, Total_Remain_arrows_Earn;
	public Animator anim;

	public int total_Earn_Dollar;
	public bool isRatePanelOpen;

	// Use this for initialization
	void Start ()
	{
		if (instance == null)
		{
			instance = this;
		}

		isRatePanelOpen = false;

		// Banks the previous run: with a stored total of 500 and 120 just earned, 620 is saved and
		// shown. Last_Earn_Dollar is then zeroed so a later Start cannot add the same 120 again.
		total_Earn_Dollar = PlayerPrefs.GetInt ("Total_Earn_Dollar") + PlayerPrefs.GetInt ("Last_Earn_Dollar");
		PlayerPrefs.SetInt ("Total_Earn_Dollar", total_Earn_Dollar);
		Last_Earn_Dollar.text = "$ " + PlayerPrefs.GetInt ("Last_Earn_Dollar");
		Total_Earn_Dollar.text = "$ " + PlayerPrefs.GetInt ("Total_Earn_Dollar").ToString ();
		Total_Headshots.text = PlayerPrefs.GetInt ("Total_Headshots").ToString ();
		Total_Remain_arrows_Earn.text = PlayerPrefs.GetInt ("Total_Remain_arrows_Earn").ToString ();

		PlayerPrefs.SetInt ("Last_Earn_Dollar", 0);

		clickVal = 0;
		anim.Play ("Main_menu_anim");
		if (PlayerPrefs.GetInt ("isMusicMuted") == 1)
		{
			music.sprite = music_off;
		} else
		{
			music.sprite = music_on;
		}
		if (PlayerPrefs.GetInt ("isMuted") == 1)
		{
			sound.sprite = sound_off;
		} else
		{
			sound.sprite = sound_on;
		}
		ResetLevels ();

	}

	// Update is called once per frame
	void Update ()
	{
		// While the rate panel is open the back key is ignored. Otherwise it closes an open panel
		// first, then an open settings slide-out, and only after both offers the exit panel.
		if (Input.GetKeyDown (KeyCode.Escape) && !isRatePanelOpen)
		{
			if (achievement_Panel.activeSelf || game_Instruction_Panel.activeSelf || exit_panel.activeSelf)
				Back_Btn ();
			else
			{
				// Settings count as open only when the Animator is enabled and currently in the
				// setting_Anim state.
				if (setting.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("setting_Anim") && setting.GetComponent<Animator> ().enabled)
				{
					setting_off ();
				} else
				{
					exit_panel.SetActive (true);
					blur_panel_controll ();
				}

			}

		}
	}

	public void start_btn ()
	{
		musicController.instance.button_click ();
		SceneManager.LoadSceneAsync ("level_Screen");
	}
	public void Setting_btn ()
	{
		musicController.instance.button_click ();
		if (clickVal == 0)
		{
			blur_panel_controll ();
			setting.GetComponent<Animator> ().enabled = true;
			setting.GetComponent<Animator> ().Play ("setting_Anim");
			clickVal = 1;
		} else
		{
			setting_off ();
		}
	}
	public void setting_off ()
	{
		blur_panel.SetActive (false);
		anim.Play ("Main_menu_anim");
		setting.GetComponent<Animator> ().Play ("setting_Anim_Return");
		setting.isOn = false;
		clickVal = 0;
	}

	public void Music_btn ()
	{
		musicController.instance.button_click ();
		// Flips the music flag between 0 and 1; Music_Controll then reads the new value and either
		// mutes the music track or unmutes and restarts it.
		if (PlayerPrefs.GetInt ("isMusicMuted") == 0)
		{
			PlayerPrefs.SetInt ("isMusicMuted", 1);
			music.sprite = music_off;
		} else
		{
			PlayerPrefs.SetInt ("isMusicMuted", 0);
			music.sprite = music_on;
		}
		musicController.instance.Music_Controll ();
		setting.isOn = false;
		setting.GetComponent<Animator> ().Play ("setting_Anim_Return");
		clickVal = 0;
	}
	public void Sound_btn ()
	{
		// Only the stored flag and the icon change here; musicController reads isMuted each time
		// it plays a sound.
		if (PlayerPrefs.GetInt ("isMuted") == 0)
		{
			PlayerPrefs.SetInt ("isMuted", 1);
			sound.sprite = sound_off;
		} else
		{
			PlayerPrefs.SetInt ("isMuted", 0);
			sound.sprite = sound_on;
		}
		setting.isOn = false;
		setting.GetComponent<Animator> ().Play ("setting_Anim_Return");
		clickVal = 0;
	}

	public void achievement_Btn ()
	{
		blur_panel.SetActive (false);
		musicController.instance.button_click ();
		Debug.Log ("sff");
		achievement_Panel.SetActive (true);
		achievement_Panel.GetComponent<Animator> ().Play ("achievment");
		anim.Play ("Idle");
		setting.GetComponent<Animator> ().Play ("setting_Anim_Return");
		clickVal = 0;

	}

	public void Back_Btn ()
	{
		musicController.instance.button_click ();
		blur_panel.SetActive (false);
		clickVal = 0;
		anim.Play ("Main_menu_anim");
		StartCoroutine (panel_off_anim ());

	}

	/// <summary>
	/// LevelSettings18 marks that this reset has already run. Without it, all saved data is
	/// deleted, Level1 is set to 1 and Level2 through Level50 are set to 0.
	/// </summary>
	void ResetLevels ()
	{
		if (!PlayerPrefs.HasKey ("LevelSettings18"))
		{
			DeleteAll ();
			PlayerPrefs.SetInt ("Level1", 1);
			for (int i = 1; i < 50; i++)
			{
				PlayerPrefs.SetInt ("Level" + (i + 1), 0);
			}
			PlayerPrefs.SetInt ("LevelSettings18", 1);
		}
	}

	void DeleteAll ()
	{
		PlayerPrefs.DeleteAll ();
	}

	public void bird_blood_off ()
	{
		bird_blood_partical.SetActive (false);
		blood_projector.SetActive (false);
	}

	public void game_Instruction ()
	{
		bird_blood_off ();
		anim.Play ("Idle");
		blur_panel.SetActive (false);
		game_Instruction_Panel.SetActive (true);
	}

	public void blur_panel_controll ()
	{
		anim.Play ("Idle");
		bird_blood_off ();
		blur_panel.SetActive (true);
		blur_panel.GetComponent<Animator> ().Play ("setting_blur panel");
	}

	public void exit_yes ()
	{
		Application.Quit ();
	}

	public void exit_cancel ()
	{
		Application.OpenURL ("market://details?id=com.example.birdhunting");
		blur_panel.SetActive (false);
		anim.Play ("Main_menu_anim");
		StartCoroutine ("panel_off_anim");

	}

	public void RateFromBtn (string link)
	{
		Application.OpenURL (link);
	}

	/// <summary>
	/// Checks the panels in the order achievement, instruction, exit and closes only the first
	/// active one, hiding it after a half-second wait that lets its return animation play where one
	/// is started.
	/// </summary>
	IEnumerator panel_off_anim ()
	{
		if (achievement_Panel.activeSelf)
		{
			achievement_Panel.GetComponent<Animator> ().Play ("achievment ret");
			yield return new WaitForSeconds (.5f);
			achievement_Panel.SetActive (false);
		} else if (game_Instruction_Panel.activeSelf)
		{
			game_Instruction_Panel.GetComponent<Animator> ().Play ("achievment ret");
			yield return new WaitForSeconds (.5f);
			game_Instruction_Panel.SetActive (false);
		} else if (exit_panel.activeSelf)
		{
			yield return new WaitForSeconds (.5f);
			exit_panel.SetActive (false);
		}
	}




}
