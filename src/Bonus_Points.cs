/*
 * Grants a random reward and animates it onto the HUD. Random_Methods picks one of three branches
 * and applies it at once to Object_Spawner as extra score, extra arrows or doubled hit values. It
 * records the choice in rand and starts bonus_Distribution. That coroutine waits two seconds,
 * plays the panel animation and refreshes the HUD text. bonus_panel_off then hides the panel and,
 * for the doubling bonus, starts a countdown that restores the normal values, with all three
 * coroutines reading the shared rand field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Bonus_Points : MonoBehaviour
{
    public static Bonus_Points instance;
    public Text bonus_point_Txt;
    public Image bonus_point_Image;
    public Sprite[] Img_Collection;
    public GameObject bonus_panel;
    public GameObject arrow_txt_img;
    public GameObject score_txt_img;
    public int progress_Bar_Counter;
    int rand;
    int[] bonus_Val = { 50, 100, 200, 500 };
    int[] Arrow_Val = { 3, 5, 7, 10 };
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    public void Random_Methods()
    {

        // The int overload excludes 3, so rand is 0, 1 or 2 and exactly one branch runs.
        rand = Random.Range(0, 3);
        if (rand == 0)
        {
            Bonus_Score();

        }
        else if (rand == 1)
        {
            Bonus_Arrows();

        }
        else if (rand == 2)
        {
            Bonus_ProgressBar();
        }
        StartCoroutine("bonus_Distribution");

    }

    public void Bonus_Score()
    {
        // The integer Range excludes its upper bound, so any of 50, 100, 200 or 500 can be drawn.
        int value = bonus_Val[Random.Range(0, bonus_Val.Length)];
        bonus_point_Txt.text = "$ " + value.ToString();
        bonus_point_Image.sprite = Img_Collection[1];
        // The score total changes now, but score_Txt is only rewritten two seconds later in
        // bonus_Distribution.
        Object_Spawner.instance.score += value;
    }
    public void Bonus_Arrows()
    {
        int value = Arrow_Val[Random.Range(0, Arrow_Val.Length)];
        bonus_point_Txt.text = value.ToString() + " Arrows";
        bonus_point_Image.sprite = Img_Collection[0];
        Object_Spawner.instance.noOfArrows += value;
    }
    public void Bonus_ProgressBar()
    {
        bonus_point_Txt.text = "Double";
        bonus_point_Image.sprite = Img_Collection[2];
        // Doubles the normal 15 and 10 per-hit values that bonus_Progress_Bar restores when the
        // bonus ends.
        Object_Spawner.instance.headShot_Val = 30;
        Object_Spawner.instance.bodyShot_Val = 20;
        Object_Spawner.instance.score_Txt.transform.GetChild(0).gameObject.SetActive(true);
        Debug.Log("bonus_Valsf caall");
        
    }
    IEnumerator bonus_Progress_Bar()
    {

        // Runs once per second by restarting itself: starting from 0 it counts up to 15, so the
        // doubled values last about 15 seconds before they are reset and the counter is zeroed for
        // the next bonus.
        if (progress_Bar_Counter != 15)
        {
            progress_Bar_Counter++;
            yield return new WaitForSeconds(1f);
            StartCoroutine("bonus_Progress_Bar");
        }
        else
        {
            Object_Spawner.instance.score_Txt.transform.GetChild(0).gameObject.SetActive(false);
            Object_Spawner.instance.headShot_Val = 15;
            Object_Spawner.instance.bodyShot_Val = 10;
            progress_Bar_Counter = 0;
        }



    }

    IEnumerator bonus_Distribution()
    {

        yield return new WaitForSeconds(2f);
        // StartCoroutine runs bonus_panel_off up to its first yield right away, so its wait length
        // is read from the Animator state that is current before the Play calls below.
        StartCoroutine(bonus_panel_off());
        if (rand == 0)
        {
            bonus_panel.transform.GetChild(0).GetComponent<Animator>().Play("dollar_bonus");
            Object_Spawner.instance.score_Txt.text = Object_Spawner.instance.score.ToString();
            score_txt_img.GetComponent<Animator>().enabled = true;

        }
        else if (rand == 1)
        {
            bonus_panel.transform.GetChild(0).GetComponent<Animator>().Play("arrow_bonus");
            Object_Spawner.instance.arrows.text = Object_Spawner.instance.Arrow_Count + " / " + Object_Spawner.instance.noOfArrows.ToString();
            arrow_txt_img.GetComponent<Animator>().enabled = true;

        }
        else if (rand == 2)
        {

            bonus_panel.transform.GetChild(0).GetComponent<Animator>().Play("dollar_bonus");
            score_txt_img.GetComponent<Animator>().enabled = true;
            
        }



    }
    IEnumerator bonus_panel_off()
    {
        yield return new WaitForSeconds(bonus_panel.transform.GetChild(0).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
        if (rand == 0)
        {
            score_txt_img.GetComponent<Animator>().enabled = true;
        }
        else if (rand == 1)
        {
            arrow_txt_img.GetComponent<Animator>().enabled = true;
        }
        else if (rand == 2)
        {
           
            score_txt_img.GetComponent<Animator>().enabled = true;
            StartCoroutine("bonus_Progress_Bar");

            
        }

        // Waits out the score text animation before switching both HUD animators off and hiding
        // the panel.
        yield return new WaitForSeconds(score_txt_img.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
        score_txt_img.GetComponent<Animator>().enabled = false;
        arrow_txt_img.GetComponent<Animator>().enabled = false;
        bonus_panel.SetActive(false);

    }
}
