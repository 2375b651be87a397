using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// What a scene's editor would do: create objects under a parent, add components, and wire
    /// buttons to their handlers. Art is a blank placeholder.
    /// </summary>
    public static class Kit
    {
        public static GameObject Make(string name, Transform parent, bool active = true)
        {
            var go = new GameObject(name);
            go.transform.parent = parent;
            go.SetActive(active);
            return go;
        }

        public static T Make<T>(string name, Transform parent, bool active = true) where T : Component
        {
            return Make(name, parent, active).AddComponent<T>();
        }

        public static Text Label(string name, Transform parent, string text = "")
        {
            Text label = Make<Text>(name, parent);
            label.text = text;
            return label;
        }

        /// <summary>A button with an image and a child "Label" text; each handler is one inspector listener.</summary>
        public static Button Button(string name, Transform parent, string label, params UnityAction[] onClick)
        {
            GameObject go = Make(name, parent);
            go.AddComponent<Image>();
            Button button = go.AddComponent<Button>();
            Label("Label", go.transform, label);
            foreach (UnityAction call in onClick)
                button.onClick.AddListener(call);
            return button;
        }

        public static InputField Input(string name, Transform parent, bool active = true)
        {
            return Make<InputField>(name, parent, active);
        }

        public static AudioSource Audio(string name, Transform parent, bool loop = false, AudioClip clip = null)
        {
            AudioSource source = Make<AudioSource>(name, parent);
            source.loop = loop;
            source.clip = clip;
            return source;
        }

        /// <summary>An event trigger for pointer down and up on the object.</summary>
        public static PointerTrigger Pointer(GameObject go, UnityAction down, UnityAction up)
        {
            PointerTrigger trigger = go.AddComponent<PointerTrigger>();
            trigger.Down.AddListener(down);
            trigger.Up.AddListener(up);
            return trigger;
        }

        public static Sprite BlankSprite()
        {
            var texture = new Texture2D(1, 1);
            texture.SetPixel(0, 0, new Color(1, 1, 1));
            return new Sprite(texture);
        }
    }
}
