/*
 * Formats large numbers as short text with a letter suffix, and declares plain data classes for
 * game table rows plus three marker attributes. The three ToCalcValue extensions share one method.
 * They divide by 1000 until the leading group is below 1000, turn the number of divisions into a
 * letter, and add the single digit just below the leading group as a decimal. The data classes
 * have only public fields and constructor defaults. The XML loaders in ScriptLoader fill them by
 * reflection, matching element names to field names, so renaming a field changes which element
 * fills it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Numerics;
using Vector3 = UnityEngine.Vector3;

public static class ExtensionMethod
{
    /// <summary>
    /// value의 숫자가 1000이상일때 앞자리 숫자의 나머지를 출력
    /// ex) 1000 = 1A , 1500 = 1.5A
    /// 26자리가 넘어가면 알파벳으로 넘어가지않으므로 숫자만 출력함
    /// </summary>
    public static string ToCalcValueBigInteger(this BigInteger value)
    {
        // The result is the leading group's digits, an optional '.d' and a letter; aph counts how
        // many times 1000 divides value, and -1 means the value is below 1000 and gets no suffix.
        string valueToString = string.Empty;
        BigInteger temp = value;
        int aph = -1;

        // Stops when temp drops below 1000 or after 26 divisions. At that cap aph is 25, the
        // letter is Z, and temp keeps all remaining digits, so values of 1000^27 and above print a
        // long integer followed by Z.
        while (true)
        {
            if (temp / 1000 == 0)
            {
                break;
            }
            else
            {
                temp = temp / 1000;
                aph += 1;

                if (aph >= 25) // 26자리가 넘어가면 알파벳으로 넘어가지 않음
                {
                    break;
                }
            }
        }

        // For positive input from 1000 up to the cap, temp now holds the leading group, 1 to 999;
        // below 1000 it is value itself.
        valueToString = temp.ToString();

        if (aph >= 0) // 알파벳
        {
            // The digit walk runs on the original value because temp has already been divided
            // down.
            BigInteger bigValue = value;

            // Takes (aph + 1) * 3 digits from the right; the last digit taken is the one just
            // below the leading group. Trace for 1500: aph 0, length 3, digits 0, 0, 5, so number
            // is 5 and the text becomes 1.5A. For 12345 the digits are 5, 4, 3, giving 12.3A.
            BigInteger length = (aph + 1) * 3;
            var number = BigInteger.Zero;

            for (; length > 0; length--)
            {
                number = bigValue % 10;
                bigValue /= 10;
            }

            // Only one digit is shown and it is not rounded; a zero digit adds no decimal, so 1000
            // gives 1A and 1,050,000 gives 1B.
            if (number > 0)
            {
                valueToString = valueToString + "." + number;
            }

            // aph 0 maps to code 65, 'A', aph 1 to 'B' and so on up to 'Z' at the cap of 25;
            // 2,500,000 therefore gives 2.5B.
            var codeNumber = 65 + aph;
            var appendString = Convert.ToChar(codeNumber);
            valueToString += appendString;
        }

        return valueToString;
    }

    /// <summary>
    /// value의 숫자가 1000이상일때 앞자리 숫자의 나머지를 출력
    /// ex) 1000 = 1A , 1500 = 1.5A
    /// 26자리가 넘어가면 알파벳으로 넘어가지않으므로 숫자만 출력함
    /// </summary>
    public static string ToCalcValueFloat(this float value)
    {
        string valueToString = string.Empty;
        // Convert.ToInt32 rounds to the nearest integer, sending halves to the even one, and
        // throws OverflowException outside the int range, so this version never gets past the C
        // suffix. The grouping uses the rounded value, while the decimal digit comes from the
        // unrounded float below.
        int temp = Convert.ToInt32(value);
        int aph = -1;

        while (true)
        {
            if (temp / 1000 == 0)
            {
                break;
            }
            else
            {
                temp = temp / 1000;
                aph += 1;

                if (aph >= 25) // 26자리가 넘어가면 알파벳으로 넘어가지 않음
                {
                    break;
                }
            }
        }

        valueToString = temp.ToString();

        if (aph >= 0) // 알파벳
        {
            float floatValue = value;

            // Same digit walk as the BigInteger version, but each pass floors the float remainder
            // and divides the float by 10; 1500f yields 0, 0, 5 and so 1.5A.
            float length = (aph + 1) * 3;
            float number = 0;

            for (; length > 0; length--)
            {
                number = (float)Math.Floor(floatValue % 10);
                floatValue /= 10;
            }

            if (number > 0)
            {
                valueToString = valueToString + "." + number;
            }

            var codeNumber = 65 + aph;
            var appendString = Convert.ToChar(codeNumber);
            valueToString += appendString;
        }

        return valueToString;
    }
    /// <summary>
    /// value의 숫자가 1000이상일때 앞자리 숫자의 나머지를 출력
    /// ex) 1000 = 1A , 1500 = 1.5A
    /// 26자리가 넘어가면 알파벳으로 넘어가지않으므로 숫자만 출력함
    /// 숫자는 max 10자리수 까지 표현가능
    /// </summary>
    public static string ToCalcValue(this int value)
    {
        string valueToString = string.Empty;
        // Works within int, so the largest value, 2,147,483,647, divides three times, to temp 2
        // with aph 2.
        int temp = value;
        int aph = -1;

        while (true)
        {
            if (temp / 1000 == 0)
            {
                break;
            }
            else
            {
                temp = temp / 1000;
                aph += 1;

                if (aph >= 25) // 26자리가 넘어가면 알파벳으로 넘어가지 않음
                {
                    break;
                }
            }
        }

        valueToString = temp.ToString();

        if (aph >= 0) // 알파벳
        {
            int intValue = value;

            // Trace for 2,147,483,647: length is 9, and the ninth digit from the right is 1, so
            // the result is 2.1C.
            int length = (aph + 1) * 3;
            int number = 0;

            for (; length > 0; length--)
            {
                number = intValue % 10;
                intValue /= 10;
            }

            if (number > 0)
            {
                valueToString = valueToString + "." + number;
            }

            var codeNumber = 65 + aph;
            var appendString = Convert.ToChar(codeNumber);
            valueToString += appendString;
        }

        return valueToString;
    }
}

/// <summary>
/// Marker attribute with no members; CharScript and ItemScript put it on their
/// List&lt;AbilityScript&gt; fields.
/// </summary>
public class EditorGUIAttributeWindow : System.Attribute
{

}
public class EditorGUIAttributeWindow2 : System.Attribute
{

}
/// <summary>
/// Attribute holding a single public string, str.
/// </summary>
public class EditorGUIAttributeEnumType : System.Attribute
{
    public string str;
}

/// <summary>
/// One character row; LoadCharacter fills each field from the element of the same name and fills
/// abilityList from nested list elements.
/// </summary>
public class CharScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string name;
    public string prefab;
    public int hp;
    public float att;
    public float accuracy;
    public float def;
    public float spd;
    public int skill;
    public int drop;
    public int gold;
    public bool isSkilled;
    public int proj;
    public string loadPrefab;
    public bool isMove;
    [EditorGUIAttributeWindow]
    public List<AbilityScript> abilityList;
    public int summon;
    /// <summary>
    /// When a row has no element for a field, the loaders pass the field's current value back
    /// through SetField, so these numbers act as the defaults. abilityList is created here because
    /// LoadCharacter appends to it without creating it.
    /// </summary>
    public CharScript()
    {
        hp = 1000;
        att = 1f;
        accuracy = 70f;
        def = 1f;
        spd = 0.3f;
        skill = 0;
        drop = -1;
        gold = 5;
        proj = -1;
        abilityList = new List<AbilityScript>();
    }
}
public class SkillSetScript
{
    public int index;
    public string name;
}
public class SkillScript
{ // 스킬 스크립트
    [EditorGUI(enable = false)]
    public int index; // 아이디
    public string name; // 이름
    public string explain;
    public float att; // 스킬 데미지
    public float coolTime; // 스킬 딜레이 0.1 = 10%
    public float castingTime;
    [EditorGUI(name = "UI이미지")]
    public string image; // 스킬 아이콘
    public string rewardImage;
    public int buff; // 버프
    public SkilUseType useType;
    public int projectile;
    [EditorGUI(name = "애니메이션트리거")]
    public string trigger;
    public string castingTrigger;
    public int effect; // 이펙트
    public int castingEffect;
    public SkillProgressType type;
    public float value;
    public bool isOnce;
    public float duration;
    public Vector3 center;
    public float radius;
    public bool directProj;
    public float dist; // 거리
    public int lockLv;
    public int gold;
    public float multi;
    public SkillType skillType;
    public int add;
    public int mp;
    public float addtime;
    public string howto;
    public bool isShake;
    /// <summary>
    /// Strings start empty instead of null, and buff, projectile, effect and castingEffect start at
    /// -1; att starts at 100 and directProj at true.
    /// </summary>
    public SkillScript()
    {
        name = string.Empty; // 이름
        image = string.Empty; // 스킬 아이콘
        trigger = string.Empty;
        castingTrigger = string.Empty;
        explain = string.Empty;

        buff = -1; // 버프
        projectile = -1;
        effect = -1; // 이펙트
        castingEffect = -1;
        

        center = new Vector3(1, 1, 0);
        radius = 1f;

        att = 100f;

        directProj = true;
    }
}
public class BuffScript
{ // 버프 스크립트
    [EditorGUI(enable = false)]
    public int index; // 아이디
    public string name; // 이름
    public string image; // 버프 이미지
    public BuffType type; // 버프 종류
    public float time; // 버프 지속시간
    public float cooltime;
    public BuffTarget target; // 버프효과 대상
    public int effect; // 버프 이펙트
    public float value; // 버프 효과 수치
    public Color color; // 버프 효과 컬러
    public float dist; // 거리
    public int multi;
    public bool isOnce; // 한번판별(Atk를 360%도감소했을때 한번체크)
    public bool isNoTimer;
    public int casterEffect; //벽이펙트

    /// <summary>
    /// dist and casterEffect start at -1, multi at 1 and color at white; every other field keeps
    /// its type default.
    /// </summary>
    public BuffScript()
    {
        effect = -1;

        dist = -1; // 거리
        casterEffect = -1;
        multi = 1;

        color = Color.white; // 버프 효과 컬러
    }

    /// <summary>
    /// Copies every field of source one by one. All fields are value types, enums or strings, so
    /// the copy shares nothing mutable with source. A field added to the class must also be added
    /// here, or copies will hold its default.
    /// </summary>
    public BuffScript(BuffScript source)
    {
        index = source.index; // 아이디
        name = source.name; // 이름
        image = source.image; // 버프 이미지
        type = source.type; // 버프 종류
        time = source.time; // 버프 지속시간
        cooltime = source.cooltime;
        target = source.target; // 버프효과 대상
        effect = source.effect; // 버프 이펙트
        value = source.value; // 버프 효과 수치
        color = source.color; // 버프 효과 컬러
        dist = source.dist; // 거리
        multi = source.multi;
        isOnce = source.isOnce; // 한번판별(Atk를 360%도감소했을때 한번체크)
        isNoTimer = source.isNoTimer;
        casterEffect = source.casterEffect;
    }
}
public class ProjectileScript
{ // 투사체 스크립트
    [EditorGUI(enable = false)]
    public int index;
    public int att;
    public string name; // 투사체 이름
    public string prefab; // 투사체 프리팹
    public ProjType type; // 투사체 무빙방식
    public float spd; // 투사체 속도
    public float range; // 도착 거리
    public float durationTime; // 지속시간
    public int buff; // 부여할 버프
    public int effect; // 투사체 이펙트
    public int collEffect; // 충돌 이펙트
    [EditorGUI(name = "직타")]
    public bool directTarget; // 직타형 여부
    public bool isOwnerRot;
    public bool isGuide;
    public bool isThrough;
    public Vector3 randMin;
    public Vector3 offset;
    public Vector3 rotation;
    public int count;
    public int linkProj;
    public int collLinkProj;
    public float delay;
    public float term;
    public bool isCollStop;
    public bool targetPosition;
    public bool isRandPosition;
    public bool isAngle;
    public bool isScriptPosition;
    public Vector3 scriptPosition;
    /// <summary>
    /// att starts at 100 and range at 5; buff, collEffect, linkProj and collLinkProj start at -1.
    /// </summary>
    public ProjectileScript()
    {
        name = string.Empty;
        prefab = string.Empty;
        buff = -1;
        collEffect = -1;
        linkProj = -1;
        collLinkProj = -1;
        delay = -1;
        att = 100;
        range = 5;
        delay = 0;
    }
}
public class EffectScript
{ // 이펙트 스크립트
    [EditorGUI(enable = false)]
    public int index;
    public string name;
    [EditorGUI(name = "프리팹")]
    public string prefab; // 이펙트 프리팹
    public float life; // 지속시간
    public Vector3 position;
    public bool isAttach; // 부착할것인가
    public bool isOwnerRot;
    public Color color;
    public float size;
    public bool isScriptPosition;
    public EffectScript()
    {
        name = string.Empty;
        prefab = string.Empty;
        color = Color.white;
    }
}
public class SpawnScript
{ // 스폰 스크립트
    public int index; // 몬스터 번호
    public int count; // 몬스터 숫자
    public int min; // 몬스터의 레벨
    public int max; // 몬스터의 레벨
    /// <summary>
    /// count starts at 1; LoadStage keeps that value for a spawn entry that has no count element.
    /// </summary>
    public SpawnScript()
    {
        count = 1;
    }
}
public class NpcMultiScript
{
    [EditorGUI(enable = false)]
    public int index;
    public float hp;
    public float att;
    public float def;
    public float gold;
}
public class QuestScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string name;
    public int value;
    public RewardType type;
    public string questImage;
    public int reward;
}
public class AbilityScript
{
    public AbilityType type;
    public float value;
    public float add;
}
public class DropScript
{
    public DropItemType type;
    public float probability;
    public int value;
    public RatingType rating;
}
/// <summary>
/// Items of one part type; LoadItem sets type from the ITEM row's index element and adds one
/// ItemScript per list element.
/// </summary>
public class ItemSet
{
    public List<ItemScript> list;
    public ItemParts type;

    /// <summary>
    /// Only this class touches the pool: PopId reads from it and CheckId refills it.
    /// </summary>
    private IdPool idpool;

    public ItemSet()
    {
        list = new List<ItemScript>();
        idpool = new IdPool();
    }
    public int PopId()
    {
        return idpool.PopId();
    }
    /// <summary>
    /// Calls Reset and then passes each item's index to the pool, in list order.
    /// </summary>
    public void CheckId()
    {
        idpool.Reset();
        foreach (var item in list)
        {
            idpool.CheckId(item.index);
        }
    }
}
public class ItemScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string name;
    public string image;
    [EditorGUIAttributeWindow]
    public List<AbilityScript> abilityList;
    [EditorGUI(enable = false)]
    public ItemParts parts;

    /// <summary>
    /// abilityList is created here because LoadItem appends to it without creating it.
    /// </summary>
    public ItemScript()
    {
        abilityList = new List<AbilityScript>();
    }
}
public class LevelMultiScript
{
    [EditorGUI(enable = false)]
    public int index;
    public float value;
}
public class ArrowScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string image;
    public string name;
    public string ex;
    public int proj;
    public int gold;
    public float multi;
    public int att;
    public int add;

    public ArrowScript()
    {
        proj = 0;
    }
}
public class GoldExchangeScript
{
    [EditorGUI(enable = false)]
    public int index;
    public RewardType needType; // 소모 재화 타입
    public RewardType changeType; // 얻는 재화 타입
    public int needGold; // 소모 재화가 양
    public int changeGold; // 얻는 재화의 양
}
public class SpecificCapabilityScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string ex;
    public float min;
    public float max;
    public int buff;
    public SpecificCapabilityType type;
    public SpecificCapabilityValueType valueType;
    public string suffix;
    public int proj;
    /// <summary>
    /// buff and proj start at -1; other fields keep their type defaults.
    /// </summary>
    public SpecificCapabilityScript()
    {
        buff = -1;
        proj = -1;
    }
}
public class AdBuffScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string name;
    public string ex;
    public string image;
    public float basicValue;
    public float value;
    public AdBuffType type;
    public float time;
}
public class DiaGiftScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string ex;
    public int dia;
    public string url;

    /// <summary>
    /// url starts empty instead of null.
    /// </summary>
    public DiaGiftScript()
    {
        url = string.Empty;
    }
}
public class UpgradeScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string image;
    public string name;
    public string ex;
    public int max;
    public int gold;
    public float multi;
    public float first;
    public float value;
    public RewardType reward;
}
public class AttendanceCheckScript
{
    [EditorGUI(enable = false)]
    public int index;
    public RewardType type;
    public int gold;
}
public class SkinScript
{
    [EditorGUI(enable = false)]
    public int index;
    public RewardType reward;
    public int gold;
}
public class SummonScript
{
    [EditorGUI(enable = false)]
    public int index;
    public int npcindex;
    public int max;
    public float maxTime;
}

public class LanguageScript
{
    public string korean;
    public string english;
    public string japanese;

    /// <summary>
    /// Each text starts as an empty string, so a loader that falls back to ToString on the current
    /// value gets an empty string instead of a null.
    /// </summary>
    public LanguageScript()
    {
        korean = string.Empty;
        english = string.Empty;
        japanese = string.Empty;
    }
}
/// <summary>
/// No constructor, so all three strings start as null.
/// </summary>
public class LanguageImageScript
{
    public string korean;
    public string english;
    public string japanese;
}
