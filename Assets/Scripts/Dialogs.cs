/// <summary>
/// The end-of-level dialogs the HUD can show.
/// </summary>
public enum Dialogs
{
    Success,
    Failed
}
