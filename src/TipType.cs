/// <summary>
/// Layouts of PDTipPanel: one button (Confirm, Buy) or two (ConfirmCancle, Quit).
/// </summary>
public enum TipType
{
    Confirm,
    ConfirmCancle,
    Buy,
    Quit,
}
