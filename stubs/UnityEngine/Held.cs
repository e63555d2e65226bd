// Stand-in for the engine's animation, sound, particle, sprite, text and immediate GUI parts: settings are held, nothing is drawn or played.
using System;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public string state;
        public float speed = 1f;

        public void Play(string stateName) { state = stateName; }

        /// <summary>
        /// layerIndex is ignored and the name from the last Play is reported at once; Unity's
        /// Animator reports a new state only after its next update.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public struct AnimatorStateInfo
    {
        readonly string name;

        public AnimatorStateInfo(string name) { this.name = name; }

        public bool IsName(string stateName) => name != null && name == stateName;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Does nothing here; Unity plays the clip once at volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot, float volumeScale) { }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class ParticleSystem : Component
    {
        public float startSize = 1f;
        public Color startColor = Color.white;
        public float emissionRate = 10f;
        public int maxParticles = 1000;
        public bool isPlaying;
        public int playCount;
        public bool sizeBySpeedEnabled;
        public MinMaxCurve sizeBySpeedSize = new MinMaxCurve(1f);

        public void Play() { isPlaying = true; playCount++; }

        public SizeBySpeedModule sizeBySpeed => new SizeBySpeedModule(this);

        public struct SizeBySpeedModule
        {
            readonly ParticleSystem system;

            public SizeBySpeedModule(ParticleSystem system) { this.system = system; }

            public bool enabled
            {
                get => system.sizeBySpeedEnabled;
                set => system.sizeBySpeedEnabled = value;
            }

            public MinMaxCurve size
            {
                get => system.sizeBySpeedSize;
                set => system.sizeBySpeedSize = value;
            }
        }

        public struct MinMaxCurve
        {
            public float constantMin;
            public float constantMax;

            public MinMaxCurve(float constant) { constantMin = constant; constantMax = constant; }
            public MinMaxCurve(float min, float max) { constantMin = min; constantMax = max; }
        }
    }

    public class Sprite : Object { }

    public class Texture2D : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class MeshRenderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public enum TextAnchor
    {
        UpperLeft, UpperCenter, UpperRight,
        MiddleLeft, MiddleCenter, MiddleRight,
        LowerLeft, LowerCenter, LowerRight
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public TextAnchor alignment = TextAnchor.UpperLeft;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>
        /// Only records the text in the host's list; nothing is drawn, and position and style are
        /// ignored, unlike Unity.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { StandIn.Host.Labels.Add(text); }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class AddComponentMenu : Attribute
    {
        public readonly string componentMenu;

        public AddComponentMenu(string menuName) { componentMenu = menuName; }
    }
}
