/*
 * Runs the level's countdown and shows it in whole seconds. The limit comes from TotalTime indexed
 * by the saved level, a warning sound plays once below ten seconds, and reaching zero reports a
 * failed level to the parent GameManager. Pause and resume fold the elapsed time into
 * TimeForPause. GetTotalTime turns the remaining time into time used and saves a best time for the
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

public class stopWatch : MonoBehaviour {

	float startTime;
    bool isStopwatch;
    float StartedAt;
    bool isTimeOut;
    public AudioSource TimeoutSound;
    public float[] TotalTime;
    public Text Text_Time;
    float TimeForPause;

    // Use this for initialization
    void Start () {
        resetStopwatch();
    }

    public void resetStopwatch()
    {
        TimeForPause = 0f;
        // Level 1 reads TotalTime[0], so TotalTime needs one entry per level.
        startTime = TotalTime[(PlayerPrefs.GetInt("Level", 1) - 1)];
        Text_Time.text = Mathf.RoundToInt(startTime).ToString();
        isTimeOut = false;
    }

    // Update is called once per frame
    void Update () {

        if (isStopwatch)
        {
            // Remaining is limit + start moment - now - TimeForPause. For example, limit 120,
            // started at 5 s, now 35 s, no pause gives 90.
            Text_Time.text = Mathf.RoundToInt((startTime + StartedAt) - Time.time - TimeForPause).ToString();

            // isTimeOut makes the warning play once per run; resetStopwatch clears it.
            if ((startTime + StartedAt) - Time.time - TimeForPause < 10 && !isTimeOut)
            {
                isTimeOut = true;
                TimeoutSound.Play();
            }

            if ((startTime + StartedAt) - Time.time - TimeForPause < 0)
            {

                // Clearing the flag first means LevelFailed is called only once. On the next frame
                // the else branch stops the warning sound.
                isStopwatch = false;
                this.gameObject.GetComponentInParent<GameManager>().LevelFailed();
                
            }
        }
        else
        {
            TimeoutSound.Stop();
        }
    }

    public void StartStopWatch()
    {
        StartedAt = Time.time;
        isStopwatch = true;
    }

    public void ResumeStopWatch()
    {
        TimeForPause = Mathf.RoundToInt((startTime + StartedAt) - Time.time - TimeForPause);
        isStopwatch = true;
    }

    public void PauseStopWatch()
    {
        isStopwatch = false;
        TimeForPause = Mathf.RoundToInt((startTime + StartedAt) - Time.time - TimeForPause);
    }

    public void StopStopWatch()
    {
        isStopwatch = false;
        resetStopwatch();
    }

    public float GetTotalTime()
    {
        // Time used is limit minus remaining, without TimeForPause. With a limit of 120 and 90
        // remaining, it is 30.
        float CompleteTime =  TotalTime[(PlayerPrefs.GetInt("Level", 1) - 1)] - ((startTime + StartedAt) - Time.time);
        // BestTime plus the level number defaults to 90. A run is saved only if its rounded time
        // is below the stored best, or below 90 on the first run.
        if (PlayerPrefs.GetInt("BestTime" + PlayerPrefs.GetInt("Level", 1), 90) > Mathf.RoundToInt(CompleteTime))
        {
            PlayerPrefs.SetInt("BestTime" + PlayerPrefs.GetInt("Level", 1), Mathf.RoundToInt(CompleteTime));
        }
        return CompleteTime;
    }
}
