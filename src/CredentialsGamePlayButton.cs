/*
 * Data holder storing a gameplay name and a UI color string.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace AllInOneWordGame
{
    public class CredentialsGamePlayButton : MonoBehaviour
    {
        public string gamePlayName;

        public string gamePlayUIColor;
    }
}
