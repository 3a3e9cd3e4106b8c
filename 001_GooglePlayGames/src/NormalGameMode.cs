using UnityEngine;

public class NormalGameMode : BaseGameMode
{
}
