/*
 * Holds a single level number on the object it's attached to.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace AllInOneWordGame
{
    public class CredentialsLevelButton : MonoBehaviour
    {
        public int levelNumber;
    }
}
