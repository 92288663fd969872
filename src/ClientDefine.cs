/// <summary>
/// The build's settings. Host names are placeholders.
/// </summary>
public class ClientDefine {
    //登录服, SDKManager.xml的LoginServer项会改写它
    public static string LOGIN_SERVER_IP = "login-server.example";
    //审核服
    public const string LOGIN_SERVER_GREEN = "green-server.example";
    //第三方SDK: 0为无
    public const int THIRD_PARTY_SDK = 0;
    //版本号, SDKManager.xml中version_default加上它的段落只对这个版本生效
    public const int VERSION_CODE = 1;
    public static int _LoginType = 0;
}
