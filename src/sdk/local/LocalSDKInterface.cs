using UnityEngine;

namespace sdk.local{
    /// <summary>
    /// The SDK of a build with no third-party SDK.
    /// </summary>
    public class LocalSDKInterface : ISDKCommonInterfce {
        //太极盾登录服在本机的地址和端口
        public static string _taijidun_login_ip = "";
        public static int _taijidun_login_port = 0;

        public bool bInited = false;

        //A third-party SDK answers through the game object; this one has nothing to answer.
        public LocalSDKInterface(GameObject go){
        }

        public void init(){
            bInited = true;
        }

        public int getVersionCode(){
            return ClientDefine.VERSION_CODE;
        }
    }
}
