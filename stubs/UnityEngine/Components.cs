// Stand-in for the Unity engine: audio, animator, particles, camera, canvas components and RectTransformUtility.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (clip == null)
                return;
            Debug.Log("* AudioSource.Play: " + clip.name);
            // Stays true until Stop or disable; Unity clears it when a clip that does not loop
            // ends.
            isPlaying = true;
        }

        public void Stop() { isPlaying = false; }

        void OnDisable() { isPlaying = false; }
    }

    /// <summary>Keeps its parameters; a set trigger reads back as true through GetBool.</summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool v) && v; }
        public void SetTrigger(string name) { parameters[name] = true; }
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Emits nothing, while Unity plays the particle system.
        /// </summary>
        public void Play() { }
    }

    public class Camera : Behaviour { }

    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts = true;
    }

    /// <summary>Overlay canvas only: screen space is world space.</summary>
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
            return true;
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }

        public static Rect PixelAdjustRect(RectTransform rectTransform, Canvas canvas) { return rectTransform.rect; }
    }
}
