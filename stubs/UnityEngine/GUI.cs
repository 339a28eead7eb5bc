// Stand-in for the Unity engine (not Unity itself): the immediate-mode GUI calls the game's
// scripts make. Typed text and pressed buttons come from the driver (Engine).
namespace UnityEngine
{
    public class GUIStyle { }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text) { this.text = text; }
    }

    public static class GUI
    {
        /// <summary>Returns what the user typed, cut to maxLength, else the text given.</summary>
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            string typed = Engine.TakeTyped();
            if (typed != null) text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
            Engine.Drawn("text field: " + text);
            return text;
        }

        /// <summary>True in the pass after the user pressed the button with this label.</summary>
        public static bool Button(Rect position, string text)
        {
            Engine.Drawn("button: " + text);
            return Engine.TakeButton(text);
        }

        public static void Box(Rect position, string text, GUIStyle style)
        {
            Engine.Drawn("box: " + text.Replace("\n", " / "));
        }
    }
}
