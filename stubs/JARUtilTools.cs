// Stand-in for the channel values that the Android package gives the game. A build here has no
// channel, so every value is empty; only a test's or the start's own call sets one.
public class JARUtilTools
{
    public static string Channel_Name = "";
    public static string CSJ_QID = "";
    public static string Channel_SQID = "";
    public static string Channel_ApkName = "";
    public static string Channel_XmlFile = "";
}
