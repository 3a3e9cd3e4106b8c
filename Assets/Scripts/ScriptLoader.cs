/*
 * Reads game tables from XML. XmlSerialize wraps XmlSerializer for saving and loading whole
 * objects and turns element text into typed field values by reflection. ScriptLoader parses XML
 * TextAssets under Resources/Xml into lists of the data classes. Each Load method finds row
 * elements under Root and creates a fresh object per row or per nested list element. For each
 * public field it reads the child element of the same name and passes its text to SetField; when
 * that element is missing it passes the field's current value back through SetField instead. List
 * fields are filled from repeated nested elements, and results are appended to the caller's list,
 * which only XmlLoad clears first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

public class XmlSerialize
{
    public XmlSerialize()
    {
    }

    /// <summary>
    /// 직렬화해서 저장한다. (형식은 클래스명을 따라간다.)
    /// </summary>
    public static void Save(string fileName, object o)
    {
        // FileMode.Create replaces any existing file, and o must not be null, since its runtime
        // type picks the serializer.
        using (FileStream fs = new FileStream(fileName, FileMode.Create))
        {
            XmlSerializer xs = new XmlSerializer(o.GetType());
            xs.Serialize(fs, o);//파일로 저장
        }
    }

    /// <summary>
    /// 폴더내 Xml파일을 DeSerialize화해서 클래스에 저장한다.
    /// </summary>
    public static object LoadFromFile(string fileName, Type t)
    {
        // FileMode.Open throws FileNotFoundException if fileName does not exist; the result comes
        // back typed as object, so callers cast it to t.
        using (FileStream fs = new FileStream(fileName, FileMode.Open))
        {
            XmlSerializer xs = new XmlSerializer(t);
            return xs.Deserialize(fs);
        }
    }

    public void XmlLoad<T>(List<T> scripts, string scriptName, string addfolder = "") where T : new()
    {
        // Unlike the ScriptLoader methods, this clears scripts before filling it.
        scripts.Clear();

        XmlDocument doc = new XmlDocument();
        // With no XmlResolver, the parser resolves no external entities or DTDs.
        doc.XmlResolver = null;
        // Resources.Load returns null for a missing asset, and table.text then throws
        // NullReferenceException.
        TextAsset table = (TextAsset)Resources.Load("Xml/" + addfolder + scriptName);
        doc.LoadXml(table.text);

        XmlNodeList rows = doc.SelectNodes("Root/info");

        // Fields are matched to child elements by position, not by name: the i-th child goes to
        // field[i]. Child order must follow the order GetFields returns, and a row with more
        // children than T has fields throws IndexOutOfRangeException.
        FieldInfo[] field = typeof(T).GetFields();

        foreach (XmlNode node in rows)
        {
            XmlNodeList childList = node.ChildNodes; // 이 스크립트의 각각의 정보

            T script = new T();//각각의 정보

            for (int i = 0; i < childList.Count; i++)
            {
                // Each child must be an element; the cast gives null for any other node.
                XmlElement element = childList[i] as XmlElement;

                // The value sits in an attribute named like its element, as in <hp hp="1000"/>.
                // GetAttribute returns an empty string when that attribute is absent; SetField
                // stores that as-is for strings, but it fails to parse as a number, bool or enum.
                string str = element.GetAttribute(element.Name);

                if (str == null)
                {
                    str = string.Empty;
                }

                SetField(str, field[i], script);
            }

            // Rows are added in document order.
            scripts.Add(script);
        }
    }

    /// <summary>
    /// Parses str according to the field's type. int and float parsing use the invariant culture,
    /// whatever the device's culture. Enum.Parse accepts a case-sensitive member name or its
    /// number. Any other type, including List fields, is left unchanged.
    /// </summary>
    public void SetField(string str, FieldInfo field, object script)
    {
        // Type checks are exact matches, so a double, long or int? field matches no branch and
        // reaches the empty else.
        Type type = field.FieldType;

        if (typeof(float).Equals(type))
        {
            // No parse failure is caught here: malformed text throws FormatException out to the
            // loader, which ends that whole load.
            float value = float.Parse(str, CultureInfo.InvariantCulture);
            field.SetValue(script, value);
        }
        else if (typeof(int).Equals(type))
        {
            int value = int.Parse(str, CultureInfo.InvariantCulture);
            field.SetValue(script, value);
        }
        else if (typeof(string).Equals(type))
        {
            field.SetValue(script, str);
        }
        else if (typeof(bool).Equals(type))
        {
            // bool.Parse accepts true or false in any letter case, with surrounding white space;
            // 1, 0 or empty text throws FormatException.
            bool value = bool.Parse(str);
            field.SetValue(script, value);
        }
        else if (type.IsEnum)
        {
            // A number with no matching member is still stored as that raw value, while an unknown
            // name throws ArgumentException.
            var enumValue = Enum.Parse(type, str);
            field.SetValue(script, enumValue);
        }
        else if (typeof(Vector3).Equals(type))
        {
            Vector3 value = XmlUtil.StringToVector3(str);
            field.SetValue(script, value);
        }
        else if (typeof(Vector2).Equals(type))
        {
            Vector2 value = XmlUtil.StringToVector2(str);
            field.SetValue(script, value);
        }
        else if (typeof(Color).Equals(type))
        {
            Color value = XmlUtil.ParseColor(str);
            field.SetValue(script, value);
        }
        else
        {
        }
    }
}
/// <summary>
/// Has no fields: each Load method builds its own XmlDocument and XmlSerialize, so calls do not
/// depend on each other or on their order.
/// </summary>
public class ScriptLoader
{
    public ScriptLoader()
    {

    }

    /// <summary>
    /// Expects Root/RELICS rows, each with one or more info elements, all read into the same
    /// RelicsScript. Scalar fields end with the last info element's values, while abilities
    /// accumulate across all of them.
    /// </summary>
    public void LoadRelics(List<RelicsScript> scripts)
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        XmlSerialize serialize = new XmlSerialize();
        FieldInfo[] field = typeof(RelicsScript).GetFields();
        TextAsset table = (TextAsset)Resources.Load("Xml/RelicsScript");
        doc.LoadXml(table.text);

        XmlNodeList rows = doc.SelectNodes("Root/RELICS");

        foreach (XmlNode node in rows)
        {
            RelicsScript scrip = new RelicsScript();
            XmlNodeList infos = node.SelectNodes("info");
            foreach (XmlNode node2 in infos)
            {
                foreach (FieldInfo eachField in field)
                {
                    // The string test matches only a field of type List<AbilityScript>; whatever
                    // that field's name, abilities are appended to scrip.list.
                    if (eachField.FieldType.ToString() == "System.Collections.Generic.List`1[AbilityScript]")
                    {
                        FieldInfo[] field2 = typeof(AbilityScript).GetFields();
                        // Each list element under info becomes one AbilityScript, filled by the
                        // same one-element-per-field rule.
                        XmlNodeList abilities = node2.SelectNodes("list");
                        foreach (XmlNode node3 in abilities)
                        {
                            AbilityScript script = new AbilityScript();
                            foreach (FieldInfo abilityField in field2)
                            {
                                XmlNode node4 = node3.SelectSingleNode(abilityField.Name);
                                if (node4 == null)
                                {
                                    // Missing element: the default 0 of value or add prints as 0
                                    // and parses back to 0, and an enum default prints its member
                                    // name or number, which Enum.Parse accepts.
                                    object value = abilityField.GetValue(script);
                                    serialize.SetField(value.ToString(), abilityField, script);
                                }
                                else
                                {
                                    string text = node4.InnerText;
                                    serialize.SetField(text, abilityField, script);
                                }
                            }
                            scrip.list.Add(script);
                        }
                    }
                    else
                    {
                        XmlNode node3 = node2.SelectSingleNode(eachField.Name);
                        if (node3 == null)
                        {
                            object value = eachField.GetValue(scrip);
                            serialize.SetField(value.ToString(), eachField, scrip);
                        }
                        else
                        {
                            string text = node3.InnerText;
                            serialize.SetField(text, eachField, scrip);
                        }
                    }
                }
            }
            // Appended rather than replacing, so calling this twice on the same list doubles its
            // entries.
            scripts.Add(scrip);
        }
    }
    /// <summary>
    /// Same walk as LoadRelics over Root/STAT rows: scalars come from the info children, and
    /// abilities from their list children go into scrip.list.
    /// </summary>
    public void LoadStat(List<StatScript> scripts)
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        XmlSerialize serialize = new XmlSerialize();
        FieldInfo[] field = typeof(StatScript).GetFields();
        TextAsset table = (TextAsset)Resources.Load("Xml/StatScript");
        doc.LoadXml(table.text);

        XmlNodeList rows = doc.SelectNodes("Root/STAT");

        foreach (XmlNode node in rows)
        {
            StatScript scrip = new StatScript();
            XmlNodeList infos = node.SelectNodes("info");
            foreach (XmlNode node2 in infos)
            {
                foreach (FieldInfo eachField in field)
                {
                    if (eachField.FieldType.ToString() == "System.Collections.Generic.List`1[AbilityScript]")
                    {
                        FieldInfo[] field2 = typeof(AbilityScript).GetFields();
                        XmlNodeList abilities = node2.SelectNodes("list");
                        foreach (XmlNode node3 in abilities)
                        {
                            AbilityScript script = new AbilityScript();
                            foreach (FieldInfo abilityField in field2)
                            {
                                XmlNode node4 = node3.SelectSingleNode(abilityField.Name);
                                if (node4 == null)
                                {
                                    object value = abilityField.GetValue(script);
                                    serialize.SetField(value.ToString(), abilityField, script);
                                }
                                else
                                {
                                    string text = node4.InnerText;
                                    serialize.SetField(text, abilityField, script);
                                }
                            }
                            scrip.list.Add(script);
                        }
                    }
                    else
                    {
                        XmlNode node3 = node2.SelectSingleNode(eachField.Name);
                        if (node3 == null)
                        {
                            object value = eachField.GetValue(scrip);
                            serialize.SetField(value.ToString(), eachField, scrip);
                        }
                        else
                        {
                            string text = node3.InnerText;
                            serialize.SetField(text, eachField, scrip);
                        }
                    }
                }
            }
            scripts.Add(scrip);
        }
    }
    /// <summary>
    /// Two-level table: each Root/ITEM row becomes one ItemSet, and each list element under that
    /// row becomes one ItemScript.
    /// </summary>
    public void LoadItem(List<ItemSet> scripts)
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        XmlSerialize serialize = new XmlSerialize();
        FieldInfo[] field = typeof(ItemScript).GetFields();
        TextAsset table = (TextAsset)Resources.Load("Xml/itemScript");
        doc.LoadXml(table.text);

        XmlNodeList rows = doc.SelectNodes("Root/ITEM");

        foreach (XmlNode node in rows)
        {
            ItemSet set = new ItemSet();
            // Every ITEM row needs an index element, which is converted by XmlUtil.EnumParser
            // instead of SetField; without it SelectSingleNode returns null and InnerText throws.
            set.type = XmlUtil.EnumParser<ItemParts>(node.SelectSingleNode("index").InnerText);

            XmlNodeList lists = node.SelectNodes("list");
            foreach (XmlNode node2 in lists)
            {
                ItemScript scrip = new ItemScript();
                foreach (FieldInfo eachField in field)
                {
                    if (eachField.FieldType.ToString() == "System.Collections.Generic.List`1[AbilityScript]")
                    {
                        FieldInfo[] field2 = typeof(AbilityScript).GetFields();
                        // Abilities are looked up under elements named abliityList, spelled
                        // exactly as here, not under the field name.
                        XmlNodeList abilities = node2.SelectNodes("abliityList");
                        foreach (XmlNode node3 in abilities)
                        {
                            AbilityScript script = new AbilityScript();
                            foreach (FieldInfo abilityField in field2)
                            {
                                XmlNode node4 = node3.SelectSingleNode(abilityField.Name);
                                if (node4 == null)
                                {
                                    object value = abilityField.GetValue(script);
                                    serialize.SetField(value.ToString(), abilityField, script);
                                }
                                else
                                {
                                    string text = node4.InnerText;
                                    serialize.SetField(text, abilityField, script);
                                }
                            }
                            scrip.abilityList.Add(script);
                        }
                    }
                    else
                    {
                        // parts comes only from the item's own element or its current value;
                        // set.type is not copied into it.
                        XmlNode node3 = node2.SelectSingleNode(eachField.Name);
                        if (node3 == null)
                        {
                            object value = eachField.GetValue(scrip);
                            serialize.SetField(value.ToString(), eachField, scrip);
                        }
                        else
                        {
                            string text = node3.InnerText;
                            serialize.SetField(text, eachField, scrip);
                        }
                    }
                }
                set.list.Add(scrip);
            }
            scripts.Add(set);
        }
    }
    /// <summary>
    /// Like LoadRelics, over Root/CHARACTER rows, except that abilities go into abilityList.
    /// </summary>
    public void LoadCharacter(List<CharScript> scripts, string scriptStr)
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        XmlSerialize serialize = new XmlSerialize();
        FieldInfo[] field = typeof(CharScript).GetFields();
        // scriptStr names the asset under Resources/Xml, so the same layout can be read from any
        // asset name.
        TextAsset table = (TextAsset)Resources.Load("Xml/" + scriptStr);
        doc.LoadXml(table.text);

        XmlNodeList rows = doc.SelectNodes("Root/CHARACTER");

        foreach (XmlNode node in rows)
        {
            CharScript scrip = new CharScript();
            XmlNodeList infos = node.SelectNodes("info");
            foreach (XmlNode node2 in infos)
            {
                foreach (FieldInfo eachField in field)
                {
                    if (eachField.FieldType.ToString() == "System.Collections.Generic.List`1[AbilityScript]")
                    {
                        FieldInfo[] field2 = typeof(AbilityScript).GetFields();
                        XmlNodeList abilities = node2.SelectNodes("list");
                        foreach (XmlNode node3 in abilities)
                        {
                            AbilityScript script = new AbilityScript();
                            foreach (FieldInfo abilityField in field2)
                            {
                                XmlNode node4 = node3.SelectSingleNode(abilityField.Name);
                                if (node4 == null)
                                {
                                    object value = abilityField.GetValue(script);
                                    serialize.SetField(value.ToString(), abilityField, script);
                                }
                                else
                                {
                                    string text = node4.InnerText;
                                    serialize.SetField(text, abilityField, script);
                                }
                            }
                            scrip.abilityList.Add(script);
                        }
                    }
                    else
                    {
                        XmlNode node3 = node2.SelectSingleNode(eachField.Name);
                        if (node3 == null)
                        {
                            object value = eachField.GetValue(scrip);
                            serialize.SetField(value.ToString(), eachField, scrip);
                        }
                        else
                        {
                            string text = node3.InnerText;
                            serialize.SetField(text, eachField, scrip);
                        }
                    }
                }
            }
            scripts.Add(scrip);
        }
    }
    /// <summary>
    /// Each Root/DROP row becomes one DropSet: its index is parsed by XmlUtil.IntParser and each
    /// list child becomes a DropScript.
    /// </summary>
    public void LoadDrop(List<DropSet> scripts, string s)
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        XmlSerialize serialize = new XmlSerialize();
        FieldInfo[] field = typeof(DropScript).GetFields();
        TextAsset table = (TextAsset)Resources.Load("Xml/" + s);
        doc.LoadXml(table.text);

        XmlNodeList rows = doc.SelectNodes("Root/DROP");

        foreach (XmlNode node in rows)
        {
            DropSet set = new DropSet();
            set.index = XmlUtil.IntParser(node.SelectSingleNode("index").InnerText);
            XmlNodeList lists = node.SelectNodes("list");
            foreach (XmlNode node2 in lists)
            {
                DropScript scrip = new DropScript();
                // DropScript has no list fields, so every field goes through the plain element
                // lookup.
                foreach (FieldInfo f in field)
                {
                    XmlNode node3 = node2.SelectSingleNode(f.Name);
                    // Missing element: probability and value fall back to 0, and type and rating
                    // to their enum defaults.
                    if (node3 == null)
                    {
                        object value = f.GetValue(scrip);
                        serialize.SetField(value.ToString(), f, scrip);
                    }
                    else
                    {
                        string text = node3.InnerText;
                        serialize.SetField(text, f, scrip);
                    }
                }
                set.list.Add(scrip);
            }
            scripts.Add(set);
        }
    }

    /// <summary>
    /// Reads Root/STAGE rows with no info level: scalar fields come from the row's own children and
    /// spawn entries from its list children.
    /// </summary>
    public void LoadStage(List<StageScript> scripts, string scriptStr)
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        XmlSerialize serialize = new XmlSerialize();
        FieldInfo[] field = typeof(StageScript).GetFields();
        FieldInfo[] spawnInfo = typeof(SpawnScript).GetFields();
        TextAsset table = (TextAsset)Resources.Load("Xml/" + scriptStr);
        doc.LoadXml(table.text);

        XmlNodeList rows = doc.SelectNodes("Root/STAGE");

        foreach (XmlNode node in rows)
        {
            StageScript scrip = new StageScript();
            foreach (FieldInfo f in field)
            {
                // Any field whose type is a generic List matches here by the bare name List`1, and
                // each match reads all list children into scrip.list.
                if (f.FieldType.Name == "List`1")
                {
                    XmlNodeList spawns = node.SelectNodes("list");
                    foreach (XmlNode node3 in spawns)
                    {
                        // A new SpawnScript has count 1, which turns into "1" and parses back to 1
                        // when the entry has no count element.
                        SpawnScript script = new SpawnScript();
                        foreach (FieldInfo spawnEachField in spawnInfo)
                        {
                            XmlNode node4 = node3.SelectSingleNode(spawnEachField.Name);
                            if (node4 == null)
                            {
                                object value = spawnEachField.GetValue(script);
                                serialize.SetField(value.ToString(), spawnEachField, script);
                            }
                            else
                            {
                                string text = node4.InnerText;
                                serialize.SetField(text, spawnEachField, script);
                            }
                        }
                        scrip.list.Add(script);
                    }
                }
                else
                {
                    // Scalar fields are looked up directly under the STAGE row.
                    XmlNode node3 = node.SelectSingleNode(f.Name);
                    if (node3 == null)
                    {
                        object value = f.GetValue(scrip);
                        serialize.SetField(value.ToString(), f, scrip);
                    }
                    else
                    {
                        string text = node3.InnerText;
                        serialize.SetField(text, f, scrip);
                    }
                }
            }
            scripts.Add(scrip);
        }
    }

    /// <summary>
    /// Runs XmlSerialize.XmlLoad on a fresh instance, so unlike the Load methods it clears scripts
    /// first and pairs elements with fields by position.
    /// </summary>
    private void XmlLoad<T>(List<T> scripts, string scriptName, string addfolder = "") where T : new()
    {
        XmlSerialize xml = new XmlSerialize();
        xml.XmlLoad(scripts, scriptName, addfolder);
    }
}
