using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        // timeScale is reset first because Invoke waits in scaled time; the menu loads after 3 s.
        Invoke("GoToMainMenu", 3f);
            
    }
    void GoToMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
