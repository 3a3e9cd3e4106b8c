/*
 * Custom attribute carrying an enable flag, which defaults to true, and a name, which defaults to
 * empty.
 */
using System;

public class EditorGUIAttribute : Attribute {
    public bool enable;
    public string name;
    public EditorGUIAttribute()
    {
        enable = true;
        name = string.Empty;
    }
}
