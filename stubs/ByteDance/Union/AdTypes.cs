// Stand-in for the ad SDK's types (ByteDance.Union) that AdDislike and AdEnumAndroid use and the first
// commit does not hold. There is no Android runtime: the callback only carries its listener.
namespace ByteDance.Union
{
    public enum AdOrientation
    {
        Vertical,
        Horizontal,
    }

    public enum AdSlotType
    {
        Banner,
        InteractionAd,
        Splash,
        CachedSplash,
        Feed,
        RewardVideo,
        FullScreenVideo,
        DrawFeed,
    }

    /// <summary>Listens for the dislike dialog's events; nothing here calls one.</summary>
    public interface IDislikeInteractionListener
    {
    }

    /// <summary>Built from a listener and handed to the Java ad object.</summary>
    public sealed class DislikeInteractionCallback
    {
        public readonly IDislikeInteractionListener listener;

        public DislikeInteractionCallback(IDislikeInteractionListener listener) => this.listener = listener;
    }
}
