// The engine's part: starts the program at SplashScene, runs frames and passes the user's
// touches and clicks, typed one command a line, to the scripts.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace AllInOneWordGame.Host
{
    /// <summary>
    /// Drives the game without a player. Each command line becomes a direct call on a scene object
    /// or a fixed-length engine step, and Show prints the visible UI so the result can be read. The
    /// pressed object and the scene-builder flag are static, so they persist across Boot calls.
    /// </summary>
    public static class Game
    {
        /// <summary>
        /// Every step advances time by this fixed amount. So wait 1 runs 50 steps, and the two
        /// frames after a command cover 0.04 seconds.
        /// </summary>
        public const float FrameSeconds = 0.02f;
        /// <summary>
        /// Set once the sceneLoaded handler is attached. Boot can run again after Engine.Reset, and
        /// without this flag a second handler would build every scene's objects twice.
        /// </summary>
        private static bool isSceneBuilderAdded;
        /// <summary>
        /// The object of the last press command, kept so that release with no name sends OnMouseUp
        /// to it; Boot does not clear it.
        /// </summary>
        private static GameObject pressed;

        /// <summary>
        /// Starts the program afresh: SplashScene is the first scene.
        /// </summary>
        public static void Boot()
        {
            Engine.Reset();
            if (!isSceneBuilderAdded)
            {
                SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.name);
                isSceneBuilderAdded = true;
            }
            SceneManager.LoadScene("SplashScene");
            Engine.Step(0);
        }

        public static void Frames(float seconds)
        {
            // The half-frame margin absorbs float drift and rounds to whole frames. For seconds
            // 0.04, t = 0 and t = 0.02 are both below 0.03, so two steps run; seconds 0.03 gives
            // one step, and zero or negative gives none.
            for (float t = 0; t < seconds - FrameSeconds / 2; t += FrameSeconds)
            {
                Engine.Step(FrameSeconds);
            }
        }

        private static float Number(string text)
        {
            // Invariant culture makes "0.5" read as one half whatever the machine's locale, so a
            // command file reads the same on any machine.
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        private static GameObject Find(string name)
        {
            // GameObject.Find returns only active objects, so a hidden panel's buttons are not
            // found. The miss is printed and null returned, and the callers below either stop or
            // skip their call.
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                Console.WriteLine("no active object " + name);
            }
            return go;
        }

        private static Touch MovedTouch(string[] words, int at)
        {
            return new Touch
            {
                position = new Vector2(Number(words[at]), Number(words[at + 1])),
                deltaPosition = new Vector2(Number(words[at + 2]), Number(words[at + 3])),
                phase = TouchPhase.Moved
            };
        }

        /// <summary>
        /// Runs one command: wait S, click NAME, press/enter/release NAME, drag NAME X Y,
        /// touch X Y DX DY [X2 Y2 DX2 DY2], show. Each command but show and wait ends with two
        /// frames, so that a scene it opens is started.
        /// </summary>
        public static void Run(string line)
        {
            // Splitting on single spaces with empty entries removed lets commands carry extra or
            // repeated spaces; a blank line yields no words and does nothing.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }
            // The second word, or null when the command has none; release uses null to mean the
            // remembered pressed object.
            string name = words.Length > 1 ? words[1] : null;
            GameObject target;
            switch (words[0])
            {
                case "wait":
                    Frames(Number(name));
                    return;
                case "show":
                    Console.Write(Show());
                    return;
                case "click":
                    target = Find(name);
                    Button button = target == null ? null : target.GetComponent<Button>();
                    // A missing object, a missing Button, or a disabled or non-interactable one is
                    // refused with a message and no frames run, like a tap that has no effect.
                    if (button == null || !button.enabled || !button.interactable)
                    {
                        Console.WriteLine("cannot click " + name);
                        return;
                    }
                    // The button is made the selected object before its listeners run, so a
                    // handler that reads the EventSystem's selection sees this button.
                    EventSystem.current.SetSelectedGameObject(target);
                    button.onClick.Invoke();
                    break;
                case "press":
                    pressed = Find(name);
                    pressed?.SendMessage("OnMouseDown");
                    break;
                case "enter":
                    Find(name)?.SendMessage("OnMouseEnter");
                    break;
                case "release":
                    target = name == null ? pressed : Find(name);
                    target?.SendMessage("OnMouseUp");
                    break;
                case "drag":
                    target = Find(name);
                    if (target == null)
                    {
                        return;
                    }
                    // A drag is replayed as down, one step, a moved touch at X Y with zero delta
                    // during OnMouseDrag, one step, then up. The touch list is cleared before the
                    // up so the touch does not leak into later steps.
                    target.SendMessage("OnMouseDown");
                    Engine.Step(FrameSeconds);
                    Input.touches.Add(MovedTouch(new[] { words[2], words[3], "0", "0" }, 0));
                    target.SendMessage("OnMouseDrag");
                    Engine.Step(FrameSeconds);
                    Input.touches.Clear();
                    target.SendMessage("OnMouseUp");
                    break;
                case "touch":
                    // Each touch takes four numbers after the command word. For "touch 1 2 0 0 5 6
                    // 0 0" the loop builds touches at index 1 and 5 and stops at 9; a trailing
                    // group of fewer than four numbers is ignored.
                    for (int at = 1; at + 3 < words.Length; at += 4)
                    {
                        Input.touches.Add(MovedTouch(words, at));
                    }
                    // All touches are present for exactly one step, then removed, and touch
                    // returns before the two trailing frames.
                    Engine.Step(FrameSeconds);
                    Input.touches.Clear();
                    return;
                default:
                    Console.WriteLine("unknown command " + words[0]);
                    return;
            }
            // Only an accepted click, press, enter, release and a found drag reach this point.
            Frames(2 * FrameSeconds);
        }

        /// <summary>
        /// The active scene's active objects that show a text or are buttons.
        /// </summary>
        public static string Show()
        {
            StringBuilder shown = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
            // Engine.Roots supplies the top-level objects, and each is walked depth first in child
            // order.
            foreach (GameObject root in Engine.Roots)
            {
                Show(root, shown);
            }
            return shown.ToString();
        }

        private static void Show(GameObject go, StringBuilder shown)
        {
            // activeSelf stops at an inactive object, so nothing under a closed panel is listed,
            // even children whose own flag is on.
            if (!go.activeSelf)
            {
                return;
            }
            Button button = go.GetComponent<Button>();
            Text text = go.GetComponent<Text>();
            TextMesh textMesh = go.GetComponent<TextMesh>();
            // A Text directly under a Button is left out because the button's line already shows
            // it; a Text deeper below a button is still listed.
            bool isButtonLabel = go.transform.parent != null && go.transform.parent.GetComponent<Button>() != null;
            if (button != null)
            {
                Text label = go.GetComponentInChildren<Text>();
                // GetComponentInChildren takes the first Text found below the button. For example,
                // Store with child Text "STORE" prints Store "STORE" [click].
                shown.Append(go.name + " \"" + (label == null ? string.Empty : label.text) + "\"" + (button.enabled && button.interactable ? " [click]" : " [locked]") + "\n");
            }
            else if (text != null && !isButtonLabel)
            {
                // A lone "Text" is named by what holds it.
                shown.Append((go.name == "Text" && go.transform.parent != null ? go.transform.parent.name + "/" : string.Empty) + go.name + " \"" + text.text + "\"" + (text.color.ToString() == Color.white.ToString() ? string.Empty : " " + text.color) + "\n");
            }
            else if (textMesh != null)
            {
                // A TextMesh line adds the world position, so cells holding the same letter print
                // as distinct lines.
                shown.Append(go.name + " \"" + textMesh.text + "\" at " + go.transform.position + "\n");
            }
            // Children are walked even after their parent is printed. So a label named Text under
            // a plain object named Button prints as Button/Text, with its colour appended unless
            // it is white.
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Show(go.transform.GetChild(i).gameObject, shown);
            }
        }
    }
}
