using UnityEngine;

public class DialogManager : SingletonMonoBehaviour<DialogManager>
{
    public void Push(DialogData data)
    {
        throw new System.NotImplementedException();
    }
}
