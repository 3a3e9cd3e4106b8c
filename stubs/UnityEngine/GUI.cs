// Stand-in for Unity's immediate-mode GUI and GUIText: nothing is drawn and no button is pressed.
namespace UnityEngine
{
    public class GUIText : Behaviour
    {
        public string text;
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        public static void Space(float pixels) { }
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) => false;
        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) => value;
        public static GUILayoutOption Width(float width) => new GUILayoutOption();
    }
}
