/*
 * Clears the static BackgroundManager.isBgMovable flag while the mouse is held on this object's
 * collider, and sets it again on release.
 */
using UnityEngine;

namespace AllInOneWordGame.Crossword
{
    public class MeaningsPanelManager : MonoBehaviour
    {
        private void OnMouseDown()
        {
            
            BackgroundManager.isBgMovable = false;

        }
        private void OnMouseUp()
        {
           
            BackgroundManager.isBgMovable = true;
        }
    }
}
