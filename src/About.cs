/*
 * Drives an About panel: Start fills the version label, and each public click handler logs an
 * event and then passes its link to OpenURL. OpenURL opens the link directly, or, when the
 * parental gate setting is on, hands it to a ParentalGateOpenURL on the same game object. That
 * component makes this object the gate's message receiver, and ParentalGateAccept and
 * ParentalGateCancel here share its handler names. On accept, the sibling MyPopup is closed after
 * closeDialogDelay seconds.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles About panel.
/// </summary>
public class About : MonoBehaviour {

	public Text labelVersion;

    public bool useParentalGate;

    public float closeDialogDelay = 0.4f;

    void Start()
    {
        // Read once at Start, so a later settings change does not affect this panel until it
        // starts again.
        useParentalGate = AppSettings.UseParentalGate;

        if (labelVersion) {
            string version = AppInfo.IsFullVersion ? MyLang.Get("FULL") : MyLang.Get("FREE");
            if (AppInfo.IsAmazonBuild) {
                version += " (Amazon)";
            }
			// string.Format puts AppVersion.Version in placeholder 0 and the edition text built
			// above in placeholder 1.
			labelVersion.text = string.Format (MyLang.Get("VERSION_NO"), AppVersion.Version, version);
		}
	}
    
	public void OnWebsiteClick() {
        GA.LogEvent("About", "OnWebsiteClick", AppInfo.CurrentAppInfo.websiteLink, 0);
        OpenURL(AppInfo.CurrentAppInfo.websiteLink);
	}

	public void OnAllApplicationsClick() {
		GA.LogEvent("About", "OnAllApplicationsClick", AppInfo.AllAppsUrl, 0);
        OpenURL(AppInfo.AllAppsUrl);
	}

	public void OnVKontakteClick() {
        GA.LogEvent("About", "OnVKontakteClick", "https://vk.com/torvotor", 0);
		OpenURL("https://vk.com/torvotor");
	}
    
	public void OnEmailClick() {
		GA.LogEvent("About", "OnEmailClick", string.Empty, 0);
        OpenURL("mailto:support@torvotor.example?subject=[" + AppInfo.LongAppNameStr + "]");
	}
    
    public void OnRateClick() {
        GA.LogEvent("About", "OnRateClick", AppInfo.AppRateURL, 0);
        OpenURL(AppInfo.AppRateURL);
    }

	public void OnPurchaseClick() {
		GA.LogEvent("About", "OnPurchaseClick", string.Empty, 0);

        // Without in-app purchase, the full version is a separate app: launch it if it is
        // installed, otherwise open the purchase URL through the gate-aware OpenURL. With in-app
        // purchase nothing happens unless a Purchaser instance exists.
        if (!AppInfo.IsInAppPurchaseSupported) {
            AppInfo fullAppInfo = AppInfo.CurrentAppInfo.fullVersionAppInfo;
            if (fullAppInfo != null && fullAppInfo.isAppInstalled) {
                fullAppInfo.StartAppIfInstalled();
            } else {
                OpenURL(AppInfo.AppPurchaseURL);
            }
        } else if (Purchaser.purchaser) {
            Purchaser.purchaser.BuyFullVersion();
        }
	}

    public void OpenURL(string url) {
        if (!useParentalGate) {
            Application.OpenURL(url);
        } else {
            // Requires a ParentalGateOpenURL component on this same game object.
            GetComponent<ParentalGateOpenURL>().OpenParentalGateURL(url);
        }
    }

    void ParentalGateAccept() {
        GA.LogEvent("ParentalGate", "ACCEPT", "About", 0);

        Invoke("CloseDialog", closeDialogDelay);
    }

    void ParentalGateCancel() {
        GA.LogEvent("ParentalGate", "CANCEL", "About", 0);
    }

    void CloseDialog() {
        MyPopup popup = GetComponent<MyPopup>();
        if (popup) {
            popup.Close();
        }
    }
}
