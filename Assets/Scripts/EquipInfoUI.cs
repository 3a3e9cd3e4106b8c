/*
 * Rebuilds a localized list of equipment slots and the stat each one raises every time the panel
 * is enabled, one line per entry. Two green notice lines sit before the last two slot lines. The
 * StringBuilder field is reused across enables.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class EquipInfoUI : MonoBehaviour
{
    public Text valueStr;
    StringBuilder sbValue = new StringBuilder();

    private void OnEnable()
    {
        // Clearing the reused builder stops text from an earlier enable from piling up.
        sbValue.Length = 0;
        string str;

        str = string.Format("{0} : {1}", LanguageMgr.Instance.GetLanguage("헬멧"), LanguageMgr.Instance.GetLanguage("체력 증가"));
        sbValue.AppendLine(str);

        str = string.Format("{0} : {1}", LanguageMgr.Instance.GetLanguage("갑옷"), LanguageMgr.Instance.GetLanguage("방어력 증가"));
        sbValue.AppendLine(str);

        str = string.Format("{0} : {1}", LanguageMgr.Instance.GetLanguage("무기"), LanguageMgr.Instance.GetLanguage("공격력 증가"));
        sbValue.AppendLine(str);

        str = string.Format("{0} : {1}", LanguageMgr.Instance.GetLanguage("신발"), LanguageMgr.Instance.GetLanguage("골드 획득 증가"));
        sbValue.AppendLine(str);

        // The color tags render only when the Text component has rich text enabled.
        str = string.Format("<color=#00ff00>{0}</color>", LanguageMgr.Instance.GetLanguage("100 스테이지 이상 오픈"));
        sbValue.AppendLine(str);

        str = string.Format("{0} : {1}", LanguageMgr.Instance.GetLanguage("반지"), LanguageMgr.Instance.GetLanguage("치명타 증가"));
        sbValue.AppendLine(str);

        str = string.Format("<color=#00ff00>{0}</color>", LanguageMgr.Instance.GetLanguage("300 스테이지 이상 오픈"));
        sbValue.AppendLine(str);

        str = string.Format("{0} : {1}", LanguageMgr.Instance.GetLanguage("목걸이"), LanguageMgr.Instance.GetLanguage("공격력 %증가"));
        sbValue.AppendLine(str);

        valueStr.text = sbValue.ToString();
    }
}
