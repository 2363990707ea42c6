using UnityEngine;

public class MediaSessionLength : MonoBehaviour {
	private long launch_time ;

	void Start () {

				if (!PlayerPrefs.HasKey ("MedianSession")) {

						PlayerPrefs.SetFloat ("MedianSession", 0);

				}
				// Logs the length saved by the previous session, or 0 on first launch, before this
				// session's start is taken.
				FB.AppEvents.LogEvent ("Median_Session_Length", PlayerPrefs.GetFloat ("MedianSession"));
				// Ticks is a long of 100-nanosecond units, kept as a long so the difference is exact;
				// it is saved on quit in seconds.
				launch_time = System.DateTime.Now.Ticks;
				// Kept across scene loads so OnApplicationQuit still sees this launch time.
				DontDestroyOnLoad (this.gameObject);
		}

	void OnApplicationQuit () {
		PlayerPrefs.SetFloat ("MedianSession", (System.DateTime.Now.Ticks - launch_time) / (float)System.TimeSpan.TicksPerSecond);
	}
}
