/*
 * Checks network reachability every frame and publishes the result in the static isInternetOn for
 * other code to read. Only the first instance is kept across scene loads. Start also enables the
 * UserDataMapping component a tenth of a second after startup.
 */
using UnityEngine;
using System.Collections;

namespace AllInOneWordGame
{
    public class CheckInternet : MonoBehaviour
    {
        /// <summary>
        /// Reachability only shows that a network route exists, not that any server answers.
        /// </summary>
        public bool internetPossiblyAvailable;
        public static bool isInternetOn;
        public static bool showUpdate;
        private static CheckInternet mInstance;

        IEnumerator Start()
        {
            // Runs on every instance, including a duplicate that is about to be destroyed.
            showUpdate = true;
            if (mInstance == null)
            {
                mInstance = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
            yield return new WaitForSeconds(0.1f);
            // Requires an active GameObject named UserDataMapping that has that component.
            GameObject.Find("UserDataMapping").GetComponent<UserDataMapping>().enabled = true;
        }
        void Update()
        {
            // Wi-Fi or LAN and carrier data both count as online, and any other state, such as
            // NotReachable, counts as offline.
            switch (Application.internetReachability)
            {
                case NetworkReachability.ReachableViaLocalAreaNetwork:
                    internetPossiblyAvailable = true;
                    break;
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                    internetPossiblyAvailable = true;
                    break;
                default:
                    internetPossiblyAvailable = false;
                    break;
            }
            if (!internetPossiblyAvailable)
            {
                InternetIsNotAvailable();

            }
            else
            {
                InternetAvailable();
            }
        }
        void InternetIsNotAvailable()
        {
            isInternetOn = false;
        }
        void InternetAvailable()
        {
            isInternetOn = true;
        }

    }
}
