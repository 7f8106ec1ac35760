// Stand-ins for the phone plugins and services the game calls: the event dispatcher, billing (always
// answers unpaid), messages, Google Play / Game Center sign-in and achievements (kept in memory),
// Facebook, social sharing, ads and analytics. Each reports what it is asked through Debug.Log.
using System;
using System.Collections.Generic;
using UnionAssets.FLE;
using UnityEngine;

namespace UnionAssets.FLE {
	public delegate void EventHandlerFunction();
	public delegate void DataEventHandlerFunction(CEvent e);

	public class CEvent {
		public string name;
		public object data;
		public CEvent(string name, object data) { this.name = name; this.data = data; }
	}

	public class EventDispatcher {
		readonly List<KeyValuePair<string, Delegate>> listeners = new List<KeyValuePair<string, Delegate>>();

		public void addEventListener(string eventName, EventHandlerFunction handler) { listeners.Add(new KeyValuePair<string, Delegate>(eventName, handler)); }
		public void addEventListener(string eventName, DataEventHandlerFunction handler) { listeners.Add(new KeyValuePair<string, Delegate>(eventName, handler)); }
		public void removeEventListener(string eventName, EventHandlerFunction handler) { listeners.Remove(new KeyValuePair<string, Delegate>(eventName, handler)); }
		public void removeEventListener(string eventName, DataEventHandlerFunction handler) { listeners.Remove(new KeyValuePair<string, Delegate>(eventName, handler)); }

		public void dispatch(string eventName) { dispatch(eventName, null); }
		public void dispatch(string eventName, object data) {
			foreach (KeyValuePair<string, Delegate> l in listeners.ToArray()) {
				if (l.Key != eventName) continue;
				if (l.Value is EventHandlerFunction f) f();
				else ((DataEventHandlerFunction)l.Value)(new CEvent(eventName, data));
			}
		}

		// the real services answer later, after the caller has added its listeners
		protected void dispatchNextFrame(string eventName) { Host.nextFrame.Add(() => dispatch(eventName)); }
	}
}

public class SA_Singleton<T> : EventDispatcher where T : class, new() {
	static T only;
	public static T instance {
		get {
			if (only == null) {
				only = new T();
				Host.resets.Add(() => only = null);
			}
			return only;
		}
	}
}

public class BillingResult {
	public bool isSuccess;
	public int response;
	public string message;
	public BillingResult(bool isSuccess, int response, string message) { this.isSuccess = isSuccess; this.response = response; this.message = message; }
}

