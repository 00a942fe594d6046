/// <summary>
/// Target for message box conversion: Windows Forms, WPF, or left unchanged.
/// </summary>
public enum MsgBoxToWinFormsConversion
{
    MsgBoxToWinForms,
    MsgBoxToWPF,
    MsgBoxUnchanged
}
