/*
 * Checks the ad bridge against a recording AndroidJavaObject. AdDislike turns each of its calls
 * into a named method call on the Java object, in call order. The orientation and slot-type enums
 * map to fixed Android integer codes.
 */
using System;
using ByteDance.Union;
using UnityEngine;
using Xunit;

/// <summary>The ad SDK bridge: library code that nothing in the game calls yet.</summary>
public class AdSdkTests
{
    /// <summary>
    /// An empty listener is enough, because the test only checks that this same instance reaches
    /// the Java call.
    /// </summary>
    class Listener : IDislikeInteractionListener
    {
    }

    [Fact]
    public void AdDislikeForwardsItsCallsToTheJavaAdObject()
    {
        AndroidJavaObject ad = new AndroidJavaObject("com.example.Ad");
        AdDislike dislike = new AdDislike(ad);
        Listener listener = new Listener();
        dislike.ShowDislikeDialog();
        dislike.SetDislikeInteractionCallback(listener);
        Assert.Equal("showDislikeDialog", ad.calls[0].method);
        Assert.Empty(ad.calls[0].args);
        Assert.Equal("setDislikeInteractionCallback", ad.calls[1].method);
        // The listener is not passed as is: it arrives wrapped in a DislikeInteractionCallback,
        // which is the single argument of the second recorded call.
        Assert.Same(listener, Assert.IsType<DislikeInteractionCallback>(Assert.Single(ad.calls[1].args)).listener);
    }

    [Fact]
    public void TheEnumsConvertToTheirAndroidCodesAndUnknownValuesThrow()
    {
        Assert.Equal(new[] { 1, 2 }, Array.ConvertAll(new[] { AdOrientation.Vertical, AdOrientation.Horizontal }, o => o.ToAndroid()));
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 7, 8, 9 }, Array.ConvertAll(new[] { AdSlotType.Banner, AdSlotType.InteractionAd, AdSlotType.Splash,
            AdSlotType.CachedSplash, AdSlotType.Feed, AdSlotType.RewardVideo, AdSlotType.FullScreenVideo, AdSlotType.DrawFeed }, t => t.ToAndroid()));
        // Values outside the named members throw NotSupportedException rather than passing through
        // as raw numbers.
        Assert.Throws<NotSupportedException>(() => ((AdOrientation)7).ToAndroid());
        Assert.Throws<NotSupportedException>(() => ((AdSlotType)42).ToAndroid());
    }
}
