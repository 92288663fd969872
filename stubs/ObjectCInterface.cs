// Stand-in for the native side of the iOS app. It answers the App Store green time that the iOS side
// would give (JSON with y, m, d, h, min, s), empty by default; only a test's or the start's own call
// sets greenTime.
namespace object_c
{
    public class ObjectCInterface
    {
        public static string greenTime = "";

        public static string octocsharp_GetGreenTime()
        {
            return greenTime;
        }
    }
}
