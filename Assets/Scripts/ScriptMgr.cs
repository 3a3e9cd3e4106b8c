/*
 * Loads and holds the game's data tables. LoadScript fills the plain tables from XML by name, and
 * fills the character, stage, drop, relic, stat and item lists through a ScriptLoader. Skills go
 * into a map keyed by skill set index. The sprite arrays for UI icons are loaded from Resources
 * when the instance is constructed, and the getters look up sprites, effects, buffs, skills and
 * items after loading. The lists are public and refilled in place, so references that callers hold
 * stay valid across a reload.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScriptMgr : Singleton<ScriptMgr> {

	/// <summary>
	/// Shared by the Load* helpers for tables with their own parsing; the plain tables go through
	/// XmlLoad instead.
	/// </summary>
	ScriptLoader loader = new ScriptLoader();

	public List<LanguageScript> LanguageArrowScript = new List<LanguageScript>();
	public List<LanguageScript> LanguageScript = new List<LanguageScript>();

	public List<SummonScript> SummonScript = new List<SummonScript>();
	public List<SkinScript> SkinScript = new List<SkinScript>();
	public List<GoldExchangeScript> GoldExchangeScript = new List<GoldExchangeScript>();
	public List<DiaGiftScript> DiaGiftScript = new List<DiaGiftScript>();
	public List<SpecificCapabilityScript> SpecificCapabilityScript = new List<SpecificCapabilityScript>();
	public List<RelicsScript> RelicsScript = new List<RelicsScript>();
	public List<StatScript> StatScript = new List<StatScript>();
	public List<DropSet> dropScript = new List<DropSet>();
	public List<ItemSet> itemScript = new List<ItemSet>();
	public List<UpgradeScript> UpgradeScript = new List<UpgradeScript>();
	public List<ArrowScript> ArrowScript = new List<ArrowScript>();
	public List<AttendanceCheckScript> AttendanceCheckScript = new List<AttendanceCheckScript>();

	public List<CharScript> battleCharScript = new List<CharScript>();
	public List<CharScript> charScript = new List<CharScript>();
	public List<CharScript> npcScript = new List<CharScript>();
	public List<CharScript> bossScript = new List<CharScript>();
	public List<CharScript> SummonCharScript = new List<CharScript>();
	public List<CharScript> defenseNpcScript = new List<CharScript>();
	public List<QuestScript> questScript = new List<QuestScript>();

	public List<StageScript> defenseStageScript = new List<StageScript>();
	public List<StageScript> bossStageScript = new List<StageScript>();
	public List<StageScript> stageScript = new List<StageScript>();

	public List<NpcMultiScript> npcMultiScript = new List<NpcMultiScript>();

	public List<AdBuffScript> adbuffScript = new List<AdBuffScript>();
	public List<BuffScript> buffScript = new List<BuffScript>();
	public List<ProjectileScript> projectileScript = new List<ProjectileScript>();
	public List<EffectScript> effectScript = new List<EffectScript>();
	/// <summary>
	/// Private; only LoadSkill uses it, to find which skill files to read.
	/// </summary>
	List<SkillSetScript> skillSet = new List<SkillSetScript>();

	/// <summary>
	/// Keyed by SkillSetScript.index; each value holds every SkillScript row from that set's file.
	/// </summary>
	public Dictionary<int, List<SkillScript>> skillMap = new Dictionary<int, List<SkillScript>>();

	/// <summary>
	/// These are field initializers, so the Resources.LoadAll calls run when the ScriptMgr instance
	/// is constructed, before LoadScript.
	/// </summary>
	public Sprite[] rewardSprites = Resources.LoadAll<Sprite>("UI/Reward");
	public Sprite[] itemSprites = Resources.LoadAll<Sprite>("UI/Item");
	public Sprite[] questSprites = Resources.LoadAll<Sprite>("UI/Quest");
	public Sprite[] relicsSprites = Resources.LoadAll<Sprite>("UI/Relics");
	public Sprite[] arrowSprites = Resources.LoadAll<Sprite>("UI/Arrow");
	public Sprite[] skillSprites = Resources.LoadAll<Sprite>("UI/Skill");
	public Sprite[] npcSprites = Resources.LoadAll<Sprite>("UI/Npc");
	public Sprite[] ratingSprites = Resources.LoadAll<Sprite>("UI/Rating");
	public Sprite[] buffSprites = Resources.LoadAll<Sprite>("UI/Buff");
	public Sprite[] statSprites = Resources.LoadAll<Sprite>("UI/Stat");
	public Sprite[] upgradeSprites = Resources.LoadAll<Sprite>("UI/Upgrade");
	public Sprite[] defenseSprites = Resources.LoadAll<Sprite>("UI/Defense");
	public Sprite[] rankingSprites = Resources.LoadAll<Sprite>("UI/Ranking");

	/// <summary>
	/// Looks up a sprite by exact name in the array for the given type. Array.Find returns the
	/// first match, or null when there is none. Any type without its own case, including the
	/// default ITEM, searches itemSprites.
	/// </summary>
	public Sprite GetSprite(string s, SpritesType type = SpritesType.ITEM) {

		switch (type) {
			case SpritesType.REWARD: return System.Array.Find(rewardSprites, (Sprite sp) => { return sp.name == s; });
			case SpritesType.QUEST: return System.Array.Find(questSprites, (Sprite sp) => { return sp.name == s; });
			case SpritesType.RELICS: return System.Array.Find(relicsSprites, (Sprite sp) => { return sp.name == s; });
			case SpritesType.ARROW: return System.Array.Find(arrowSprites, (Sprite sp) => { return sp.name == s; });
			case SpritesType.SKILL: return System.Array.Find(skillSprites, (Sprite sp) => { return sp.name == s; });
			case SpritesType.NPC: return System.Array.Find(npcSprites, (Sprite sp) => { return sp.name == s; });
			case SpritesType.RATING: return System.Array.Find(ratingSprites, (Sprite sp) => { return sp.name == s; });
			case SpritesType.BUFF: return System.Array.Find(buffSprites, (Sprite sp) => { return sp.name == s; });
			case SpritesType.STAT: return System.Array.Find(statSprites, (Sprite sp) => { return sp.name == s; });
			case SpritesType.UPGRADE: return System.Array.Find(upgradeSprites, (Sprite sp) => { return sp.name == s; });
			case SpritesType.DEFENSE: return System.Array.Find(defenseSprites, (Sprite sp) => { return sp.name == s; });
			case SpritesType.RANKING: return System.Array.Find(rankingSprites, (Sprite sp) => { return sp.name == s; });

			default: return System.Array.Find(itemSprites, (Sprite sp) => { return sp.name == s; });
		}
	}

	/// <summary>
	/// Every list is cleared before it is loaded, so calling this again starts from empty lists.
	/// </summary>
	public void LoadScript() {

		Load<LanguageScript>(LanguageArrowScript, "LanguageArrowScript");
		Load<LanguageScript>(LanguageScript, "LanguageScript");
		Load<SummonScript>(SummonScript, "SummonScript");
		Load<SkinScript>(SkinScript, "SkinScript");
		Load<GoldExchangeScript>(GoldExchangeScript, "GoldExchangeScript");
		Load<DiaGiftScript>(DiaGiftScript, "DiaGiftScript");
		Load<SpecificCapabilityScript>(SpecificCapabilityScript, "SpecificCapabilityScript");
		// This XML result does not remain: LoadStat below clears StatScript and refills it through
		// the loader.
		Load<StatScript>(StatScript, "StatScript");
		Load<ArrowScript>(ArrowScript, "ArrowScript");
		Load<AttendanceCheckScript>(AttendanceCheckScript, "AttendanceCheckScript");
		Load<UpgradeScript>(UpgradeScript, "UpgradeScript");

		Load<QuestScript>(questScript, "questScript");
		Load<NpcMultiScript>(npcMultiScript, "npcMultiScript");

		Load<AdBuffScript>(adbuffScript, "adbuffScript");
		Load<BuffScript>(buffScript, "buffScript");
		Load<ProjectileScript>(projectileScript, "ProjectileScript");

		Load<EffectScript>(effectScript, "EffectScript");

		LoadChar();
		LoadSkill();
		LoadDrop();
		LoadStage();
		LoadRelics();
		LoadStat();
		LoadItem();
	}

	void LoadChar() {

		battleCharScript.Clear();
		loader.LoadCharacter(battleCharScript, "battleCharScript");

		charScript.Clear();
		loader.LoadCharacter(charScript, "charScript");

		npcScript.Clear();
		loader.LoadCharacter(npcScript, "npcScript");

		bossScript.Clear();
		loader.LoadCharacter(bossScript, "bossScript");

		SummonCharScript.Clear();
		loader.LoadCharacter(SummonCharScript, "SummonCharScript");

		defenseNpcScript.Clear();
		loader.LoadCharacter(defenseNpcScript, "defenseNpcScript");
	}

	void LoadStat() {
		StatScript.Clear();
		loader.LoadStat(StatScript);
	}

	void LoadRelics()
	{
		RelicsScript.Clear();
		loader.LoadRelics(RelicsScript);
	}

	void LoadItem()
	{
		itemScript.Clear();
		loader.LoadItem(itemScript);
	}

	void LoadDrop() {
		dropScript.Clear();
		loader.LoadDrop(dropScript, "dropScript");
	}

	void LoadStage() {
		stageScript.Clear();
		loader.LoadStage(stageScript, "stageScript");

		bossStageScript.Clear();
		loader.LoadStage(bossStageScript, "bossStageScript");

		defenseStageScript.Clear();
		loader.LoadStage(defenseStageScript, "defenseStageScript");
	}

	/// <summary>
	/// Clears before XmlLoad, so the list holds only rows from this load even if it was filled
	/// before.
	/// </summary>
	void Load<T>(List<T> script, string scriptName) where T : new() {

		script.Clear();
		XmlLoad<T>(script, scriptName);
	}

	/// <summary>
	/// skillSet and skillMap are cleared together, so a reload cannot hit duplicate keys left from
	/// the previous run.
	/// </summary>
	void LoadSkill() {

		skillSet.Clear();
		skillMap.Clear();

		XmlLoad<SkillSetScript>(skillSet, "skillset");

		for (int i = 0; i < skillSet.Count; ++i) {
			SkillSetScript set = skillSet[i];
			List<SkillScript> script = new List<SkillScript>();
			// Each set's name is the file to read inside XmlString.SkillXMLfolder.
			XmlLoad<SkillScript>(script, set.name, XmlString.SkillXMLfolder);
			// Dictionary.Add throws ArgumentException if two sets share an index.
			skillMap.Add(set.index, script);
		}
	}

	/// <summary>
	/// Exists scans for the index; if it is absent, this logs an error and returns a fresh default
	/// EffectScript rather than null. Otherwise Find returns the first row with that index.
	/// </summary>
	public EffectScript GetEffect(int index) {

		if (!effectScript.Exists((EffectScript script) => { return script.index == index; })) {
			Debug.LogError("[GetEffect] Find Not script index : " + index);
			return new EffectScript();
		}
		return effectScript.Find((EffectScript script) => { return script.index == index; });

	}

	/// <summary>
	/// Same pattern as GetEffect: a missing index logs an error and returns a new default
	/// BuffScript.
	/// </summary>
	public BuffScript GetBuff(int index) {

		if (!buffScript.Exists((BuffScript script) => { return script.index == index; })) {
			Debug.LogError("[GetBuff] Find Not script index : " + index);
			return new BuffScript();
		}
		return buffScript.Find((BuffScript script) => { return script.index == index; });

	}

	public List<SkillScript> GetSkillScript(int index) {

		List<SkillScript> script = new List<SkillScript>();

		// On a miss TryGetValue sets script to null, so after the log the caller gets null, not
		// the empty list created above.
		if (!skillMap.TryGetValue(index, out script)) {
			Debug.LogError("[GetSkillScript] Find Not script index : " + index);
		}

		return script;
	}

	/// <summary>
	/// itemScript is indexed by the enum's integer value, so its order must match ItemParts; a
	/// value past the end throws ArgumentOutOfRangeException.
	/// </summary>
	public ItemSet GetItem(ItemParts parts)
	{
		return itemScript[(int)parts];
	}

	public ItemScript GetItemScript(ItemParts parts, int index) {

		ItemSet set = GetItem(parts);

		// index is a position in the set's list, not a looked-up field; for example, index 2
		// returns the third entry.
		return set.list[index];
	}

	/// <summary>
	/// A new XmlSerialize is created per call; addfolder stays empty unless a subfolder is given,
	/// as LoadSkill does.
	/// </summary>
	public void XmlLoad<T>(List<T> scripts, string scriptName, string addfolder = "") where T : new() {
		XmlSerialize serializer = new XmlSerialize();
		serializer.XmlLoad<T>(scripts, scriptName, addfolder);
	}

}
