using System;
using UnityEngine;
using Xunit;

public class PromptTests : GameTest
{
	/// <summary>A started prompt with an opener of a popup with the given components.</summary>
	static GameObject Prompt(Type prompt, params Type[] popup)
	{
		GameObject go = Ui("Prompt", null, typeof(MyPopupOpener), prompt);
		go.GetComponent<MyPopupOpener>().popupPrefab = PopupPrefab("Dialog", popup);
		Host.Frame();
		Frames(1.1f);
		return go;
	}

	static bool RateShown()
	{
		GameObject go = Ui<HideRateButtonIfDisliked>("Rate").gameObject;
		Host.Frame();
		return go.activeSelf;
	}

	[Fact]
	public void RatingPromptOpensOnceAfterRunDaysAndRemembersAnswer()
	{
		SetStatic(typeof(DoYouLikeThisApp), "isFirstStart", true);
		Canvas canvas = MainCanvas();
		Prompt(typeof(DoYouLikeThisApp), typeof(DoYouLikeThisAppDialog));
		Assert.Null(canvas.GetComponentInChildren<MyPopup>());

		SetStatic(typeof(DoYouLikeThisApp), "isFirstStart", true);
		PlayerPrefs.SetString("LastRunDay", "2000-01-01");
		PlayerPrefs.SetInt("RunDayCount", 2);
		Prompt(typeof(DoYouLikeThisApp), typeof(DoYouLikeThisAppDialog));
		DoYouLikeThisAppDialog dialog = canvas.GetComponentInChildren<DoYouLikeThisAppDialog>();
		Assert.True(DoYouLikeThisApp.IsUserAskedForRating);
		dialog.NoPressed();
		Assert.False(RateShown());
		dialog.YesPressed();
		Assert.True(RateShown());

		DoYouLikeThisApp.IsUserAskedForRating = false;
		Prompt(typeof(DoYouLikeThisApp), typeof(DoYouLikeThisAppDialog));
		Assert.Single(canvas.GetComponentsInChildren<MyPopup>());

		RemoteSettings.SetInt("DoYouLikeThisGameRundays", 5);
		RemoteSettings.ForceUpdate();
		Assert.Equal(5, DoYouLikeThisApp.DoYouLikeThisGameRundays);
	}

	[Fact]
	public void UnknownRemoteKeyKeepsRunDaysAndZeroDaysTurnPromptOff()
	{
		SetStatic(typeof(DoYouLikeThisApp), "isFirstStart", true);
		Canvas canvas = MainCanvas();
		DoYouLikeThisApp.DoYouLikeThisGameRundays = 0;
		Prompt(typeof(DoYouLikeThisApp));
		Assert.Null(canvas.GetComponentInChildren<MyPopup>());
		Assert.True(RateShown());

		DoYouLikeThisApp.DoYouLikeThisGameRundays = 4;
		RemoteSettings.ForceUpdate();
		Assert.Equal(4, DoYouLikeThisApp.DoYouLikeThisGameRundays);
		Assert.True(Logged("* RS: NO Key: DoYouLikeThisGameRundays"));
	}

	[Fact]
	public void FullGameOfferOpensOnceWhenFullEditionInstalled()
	{
		SetStatic(typeof(StartFullGame), "isFirstStart", true);
		Canvas canvas = MainCanvas();
		InstalledApps.Add(AppInfo.AppPurchaseURL.Split('=')[1]);
		Prompt(typeof(StartFullGame));
		Assert.Single(canvas.GetComponentsInChildren<MyPopup>());
		Assert.False(Prompt(typeof(StartFullGame)).activeSelf);
		Assert.Single(canvas.GetComponentsInChildren<MyPopup>());

		SetStatic(typeof(StartFullGame), "isFirstStart", true);
		InstalledApps.Clear();
		Prompt(typeof(StartFullGame));
		Assert.Single(canvas.GetComponentsInChildren<MyPopup>());
	}
}