public class AndroidInventory {
	/// <summary>
	/// Always reports a product as not owned, while the real inventory reflects the player's
	/// earlier purchases.
	/// </summary>
	public bool IsProductPurchased(string productId) { return false; }
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager> {
	public AndroidInventory inventory = new AndroidInventory();
	public void addProduct(string productId) { }
	public void loadStore(string base64EncodedPublicKey) { dispatch("on_billing_setup_finished", new BillingResult(true, 0, "Setup successful.")); }
	public void retrieveProducDetails() { dispatch("on_retrieve_produc_finished", new BillingResult(true, 0, "Inventory refresh done.")); }
	public void purchase(string productId) {
		Debug.Log("Store: purchase " + productId + " not paid");
		// Answers at once, inside the same call, with a cancelled result; the real store shows its
		// purchase flow and reports the outcome later.
		dispatch("on_product_purchased", new BillingResult(false, 1, "User canceled."));
	}
}

public enum InAppPurchaseState { Purchased, Restored, Deferred, Failed }

public class IOSStoreKitResponse {
	public InAppPurchaseState state;
	public string receipt = string.Empty;
}

public class IOSStoreKitVerificationResponse {
	public string receipt = string.Empty;
}

public class IOSInAppPurchaseManager : SA_Singleton<IOSInAppPurchaseManager> {
	public event Action<IOSStoreKitResponse> OnTransactionComplete;
	public void addProductId(string productId) { }
	public void loadStore() { dispatch("store_kit_initialized"); }
	public void restorePurchases() { dispatch("restore_transaction_failed"); }
	public void buyProduct(string productId) {
		Debug.Log("Store: purchase " + productId + " not paid");
		// Every purchase fails immediately with an empty receipt, while the real store completes
		// or fails the transaction after the user acts.
		if (OnTransactionComplete != null) OnTransactionComplete(new IOSStoreKitResponse { state = InAppPurchaseState.Failed });
	}
}

public static class AndroidMessage {
	public static void Create(string title, string message) { Debug.Log("Message: " + title + ": " + message); }
}

public static class IOSNativePopUpManager {
	public static void showMessage(string title, string message) { Debug.Log("Message: " + title + ": " + message); }
}

public class AndroidNativeSettings {
	public static readonly AndroidNativeSettings Instance = new AndroidNativeSettings();
	public bool EnableGamesAPI;
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection> {
	public void connect() { dispatchNextFrame("player_connected"); }
}

public class GPAchievement {
	public string id;
	public int currentSteps;
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager> {
	readonly Dictionary<string, GPAchievement> achievements = new Dictionary<string, GPAchievement>();

	public void LoadAchievements() { }

	public GPAchievement GetAchievement(string achievementId) {
		if (!achievements.TryGetValue(achievementId, out GPAchievement a)) achievements[achievementId] = a = new GPAchievement { id = achievementId };
		return a;
	}

	/// <summary>
	/// Steps are only counted in this in-memory table and never sent to Google Play, so progress is
	/// lost when the process ends.
	/// </summary>
	public void IncrementAchievementById(string achievementId, int numSteps) { GetAchievement(achievementId).currentSteps += numSteps; }
	public void UnlockAchievementById(string achievementId) { Debug.Log("Google Play: unlocked " + achievementId); }
	public void reportAchievement(string achievementId) { Debug.Log("Google Play: unlocked " + achievementId); }
	public void revealAchievement(string achievementId) { }
	public void submitScoreById(string leaderboardId, int score) { Debug.Log("Google Play: score " + score + " to " + leaderboardId); }
}

public class AchievementTemplate {
	public string id;
	public float progress;
}

public class GameCenterManager : EventDispatcher {
	public static readonly EventDispatcher dispatcher = new GameCenterManager();
	public static readonly List<AchievementTemplate> achievements = new List<AchievementTemplate>();

	public static void init() {
		((GameCenterManager)dispatcher).dispatchNextFrame("game_center_player_authenticated");
		((GameCenterManager)dispatcher).dispatchNextFrame("game_center_achievements_loaded");
	}

	public static void registerAchievement(string achievementId) {
		if (!achievements.Exists(a => a.id == achievementId)) achievements.Add(new AchievementTemplate { id = achievementId });
	}

	public static void submitAchievement(float percent, string achievementId, bool notifyComplete) {
		registerAchievement(achievementId);
		achievements.Find(a => a.id == achievementId).progress = percent;
	}

	public static void reportScore(int score, string leaderboardId) { Debug.Log("Game Center: score " + score + " to " + leaderboardId); }
	public static void resetAchievements() { achievements.ForEach(a => a.progress = 0f); }
}

public class SPFacebook : SA_Singleton<SPFacebook> {
	public bool IsLoggedIn { get; private set; }
	public string UserId { get { return IsLoggedIn ? "player" : string.Empty; } }
	public void Init() { }

	public void Login(string scopes) {
		// Succeeds at once without any login dialog, and the event is dispatched before the call
		// returns, so listeners added after Login never hear it.
		IsLoggedIn = true;
		dispatch("authentication_succeeded");
	}

	public void Post(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string actionName, string actionLink, string reference) {
		Debug.Log("Facebook post: " + link + " " + linkName);
	}
}

public static class AndroidSocialGate {
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern) { Debug.Log("Share intent: " + message); }
}

public class IOSSocialManager : SA_Singleton<IOSSocialManager> {
	public void TwitterPost(string text, Texture2D texture) { Debug.Log("Twitter post: " + text); }
}

public static class GoogleMobileAd {
	public static void Init() { }
	public static void StartInterstitialAd() { Debug.Log("Ad: interstitial requested"); }
}

public class GoogleAnalytics {
	public static readonly GoogleAnalytics Client = new GoogleAnalytics();
	public void SendEventHit(string category, string action, string label, int value) { Debug.Log("Analytics: " + category + " " + action + " " + label + " " + value); }
}
