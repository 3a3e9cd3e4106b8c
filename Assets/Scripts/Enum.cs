/// <summary>
/// 보석
/// </summary>
/*
 * 추가 스텟
 * 
 */
public enum AbilityType
{
    /// <summary>
    /// Members number from 0 in this order, so inserting or moving one shifts the value of every
    /// later member.
    /// </summary>
    ATT, DEF, CRI, CRI_LUCK, PENETRATE, GOLD, ACCURACY, HP_DECREASE,
    ATT_PER, DEF_PER, RELOAD, ATT_SPEED, HP, MP,
    MP_REGEN, HP_PER, AVOID, DOUBLE
}

/// <summary>
/// 광고시 버프 타입
/// </summary>
public enum AdBuffType
{
    GOLD, ATT
}

public enum ArrowIDType
{
	DEFAULT
}

/// <summary>
/// Value type: assigning or passing it copies index, so edits to a copy leave the source unchanged.
/// </summary>
public struct ArrowProjInfo
{
    public int index;
}

public enum BGMtype {
	ingame,
	victory,
	battle,
	dummy,
}

/// <summary>
/// 버프 타겟
/// </summary>
public enum BuffTarget
{
	ME, ENEMY, MYTEAM, ENEMYTEAM
}

/// <summary>
/// 버프 타입
/// </summary>
public enum BuffType
{
	ADD_ATT,
	ADD_ATT_PER,
	ADD_DEF_PER,
	ADD_ACCURACY,
	CRITICAL,
	SPEED,
	HEAL,
	STUN,
	DOT,
	SHIELD,
	CRI_CHANCE,
	HEAL_DOT,
	PENETRATE,
	AVOID,
	HP_DECREASE,
	HP_REGEN,
}

/// <summary>
/// 상/하단 버튼 구분 위해 필요한 enum
/// </summary>
public enum ButtonActiveType
{
	ON,
	OFF
}


/// <summary>
/// 아이템 머지시 버튼 타입
/// </summary>
public enum ButtonTypes {
	/// <summary>
	/// Explicit values keep NotDefined at 0, so default(ButtonTypes) is NotDefined.
	/// </summary>
	NotDefined = 0,
	Previous = 1,
	Next = 2
}

/// <summary>
/// 캐릭터의 상태
/// </summary>
public enum CharState
{
	IDLE,
	MOVE,
	ATTACK,
	CASTING,
	SKILL,
	DAMAGE,
	STUN,
	DEAD
}

/// <summary>
/// 캐릭터 타입
/// </summary>
public enum CharType
{
    PLAYER,NPC, BOSS
}

/// <summary>
/// 게임 클리어 보상 타입
/// </summary>
public enum ClearRewardType
{
    GOLD, DIA
}

public enum ColliderType
{
	BOX, SPHERE
}

public enum CommonValues
{
	STONE_ADD_COUNT_RESET = 10
}

public enum ConstractCommonValues
{
	INIT_ARROW = 2
}

/// <summary>
/// 쿨제어 1번째 방식을 원하는 타입
/// </summary>
public enum CoolUIType
{
	POTION,AD,SKILL
}

/// <summary>
/// Compile-time constants: each value is inlined into the code that uses it at build time.
/// </summary>
public static class Define
{
	/// <summary>
	/// Sentinel below every zero-based index.
	/// </summary>
	public const int INVALIID_INDEX = -1;

	public const string MY_COUPON = "ARROW2";
	public const string MASTER_COUPON = "MASTER12121";
	public const int AD_TIME = 15;
	public const int AD_BUFF_TIME = 20;
    public const int MAX_ARROW_LV = 100;
    public const int MAX_SKILL_LV = 10;
    public const int MAX_INVEN = 20;
    public const int MAX_ITEM_LV = 10;
	public const int MAX_SKIN_LV = 5;
    public const int MAX_SKILL_LOCK_LV = 3;
    public const int MAX_DEFENSE_TIME = 30;
    public const int MAX_BATTLE_ENTER = 5;
    public const int STAGE_SELECT_TERM = 5;
    public const int STAGE_BOSS_TERM = 30;
    public const int STAGE_DEFENSE_TERM = 30;
    public const int SC_PERCENTAGE = 5;
    public const int NEXT_STAGE_TERM = 5;
    public const float REGEN_MP = 9f;
	public const int UPDATE_DB_TIME = 30;
	public const int ADD_BATTLE_ENTER_TIME = 10;
}

