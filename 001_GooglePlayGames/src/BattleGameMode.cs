using UnityEngine;

public class BattleGameMode : BaseGameMode
{
}
