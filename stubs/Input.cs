// Stand-in for the game engine (UnityEngine), not the engine: input that the example sets, the
// cursor, the camera, sound that is printed, and the application's links and quitting.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static bool mouseDown;
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
        /// <summary>
        /// Only button 0 can read as pressed here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
        /// <summary>
        /// Same as GetAxis here, whereas Unity smooths GetAxis but not GetAxisRaw.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        internal static void EndFrame()
        {
            keysDown.Clear();
            mouseDown = false;
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Any camera here; Unity picks the first enabled one tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindAnyObjectByType<Camera>();

        /// <summary>From the camera along its forward: the scripts only ask for the centre.</summary>
        public Ray ViewportPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Transform transform;
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("[sound] " + clip.name);
    }

    public class AudioClip : Object { }

    /// <summary>Nothing animates: there is no renderer.</summary>
    public class Animator : Behaviour { }

    public static class Application
    {
        public static bool quitRequested;

        public static void OpenURL(string url) => Console.WriteLine("[open] " + url);

        public static void Quit()
        {
            Console.WriteLine("[quit]");
            quitRequested = true;
        }
    }
}
