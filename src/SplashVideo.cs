/*
 * Plays one full-screen splash movie, chosen by the first true flag in the order listed, then
 * loads the scene at build index 1. With no flag set, it goes straight to the scene load.
 */
using UnityEngine;

public class SplashVideo : MonoBehaviour
{


   public bool vitalSplash;
    public bool pelderixSplash;
    public bool titanSplash;
    public bool whiplashSplash;
    public bool tFGSplash;

    void Start()
    {
        if (vitalSplash)
        {
            // CancelOnInput lets a touch end the movie early.
            Handheld.PlayFullScreenMovie("Vital.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if (pelderixSplash)
        {
            Handheld.PlayFullScreenMovie("PELDERIX.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if (titanSplash)
        {
            Handheld.PlayFullScreenMovie("Titan.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if (whiplashSplash)
        {
            Handheld.PlayFullScreenMovie("Whiplash.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if (tFGSplash)
        {
            Handheld.PlayFullScreenMovie("BRAVAREN.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }

        // Runs whatever the flags are, after the movie call returns.
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }
}
