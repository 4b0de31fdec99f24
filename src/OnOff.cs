/// <summary>
/// Option switches as stored in the prefs: 0 off, 1 on.
/// </summary>
public enum OnOff
{
	Off = 0,
	On = 1,
}
