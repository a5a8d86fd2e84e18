/// <summary>
/// Holds the selected language code as shared static state, "en" by default.
/// </summary>
public class LanguageManager
{
	public static string selectedLanguage = "en";
}
