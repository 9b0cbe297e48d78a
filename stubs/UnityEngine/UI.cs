// Stand-in for the Unity engine (not Unity itself): UI components, events and what draws or plays.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public enum FontStyle
    {
        Normal,
        Bold,
        Italic,
        BoldAndItalic
    }

    public enum LineAlignment
    {
        View,
        TransformZ
    }

    public class Font : Object
    {
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
    }

    /// <summary>
    /// Keeps the image bytes; nothing is decoded or drawn.
    /// </summary>
    public class Texture2D : Object
    {
        public int width, height;
        public byte[] bytes;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public bool LoadImage(byte[] data)
        {
            bytes = data;
            // Any non-empty array counts as loaded and width and height keep their constructed
            // values; Unity decodes the image, resizes the texture to it and returns false for
            // data it cannot decode.
            return data.Length > 0;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;

        /// <summary>
        /// The pivot is dropped here; Unity's sprite keeps it.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class SpriteRenderer : Behaviour
    {
    }

    public class Animator : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public bool playOnAwake = true;
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            // The flag stays set until Stop; in Unity, isPlaying turns false when the clip ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>
    /// Keeps its positions so they can be read.
    /// </summary>
    public class LineRenderer : Behaviour
    {
        public Color startColor, endColor;
        public Material material;
        public float startWidth, endWidth;
        public int numCornerVertices, numCapVertices;
        public LineAlignment alignment;
        private Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }

        internal override Component CloneFor(GameObject owner)
        {
            LineRenderer copy = (LineRenderer)base.CloneFor(owner);
            copy.positions = (Vector3[])positions.Clone();
            return copy;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        internal List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle;
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public struct ColorBlock
    {
        public Color normalColor, disabledColor;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;
        public ColorBlock colors;

        /// <summary>
        /// A copied button gets its own onClick, holding the same listeners.
        /// </summary>
        internal override Component CloneFor(GameObject owner)
        {
            Button copy = (Button)base.CloneFor(owner);
            copy.onClick = new ButtonClickedEvent();
            copy.onClick.listeners.AddRange(onClick.listeners);
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        /// <summary>
        /// There is always an instance here; in Unity it is null until an EventSystem is active.
        /// </summary>
        public static EventSystem current = new EventSystem();

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }
    }
}
