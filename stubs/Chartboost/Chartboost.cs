// Stand-in for the Chartboost ad SDK: a plain local ad service with no network. A cached ad is
// ready at once; CHARTBOOST_OFFLINE=1 makes every load fail. A shown ad is printed, completes and
// is dismissed at once. CHARTBOOST_REWARD sets a video's reward, as the ad dashboard would.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        static readonly Dictionary<string, CBLocation> named = new Dictionary<string, CBLocation>();
        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public static readonly CBLocation Default = locationFromName("Default");
        public static readonly CBLocation GameOver = locationFromName("Game Over");

        public static CBLocation locationFromName(string name)
        {
            if (!named.TryGetValue(name, out var location))
                named[name] = location = new CBLocation(name);
            return location;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public enum CBImpressionError
    {
        NoAdFound
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        static readonly HashSet<CBLocation> videos = new HashSet<CBLocation>();
        static bool autoCache = true;

        public static event Action<CBLocation> didDismissInterstitial;
        public static event Action<CBLocation> didDismissRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Func<CBLocation, bool> shouldDisplayInterstitial;
        public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;

        static bool Offline => Environment.GetEnvironmentVariable("CHARTBOOST_OFFLINE") == "1";

        // The ad service forgets its ads and listeners with the app, for a fresh start.
        public static void Reset()
        {
            interstitials.Clear();
            videos.Clear();
            autoCache = true;
            didDismissInterstitial = didDismissRewardedVideo = null;
            didCompleteRewardedVideo = null;
            didFailToLoadInterstitial = didFailToLoadRewardedVideo = null;
            shouldDisplayInterstitial = shouldDisplayRewardedVideo = null;
        }

        public static void setAutoCacheAds(bool value)
        {
            autoCache = value;
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return interstitials.Contains(location);
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return videos.Contains(location);
        }

        public static void cacheInterstitial(CBLocation location)
        {
            if (Offline)
                didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound);
            else
                interstitials.Add(location);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            if (Offline)
                didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
            else
                videos.Add(location);
        }

        // A ready ad that the game lets through is printed and used up (kept while auto-caching).
        static bool Show(HashSet<CBLocation> ready, Func<CBLocation, bool> shouldDisplay,
            Action<CBLocation, CBImpressionError> failed, CBLocation location, string kind)
        {
            if (!ready.Contains(location))
            {
                failed?.Invoke(location, CBImpressionError.NoAdFound);
                return false;
            }
            if (shouldDisplay != null && !shouldDisplay(location))
                return false;
            Engine.Print("Ad shown: " + kind + " at " + location);
            if (!autoCache)
                ready.Remove(location);
            return true;
        }

        public static void showInterstitial(CBLocation location)
        {
            if (Show(interstitials, shouldDisplayInterstitial, didFailToLoadInterstitial, location, "interstitial"))
                didDismissInterstitial?.Invoke(location);
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (!Show(videos, shouldDisplayRewardedVideo, didFailToLoadRewardedVideo, location, "rewarded video"))
                return;
            int.TryParse(Environment.GetEnvironmentVariable("CHARTBOOST_REWARD"), out int reward);
            // A reward that is missing, unparsable or not positive becomes 10 in this stub.
            // Completion and then dismissal fire synchronously inside this call, whereas the real
            // Chartboost SDK reports them only after the user has watched and closed the video.
            didCompleteRewardedVideo?.Invoke(location, reward > 0 ? reward : 10);
            didDismissRewardedVideo?.Invoke(location);
        }

        public static void showMoreApps(CBLocation location)
        {
            Engine.Print("Ad shown: more apps at " + location);
        }
    }
}
