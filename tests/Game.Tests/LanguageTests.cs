/*
 * Checks language handling: the dropdown lists languages in the current language and sets the
 * chosen one. Localized text, objects and images follow a language change. The first language
 * follows the system language, and missing phrases fall back.
 */
using JALMENIA.GoogleDoc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : GameTest
{
	[Fact]
	public void DropdownListsLanguagesLocalizedAndSetsChosen()
	{
		MyLang.Language = LangCode.ru;
		GameObject go = Ui("Lang", null, typeof(Dropdown), typeof(LanguageDropdownHandler));
		Dropdown dropdown = go.GetComponent<Dropdown>();
		Host.Frame();
		// With Russian set, nine names are listed in Russian, Russian's own entry at index 1.
		Assert.Equal(9, dropdown.options.Count);
		Assert.Equal("Английский", dropdown.options[0].text);
		Assert.Equal("Японский", dropdown.options[8].text);
		Assert.Equal(1, dropdown.value);

		// Index 3 is expected to select French once the handler is called.
		dropdown.value = 3;
		go.GetComponent<LanguageDropdownHandler>().OnDropdownValueChanged();
		Assert.Equal(LangCode.fr, MyLang.Language);
	}

	[Fact]
	public void LocalizedUiFollowsLanguageChange()
	{
		MyLang.Language = LangCode.en;
		Text text = Ui("one", null, typeof(Text), typeof(LocalizeText)).GetComponent<Text>();
		GameObject vk = Ui("ShowVK", null, typeof(LocalizeShowHideObj));
		Image image = Ui("Flag", null, typeof(Image), typeof(LocalizeImage)).GetComponent<Image>();
		image.GetComponent<LocalizeImage>().spriteResName = "pic";
		GameObject ruOnly = Ui<DisableIfNotRussian>("Ru").gameObject;
		Host.Frame();
		Assert.Equal("one", text.text);
		Assert.False(vk.activeSelf || ruOnly.activeSelf);
		Assert.Null(image.sprite);

		// The Russian image file must exist before the switch so LocalizeImage can load it.
		EditionTests.Res("Sprites/ru/pic");
		MyLang.Language = LangCode.ru;
		// The first DisableIfNotRussian turned its own object off under English, so a new one is
		// made to check it stays on under Russian.
		ruOnly = Ui<DisableIfNotRussian>("Ru").gameObject;
		Host.Frame();
		Assert.Equal("один", text.text);
		Assert.True(vk.activeSelf && ruOnly.activeSelf);
		Assert.Equal("pic", image.sprite.name);
	}

	[Fact]
	public void FirstStartFollowsSystemLanguageAndMissingPhraseFallsBack()
	{
		// Language is read without being set first in this method, so it is expected to come from
		// systemLanguage.
		Application.systemLanguage = SystemLanguage.Russian;
		Assert.Equal(LangCode.ru, MyLang.Language);
		Assert.Equal("ноль", MyLang.Get("zero"));
		MyLang.Language = LangCode.de;
		// A phrase missing in German falls back to English, and an unknown key comes back
		// unchanged.
		Assert.Equal("Press again to Exit", MyLang.Get("PressAgainToExit"));
		Assert.Equal("NoSuchKey", MyLang.Get("NoSuchKey"));
	}
}
