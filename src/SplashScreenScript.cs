/*
 * Startup scene script: it initializes the ad manager, requests a banner and keeps it hidden,
 * starts loading audio, then after sceneLoadDelay seconds (3) opens either the onboarding scene or
 * the home scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using AllInOneWordGame.SentenceMaster;

namespace AllInOneWordGame
{
    public class SplashScreenScript : MonoBehaviour
    {
        private float sceneLoadDelay = 3f;

        /// <summary>
        /// First method to be called
        /// </summary>
        private void Start()
    {
        AdMobManager.Instance.Start();
        AdMobManager.Instance.RequestBanner();
        AdMobManager.Instance.HideBanner();
        StartCoroutine(AudioManager.Instance.AddAudio());
        StartCoroutine(LoadOnBoardingScene());
    }

        /// <summary>
        /// Loads the onBoarding scene or HomeScene
        /// </summary>
        /// <returns>The on boarding scene.</returns>
        IEnumerator LoadOnBoardingScene()
    {
        AdMobManager.Instance.HideBanner();
        yield return new WaitForSeconds(sceneLoadDelay);

        AdMobManager.Instance.HideBanner();
        // A stored onboarding value of 0 leads to OnBoardingScene, any other value to HomeScene;
        // the hint count is logged either way.
        if (PreferenceManager.GetOnBoardingValue() == 0)
        {
            MyJSONCalls.Instance.JSONCallLog("GameStartHint", "Hints - " + PreferenceManager.GetHintsCount());
            SceneManager.LoadScene("OnBoardingScene");
        }
        else
        {
            MyJSONCalls.Instance.JSONCallLog("GameStartHint", "Hints - " + PreferenceManager.GetHintsCount());
            SceneManager.LoadScene("HomeScene");
        }
    }
}

}
