/// <summary>
/// The answer a dialog button gives; the menu's btnYes is set to YES.
/// </summary>
public enum ButtonDialogModes { YES, NO }
