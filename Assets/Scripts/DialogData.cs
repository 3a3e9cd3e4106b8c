/// <summary>
/// Base of every dialog request. DialogManager shows it by its type.
/// </summary>
public class DialogData
{
    public DialogType Type { get; private set; }

    public DialogData(DialogType type)
    {
        Type = type;
    }
}
