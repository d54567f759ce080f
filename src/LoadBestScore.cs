/*
 * Shows the saved best time, stored in seconds with 1800 as the default, on a label as mm:ss; for
 * example, 1800 gives 30:00.
 */
using UnityEngine;

public class LoadBestScore : MonoBehaviour {
    public UILabel bestScore;

    private int timeInSeconds;
    private int minutes;
    private int seconds;

    private void Start () {
        timeInSeconds = PlayerPrefs.GetInt("BestScore", defaultValue: 1800);

        seconds = timeInSeconds % 60;
        minutes = (timeInSeconds / 60);

        bestScore.text = string.Format("{0:00}:{1:00}", minutes, seconds);
	}
}
