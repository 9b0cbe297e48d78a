/*
 * Loads the game's sound effects from Resources and plays them one at a time through a single
 * AudioSource on the same GameObject. AddAudio must run first, because it adds the AudioSource
 * that every play method fetches with GetComponent; before that, those methods find no source to
 * use. Each play method stops whatever is playing, swaps in its clip and plays it, so a new sound
 * always cuts off the previous one.
 */
using System.Collections;
using UnityEngine;

namespace AllInOneWordGame
{
    public class AudioManager : Singleton<AudioManager>
    {
        #region Declaration     
        
        //Button Click
        public AudioClip btnClick;

        //GamePlayClick
        public AudioClip levelClear;
        public AudioClip levelFail;

        public AudioClip hintDeduct;

        public AudioClip correctWord;
        public AudioClip incorrectWord;

        /// <summary>
        /// WordTrip Audio Files
        /// </summary>
        public AudioClip wordtrip_correctWord;

        /// <summary>
        /// TwoPicOneWord Audio Files
        /// </summary>
        public AudioClip twopiconeword_incorrectWord;
        #endregion

        /// <summary>
        /// Adds a new AudioSource each time it runs, so it should run once. Resources.Load paths
        /// are relative to a Resources folder, and a missing or non-clip asset leaves the field
        /// null.
        /// </summary>
        public IEnumerator AddAudio()
        {
            //Loding Game Object
            gameObject.AddComponent<AudioSource>();
            // Without this, the new source would try to play on its own when enabled.
            GetComponent<AudioSource>().playOnAwake = false;
            
             
            //Load Audio Source
            btnClick = Resources.Load("Sounds/Btn_Click") as AudioClip;
            levelClear = Resources.Load("Sounds/Level_Cleared") as AudioClip;
            levelFail = Resources.Load("Sounds/Level_Fail") as AudioClip;

            correctWord = Resources.Load("Sounds/Correct") as AudioClip;
            incorrectWord = Resources.Load("Sounds/Incorrect") as AudioClip;
            twopiconeword_incorrectWord = Resources.Load("Sounds/twopicsoneword_Incorrect") as AudioClip;
            hintDeduct = Resources.Load("Sounds/Hint_Deduct") as AudioClip;
            wordtrip_correctWord = Resources.Load("Sounds/wordtrip_Correct") as AudioClip;

            // All loading above is synchronous, and this yield only ends the coroutine one frame
            // later.
            yield return null;
        }

        public void PlayBtnClick()
        {
            // Stopping first keeps only one effect audible: a quick second click cuts off the
            // first and restarts the click sound.
            if (GetComponent<AudioSource>().isPlaying == true)
            {
                GetComponent<AudioSource>().Stop();
            }

            GetComponent<AudioSource>().clip = btnClick;
            GetComponent<AudioSource>().Play();
        }
       
        /// <summary>
        /// As an iterator, this body runs only when the caller passes it to StartCoroutine or
        /// enumerates it. Calling it directly plays nothing.
        /// </summary>
        public IEnumerator PlayLevelCleard()
        {
            if (GetComponent<AudioSource>().isPlaying == true)
            {
                GetComponent<AudioSource>().Stop();
            }

            GetComponent<AudioSource>().clip = levelClear;
            GetComponent<AudioSource>().Play();

            yield return null;
        }

        public IEnumerator PlayLevelFailed()
        {
            if (GetComponent<AudioSource>().isPlaying == true)
            {
                GetComponent<AudioSource>().Stop();
            }

            GetComponent<AudioSource>().clip = levelFail;
            GetComponent<AudioSource>().Play();

            yield return null;
        }
        
        public IEnumerator PlayCorrectWord()
        {
            if (GetComponent<AudioSource>().isPlaying == true)
            {
                GetComponent<AudioSource>().Stop();
            }

            GetComponent<AudioSource>().clip = correctWord;
            GetComponent<AudioSource>().Play();

            yield return null;
        }
        
        public IEnumerator PlayInCorrectWord()
        {
            if (GetComponent<AudioSource>().isPlaying == true)
            {
                GetComponent<AudioSource>().Stop();
            }

            GetComponent<AudioSource>().clip = incorrectWord;
            GetComponent<AudioSource>().Play();

            yield return null;
        }

        public IEnumerator PlayWordTripCorrectWord()
        {
            if (GetComponent<AudioSource>().isPlaying == true)
            {
                GetComponent<AudioSource>().Stop();
            }

            GetComponent<AudioSource>().clip = wordtrip_correctWord;
            GetComponent<AudioSource>().Play();

            yield return null;
        }

        /// <summary>
        /// Uses the same stop, swap and play steps as the other methods, so it also interrupts any
        /// other effect.
        /// </summary>
        public IEnumerator PlayTwoPicOneWordInCorrectWord()
        {
            if (GetComponent<AudioSource>().isPlaying == true)
            {
                GetComponent<AudioSource>().Stop();
            }

            GetComponent<AudioSource>().clip = twopiconeword_incorrectWord;
            GetComponent<AudioSource>().Play();

            yield return null;
        }      

        public IEnumerator PlayHintDeduct()
        {
            // Logs to the console each time the hint-deduct sound is requested.
            Debug.Log("Play clicked");
            if (GetComponent<AudioSource>().isPlaying == true)
            {
                GetComponent<AudioSource>().Stop();
            }

            GetComponent<AudioSource>().clip = hintDeduct;
            GetComponent<AudioSource>().Play();

            yield return null;
        }
    }
}
