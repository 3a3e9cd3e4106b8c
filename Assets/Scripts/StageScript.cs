/*
 * A stage's data row with three currency amounts and its spawn list, created empty.
 */
using System.Collections.Generic;

public class StageScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string name;
    public int ruby;
    public int emerald;
    public int dia;
    public List<SpawnScript> list;

    public StageScript()
    {
        list = new List<SpawnScript>();
    }
}
