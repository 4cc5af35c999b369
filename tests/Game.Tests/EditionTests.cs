/*
 * Points Application.dataPath at a temporary resource folder holding copies of a puzzle image. It
 * then checks what the free edition shows: the buy object, no cross-promo, the store sprite, the
 * loaded images and the credits. A missing sprite must keep the old image and be logged.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EditionTests : GameTest
{
	/// <summary>Resources read from a folder with a puzzle image at each path; the phrase table is read first.</summary>
	internal static void Res(params string[] paths)
	{
		MyLang.Get("en");
		// The folder is shared by every call, and File.Copy overwrites, so files from earlier runs
		// do no harm.
		string dir = Path.GetTempPath() + "game-tests-res";
		foreach (string p in paths) {
			Directory.CreateDirectory(Path.GetDirectoryName(dir + "/Resources/" + p));
			File.Copy(Application.dataPath + "/Resources/Puzzles/fox/image.png", dir + "/Resources/" + p + ".png", true);
		}
		Application.dataPath = dir;
	}

	[Fact]
	public void FreeSafariEditionShowsItsVisuals()
	{
		// The panda puzzle and the full-edition icon must exist, or "not found" would be logged.
		Res("Puzzles/panda/image", "AdIcons/SafariPuzzlesFull");
		Sprite play = Sprite.Create(null, new Rect(), Vector2.zero);
		GameObject buy = Ui<DisableIfFullVersion>("Buy").gameObject;
		GameObject promo = Ui<ShowHideCrossPromo>("Promo").gameObject;
		SetStoreImage store = Ui("Store", null, typeof(Image), typeof(SetStoreImage)).GetComponent<SetStoreImage>();
		store.imgGooglePlay = play;
		Image dialog = Ui("Dialog", null, typeof(LoadBuyDialogImage)).GetComponent<Image>();
		Image full = Ui("Full", null, typeof(LoadFullGameImage)).GetComponent<Image>();
		Text credits = Ui("Credits", null, typeof(Text), typeof(SetCreditsText)).GetComponent<Text>();
		Host.Frame();
		Assert.True(buy.activeSelf);
		Assert.False(promo.activeSelf);
		Assert.Same(play, store.GetComponent<Image>().sprite);
		Assert.NotNull(dialog.sprite);
		Assert.Equal("SafariPuzzlesFull", full.sprite.name);
		Assert.StartsWith("Music: \"Cheery Monday\"", credits.text);
		Assert.False(Logged("not found"));
	}

	[Fact]
	public void MissingSpriteLoggedAndImageKept()
	{
		Image full = Ui("Full", null, typeof(LoadFullGameImage)).GetComponent<Image>();
		Host.Frame();
		// The load of an unknown name must leave the earlier sprite in place and log the path
		// under AdIcons.
		full.GetComponent<LoadFullGameImage>().LoadImage("Missing");
		Assert.Equal("SafariPuzzlesFull", full.sprite.name);
		Assert.True(Logged("* Sprite not found: AdIcons/Missing"));
	}
}
