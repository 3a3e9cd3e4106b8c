/*
 * Collects static helpers for upgrade costs and labels, currency spending and rewards, rating
 * colours, rotations toward points, random draws, colour alpha and UI pointer checks. The currency
 * helpers read and change balances on the GameOption singleton, and the sprites come from the
 * ScriptMgr singleton.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System.Numerics;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using Quaternion = UnityEngine.Quaternion;


public static class Util
{
    /// <summary>
    /// The cost is the part's base price doubled lv times: ARMOR at lv 3 costs 150 × 2³ = 1200, and
    /// a part not listed costs 0 at any level. BigInteger holds results beyond the long range, such
    /// as WEAPON at lv 60, which is 100 × 2⁶⁰.
    /// </summary>
    public static BigInteger GetItemUpgradeGold(ItemParts parts, int lv)
    {
        BigInteger gold = 0;
        float uValue = 1;
        switch (parts)
        {
            case ItemParts.WEAPON:
                gold = 100;
                break;
            case ItemParts.HELMET:
                gold = 100;
                break;
            case ItemParts.ARMOR:
                gold = 150;
                break;
            case ItemParts.SHOES:
                gold = 50;
                break;
            case ItemParts.RING:
                gold = 250;
                break;
            case ItemParts.NECK:
                gold = 250;
                break;
        }
        for (int i = 0; i < lv; i++)
        {
            gold *= 2;
        }
        return gold;
    }
    public static string GetItemUpgradeTitle(ItemParts parts)
    {
        // Parts not listed fall back to the same Korean title as WEAPON.
        string title = "공격력 강화";
        switch (parts)
        {
            case ItemParts.WEAPON:
                title = "공격력 강화";
                break;
            case ItemParts.HELMET:
                title = "체력 강화";
                break;
            case ItemParts.ARMOR:
                title = "방어력 강화";
                break;
            case ItemParts.SHOES:
                title = "골드 획득 강화";
                break;
            case ItemParts.NECK:
                title = "공격력 %강화";
                break;
            case ItemParts.RING:
                title = "치명타 추가 강화";
                break;
        }
        return title;
    }
    public static Sprite GetRewardImage(RewardType type)
    {
        // The coin sprite is the default for GOLD and for any type not listed below.
        var img = Singleton<ScriptMgr>.Instance.GetSprite("coin", SpritesType.REWARD);
        switch(type)
        {
            case RewardType.RUBY:
                img = Singleton<ScriptMgr>.Instance.GetSprite("gem", SpritesType.REWARD);
                break;
            case RewardType.EMERALD:
                img = Singleton<ScriptMgr>.Instance.GetSprite("warp_stone", SpritesType.REWARD);
                break;
            case RewardType.DIA:
                img = Singleton<ScriptMgr>.Instance.GetSprite("diamond", SpritesType.REWARD);
                break;
        }
        return img;
    }

    /// <summary>
    /// Checks the balance for the given currency before touching it, so a false result leaves every
    /// balance unchanged. With 30 ruby, a cost of 50 returns false, while a cost of 20 subtracts 20
    /// and returns true. Types outside the four listed pass without any charge.
    /// </summary>
    public static bool UseGoldRewardType(int gold, RewardType type)
    {
        switch(type)
        {
            case RewardType.GOLD:
                if(SingletonMonoBehaviour<GameOption>.Instance.gold < gold)
                {
                    return false;
                }
                break;
            case RewardType.RUBY:
                if (SingletonMonoBehaviour<GameOption>.Instance.ruby < gold)
                {
                    return false;
                }
                break;
            case RewardType.EMERALD:
                if (SingletonMonoBehaviour<GameOption>.Instance.emerald < gold)
                {
                    return false;
                }
                break;
            case RewardType.DIA:
                if (SingletonMonoBehaviour<GameOption>.Instance.dia < gold)
                {
                    return false;
                }
                break;
        }
        switch (type)
        {
            case RewardType.GOLD:
                SingletonMonoBehaviour<GameOption>.Instance.AddGold(-gold);
                break;
            case RewardType.RUBY:
                SingletonMonoBehaviour<GameOption>.Instance.AddRuby(-gold);
                break;
            case RewardType.EMERALD:
                SingletonMonoBehaviour<GameOption>.Instance.AddEmerald(-gold);
                break;
            case RewardType.DIA:
                SingletonMonoBehaviour<GameOption>.Instance.AddDia(-gold);
                break;
        }
        return true;
    }
    /// <summary>
    /// Adds the amount to the matching GameOption balance; other types change nothing.
    /// </summary>
    public static void GetReward(int gold, RewardType type)
    {
        switch (type)
        {
            case RewardType.GOLD:
                SingletonMonoBehaviour<GameOption>.Instance.AddGold(gold);
                break;
            case RewardType.RUBY:
                SingletonMonoBehaviour<GameOption>.Instance.AddRuby(gold);
                break;
            case RewardType.EMERALD:
                SingletonMonoBehaviour<GameOption>.Instance.AddEmerald(gold);
                break;
            case RewardType.DIA:
                SingletonMonoBehaviour<GameOption>.Instance.AddDia(gold);
                break;
        }
    }
    public static Color GetRatingColor(RatingType rating)
    {
        // White is returned for any rating not listed.
        var color = Color.white;
        switch(rating)
        {
            case RatingType.MAGIC:
                color = Color.cyan;
                break;
            case RatingType.RARE:
                color = Color.green;
                break;
            case RatingType.UNIQUE:
                color = Color.magenta;
                break;
            case RatingType.LEGEND:
                color = Color.red;
                break;
        }
        return color;
    }
    /// <summary>
    /// Gives a Z rotation equal to the angle of p1 minus p2 in the XY plane, plus 90 and addRotate
    /// degrees. When p1 is directly above p2 the angle is 90, so the result is 180 degrees about Z.
    /// </summary>
    public static Quaternion GetQuaternionToDest(Vector3 p1, Vector3 p2, float addRotate = 0)
    {
        float dy = p1.y - p2.y;
        float dx = p1.x - p2.x;
        float angle = Mathf.Atan2(dy, dx) * Mathf.Rad2Deg;
        return Quaternion.Euler(0, 0, 90 + addRotate + angle);
    }
    public static string GetUpgradeSuffix(UpgradeType type)
    {
        // Gives the unit text shown after a value; types not listed get an empty string.
        string suffix = string.Empty;
        switch(type)
        {
            case UpgradeType.MAKE_TIME:
            case UpgradeType.AUTO_MAKE:
            case UpgradeType.AUTO_MERGE:
                suffix = "초";
                break;
            case UpgradeType.INVEN_COUNT:
            case UpgradeType.MAKE_COUNT:
                suffix = "개";
                break;
            case UpgradeType.MAKING_ARROW_STEP2:
            case UpgradeType.MAKING_ARROW_STEP3:
            case UpgradeType.MAKING_ARROW_STEP4:
                suffix = "%";
                break;
        }
        return suffix;
    }
    public static string GetAbilityPrefix(AbilityType type)
    {
        // Returns an empty string for every type.
        return string.Empty;
    }
	public static string GetAbilitySuffix(AbilityType type)
	{
		// Percent-style abilities get "%", RELOAD and ATT_SPEED get a Korean unit, and ATT, HP,
		// ACCURACY or any other type gets nothing.
		string suffix = string.Empty;
		switch(type)
        {
            case AbilityType.CRI:
            case AbilityType.CRI_LUCK:
			case AbilityType.PENETRATE:
			case AbilityType.GOLD:
			case AbilityType.HP_DECREASE:
            case AbilityType.ATT_PER:
            case AbilityType.DEF_PER:
            case AbilityType.HP_PER:
            case AbilityType.AVOID:
                case AbilityType.DOUBLE:
                    suffix = "%";
				break;
            case AbilityType.RELOAD:
            case AbilityType.ATT_SPEED:
                suffix = "초";
                break;
		}
		return suffix;
	}
	public static string GetAbilityName(AbilityType type)
	{
		// Gives the Korean display name for each ability; unlisted types give an empty string.
		string name = string.Empty;
		switch(type)
        {
            case AbilityType.DOUBLE:
                name = "더블 확률";
                break;
            case AbilityType.AVOID:
                name = "회피";
				break;
			case AbilityType.HP_PER:
                name = "체력 %증가";
				break;
			case AbilityType.ATT:
                name = "공격력";
				break;
			case AbilityType.CRI:
                name = "치명타";
				break;
			case AbilityType.CRI_LUCK:
                name = "치명타 확률";
				break;	
			case AbilityType.PENETRATE:
                name = "관통";
				break;
			case AbilityType.GOLD:
                name = "추가 골드";
				break;	
			case AbilityType.ACCURACY:
                name = "명중";
				break;
			case AbilityType.HP_DECREASE:
                name = "몬스터 HP 감소";
				break;
			case AbilityType.ATT_PER:
                name = "공격력 증가";
				break;
			case AbilityType.DEF_PER:
                name = "방어력 증가";
				break;
            case AbilityType.RELOAD:
                name = "재장전";
				break;
			case AbilityType.ATT_SPEED:
                name = "공격속도";
				break;
			case AbilityType.HP:
                name = "체력";
				break;
		}
		return name;
	}
    /// <summary>
    /// Makes list.Count swaps, each between two random positions that may be the same one; an empty
    /// list is left as is.
    /// </summary>
    public static void ShuffleList<T>(ref List<T> list)
    {
        int s;
        int s1;
        T temp;
        for (int i = 0; i < list.Count; i++)
        {
            s = UnityEngine.Random.Range(0, list.Count);
            s1 = UnityEngine.Random.Range(0, list.Count);

            temp = list[s];
            list[s] = list[s1];
            list[s1] = temp;
        }
    }
    /// <summary>
    /// Fills n with count distinct ints from [min, max), with max excluded as in Unity's int
    /// Random.Range. A draw that matches an earlier slot decrements i, so that slot is drawn again;
    /// drawing 2, 4, 2 for count 3 from [0, 5) redraws the third. count must not exceed max - min,
    /// or redrawing never ends.
    /// </summary>
    public static void RandomNoOverlap(ref List<int> list, int count, int min, int max)
    {
        int[] n = new int[count];
        for (int i = 0; i < count; i++)
        {
            n[i] = Rand(min, max);
            for (int j = 0; j <= i; j++)
            {
                if (n[i] == n[j] && j != i)
                {
                    i--;
                }
            }
        }

        // Results are appended after any existing items. Setting Capacity below the list's current
        // Count throws, so the list should hold at most count items beforehand.
        list.Capacity = count;
        for (int i = 0; i < count; i++)
        {
            list.Add(n[i]);
        }
    }
    /// <summary>
    /// Gives a yaw about Y from the angle of p1 minus p2 in the XZ plane; p1 at (1,0,1) and p2 at
    /// the origin give 45 degrees.
    /// </summary>
    public static Quaternion GetDotVector(Vector3 p1, Vector3 p2)
    {
        float dy = p1.z - p2.z;
        float dx = p1.x - p2.x;
        float angle = Mathf.Atan2(dy, dx) * Mathf.Rad2Deg;
        return Quaternion.Euler(0, angle, 0);
    }
    /// <summary>
    /// value is a percent chance: 25 succeeds when a draw from 0 to 100 falls below 25, about one
    /// call in four. Zero or a negative value never succeeds.
    /// </summary>
    public static bool Rand(float value)
    {
        if(value <= 0)
        {
            return false;
        }
        float randomResult = UnityEngine.Random.Range(0f, 100f);
        if (randomResult < value)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// In this float overload, Unity includes both min and max.
    /// </summary>
    public static float Rand(float min, float max)
    {
        return UnityEngine.Random.Range(min, max);
    }
    /// <summary>
    /// In this int overload, max is excluded, so Rand(0, 3) yields 0, 1 or 2.
    /// </summary>
    public static int Rand(int min, int max)
    {
        return UnityEngine.Random.Range(min, max);
    }
	public static Color ChangeAlpha(Color color, float alpha)
	{
		// Color is a struct, so the caller's colour keeps its alpha.
		Color newColor = color;
		newColor.a = alpha;
		return newColor;
	}
    /// <summary>
    /// Returns true when the pointer is over UI by any of three tests: the mouse pointer, each
    /// active touch by fingerId, and finally a raycast at the mouse position against all
    /// raycasters. EventSystem.current must exist.
    /// </summary>
    public static bool IsPointerOverGameObject()
    {
        //Check mouse
        if (EventSystem.current.IsPointerOverGameObject())
            return true;

        //Check touches
        if (Input.touchCount > 0)
        {
            Touch[] touches = Input.touches;
            foreach (Touch touch in touches)
            {
                if (EventSystem.current.IsPointerOverGameObject(touch.fingerId))
                    return true;
            }
        }

        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> result = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, result);
        return result.Count > 0;
    }
}
