/*
 * Lets the player drag a block by any of its cells. Pressing moves the parent block blockLiftedBy
 * units along negative z, and dragging moves it under the first touch. Releasing snaps it to the
 * last overlap-free position, at whole-unit coordinates.
 */
using UnityEngine;

namespace AllInOneWordGame.Crossword
{
    public class CellManager : MonoBehaviour
    {
        GameObject blockToBeDragged;

        public static string blockNameToBeDragged = string.Empty;

        float blockLiftedBy = 1;

        public static bool allowToCheck;

        public static bool isAnyBlockMoving;

        Camera myMainCamera;

        void Start()
        {
            myMainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
            allowToCheck = false;
            // Static state is shared by every cell and persists between scenes, so it is reset
            // here.
            blockNameToBeDragged = string.Empty;
        }

        void OnMouseDown()
        {
            isAnyBlockMoving = true;

            // it refer to BlockParent
            blockToBeDragged = transform.parent.gameObject;
            blockNameToBeDragged = blockToBeDragged.name;
            blockToBeDragged.transform.position = new Vector3(blockToBeDragged.transform.position.x, blockToBeDragged.transform.position.y, blockToBeDragged.transform.position.z - blockLiftedBy);
        }

        void OnMouseDrag()
        {
            isAnyBlockMoving = true;

            // Subtracting the cell's local offset keeps the grabbed cell, not the block origin,
            // under the finger.
            Vector3 cellPosition = myMainCamera.ScreenToWorldPoint(Input.GetTouch(0).position) - transform.localPosition;

            blockToBeDragged.transform.position = new Vector3(cellPosition.x, cellPosition.y, blockToBeDragged.transform.position.z);
        }

        void OnMouseUp()
        {
            allowToCheck = true;
            isAnyBlockMoving = false;
            blockNameToBeDragged = string.Empty;

            // Rounding snaps the block to the grid; for example, a last valid position of (3.4,
            // -1.6) lands at (3, -2). Adding blockLiftedBy to z undoes the lift from OnMouseDown.
            int positionX = Mathf.RoundToInt(BlockOverlapCheck.LastValidPosition.x);
            int positionY = Mathf.RoundToInt(BlockOverlapCheck.LastValidPosition.y);

            blockToBeDragged.transform.position = new Vector3(positionX, positionY, blockToBeDragged.transform.position.z + blockLiftedBy);
        }
    }
}
