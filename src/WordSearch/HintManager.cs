/*
 * Spends one stored hint to mark the start and end cells of a random word not yet found, drawing a
 * green dot on each. Only one hint is shown at a time: the markers live in Hint's static slots,
 * and CellManager destroys them and clears the slots when that word is found. Start resets those
 * slots and creates the detected-word list that CellManager fills.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace AllInOneWordGame.WordSearch
{
    public class HintManager : MonoBehaviour
    {
        public GameObject LevelLoader;
        public Material lineRendererMaterial;
        public GameObject insufficientCoinsPanel, hintText;
        /// <summary>
        /// Words found in this level, as text from LoadLevel.wordList; recreated empty in Start and
        /// appended to by CellManager.
        /// </summary>
        public static List<string> detectedWordsList;
        public static List<string> allWordsList;
        private int randomIndex;


        // Start is called before the first frame update
        void Start()
        {
            // Clears hint markers left from an earlier scene; detectedWordsList must exist before
            // any word is found.
            Hint.hintStartGameObject = Hint.hintEndGameObject = null;
            detectedWordsList = new List<string>();
        }

        public void GetHintWord()
        {
            AudioManager.Instance.PlayBtnClick();
            // First check the available hints and if they are able to satisfy them then only deduct
            if (PreferenceManager.GetHintsCount() >= 1)
            {
                AllWords allWordsInstance = LevelLoader.GetComponent<LoadLevel>().allWordsData;
                // Any index can be picked, found or not; a found word makes the method call itself
                // for a new random pick until it lands on one still hidden.
                randomIndex = Random.Range(0, allWordsInstance.allWordsList.Count);
                if (detectedWordsList.Contains(LoadLevel.wordList[randomIndex]))
                {
                    this.GetHintWord();
                    return;
                }

                // A new hint is placed and paid for only when no hint markers exist; otherwise
                // nothing is deducted.
                if ((Hint.hintStartGameObject == null) && (Hint.hintEndGameObject == null))
                {
                    // Draw a line renderer between cell
                    DrawLineRenderer(GameObject.Find("Cell_" + allWordsInstance.allWordsList[randomIndex].startX + "_" + allWordsInstance.allWordsList[randomIndex].startY), LoadLevel.wordList[randomIndex] + "_Start");
                    DrawLineRenderer(GameObject.Find("Cell_" + allWordsInstance.allWordsList[randomIndex].endX + "_" + allWordsInstance.allWordsList[randomIndex].endY), LoadLevel.wordList[randomIndex] + "_End");
                    MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected,
                                                    "Hint Btn - Hint Deducted");
                    DeductHint();
                }
                else
                {
                    Debug.Log("Hint already given");
                }
            }
            else
            {
                MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected,
                            "Hint Btn - Insufficient Hints");
                ShowInsufficientCoinsPanel();
                // Scaled game time stops while the panel is shown.
                Time.timeScale = 0f;
            }
        }

        void DeductHint()
        {
            StartCoroutine(AudioManager.Instance.PlayHintDeduct());
            StartCoroutine(HintAnimation(-1));
            // Deducts by passing -1; GetHintWord has already checked that the count is at least 1.
            PreferenceManager.SetHintsCount(-1);
            UIManager.UpdateHintDisplay();
        }

        IEnumerator HintAnimation(float hintAmount)
        {
            // Shows the amount as text, e.g. -1f becomes "-1", for 1.2 seconds; WaitForSeconds
            // counts scaled time.
            hintText.GetComponent<Text>().text = string.Empty + hintAmount;
            hintText.SetActive(true);
            yield return new WaitForSeconds(1.2f);
            hintText.SetActive(false);
        }

        void ShowInsufficientCoinsPanel()
        {
            insufficientCoinsPanel.SetActive(true);
        }

        /// <summary>
        /// Both ends are the same point, so the round caps give a dot 0.55 of the cell's scale
        /// wide, narrower than the 0.7 of found-word lines, at the same 0.415 offset from the cell
        /// position.
        /// </summary>
        void DrawLineRenderer(GameObject cell, string lineName)
        {
            float X;
            Vector3 localScale = cell.transform.localScale;
            X = localScale.x;
            float Z = -5.2f;
            // Create a game object with the line renderer and store all the start and end points
            GameObject hintLineRenderer = new GameObject(lineName);
            LineRenderer lineRenderer = hintLineRenderer.AddComponent<LineRenderer>();
            lineRenderer.startColor = Color.green;
            lineRenderer.endColor = Color.green;
            lineRenderer.material = lineRendererMaterial;
            lineRenderer.startWidth = X * 0.55f;
            lineRenderer.endWidth = X * 0.55f;
            lineRenderer.numCornerVertices = 20;
            lineRenderer.numCapVertices = 20;
            lineRenderer.alignment = LineAlignment.TransformZ;
            lineRenderer.SetPosition(0, new Vector3(cell.transform.position.x + X * 0.415f,
                                                            cell.transform.position.y - X * 0.415f,
                                                            Z));
            lineRenderer.SetPosition(1, new Vector3(cell.transform.position.x + X * 0.415f,
                                                        cell.transform.position.y - X * 0.415f,
                                                        Z));
            // Names containing "Start" go to the start slot and all others to the end slot;
            // CellManager looks for the start slot's name to recognize the hinted word.
            if (lineName.Contains("Start"))
                Hint.hintStartGameObject = hintLineRenderer;
            else
                Hint.hintEndGameObject = hintLineRenderer;
        }
    }
    /// <summary>
    /// Static slots for the two current hint markers; null in both means no hint is shown, and
    /// GetHintWord only gives a new one then.
    /// </summary>
    public class Hint
    {
        public static GameObject hintStartGameObject, hintEndGameObject;
    }
}
