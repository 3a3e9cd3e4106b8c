using UnityEngine;

public class Player : BaseCharacter
{
    public void RegenMp()
    {
        throw new System.NotImplementedException();
    }
}
