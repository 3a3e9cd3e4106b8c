/*
 * Parses integers, enums, vectors and colours from strings. It uses the invariant culture, so a
 * value like "1.5" reads the same on any device locale.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

public static class XmlUtil
{
    public static int IntParser(string str)
    {
        return int.Parse(str, CultureInfo.InvariantCulture);
    }
    public static Vector3 Vec3Parser(string str)
    {
        return StringToVector3(str);
    }
    public static T EnumParser<T>(string str)
    {
        // Enum.Parse is case-sensitive here and throws on names that T does not define.
        return (T)Enum.Parse(typeof(T), str);
    }
    //"(20,30,40)" -> new Vector3(20,30,40)
    public static Vector3 StringToVector3(string str)
    {
        //제일 앞에 '(' 가 있으면 없앰
        if (str.StartsWith("(") && str.EndsWith(")"))
        {
            // Parentheses are stripped only when both are present. Fewer than three
            // comma-separated parts throws IndexOutOfRangeException, and extra parts are ignored.
            str = str.Substring(1, str.Length - 2);
        }

        // ','를 기준으로 배열을 구성함
        string[] sArray = str.Split(',');

        Vector3 result = new Vector3(
            float.Parse(sArray[0], CultureInfo.InvariantCulture),
            float.Parse(sArray[1], CultureInfo.InvariantCulture),
            float.Parse(sArray[2], CultureInfo.InvariantCulture));

        return result;
    }

    //"(20,30)" -> new Vector2(20,30)
    public static Vector2 StringToVector2(string str)
    {
        //제일 앞에 '(' 가 있으면 없앰
        if (str.StartsWith("(") && str.EndsWith(")"))
        {
            str = str.Substring(1, str.Length - 2);
        }

        // ','를 기준으로 배열을 구성함
        string[] sArray = str.Split(',');

        Vector2 result = new Vector2(
            float.Parse(sArray[0], CultureInfo.InvariantCulture),
            float.Parse(sArray[1], CultureInfo.InvariantCulture));

        return result;
    }

    public static Color ParseColor(string str)
    {
        // The first four characters are dropped before the parenthesis check, so input like
        // "RGBA(1,0.5,0,1)" becomes "(1,0.5,0,1)" and then Color(1, 0.5, 0, 1).
        str = str.Remove(0, 4);
        //제일 앞에 '(' 가 있으면 없앰
        if (str.StartsWith("(") && str.EndsWith(")"))
        {
            str = str.Substring(1, str.Length - 2);
        }

        // ','를 기준으로 배열을 구성함
        string[] sArray = str.Split(',');

        // Starting from black means a three-part input keeps alpha 1; more than four parts throws
        // from the Color indexer.
        Color result = Color.black;
        for (int i = 0; i < sArray.Length; i++)
        {
            result[i] = float.Parse(sArray[i], CultureInfo.InvariantCulture);
        }
        return result;
    }

}
