/*
 * Extension methods that turn the Unity orientation and slot-type enums into the integer codes
 * sent to the Android SDK. Any value not listed in a switch, such as an integer cast to the enum,
 * throws NotSupportedException instead of sending an unmapped code.
 */
namespace ByteDance.Union
{
    internal static class AdOrientationAndroid
    {
        public static int ToAndroid(this AdOrientation orientation)
        {
            switch (orientation)
            {
                case AdOrientation.Vertical:
                    return 1;
                case AdOrientation.Horizontal:
                    return 2;
                default:
                    // Throwing here stops an unknown orientation from reaching Java as a silent
                    // default.
                    throw new System.NotSupportedException(
                        $"Unknown {nameof(AdOrientation)}:{orientation}");
            }
        }
    }

    internal static class AdSlotTypeAndroid
    {
        /// <summary>
        /// The codes are not contiguous: they jump from 5 for Feed to 7 for RewardVideo, so 6 is
        /// never returned here.
        /// </summary>
        public static int ToAndroid(this AdSlotType type)
        {
            switch (type)
            {
                case AdSlotType.Banner:
                    return 1;
                case AdSlotType.InteractionAd:
                    return 2;
                case AdSlotType.Splash:
                    return 3;
                case AdSlotType.CachedSplash:
                    return 4;
                case AdSlotType.Feed:
                    return 5;
                case AdSlotType.RewardVideo:
                    return 7;
                case AdSlotType.FullScreenVideo:
                    return 8;
                case AdSlotType.DrawFeed:
                    return 9;
                default:
                    throw new System.NotSupportedException(
                        $"Unknown {nameof(AdSlotType)}: {type}");
            }
        }
    }
}
