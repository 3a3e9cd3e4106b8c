/*
 * Formats the refund amount into the message and credits it as rubies, so each Init call pays
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class RefundUI : MonoBehaviour
{
    public Text refundStr;

    public void Init(int refund)
    {
        refundStr.text = string.Format("같은 유물을 발견했습니다\n{0}DIA를 돌려받습니다", refund);
        SingletonMonoBehaviour<GameOption>.Instance.AddRuby(refund);
    }
}
