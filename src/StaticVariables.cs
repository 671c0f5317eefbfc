/// <summary>
/// Values shared across scene loads: the selected gun index, the chosen theme name and whether
/// sound is off.
/// </summary>
public class StaticVariables
{
	public static int _selectedGunNumber;
	public static string ThemeName;
	public static bool soundOff;
}
