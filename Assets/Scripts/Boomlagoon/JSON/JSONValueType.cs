// JSONValueType.cs


/*
	Enum type indicating the type of a JSONValue.
*/

namespace Boomlagoon.JSON
{
    /// <summary>
    /// Tag for which kind of value a JSON node holds; Null is its own kind.
    /// </summary>
    public enum JSONValueType
    {
        String,
        Number,
        Object,
        Array,
        Boolean,
        Null
    }
}
