/*
 * Runs one level of the drone game. Awake activates the level object for
 * GameManager.Instance.selected_Level (counted from 1), moves MyDrone to that level's first child
 * and sets the timerscript countdown and any extra objects for that level. Start can pause time
 * behind the objective panel, and it applies the saved Sound setting; the ObjectiveOk button then
 * sets timerIsOn so timerscript starts counting. In most levels Update points the arrow at the
 * start point and then at the finish point, while levels 8 and 10 instead wait for the Enemies
 * object to run out of children. Win and Lose show their panels and freeze time, and Win also
 * writes the next level's key as false, which LevelSelection reads as unlocked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Gameplay : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so timerscript and other scripts can reach this component; it holds whichever
    /// Gameplay woke last.
    /// </summary>
    public static Gameplay instance;
    /// <summary>
    /// Indexed by selected_Level - 1, so element 0 is level 1; child 0 of each level gives the
    /// drone's spawn position and rotation.
    /// </summary>
    public GameObject[] levels;

    public GameObject LevelCompletePanel, LevelFaillPanel, LevelPausePanel, LevelObjectivePanel;

    

    public GameObject MyDrone;
    public GameObject EnvironmentToLoad;
    public GameObject informationPanel;
    public GameObject arrow;

    public GameObject heliFireController;
    GameObject playerPosition;

    /// <summary>
    /// When true, Start freezes time behind the objective panel, and the timer stays off until the
    /// ObjectiveOk button is pressed.
    /// </summary>
    public bool ObjectivePanelOn;
    public bool EnvironmentInstantiate;
    private void Awake()
    {
        instance = this;
        if (EnvironmentInstantiate)
        {
            Instantiate(EnvironmentToLoad);
        }
        //player
        levels[GameManager.Instance.selected_Level - 1].gameObject.SetActive(true);
        MyDrone.transform.position = levels[GameManager.Instance.selected_Level - 1].transform.GetChild(0).transform.position;
        // The rotation is rebuilt from the spawn child's local Euler angles, so it matches the
        // child's world rotation only when the level object itself is unrotated.
        MyDrone.transform.rotation = Quaternion.Euler(levels[GameManager.Instance.selected_Level - 1].transform.GetChild(0).transform.localRotation.eulerAngles.x, levels[GameManager.Instance.selected_Level - 1].transform.GetChild(0).transform.localRotation.eulerAngles.y, levels[GameManager.Instance.selected_Level - 1].transform.GetChild(0).transform.localRotation.eulerAngles.z);
        // Looked up after the level is activated, because FindGameObjectWithTag only returns
        // active objects.
        initialPoint = GameObject.FindGameObjectWithTag("InitialPoint");
        // Times are seconds for timerscript's countdown; for example 440 shows as 07:20 (440 / 60
        // = 7, 440 % 60 = 20). A level with no case keeps the timer's inspector value.
        switch (GameManager.Instance.selected_Level)
        {
            case 1: FindObjectOfType<timerscript>().time = 500; break;
            case 2: FindObjectOfType<timerscript>().time = 500; break;
            case 3: FindObjectOfType<timerscript>().time = 440; break;
            // Levels 4 and 7 also enable MyDrone's third child.
            case 4: MyDrone.transform.GetChild(2).gameObject.SetActive(true); FindObjectOfType<timerscript>().time = 440; break;
            case 5: FindObjectOfType<timerscript>().time = 500; break;
            case 6: FindObjectOfType<timerscript>().time = 320; break;
            case 7: MyDrone.transform.GetChild(2).gameObject.SetActive(true); FindObjectOfType<timerscript>().time = 620; break;
            // Levels 8 and 10 are combat levels: they enable the fire controller and every child
            // of HeliAttackMode, cache Enemies for the win check in Update, and hide the arrow,
            // which Update does not steer on these levels.
            case 8:
                heliFireController.SetActive(true);
                for (int i = 0; i < GameObject.Find("HeliAttackMode").transform.childCount; i++)
                {
                    GameObject.Find("HeliAttackMode").transform.GetChild(i).gameObject.SetActive(true);
                }
                enemies = GameObject.Find("Enemies");
                arrow.SetActive(false);
                FindObjectOfType<timerscript>().time = 500; break;
            case 9: FindObjectOfType<timerscript>().time = 440; break;
            case 10:
                heliFireController.SetActive(true);
                for (int i = 0; i < GameObject.Find("HeliAttackMode").transform.childCount; i++)
                {
                    GameObject.Find("HeliAttackMode").transform.GetChild(i).gameObject.SetActive(true);
                }
                enemies = GameObject.Find("Enemies");
                arrow.SetActive(false);
                FindObjectOfType<timerscript>().time = 380; break;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        if (ObjectivePanelOn)
        {
            ShowObjectivePanel();
            ObjectiveText();
        }
        // A missing Sound key reads as 0, so audio is muted until MainMenu has stored 1.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 0f;
        }
        else
        {
            AudioListener.volume = 1f;
        }
    }
    Text timerText;
    /// <summary>
    /// Read and cleared by timerscript, which counts only while this is true; the ObjectiveOk
    /// button sets it, and timerscript clears it when time runs out.
    /// </summary>
    public bool timerIsOn;
    /// <summary>
    /// Switches the arrow's target from the start point to the finish point once, after DroneLogic
    /// reports that the start point was collected.
    /// </summary>
    bool FinishPointIsOn = false;
    GameObject initialPoint , enemies;
    // Update is called once per frame
    void Update()
    {

        // The guide arrow applies to every level except the two combat levels.
        if (GameManager.Instance.selected_Level != 8 && GameManager.Instance.selected_Level != 10)
        {
            if (FinishPointIsOn == false)//if finish point is not on then find the initial point and look at it
            {
                if (DroneLogic.instance.startPointCollected)
                {
                    // The finish trigger's first child is activated before the flag is set; later
                    // frames find it again to aim the arrow.
                    GameObject.Find("FinalPointTrigger").transform.GetChild(0).gameObject.SetActive(true);
                    StartCoroutine(ShowHideInformationPanel());
                    FinishPointIsOn = true;

                }
                else
                {
                    arrow.transform.LookAt(initialPoint.transform);
                }


            }
            else
            {

                arrow.transform.LookAt(GameObject.Find("FinalPointTrigger").transform.GetChild(0).transform);

            }
        }
        // Level 8 calls Win two seconds after the Enemies object has no children left.
        if (GameManager.Instance.selected_Level == 8)
        {
            if (enemies.transform.childCount <= 0)
            {
                Invoke("Win", 2);
            }
        }
        if (GameManager.Instance.selected_Level == 10)
        {

            // The win flag lets this block run once: the president's cheer, his first child,
            // hiding the heli control canvas and the five-second Win call all happen a single
            // time.
            if (enemies.transform.childCount <= 0 && !win)
            {
                GameObject.Find("President").GetComponent<Animator>().Play("IdleCheer");
                GameObject.Find("President").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.Find("HeliControls").transform.GetChild(0).GetComponent<Canvas>().enabled = false;
                Invoke("Win", 5);
                win = true;
            }
        }

    }
    bool  win;
    /// <summary>
    /// Shows the information panel's first child for three seconds of scaled time; Update starts it
    /// when the finish point appears.
    /// </summary>
    IEnumerator ShowHideInformationPanel()
    {
        informationPanel.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(3);
        informationPanel.transform.GetChild(0).gameObject.SetActive(false);

    }
    /// <summary>
    /// The pause and objective panels freeze play by setting Time.timeScale to 0, and their Hide
    /// methods restore it to 1.
    /// </summary>
    void ShowObjectivePanel()
    {
        Time.timeScale = 0;
        LevelObjectivePanel.SetActive(true);
    }
    void HideObjectivePanel()
    {
        Time.timeScale = 1;
        LevelObjectivePanel.SetActive(false);
    }

    void ShowPausePanel()
    {
        Time.timeScale = 0;
        LevelPausePanel.SetActive(true);

    }
    void HidePausePanel()
    {
        Time.timeScale = 1;
        LevelPausePanel.SetActive(false);
    }
    /// <summary>
    /// Marks the next level with false; for example, winning level 3 writes "level4" as false,
    /// which LevelSelection treats as unlocked. On level 10 it writes "level11", which
    /// LevelSelection never reads.
    /// </summary>
    public void Win()
    {
        LevelCompletePanel.SetActive(true);
        Time.timeScale = 0;
        PlayerPrefsXY.SetBool("level" + (GameManager.Instance.selected_Level + 1), false);
        Debug.Log("You Win");
    }
    /// <summary>
    /// timerscript calls this two seconds after time runs out; it needs an active object named
    /// GameLoseSound.
    /// </summary>
    public void Lose()
    {
        GameObject.Find("GameLoseSound").GetComponent<AudioSource>().Play();
        LevelFaillPanel.SetActive(true);
        Time.timeScale = 0;
    }
    /// <summary>
    /// Dispatches on the clicked button's GameObject name, so renaming a button changes what it
    /// does, and an unknown name does nothing. Buttons that change scene show an ad first.
    /// </summary>
    public void GameplayButtons(Button B)
    {
        switch (B.name)
        {
            
            case "restart": AdsManager.instance.ShowAd(); SceneManager.LoadScene("LevelSelection"); break;
            case "home": AdsManager.instance.ShowAd(); SceneManager.LoadScene("MainMenu"); break;
            case "next": AdsManager.instance.ShowAd(); SceneManager.LoadScene("LevelSelection"); break;
            case "levels": AdsManager.instance.ShowAd(); SceneManager.LoadScene("LevelSelection"); break;
            case "resume": HidePausePanel(); break;
            case "pause": ShowPausePanel(); break;
            // The countdown starts only once the objective panel is dismissed.
            case "ObjectiveOk": timerIsOn = true; HideObjectivePanel(); break;
           
                
        }
        
        
    }
    Text objectiveText;
    /// <summary>
    /// Needs an active object named ObjectiveText; a level outside 1 to 10 leaves the text empty.
    /// </summary>
    private void ObjectiveText()
    {
        objectiveText = GameObject.Find("ObjectiveText").GetComponent<Text>();        objectiveText.text = string.Empty;
       
        switch (GameManager.Instance.selected_Level)
        {
            case 1: objectiveText.text = "Listen to the people talking"; break;
            case 2: objectiveText.text = "There is important information about the kidnapping of president, follow the arrow to find it"; break;
            case 3: objectiveText.text = "You need ammo to get rid of the thugs, pick the Guncase"; break;
            case 4: objectiveText.text = "Place the bomb to kill the thugs"; break;
            case 5: objectiveText.text = "There is a hidden disc in the apartment with all the secret information about president, collect it"; break;
            case 6: objectiveText.text = "Security cameras are alerted, watch out for them & pick the briefcase with secret information"; break;
            case 7: objectiveText.text = "Place the bomb and come back"; break;
            case 8: objectiveText.text = "Fire at enemies to kill all of them"; break;
            case 9: objectiveText.text = "Pickup the disc, avoid alerting enemies and cameras"; break;
            case 10: objectiveText.text = "Kill all the enemies to release the president"; break;
           
        }
    }
}
