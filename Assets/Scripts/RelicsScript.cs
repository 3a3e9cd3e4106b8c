/*
 * A relic's data row with its text, image and max, and its ability list, created empty.
 */
using System.Collections.Generic;

public class RelicsScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string name;
    public string ex;
    public string image;
    public int max;
    public List<AbilityScript> list;

    public RelicsScript()
    {
        list = new List<AbilityScript>();
    }
}
