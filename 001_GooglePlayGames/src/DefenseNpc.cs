using UnityEngine;

public class DefenseNpc : Npc
{
}
