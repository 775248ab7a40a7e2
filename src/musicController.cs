/*
 * Keeps one persistent audio player. Start makes one AudioSource per soundList clip and sets slots
 * 0, 3, 9 and 10 to loop; the first instance survives scene loads and starts the music. Playback
 * methods check the isMuted or isMusicMuted flags in PlayerPrefs; slot 0 is the music and slot 1
 * the button click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class musicController : MonoBehaviour
{
	public static musicController instance;
	public AudioClip[] soundList;
	public AudioSource[] list;

	private void Awake ()
	{
		list = new AudioSource[soundList.Length];
	}

	void Start ()
	{
		for (int i = 0; i < soundList.Length; i++)
		{
			list [i] = gameObject.AddComponent<AudioSource> ();
			list [i].clip = soundList [i];
			list [i].playOnAwake = false;
		}

		list [3].loop = true;
		list [9].loop = true;
		list [10].loop = true;
		list [0].loop = true;
		list [3].volume = 0.3f;
		list [9].volume = 0.3f;
		list [10].volume = 0.3f;

		if (instance == null)
		{
			instance = this;
			Music_Controll ();
			DontDestroyOnLoad (this.gameObject);
		}
	}

	public void Sound_Play (int index)
	{
		if (PlayerPrefs.GetInt ("isMuted") == 0)
		{
			list [index].Play ();
		}
	}

	public void Music_Controll ()
	{
		if (PlayerPrefs.GetInt ("isMusicMuted") == 1)
		{
			list [0].mute = true;
		} else
		{
			list [0].mute = false;
			list [0].Play ();
			list [0].volume = 0.8f;
		}
	}

	public void Sound_Controll ()
	{
		if (PlayerPrefs.GetInt ("isMuted") != 1)
		{
			list [1].UnPause ();
		} else
		{
			// Unmuting resumes only slot 1, while muting pauses every slot except the music at
			// slot 0.
			for (int i = 1; i < list.Length; i++)
			{
				list [i].Pause ();
			}
		}
	}

	public void button_click ()
	{
		if (PlayerPrefs.GetInt ("isMuted") == 0)
		{
			list [1].Play ();
		}
	}
	public void pop_Up ()
	{
		if (PlayerPrefs.GetInt ("isMuted") == 0)
		{
			instance.list [17].Play ();
		}
	}

}
