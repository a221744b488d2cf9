/*
 * Drives the level selection screen. Start resets the time scale, stops the background sound when
 * Sound is 0 and runs Set_Scene, which locks or unlocks the level buttons from saved keys.
 * levelToLoad stores the chosen level in GameManager for Gameplay to read, then loads the Cutscene
 * scene for level 1 and the Gameplay scene for any other level. Level 1 is never locked here; each
 * level n from 2 to 10 stays locked unless its "leveln" key is false, which Gameplay.Win writes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    public GameObject loading;
    /// <summary>
    /// Copies the last chosen level; within this class it is only written.
    /// </summary>
    public int numLevel;
    GameObject lockImage;

    void Start()
    {
        // Resets the time scale, because Gameplay leaves it at 0 after a win, a loss or a pause.
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            GameObject.Find("BGSound").GetComponent<AudioSource>().Stop();

        }
        StartCoroutine(Set_Scene());
    }

    /// <summary>
    /// Bound to a button that passes the level number; for example, a = 4 sets selected_Level to 4,
    /// so Gameplay activates levels[3].
    /// </summary>
    public void levelToLoad(int a)
    {
        numLevel = a;
        GameManager.Instance.selected_Level = a;
        Debug.Log(GameManager.Instance.selected_Level);
        loading.SetActive(true);
        if (GameManager.Instance.selected_Level == 1)
        {
            SceneManager.LoadScene("Cutscene");

        }
        else
        {
            SceneManager.LoadScene("Gameplay"); 
        }

        

    }
    public void Back()
    {
       
        AdsManager.instance.ShowAd();

        SceneManager.LoadScene("Mainmenu");
    }
    /// <summary>
    /// The first yield puts the button setup off until after Start has returned.
    /// </summary>
    IEnumerator Set_Scene()
    {
        yield return new WaitForSeconds(0);
        //Buttons
        if (PlayerPrefsXY.GetBool("level2", true))
        {
            GameObject.Find("Levels").transform.GetChild(1).GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefsXY.GetBool("level3", true))
        {
            GameObject.Find("Levels").transform.GetChild(2).GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefsXY.GetBool("level4", true))
        {
            GameObject.Find("Levels").transform.GetChild(3).GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefsXY.GetBool("level5", true))
        {
            GameObject.Find("Levels").transform.GetChild(4).GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefsXY.GetBool("level6", true))
        {
            GameObject.Find("Levels").transform.GetChild(5).GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefsXY.GetBool("level7", true))
        {
            GameObject.Find("Levels").transform.GetChild(6).GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefsXY.GetBool("level8", true))
        {
            GameObject.Find("Levels").transform.GetChild(7).GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefsXY.GetBool("level9", true))
        {
            GameObject.Find("Levels").transform.GetChild(8).GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefsXY.GetBool("level10", true))
        {
            GameObject.Find("Levels").transform.GetChild(9).GetComponent<Button>().interactable = false;
        }

        //Locks
        if (!PlayerPrefsXY.GetBool("level2", true))
        {
            lockCheck(2);
            GameObject.Find("Levels").transform.GetChild(1).GetComponent<Button>().interactable = true;
        }
        if (!PlayerPrefsXY.GetBool("level3", true))
        {
            lockCheck(3);
            GameObject.Find("Levels").transform.GetChild(2).GetComponent<Button>().interactable = true;
        }
        if (!PlayerPrefsXY.GetBool("level4", true))
        {
            lockCheck(4);
            GameObject.Find("Levels").transform.GetChild(3).GetComponent<Button>().interactable = true;
        }
        if (!PlayerPrefsXY.GetBool("level5", true))
        {
            lockCheck(5);
            GameObject.Find("Levels").transform.GetChild(4).GetComponent<Button>().interactable = true;
        }
        if (!PlayerPrefsXY.GetBool("level6", true))
        {
            lockCheck(6);
            GameObject.Find("Levels").transform.GetChild(5).GetComponent<Button>().interactable = true;
        }
        if (!PlayerPrefsXY.GetBool("level7", true))
        {
            lockCheck(7);
            GameObject.Find("Levels").transform.GetChild(6).GetComponent<Button>().interactable = true;
        }
        if (!PlayerPrefsXY.GetBool("level8", true))
        {
            lockCheck(8);
            GameObject.Find("Levels").transform.GetChild(7).GetComponent<Button>().interactable = true;
        }
        if (!PlayerPrefsXY.GetBool("level9", true))
        {
            lockCheck(9);
            GameObject.Find("Levels").transform.GetChild(8).GetComponent<Button>().interactable = true;
        }
        if (!PlayerPrefsXY.GetBool("level10", true))
        {
            lockCheck(10);
            GameObject.Find("Levels").transform.GetChild(9).GetComponent<Button>().interactable = true;
        }

        // This last wait only ends the coroutine and does not change any button.
        yield return new WaitForSeconds(0.3f);
    }


    /// <summary>
    /// Hides the object named Lock followed by the level number, such as Lock5. It must be active
    /// to be found, since GameObject.Find skips inactive objects, and lockImage keeps only the last
    /// one hidden.
    /// </summary>
    public void lockCheck(int i)
    {

        lockImage = GameObject.Find("Lock" + i);
        lockImage.SetActive(false);


    }
    /// <summary>
    /// Chooses the scene the same way as levelToLoad, but only after showing the loading object for
    /// three seconds.
    /// </summary>
    IEnumerator GoToTheGameplay()
    {
        loading.SetActive(true);
        yield return new WaitForSeconds(3);
        if (GameManager.Instance.selected_Level == 1)
        {
            SceneManager.LoadScene("Cutscene");

        }
        else
        {
            SceneManager.LoadScene("Gameplay"); 
        }
    }
    /// <summary>
    /// Shows the loading object for three seconds, then an ad, then returns to the main menu.
    /// </summary>
    IEnumerator GunSelection()
    {
        loading.SetActive(true);
        yield return new WaitForSeconds(3);
        AdsManager.instance.ShowAd();
        SceneManager.LoadScene("Mainmenu");
    }
}
