namespace sdk{
    /// <summary>
    /// The SDK that the game talks to, whichever one the build carries.
    /// </summary>
    public interface ISDKCommonInterfce {
        void init();
        //版本号, SDKManager.xml中version_default加上它的段落只对这个版本生效
        int getVersionCode();
    }
}
