/*
 * Shows the player's four currencies from GameOption, each formatted with ToCalcValueBigInteger.
 * Each public Update method refreshes one label. Any label field left unassigned is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldUI : SingletonMonoBehaviour<GoldUI>
{
    public Text gold;
    public Text ruby;
    public Text emerald;
    public Text dia;

    void Awake()
    {
        UpdateGold();
        UpdateRuby();
        UpdateEmerald();
        UpdateDia();
    }

    public void UpdateGold ()
    {
        if (null != gold)
        {
            gold.text = GameOption.Instance.gold.ToCalcValueBigInteger();
        }
    }

    public void UpdateRuby()
    {
        if (null != ruby)
        {
            ruby.text = GameOption.Instance.ruby.ToCalcValueBigInteger();
        }
    }

    public void UpdateEmerald()
    {
        if (null != emerald)
        {
            emerald.text = GameOption.Instance.emerald.ToCalcValueBigInteger();
        }
    }

    public void UpdateDia()
    {
        if (null != dia)
        {
            dia.text = GameOption.Instance.dia.ToCalcValueBigInteger();
        }
    }
}