public enum DialogType
{
    Alert, Confirm, Ranking
}

public enum DropItemType
{
	ITEM
}

static class EffDefine
{
    /// <summary>
    /// The numbers skip 5, 9, 10, 12 and 14 to 17, and no constant here uses them.
    /// </summary>
    public const int ATT_TEXT = 0;
    public const int HIT = 1;
    public const int STUN = 2;
    public const int CONFETTI_BLAST = 3;
    public const int GOLD_REWARD = 4;
    public const int BTN_CLICKED = 6;
    public const int DIE = 7;
    public const int DROP_GOLD = 8;
    public const int MP_REGEN = 11;
    public const int ITEM_GET = 13;    
    public const int ITEM_UP = 18;
    public const int FAILED = 19;
}

public enum EffectType
{
	BASIC,
	DYNAMIC_EMITTER
}

public enum FadeAwakeProgress
{
    NONE, FADE_OUT, FADE_IN
}

/// <summary>
/// Play Games achievement and leaderboard id strings, referenced by constant name.
/// </summary>
public static class GPGSIds 
{
	public const string achievement__ = "YOUR_ACHIEVEMENT_ID_01";
	public const string achievement_hard__ = "YOUR_ACHIEVEMENT_ID_02";
	public const string leaderboard_hard__ = "YOUR_LEADERBOARD_ID_01";

	public const string achievement_easy__ = "YOUR_ACHIEVEMENT_ID_03";
	public const string leaderboard_easy__ = "YOUR_LEADERBOARD_ID_02";

	public const string leaderboard_legend__ = "YOUR_LEADERBOARD_ID_03";

	public const string achievement____ = "YOUR_ACHIEVEMENT_ID_04";
	public const string leaderboard___ = "YOUR_LEADERBOARD_ID_04";
	public const string leaderboard____ = "YOUR_LEADERBOARD_ID_05";

	public const string achievement__1_ = "YOUR_ACHIEVEMENT_ID_05";
	public const string achievement_legend__ = "YOUR_ACHIEVEMENT_ID_06";

	public const string leaderboard__ = "YOUR_LEADERBOARD_ID_06";
	public const string achievement__10_ = "YOUR_ACHIEVEMENT_ID_07";
	public const string achievement___ = "YOUR_ACHIEVEMENT_ID_08";
	public const string leaderboard_normal__ = "YOUR_LEADERBOARD_ID_07";

	public const string achievement_normal__ = "YOUR_ACHIEVEMENT_ID_09";
}

public enum GameModeType
{
	NORMAL,BOSS,DEFENSE,BATTLE
}

public enum IngameSkillType
{
	DOUBLE,STRIKE,ADD_ATT,AREA_ARROW
}

public enum ItemID
{
	SKIN_DEFAULT
}

public enum ItemParts
{
	WEAPON,HELMET,ARMOR,SHOES,RING,NECK,ARROW
}

// Json 포멧으로 변환하기 위한 인터페이스
public interface JsonData
{
    /// <summary>
    /// Fills this instance from an already parsed JSON object.
    /// </summary>
    void valueOf(Boomlagoon.JSON.JSONObject json);
}

public enum LanguageType
{
	KOREAN,ENGLISH,JAPANESE
}

/// <summary>
/// 알림 타입
/// </summary>
public enum NotifyType
{
	QUEST
}

public enum NPCID
{
	TALON
}

public enum ProjType
{
    RANGE,
    INSTALL,
    DEST,
    CHAIN,
    LIGHTNING_STRAIGHT,
    MULTI_SHOT,STAGE_AREA
}

