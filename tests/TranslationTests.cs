using UnityEngine;
using Xunit;

public class TranslationTests
{
	[Fact]
	public void ReturnTranslatedTextReadsTheLanguagesOwnSlot()
	{
		var go = new GameObject("TheGame");
		var translations = go.AddComponent<dogTranslations>();
		var manager = go.AddComponent<dogTranslationManager>();

		Assert.Equal(translations.translationList[4].textContinue, manager.ReturnTranslatedText(dogText.Continue, dogWhichLanguage.French));
		Assert.Equal(translations.translationList[7].textSkipLevel, manager.ReturnTranslatedText(dogText.SkipLevel, dogWhichLanguage.Russian));
		Assert.NotEqual(manager.ReturnTranslatedText(dogText.Continue, dogWhichLanguage.French), manager.ReturnTranslatedText(dogText.Continue, dogWhichLanguage.German));
	}
}
