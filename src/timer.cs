/*
 * Counts the shared static timeLeft down from _timer while CarGameplay.GameStart is true, and
 * reports a LOST level end once it reaches zero. The label shows timeLeft rounded down. The sec,
 * min and hou fields count elapsed time separately and are not displayed.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour
{

    string timedis;
    float sec;

    int min;
    int hou;
    public float _timer;

    public static float timeLeft;

    public bool startime = true;

    CarGameplay timeupfunction;
    Text Timer;
    void Start()
    {
        timeLeft = _timer;
        sec = 0;
        min = 0;
        hou = 0;
        startime = true;
        Timer = GetComponent<Text>();

        timeupfunction = (CarGameplay)FindObjectOfType(typeof(CarGameplay));
    }

    void Update()
    {
        if (CarGameplay.GameStart)
        {
            // timeLeft is static, so every timer instance and other code share one countdown. Each
            // Start resets it to _timer.
            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0)
            {
                // This call repeats on every frame while GameStart stays true and timeLeft is not
                // above zero.
                timeupfunction.levelEndStatus(CarGameplay.Status.LOST);
            }
        }

        if (startime)
        {
            sec += Time.deltaTime;
            if (Mathf.Floor(sec) >= 60)
            {
                // Resetting to 0 drops any fraction past 60 seconds.
                sec = 0;
                min++;
            }
            if (min >= 60)
            {
                min = 0;
                hou++;
            }
            // Example: a timeLeft of 12.7 shows as " 12", and -0.3 shows as " -1".
            timedis = Mathf.Floor(timeLeft).ToString();
            Timer.text = " " + timedis;
        }
    }
}
