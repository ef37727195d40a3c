// Plain stand-ins for the Android plugins and ad SDKs (Play Games sign-in and scores, AdMob
// banners, AdBuddiz full-screen ads): each call prints its name and arguments and does nothing else.
using System;

public class Singletone<T> where T : new() {
    private static T single;

    /// <summary>One T, made on first use and kept across loads.</summary>
    public static T instance {
        get {
            if (single == null) {
                single = new T();
            }
            return single;
        }
    }
}

public class CEvent {
}

public class GooglePlayConnection {
    public void start(int clientsToUse) {
        Console.WriteLine("GooglePlayConnection.start " + clientsToUse);
    }

    public void connect() {
        Console.WriteLine("GooglePlayConnection.connect");
    }
}

public class GooglePlayManager {
    public void submitScore(string leaderboardId, int score) {
        Console.WriteLine("GooglePlayManager.submitScore " + leaderboardId + " " + score);
    }

    public void reportAchievement(string achievementId) {
        Console.WriteLine("GooglePlayManager.reportAchievement " + achievementId);
    }

    public void showLeaderBoardsUI() {
        Console.WriteLine("GooglePlayManager.showLeaderBoardsUI");
    }
}

public enum AdMobGender {
    MALE
}

public enum AdMobAdType {
    ADAPTIVE_BANNER
}

public enum AdMobPosition {
    BOTTOM_CENTER
}

public class AndroidAdMobController {
    public void Init(string bannerUnitId) {
        Console.WriteLine("AndroidAdMobController.Init " + bannerUnitId);
    }

    public void SetGender(AdMobGender gender) {
        Console.WriteLine("AndroidAdMobController.SetGender " + gender);
    }

    public void CreateBannerAd(AdMobAdType type, AdMobPosition position) {
        Console.WriteLine("AndroidAdMobController.CreateBannerAd " + type + " " + position);
    }

    public void DestroyCurrentBanner() {
        Console.WriteLine("AndroidAdMobController.DestroyCurrentBanner");
    }
}

public static class AdBuddizBinding {
    public static void init() {
        Console.WriteLine("AdBuddizBinding.init");
    }

    public static void showAd() {
        Console.WriteLine("AdBuddizBinding.showAd");
    }
}
