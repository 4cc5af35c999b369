/*
 * Checks the parental gate and what it guards. Gate builds an inactive gate prefab, Code reads the
 * digits back from the words it shows, and Enter types them and lets frames run. The gate must
 * show distinct digits, clear a wrong entry with an error sound, and log ACCEPT or CANCEL to its
 * receiver. The About links and the URL, popup and message components must act once after the
 * right code and not after a cancel.
 */
using System;
using System.Linq;
using JALMENIA.GoogleDoc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ParentalGateTests : GameTest
{
	/// <summary>
	/// Index in this array is the digit, so Code can map a word back to its number.
	/// </summary>
	static readonly string[] names = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine" };

	static GameObject Gate()
	{
		GameObject g = PopupPrefab("Gate", typeof(ParentalGate));
		ParentalGate pg = g.GetComponent<ParentalGate>();
		pg.digitsToEnter = Ui<Text>("Ask", g.transform);
		pg.digitsEntered = Ui<Text>("In", g.transform);
		pg.errorSound = Clip("err");
		return g;
	}

	/// <summary>The code read from the shown digit names.</summary>
	static string Code(ParentalGate g)
	{
		// Splits the prompt on ", " and replaces each word with its index; a word not in the array
		// would become -1.
		return string.Concat(g.digitsToEnter.text.Split(", ").Select(n => Array.IndexOf(names, n)));
	}

	/// <summary>
	/// Each character is sent as its own digit, then 2 s of frames let the gate finish its
	/// reaction.
	/// </summary>
	static void Enter(ParentalGate g, string code)
	{
		foreach (char c in code)
			g.OnDigitEntered(c.ToString());
		Frames(2);
	}

	[Fact]
	public void AboutShowsVersionAndOpensLinkAfterGateThenCloses()
	{
		MyLang.Language = LangCode.en;
		Canvas canvas = MainCanvas();
		GameObject go = Ui("About", canvas.transform, typeof(MyPopup), typeof(ParentalGateOpenURL), typeof(About));
		About about = go.GetComponent<About>();
		about.labelVersion = Ui<Text>("Ver", go.transform);
		go.GetComponent<ParentalGateOpenURL>().parentalGatePrefab = Gate();
		Host.Frame();
		// The label shows the version with " FREE" appended.
		Assert.Equal("Version " + AppVersion.Version + " FREE", about.labelVersion.text);

		// The click is logged as an event at once, but OpenURL may appear only after the right
		// code. The About object is gone afterwards.
		about.OnWebsiteClick();
		Host.Frame();
		Assert.True(Logged("act:OnWebsiteClick L:https://torvotor.example"));
		Assert.False(Logged("OpenURL"));
		ParentalGate gate = canvas.GetComponentInChildren<ParentalGate>();
		Enter(gate, Code(gate));
		Assert.Equal(1, CountLogged("OpenURL: https://torvotor.example"));
		Assert.False(go);
	}

	[Fact]
	public void PurchaseOpensStoreOrStartsInstalledFullEdition()
	{
		// With the gate off, the purchase click opens the store link directly.
		AppSettings.UseParentalGate = false;
		About about = Ui<About>("About");
		Host.Frame();
		about.OnPurchaseClick();
		Assert.True(Logged("OpenURL: " + AppInfo.AppPurchaseURL));

		// The id is the text between the first and second '=' of the purchase link. Once that app
		// is installed, a click launches it instead, so OpenURL stays at one.
		string id = AppInfo.AppPurchaseURL.Split('=')[1];
		InstalledApps.Add(id);
		about.OnPurchaseClick();
		Assert.Contains("* InstalledApps.Launch: " + id, log);
		Assert.Equal(1, CountLogged("OpenURL"));
	}

	[Fact]
	public void GateShowsDistinctDigitsRetriesWrongCodeAcceptsRightAndCancels()
	{
		MyLang.Language = LangCode.en;
		GameObject about = Ui("About", MainCanvas().transform, typeof(About));
		GameObject prefab = Gate();
		ParentalGate gate = prefab.GetComponent<ParentalGate>();
		// Set on the prefab before Instantiate so the copy also asks for three digits.
		gate.digitCount = 3;
		gate.messageReceiver = about;
		GameObject go = UnityEngine.Object.Instantiate(prefab);
		go.SetActive(true);
		gate = go.GetComponent<ParentalGate>();
		Host.Frame();
		string code = Code(gate);
		Assert.Equal(3, code.Length);
		Assert.Equal(3, code.Distinct().Count());

		// The digits are distinct, so moving the first to the end (e.g. 472 to 724) is always
		// wrong. The entry must be cleared and the error sound played.
		Enter(gate, code.Substring(1) + code[0]);
		Assert.Equal("", gate.digitsEntered.text);
		Assert.True(Logged("Play: err"));
		// After the cancel, the same gate still takes the right code, then destroys itself and
		// logs ACCEPT with the receiver's name.
		gate.Cancel();
		Assert.True(Logged("act:CANCEL L:About"));

		Enter(gate, code);
		Assert.False(go);
		Assert.True(Logged("act:ACCEPT L:About"));
	}

	[Fact]
	public void GatedActionsActOnceAfterAcceptNotAfterCancel()
	{
		Canvas canvas = MainCanvas();
		GameObject gate = Gate(), shop = PopupPrefab("Shop", typeof(GALogScreen));
		shop.GetComponent<GALogScreen>().screenName = "Shop";
		GameObject go = Ui("Gated", canvas.transform, typeof(ParentalGateOpenURL), typeof(ParentalGateOpenPopUp), typeof(ParentalGateSendMessage));
		ParentalGateOpenURL url = go.GetComponent<ParentalGateOpenURL>();
		ParentalGateOpenPopUp pop = go.GetComponent<ParentalGateOpenPopUp>();
		ParentalGateSendMessage msg = go.GetComponent<ParentalGateSendMessage>();
		// One gate prefab serves all three guarded components.
		url.parentalGatePrefab = pop.popupParentalGate = msg.parentalGatePrefab = gate;
		pop.popupPrefab = shop;
		MyPopup menu = pop.popupToClose = Ui<MyPopup>("Menu", canvas.transform);
		msg.targetObject = Ui<About>("Target").gameObject;
		msg.msgAccept = "ParentalGateAccept";
		msg.msgCancel = "ParentalGateCancel";
		Host.Frame();
		// Opens all three gates in one go and runs a frame so they exist before they are looked
		// up.
		Action<string> open = u => { url.OpenParentalGateURL(u); pop.OpenParentalGate(); msg.OpenParentalGate(); Host.Frame(); };

		open("u1");
		ParentalGate[] gates = canvas.GetComponentsInChildren<ParentalGate>();
		// After both gates here are answered, the URL, the shop screen and one ACCEPT are each
		// logged once, and the menu popup is gone.
		Enter(gates[0], Code(gates[0]));
		Assert.Equal(1, CountLogged("OpenURL: u1"));
		Assert.False(menu);
		Enter(gates[1], Code(gates[1]));
		Assert.Equal(1, CountLogged("LogScreen: Shop"));
		Assert.Equal(1, CountLogged("act:ACCEPT"));

		open("u2");
		gates = canvas.GetComponentsInChildren<ParentalGate>();
		// In the second round, cancelling gates[1] and then answering gates[0] must open nothing
		// new. The only added line is one CANCEL.
		gates[1].Cancel();
		Enter(gates[0], Code(gates[0]));
		Assert.False(Logged("OpenURL: u2"));
		Assert.Equal(1, CountLogged("LogScreen: Shop"));
		Assert.Equal(1, CountLogged("act:ACCEPT"));
		Assert.Equal(1, CountLogged("act:CANCEL"));
	}
}
