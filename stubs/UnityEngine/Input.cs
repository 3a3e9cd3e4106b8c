// Stand-in for Unity's Input: no device here; the caller sets what the next frame sees.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }
    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public int fingerId { get; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static Touch[] touchList = new Touch[0];
        static int keyFrame = -1, touchFrame = -1;

        /// <summary>Presses the key down for the next frame only.</summary>
        public static void SetKeyDown(KeyCode key)
        {
            if (keyFrame != Time.frameCount + 1) keys.Clear();
            keyFrame = Time.frameCount + 1;
            keys.Add(key);
        }
        /// <summary>Puts these touches on the screen for the next frame only.</summary>
        public static void SetTouches(params Touch[] touches)
        {
            touchList = touches;
            touchFrame = Time.frameCount + 1;
        }
        /// <summary>The pointer's place in pixels; there is no pointer here.</summary>
        public static Vector3 mousePosition { get; }

        public static bool GetKeyDown(KeyCode key) => keyFrame == Time.frameCount && keys.Contains(key);
        public static Touch[] touches => touchFrame == Time.frameCount ? (Touch[])touchList.Clone() : new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }
}
