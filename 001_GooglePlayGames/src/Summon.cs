using UnityEngine;

public class Summon : Npc
{
}
