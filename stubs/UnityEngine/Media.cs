// Stand-in for the Unity engine: audio that plays for its clip's length, animations that run for
// their clip's length, and the textures, sprites and raycast filter of the UI.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; }

        /// <summary>Reads the length of a PCM WAV file from its byte rate and data size.</summary>
        internal static AudioClip FromWav(byte[] data)
        {
            int byteRate = 0, position = 12;
            while (position + 8 <= data.Length)
            {
                string id = System.Text.Encoding.ASCII.GetString(data, position, 4);
                int size = BitConverter.ToInt32(data, position + 4);
                if (id == "fmt ")
                    byteRate = BitConverter.ToInt32(data, position + 16);
                else if (id == "data" && byteRate > 0)
                    return new AudioClip(null, (float)size / byteRate);
                position += 8 + size + (size & 1);
            }
            throw new InvalidOperationException("not a PCM WAV file");
        }
    }

    public class AudioSource : Behaviour
    {
        bool playing, paused;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float time { get; set; }
        public bool isPlaying => playing && !paused;

        public void Play()
        {
            time = 0;
            paused = false;
            playing = clip != null;
        }

        public void Stop()
        {
            playing = paused = false;
            time = 0;
        }

        public void Pause()
        {
            paused = playing;
        }

        public void UnPause()
        {
            paused = false;
        }

        /// <summary>Moves the play position on by real (unscaled) frame time.</summary>
        internal void Advance(float realDelta)
        {
            if (!isPlaying || destroyed)
                return;
            time += realDelta;
            if (time < clip.length)
                return;
            if (loop && clip.length > 0)
                time %= clip.length;
            else
                Stop();
        }
    }

    /// <summary>A clip of a given length; when it has played through, its end event (the scene's
    /// animation event) is called.</summary>
    public class AnimationClip : Object
    {
        internal readonly float length;
        internal readonly Action endEvent;

        public AnimationClip(float length, Action endEvent = null)
        {
            this.length = length;
            this.endEvent = endEvent;
        }
    }

    public class Animation : Behaviour
    {
        float elapsed;
        bool playing;

        public AnimationClip clip { get; set; }

        public void Play()
        {
            elapsed = 0;
            playing = clip != null;
        }

        public void Stop()
        {
            playing = false;
        }

        internal void Advance(float delta)
        {
            if (!playing || !isActiveAndEnabled)
                return;
            elapsed += delta;
            if (elapsed < clip.length)
                return;
            playing = false;
            clip.endEvent?.Invoke();
        }
    }

    /// <summary>Animation state machines are art; the stand-in has no states to reset.</summary>
    public class Animator : Behaviour
    {
        public void Rebind()
        {
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    public class Camera : Behaviour
    {
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            pixels[y * width + x] = color;
        }

        public Color GetPixel(int x, int y)
        {
            return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        }
    }

    public class Sprite : Object
    {
        public Sprite(Texture2D texture)
        {
            this.texture = texture;
        }

        public Texture2D texture { get; }
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public static class RectTransformUtility
    {
        /// <summary>Screen space is the canvas space here: the point relative to the rect's position.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}
