// A stand-in for the Unity engine: camera, immediate-mode GUI, GUI elements, UI, animation, audio and
// particles. Nothing is rendered or heard: each keeps its state for the game and the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                    if (!go.destroyed && go.tag == "MainCamera" && go.activeInHierarchy)
                    {
                        Camera c = go.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }

        // The point at depth 1 in front of the camera under a screen pixel.
        Vector3 Local(Vector3 p)
        {
            float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector3((p.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height, (p.y / Screen.height * 2 - 1) * tan, 1);
        }
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.rotation * Local(position)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * (Local(position) * position.z); }
    }

    public class Texture : Object { }
    public class GUIStyle { public string name = ""; }

    public static class GUI
    {
        /// <summary>What OnGUI drew in the last frame, for the host: kind, name and screen rect.</summary>
        public static readonly List<string> drawn = new List<string>();
        internal static bool clickUsed;

        // GUI rects run down from the top of the screen; the mouse runs up from the bottom.
        static bool Over(Rect r) { return r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)); }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add("Button " + (style == null ? "" : style.name) + " " + position);
            if (clickUsed || !Input.GetMouseButtonUp(0) || !Over(position)) return false;
            return clickUsed = true;
        }
        public static bool RepeatButton(Rect position, string text, GUIStyle style)
        {
            drawn.Add("RepeatButton " + (style == null ? "" : style.name) + " " + position);
            return Input.GetMouseButton(0) && Over(position);
        }
        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add("Texture " + (ReferenceEquals(image, null) ? "" : image.name) + " " + position);
        }
    }

    public class GUIElement : Behaviour { }

    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
        public Vector2 pixelOffset;
    }

    public class GUITexture : GUIElement
    {
        public Rect pixelInset;
        public Texture texture;

        // The screen rect: the viewport position, the scale as a share of the screen, plus the inset.
        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 p = transform.position, s = transform.localScale;
            float x = p.x * Screen.width - s.x * Screen.width / 2 + pixelInset.x;
            float y = p.y * Screen.height - s.y * Screen.height / 2 + pixelInset.y;
            return new Rect(x, y, s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height).Contains(screenPosition);
        }
    }

    public class Canvas : Behaviour { }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    // A clip of the legacy Animation. In Unity its length comes from its keys; a placeholder clip has
    // none, so whoever makes it gives it its length. Its events are sent once the clip passes them.
    public class AnimationClip : Object
    {
        public float length;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        float time;
        /// <summary>The clip now playing, for the host; null once stopped.</summary>
        public string clipPlaying { get; private set; }
        /// <summary>The clip played when the object starts, as Unity plays it with playAutomatically.</summary>
        public AnimationClip clip;
        public bool playAutomatically = true;
        bool begun;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }
        public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
        // A clip already playing goes on from where it is; another starts from its beginning.
        public bool Play(string animation)
        {
            if (clipPlaying != animation) time = 0;
            clipPlaying = animation;
            return true;
        }
        public void CrossFade(string animation) { Play(animation); }
        public void Stop() { clipPlaying = null; time = 0; }
        public bool IsPlaying(string name) { return clipPlaying == name; }
        internal override void Cloned()
        {
            states = new Dictionary<string, AnimationState>(states);
            clips = new Dictionary<string, AnimationClip>(clips);
        }

        // Each frame, after Update: the playing clip moves on by the scaled frame time times its
        // speed; the events it passes are sent to the object, and a clip with a length stops at its end.
        internal void Advance()
        {
            if (!begun)
            {
                begun = true;
                if (playAutomatically && clip != null) Play(clip.name);
            }
            AnimationClip playing;
            if (clipPlaying == null || !clips.TryGetValue(clipPlaying, out playing) || playing.length <= 0) return;
            string name = clipPlaying;
            float from = time;
            time += Time.deltaTime * this[name].speed;
            foreach (AnimationEvent e in playing.events)
                if (e.time > from && e.time <= time && clipPlaying == name && !gameObject.destroyed)
                    Engine.Send(gameObject, e.functionName, null, true);
            if (clipPlaying == name && time >= playing.length) Stop();
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;
    }

    public class ParticleEmitter : Component
    {
        public float minSize, maxSize, angularVelocity, rndAngularVelocity;
        public Vector3 worldVelocity, localVelocity, rndVelocity;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { }
    public class Button : Behaviour { }
}
