using UnityEngine;

namespace AllInOneWordGame.Crossword
{
    /// <summary>
    /// Drives the crossword camera: pinch zooms, one-finger drag pans, within fixed bounds.
    /// </summary>
    public class BackgroundManager : MonoBehaviour
    {
        /// <summary>
        /// Set true on Start; while false, dragging does not pan.
        /// </summary>
        public static bool isBgMovable;

        float orthoZoomSpeed = 3f;        // The rate of change of the orthographic size in orthographic mode.
        float CameraSizeMax = 18f;
        float CameraSizeMin = 8f;
        float CameraMoveSpeed = 0.01f;

        /// <summary>
        /// Starts fully zoomed in at the smallest orthographic size.
        /// </summary>
        void Start()
        {
            isBgMovable = true;
            GetComponent<Camera>().orthographicSize = CameraSizeMin;
        }

        void Update()
        {
            if (Input.touchCount == 2)
            {
                // Store both touches.
                Touch touchZero = Input.GetTouch(0);
                Touch touchOne = Input.GetTouch(1);

                // Find the position in the previous frame of each touch.
                Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
                Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

                // Find the magnitude of the vector (the distance) between the touches in each frame.
                float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
                float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

                // Find the difference in the distances between each frame.
                float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

                // If the camera is orthographic...
                if (GetComponent<Camera>().orthographic)
                {
                    // ... change the orthographic size based on the change in distance between the touches.
                    GetComponent<Camera>().orthographicSize += (deltaMagnitudeDiff * orthoZoomSpeed) * Time.deltaTime;

                    // Keep the orthographic size within the allowed range.
                    GetComponent<Camera>().orthographicSize = Mathf.Clamp(GetComponent<Camera>().orthographicSize, CameraSizeMin, CameraSizeMax);
                }
            }
            else
            {
                // Without a pinch the size is rounded up to a whole unit (8.3 becomes 9), staying
                // within 8..18.
                GetComponent<Camera>().orthographicSize = Mathf.Ceil(GetComponent<Camera>().orthographicSize);
            }

            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);

                // Panning is skipped while a letter block is being dragged, so block and camera do
                // not move together.
                if (touch.phase == TouchPhase.Moved && isBgMovable == true && CellManager.isAnyBlockMoving == false)
                {
                    Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;

                    // Moves opposite the finger so the board follows the touch.
                    transform.Translate(-touchDeltaPosition.x * CameraMoveSpeed, -touchDeltaPosition.y * CameraMoveSpeed, 0);

                    /* Clamping = not allow to move beyond x & y */
                    transform.position = new Vector3(
                        Mathf.Clamp(transform.position.x, (4*3.75f - GetComponent<Camera>().orthographicSize * 0.5f) * -1, 4*3.75f - GetComponent<Camera>().orthographicSize * 0.5f),
                        Mathf.Clamp(transform.position.y, (19f - GetComponent<Camera>().orthographicSize * 0.5f * 1.7777778f) * -1, (19f - GetComponent<Camera>().orthographicSize * 0.5f * 1.7777778f)),
                        transform.position.z);
                }
            }
        }
    }
}