public enum QuestType
{
	NPC_KILL1,NPC_KILL2,NPC_KILL3,BOSS_KILL,USE_SKILL,CRITICAL,STAGE_CLEAR,MAKING
}

public enum RatingType
{
    NORMAL, MAGIC, RARE, UNIQUE, LEGEND
}

/// <summary>
/// 유물 타입
/// </summary>
public enum RelicsType
{
    /// <summary>
    /// HP 확률로 감소
    /// </summary>
    HP_DECREASE = 6
}

public enum RewardType
{
	GOLD, RUBY, EMERALD,DIA
}

/// <summary>
/// 현재 씬이 어떠한건지 구분 가능하게 만들어주는 enum타입
/// </summary>
public enum SceneType {
	INTRO, MAIN, LOADING, INGAME
}

public enum SideXY {
	LEFE,TOP,RIGHT,BOTTOM
}

/// <summary>
/// 스킬 발동시킨 전후의 타게팅 
/// </summary>
public enum SkilUseType
{
	DIRECT, AREA_SELECT
}

public static class SkillParts
{
	public const int BASE = 0;
	public const int BOSS = 2;
}

public enum SkillProgressType
{
	AWAKE, TIMER, CHECKHP
}

public enum SkillType
{
    ATT, SUPPORT, BUFF
}

public enum SpFlag
{
	/// <summary>
	/// Each value is a separate bit, so flags can be OR-ed together; None sets no bit.
	/// </summary>
	None                   = 0,
	JustCreated            = 1, ///< Set automatically at creation time. The MonoBehaviour will be in an unstable state until Awake() (which is between the startup frame and the next frame's Update() ).
	MarkedForDestruction   = 2, ///< Set when the object is marked for destruction.  The object is unstable, but not physically destroyed until the end of the current frame.
}

public enum SpPadStyle
{
	/// <summary>
	/// Explicit values keep Transparent at 0, the default of the type.
	/// </summary>
	Transparent = 0,
	Clamp       = 1, // Clamps to edge
	Repeat      = 2, // Texture is repeated
}


/// <summary>
/// 특수 능력 타입
/// </summary>
public enum SpecificCapabilityType
{
	/// <summary>
	/// 적 스턴
	/// </summary>
	STUN,

	/// <summary>
	/// 약점 타격
	/// </summary>
	ATT_PER,

	/// <summary>
	/// 크리티컬 분당 횟수
	/// </summary>
	EXPLOSION,

	/// <summary>
	/// 적에게 일정량의 데미지
	/// </summary>
	HP_DECREASE,

	/// <summary>
	/// 상대에게 받는 데미지 감소률
	/// </summary>
	ADD_DEF_PER
}

public enum SpecificCapabilityValueType
{
	TIME,VALUE
}

public enum SpritesType
{
	REWARD,ITEM,QUEST,RELICS,ARROW,SKILL,NPC,RATING,BUFF,STAT,UPGRADE, DEFENSE,RANKING
}

/// <summary>
/// Axis-aligned bounds; a default instance has all four fields at 0.
/// </summary>
public struct StageProjArea
{
	public float minX;
	public float minY;
	public float maxX;
	public float maxY;
}

public enum StatType
{
	STR,DEX,CON,LUCK
}

public enum TimerType
{
	HMS
}

public enum TuToSaveType
{
	QUIT,
	DISABLE
}

public enum UpgradeType
{
	/// <summary>
	/// 인벤토리
	/// </summary>
	INVEN_COUNT,

	MAKE_COUNT,

	MAKE_TIME,

	/// <summary>
	/// 자동 생산
	/// </summary>
	AUTO_MAKE,

	/// <summary>
	/// 자동 합성
	/// </summary>
	AUTO_MERGE,

	MAKING_ARROW_STEP2,
	MAKING_ARROW_STEP3,
	MAKING_ARROW_STEP4
}
