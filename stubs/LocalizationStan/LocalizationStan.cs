// Stand-in for the LocalizationStan plugin: it only holds the language code it is given.
public static class LocalizationStan
{
	public static string languageCode = "en";

	public static void setLanguageCode(string code)
	{
		languageCode = code;
	}
}
