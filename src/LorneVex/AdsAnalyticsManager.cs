/*
 * Keeps one manager object alive across scene loads and reachable through the static instance
 * field. Gameplay and menu screens call it for screen events, the remove-ads flag, store links and
 * feedback mail. Awake registers the first copy, detaches it from its parent and marks it to
 * survive loads. The remove-ads flag is stored in PlayerPrefs under the RemoveAds key, so it
 * persists between sessions. The rate and more-apps links are rebuilt on each request from the
 * inspector fields storePlatform, storeName and bundleIdentifier.
 */
using UnityEngine;
namespace LorneVex
{
    [DevClassHeader("Ads Analytics Manager", true, "icon_v2", false, "")]
    public class AdsAnalyticsManager : DevMonoBehaviour
    {
        #region PROPERTIES
        /// <summary>
        /// storePlatform picks the outer switch branch in GetRateLink and GetMoreAppsLink;
        /// storeName picks the publisher case inside GetMoreAppsLink.
        /// </summary>
        [DevEditorToolbar("Store Settings")]
        public StorePlatform storePlatform = StorePlatform.Android;
        public StoreName storeName;
        /// <summary>
        /// Appended after "id=" in the rate link, so an empty value leaves the id query blank.
        /// </summary>
        public string bundleIdentifier;
        public string removeAdsInAppKey;

        /// <summary>
        /// Both link fields hold the last value built; when no switch case matches, the earlier
        /// value is returned again, or null if none was ever set.
        /// </summary>
        string MORE_APPS_URL;
        string RATE_US_LINK;

        /// <summary>
        /// Set by the first copy to wake; GamePlayManager reads it directly in several places.
        /// </summary>
        public static AdsAnalyticsManager instance;
        #endregion

        #region UNITY_CALLS
        void Awake() {
            MakeSingleton();
        }
        #endregion

        /// <summary>
        /// The first copy to run this becomes the shared instance, and any later copy has Destroy
        /// called on its game object.
        /// </summary>
        void MakeSingleton() {
            if (instance == null) {
                instance = this;
            }
            else if (instance != this) {
                Destroy(gameObject);
            }


            // DontDestroyOnLoad only applies to root objects, so the object is moved to the scene
            // root first.
            transform.parent = null;
            DontDestroyOnLoad(gameObject);
            name = "[MANAGER]- ADS_ANALYTICS_MANAGER";
        }

        public void LoadMainMenuAds()
        {
        }
        public void LoadGamePlayAds()
        {
        }
        public void ShowMainMenuAds()
        {
        }
        public void ShowLevelCompleteFailAds()
        {
        }
        public void ShowPauseScreenAds()
        {
        }

        public void ShowBanner() {
        }
        public void HideBanner() {
        }


        public void SubmitPauseRestartAnalyticEvent() {
        }
        public void SubmitExitNoAnalyticEvent() {
        }
        public void SubmitExitYesAnalyticEvent() {
        }
        public void SubmitPauseHomeAnalyticEvent() {
        }
        public void SubmitLevelCompleteRestartAnalyticEvent() {
        }
        public void SubmitLevelCompleteHomeAnalyticEvent() {
        }
        public void SubmitLevelStartAnalyticEvent() {
        }
        public void SubmitLevelCompleteAnalyticEvent() {
        }
        public void SubmitLevelFailAnalyticEvent() {
        }
        public void SubmitLevelFailRestartAnalyticEvent() {
        }
        public void SubmitLevelFailHomeAnalyticEvent() {
        }

        /// <summary>
        /// Writes 1 only when the flag is not already set; IsInAppPurchased reads it back.
        /// </summary>
        public void InAppPurchased() {
            if (!IsInAppPurchased()) {
                PlayerPrefs.SetInt("RemoveAds", 1);
            }
        }
        /// <summary>
        /// PlayerPrefs.GetInt returns 0 for a key that was never set, so a fresh install reports
        /// false.
        /// </summary>
        public bool IsInAppPurchased() {
            if (PlayerPrefs.GetInt("RemoveAds") == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Built fresh on every call; for example, a bundleIdentifier of com.a.b yields the details
        /// URL with id=com.a.b followed by &amp;hl=en.
        /// </summary>
        public string GetRateLink() {
            switch (storePlatform) {
                case StorePlatform.Android:
                    RATE_US_LINK = "https://play.google.com/store/apps/details?id=" + bundleIdentifier + "&hl=en";
                    break;
                case StorePlatform.IOS:
                    RATE_US_LINK = "https://play.google.com/store/apps/details?id=" + bundleIdentifier + "&hl=en";
                    break;
            }
            return RATE_US_LINK;
        }
        /// <summary>
        /// Platform is matched first, then publisher; Android has five publisher cases and iOS
        /// three, so a pair like iOS with GU or VNG falls through and returns the stored field
        /// unchanged.
        /// </summary>
        public string GetMoreAppsLink() {
            switch (storePlatform) {
                case StorePlatform.Android:
                    switch (storeName) {
                        case StoreName.DSS:
                            MORE_APPS_URL = "market://search?q=pub:Publisher+Alpha";
                            break;
                        case StoreName.DTS:
                            MORE_APPS_URL = "market://search?q=pub:Publisher+Beta";
                            break;
                        case StoreName.GU:
                            MORE_APPS_URL = "https://play.google.com/store/apps/dev?id=0000000000000000001";
                            break;
                        case StoreName.KICK:
                            MORE_APPS_URL = "market://search?q=pub:Publisher+Gamma";
                            break;
                        case StoreName.VNG:
                            MORE_APPS_URL = "https://play.google.com/store/apps/dev?id=0000000000000000002";
                            break;
                    }
                    break;
                case StorePlatform.IOS:
                    switch (storeName) {
                        case StoreName.DSS:
                            MORE_APPS_URL = "https://itunes.apple.com/us/developer/publisher-alpha/id0000000001";
                            break;
                        case StoreName.DTS:
                            MORE_APPS_URL = "https://itunes.apple.com/artist/publisher-beta/id0000000002?mt=8";
                            break;
                        case StoreName.KICK:
                            MORE_APPS_URL = "https://itunes.apple.com/artist/publisher-gamma/id0000000003?mt=8";
                            break;
                    }
                    break;
            }
            return MORE_APPS_URL;
        }
        /// <summary>
        /// The subject and body are escaped separately before being joined into the mailto query,
        /// so their spaces and newlines cannot break the URL. The body carries the device model and
        /// OS from SystemInfo.
        /// </summary>
        public void SendEmail() {
            string email = "feedback@publisher-gamma.example";
            string subject = MyEscapeURL("FEEDBACK/SUGGESTION" + " - " + "Big Lizard US Spy Transforming Robot Drone Games");
            string body = MyEscapeURL("Please Enter your message here" +
                           "\n\n\n\n" + "________" + "\n\n" + "Please Do Not Modify This" + "\n\n" +
                           "Model: " + SystemInfo.deviceModel +
                           "\n\n" + "OS: " + SystemInfo.operatingSystem + "\n\n" + "________");
            Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
        }
        private string MyEscapeURL(string url) {
            return WWW.EscapeURL(url).Replace("+", "%20");
        }
    }
}
