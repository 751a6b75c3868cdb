/// <summary>
/// The languages the game is translated into; dogTranslationManager.languageArray maps the language buttons to them.
/// </summary>
public enum dogWhichLanguage {
	English,
	Chinese,
	French,
	Spanish,
	Japanese,
	Italian,
	German,
	Korean,
	Russian
}
