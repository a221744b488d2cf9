/*
 * Handles the main menu buttons and the global sound setting. Start shows a banner ad, writes
 * Sound = 1 the first time MainMenu starts in a session, and then applies Sound to the
 * AudioListener volume, the BGSound source and the Btn_Sound sprite. Sound_On_Off toggles those
 * same three along with the saved key, and Gameplay and LevelSelection read that key when they
 * start. The other buttons load LevelSelection, open store or privacy pages, or quit the app.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MainMenu : MonoBehaviour
{
    public enum DevName
    {
        quatavo,garvatia,tribune,PELDERIX,SolneMex,ElsaRo
    }
    /// <summary>
    /// Chooses which developer page More opens.
    /// </summary>
    public DevName accountName;

    /// <summary>
    /// Static, so it survives scene loads; on each app launch it forces sound on once, whatever
    /// value was saved.
    /// </summary>
    public static bool soundIsFirstTime = true;
    public GameObject loading;

    

    void Awake()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
        AdsManager.instance.ShowBanner();
        if (soundIsFirstTime)
        {
            PlayerPrefs.SetInt("Sound", 1);
            soundIsFirstTime = false;

        }
        // A scene left at time scale 0 by a pause, win or loss would otherwise stay frozen here.
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("Sound") == 1)
        {

            AudioListener.volume = 1f;
            GameObject.Find("BGSound").GetComponent<AudioSource>().Play();
            // The sprites named on and off are loaded by name from a Resources folder.
            GameObject.Find("Btn_Sound").GetComponent<Image>().sprite = Resources.Load<Sprite>("on");

        }
        else
        {
            AudioListener.volume = 0f;
            GameObject.Find("BGSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("Btn_Sound").GetComponent<Image>().sprite = Resources.Load<Sprite>("off");
        }
    }



    public void Play()
    {
        AdsManager.instance.ShowAd();
        SceneManager.LoadScene("LevelSelection");
    }
    public void More()
    {
        // Compares the enum's name as text; each of the six values has its own page.
        if(accountName.ToString() == "quatavo")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher+One");

        }
        else if (accountName.ToString() == "garvatia")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher+Two");

        }
        else if (accountName.ToString() == "tribune")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher+Three");

        }
        else if (accountName.ToString() == "PELDERIX")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher+Four");

        }
        else if (accountName.ToString() == "SolneMex")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher+Five");

        }
        else if (accountName.ToString() == "ElsaRo")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher+Six");

        }
    }
    public void RateUs()
    {
        // Builds the store details page from this app's own identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.identifier);
    }
    public void Quit()
    {
        Application.Quit();
    }
    public void PrivacyLink()
    {
        Application.OpenURL("http://studio.example/privacy.html");
    }
    /// <summary>
    /// A Sound value other than 0 or 1 matches neither branch, so the toggle does nothing.
    /// </summary>
    public void Sound_On_Off()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {

            PlayerPrefs.SetInt("Sound", 0);
            AudioListener.volume = 0f;
            GameObject.Find("BGSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("Btn_Sound").GetComponent<Image>().sprite = Resources.Load<Sprite>("off");

        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {

            PlayerPrefs.SetInt("Sound", 1);
            AudioListener.volume = 1f;
            GameObject.Find("BGSound").GetComponent<AudioSource>().Play();
            GameObject.Find("Btn_Sound").GetComponent<Image>().sprite = Resources.Load<Sprite>("on");

        }
        
    }
    /// <summary>
    /// Only waits four seconds and changes nothing.
    /// </summary>
    IEnumerator LevelSelection()
    {
        
      
       
        
        yield return new WaitForSeconds(4);
        
    }
}
