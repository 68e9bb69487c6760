/*
 * Plays the splash movie full screen, then loads sceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class SplashScreenManager : MonoBehaviour
{
	
	public string sceneName;
	public string splashVideoName = "DSSSPLASH.mp4";

	// Use this for initialization
	void Start () {

		Handheld.PlayFullScreenMovie(splashVideoName, Color.black, FullScreenMovieControlMode.CancelOnInput);

		// The one-second wait starts only after PlayFullScreenMovie returns; CancelOnInput lets a
		// tap end the movie early.
		StartCoroutine (SplashRoutine (1));

	}

	IEnumerator SplashRoutine(float wait)
	{
		yield return new WaitForSeconds(wait);


		SceneManager.LoadScene (sceneName);
    }
}
