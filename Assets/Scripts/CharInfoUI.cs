/*
 * Builds a multi-line stat sheet for the player each time the panel is enabled, with one localized
 * "label : value" line per stat and a % suffix on percentage stats.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class CharInfoUI : MonoBehaviour
{
    /// <summary>
    /// The builder is reused across enables, so its length is reset to zero first to stop lines
    /// from piling up.
    /// </summary>
    StringBuilder sbValue = new StringBuilder();
    public Text valueStr;

    private void OnEnable()
    {
        sbValue.Length = 0;

        Player p = SingletonMonoBehaviour<GameMgr>.Instance.GetPlayer();
        // Max HP is shown as stored, without hpPer applied.
        string str = string.Format("{0} : {1}",SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("체력"), p.info.maxHp);
        sbValue.AppendLine(str);

        // Attack and defence are shown with their percentage bonus applied: a base of 50 with
        // attPer 20 gives 50 + 50 × 20 × 0.01 = 60.
        float att = p.info.att + p.info.att * p.info.attPer * 0.01f;
        str = string.Format("{0} : {1}",SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("공격력"), att);
        sbValue.AppendLine(str);

        float def = p.info.def + p.info.def * p.info.defPer * 0.01f;
        str = string.Format("{0} : {1}",SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("방어력"), def);
        sbValue.AppendLine(str);

        str = string.Format("{0} : {1}%",SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("치명타"), p.info.critical);
        sbValue.AppendLine(str);

        str = string.Format("{0} : {1}%",SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("치명타 확률"), p.info.cri_luck);
        sbValue.AppendLine(str);

        // Avoid is formatted to one decimal place with "N1", so 12.345 shows as 12.3, using the
        // current culture's separators.
        str = string.Format("{0} : {1}%",SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("회피"), p.info.avoid.ToString("N1"));
        sbValue.AppendLine(str);

        str = string.Format("{0} : {1}%",SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("체력 증가"), p.info.hpPer);
        sbValue.AppendLine(str);

        str = string.Format("{0} : {1}%",SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("공격력 증가"), p.info.attPer);
        sbValue.AppendLine(str);

        str = string.Format("{0} : {1}%",SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("방어력 증가"), p.info.defPer);
        sbValue.AppendLine(str);

        str = string.Format("{0} : {1}%",SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("골드 획득량"), p.info.gold);
        sbValue.AppendLine(str);

        valueStr.text = sbValue.ToString();
    }
}
