/*
 * While a block is being dragged, this casts a short forward ray from each of its child cells. It
 * records the block's position whenever no ray hits anything.
 */
using UnityEngine;

namespace AllInOneWordGame.Crossword
{
    public class BlockOverlapCheck : MonoBehaviour
    {
        bool isThisBlockOverlapping;

        /// <summary>
        /// This field is static, so one value is shared by every block, and each Start overwrites
        /// it. CellManager snaps the released block to this position.
        /// </summary>
        public static Vector3 LastValidPosition;

        RaycastHit hit;

        void Start()
        {
            isThisBlockOverlapping = false;
            LastValidPosition = transform.position;
        }

        void Update()
        {
            if (transform.name == CellManager.blockNameToBeDragged)
            {
                bool canDetectHit = true;

                for (int i = 0; i < transform.childCount; ++i)
                {
                    GameObject thisChildUnit = transform.GetChild(i).gameObject;

                    // Any single hit marks the whole block as blocked. The loop still finishes,
                    // but the position is not recorded.
                    if (Physics.Raycast(new Ray(thisChildUnit.transform.position, Vector3.forward), out hit, 0.65f))
                    {
                        canDetectHit = false;
                    }

                    Debug.DrawRay(thisChildUnit.transform.position, Vector3.forward * 0.65f);
                }

                if (canDetectHit == false)
                {
                    isThisBlockOverlapping = true;
                }
                else
                {
                    isThisBlockOverlapping = false;
                    LastValidPosition = transform.position;
                }
            }
        }
    }
}
