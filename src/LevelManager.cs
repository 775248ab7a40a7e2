/*
 * Drives the level-select screen. Start reads the saved LevelNumber progress from PlayerPrefs,
 * turns on the Animator of the current level's button and unlocks the buttons before it. Escape or
 * Back_btn loads the "menu" scene asynchronously. Awake sets the static instance only when none is
 * set yet, so the first LevelManager to wake keeps it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LevelManager : MonoBehaviour
{
    public static LevelManager instance;
    public GameObject[] LevelButtons;
    public RectTransform contentPanel;
    public ScrollRect MainPanel;

    public Text loadVal;
    public GameObject loadScreen;
    public GameObject panelOnOff;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        FillList();
    }

    
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadSceneAsync("menu");
        }
    }

    void FillList()
    {
        // A missing LevelNumber key reads as 0, so the first button is highlighted; otherwise the
        // button at LevelNumber - 1 animates, the last one once every level is finished.
        if (PlayerPrefs.GetInt("LevelNumber") == 0)
        {
            LevelButtons[0].GetComponent<Animator>().enabled = true;

        }
        else
        {
            LevelButtons[Mathf.Min(PlayerPrefs.GetInt("LevelNumber"), LevelButtons.Length) - 1].GetComponent<Animator>().enabled = true;
        }
        // Starts at index 1 and stops before min(LevelNumber, button count), so LevelNumber 3
        // unlocks buttons 1 and 2, and button 0 is left as placed in the scene.
        for (int i = 1; i < Mathf.Min(PlayerPrefs.GetInt("LevelNumber"), LevelButtons.Length); i++)
        {
            LevelButtons[i].GetComponent<Button>().interactable = true;
            LevelButtons[i].GetComponentInChildren<Text>().enabled = true;
        }
    }

    public void Back_btn()
    {
        SceneManager.LoadSceneAsync("menu");
    }

    private void AutoScroll(RectTransform obj)
    {
        // Forces a layout pass so the positions read below reflect the current canvas layout.
        Canvas.ForceUpdateCanvases();

        Vector2 contentPos = contentPanel.anchoredPosition;
        // The x offset between the content and the target, in the scroll view's local space,
        // becomes the content's x, which brings the target to the scroll view's origin
        // horizontally.
        contentPos.x = ((Vector2)MainPanel.transform.InverseTransformPoint(contentPanel.position)
            - (Vector2)MainPanel.transform.InverseTransformPoint(obj.position)).x;
        contentPanel.anchoredPosition = contentPos;
    }
}
