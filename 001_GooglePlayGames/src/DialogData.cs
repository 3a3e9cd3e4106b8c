public class DialogData
{
    public DialogData(DialogType type)
    {
        throw new System.NotImplementedException();
    }
}
