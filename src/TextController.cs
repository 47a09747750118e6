using UnityEngine;

//Script for positioning and stylizing text.
public class TextController : MonoBehaviour {

    //Outline text function, takes a coordinate rect, some text, some style, and a thickness for the outline
    public static void OutlineText(Rect rect, string text, GUIStyle style, float outline)
    {
        float x = rect.x;
        float y = rect.y;
        float height = rect.height;
        float width = rect.width;
        // The style object is changed in place, so the caller's style ends up white whatever
        // colour it had.
        style.normal.textColor = Color.black;
        GUI.Label(new Rect(x - outline, y, width, height), text, style);
        GUI.Label(new Rect(x + outline, y, width, height), text, style);
        GUI.Label(new Rect(x, y - outline, width, height), text, style);
        GUI.Label(new Rect(x, y + outline, width, height), text, style);

        // Eight offset copies, sides then corners, make an outline as wide as outline pixels
        // around the final label.
        GUI.Label(new Rect(x - outline, y + outline, width, height), text, style);
        GUI.Label(new Rect(x - outline, y - outline, width, height), text, style);
        GUI.Label(new Rect(x + outline, y - outline, width, height), text, style);
        GUI.Label(new Rect(x + outline, y + outline, width, height), text, style);
        style.normal.textColor = Color.white;
    }
}
