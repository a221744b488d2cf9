using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mission countdown; Gameplay.Awake sets time per level, and it ticks only while
/// Gameplay.timerIsOn.
/// </summary>
public class timerscript : MonoBehaviour
{

    public Text timetext;
    public float time;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Gameplay.instance.timerIsOn)
        {
            time -= Time.deltaTime;
            // The casts truncate; e.g. time 125.7 shows 02:05.
            int minutes = (int)time / 60;
            int seconds = (int)time % 60;
            // At 0 or below the text is no longer updated, the timer stops and Lose is called 2 s later.
            if (time > 0)
            {
                timetext.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                Gameplay.instance.timerIsOn = false;
                Invoke("Lose", 2);
            }

        }
       
       


    }
    void Lose()
    {
        Gameplay.instance.Lose();
    }
   
}
