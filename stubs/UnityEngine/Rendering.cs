// Stand-in for Unity's rendering and animation components: sprites, the camera, the screen and
// animators as state holders; nothing is drawn.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public static Camera main => FindObjectOfType<Camera>();

        // An orthographic view centred on the camera: world units to pixels and back.
        float PixelsPerUnit => Screen.height / (2f * orthographicSize);
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var d = p - transform.position;
            return new Vector3(d.x * PixelsPerUnit + Screen.width / 2f, d.y * PixelsPerUnit + Screen.height / 2f, d.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p)
            => transform.position + new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit, (p.y - Screen.height / 2f) / PixelsPerUnit, p.z);
    }

    public static class Screen
    {
        public static int width = 720, height = 1280;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1, SystemSetting = -2;
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) { }
        public void Play(string stateName, int layer, float normalizedTime) { }
    }

    public class Animation : Behaviour
    {
        public bool Play() => true;
    }
}
