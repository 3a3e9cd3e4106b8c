/*
 * Fills the battle header with both sides' ids and win counts, each count followed by the
 * localized win label. The two hp bars are exposed as fields for other code to drive.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleUI : SingletonMonoBehaviour<BattleUI>
{
    public Text myIDStr;
    public Text npcIDStr;
    public Text myWin;
    public Text npcWin;

    public NormalHpUI myHp;
    public NormalHpUI npcHp;

    public void SetInfo(RankingListInfo my, RankingListInfo npc)
    {
        myIDStr.text = my.id;
        npcIDStr.text = npc.id;
        myWin.text = string.Format("{0}{1}", my.win, LanguageMgr.Instance.GetLanguage("승"));
        npcWin.text = string.Format("{0}{1}", npc.win, LanguageMgr.Instance.GetLanguage("승"));
    }

}
