/*
 * A stat's data row with text, image, gold, multi and max values, and its ability list, created
 * empty.
 */
using System.Collections.Generic;

public class StatScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string name;
    public string ex;
    public string image;
    public int gold;
    public float multi;
    public int max;
    public List<AbilityScript> list;

    public StatScript()
    {
        list = new List<AbilityScript>();
    }
}
