/*
 * Plays musicController list entry 13 only when isMuted is 0; btn_PopUp forwards to pop_Up.
 */
using UnityEngine;

public class bonus_sound : MonoBehaviour {

		public void bonus_Sound() {
		if(PlayerPrefs.GetInt("isMuted") == 0){
					musicController.instance.list[13].Play();
				}
	}
	public void btn_PopUp() {
		musicController.instance.pop_Up();
	}
}
