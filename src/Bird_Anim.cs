/*
 * Plays legacy Animation clips on the entries of bird_Anim_Collection and triggers matching sounds
 * and effects through the musicController and menuController singletons. Sounds play only when the
 * isMuted pref is 0, which is also what GetInt returns for a missing key.
 */
using UnityEngine;

public class Bird_Anim : MonoBehaviour {
    public static Bird_Anim instance;
    public Animation[] bird_Anim_Collection;
    void Start () {
        if (instance == null)
        {
            instance = this;
        }
    }
    public void bird_Fly()
    {


        if (PlayerPrefs.GetInt("isMuted") == 0)
        {
            musicController.instance.Sound_Play(4);
        }
        // Indexes 0 and 1 fly while index 2 is left to bird_Death, so the array needs at least
        // three entries.
        bird_Anim_Collection[0].Play("Fly");
        bird_Anim_Collection[1].Play("Fly");

    }
    public void bird_Death()
    {
        bird_Anim_Collection[2].Play("Flying");
        menuController.instance.blood_projector.SetActive(true);


    }
    public void bird_walk()
    {
        bird_Anim_Collection[0].Play("Idle");
        bird_Anim_Collection[1].Play("Idle");
        bird_Anim_Collection[2].Play("Idle");
    }
    public void arrow_Sound()
    {
        if (PlayerPrefs.GetInt("isMuted") == 0)
        {
            
            musicController.instance.Sound_Play(14);
        }
        
    }
    public void bird_blood_particals()
    {
        
        menuController.instance.bird_blood_partical.SetActive(true);
    }

    public void btn_PopUp()
    {
       musicController.instance.pop_Up();
    }
}
