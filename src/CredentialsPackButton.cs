/*
 * Pack button data, plus a per-frame check that unlocks this button once IAPManager's static
 * fields report a purchase of its store id.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace AllInOneWordGame
{
    public class CredentialsPackButton : MonoBehaviour
    {
        public string packGameModeSelected;

        public string packGameDifficultySelected;

        public int packStatusDefault;

        public int packNumber;

        public int packPrice;

        public string packInAppId;

        private void Update()
        {
            if (IAPManager.isPackBought == true && IAPManager.inAppId.Equals(packInAppId))
            {
                transform.Find("Image").gameObject.SetActive(false);

                // Both shared fields are cleared at once, so only the first matching button reacts
                // to each purchase.
                IAPManager.isPackBought = false;
                IAPManager.inAppId = string.Empty;

                UIManager_PackSelection UIManagerScript = GameObject.Find("UIManager").GetComponent<UIManager_PackSelection>();

                // Old listeners are removed, so the click runs only OnPackButtonClick from the
                // UIManager object.
                gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                gameObject.GetComponent<Button>().onClick.AddListener(UIManagerScript.OnPackButtonClick);
            }
        }
    }
}
