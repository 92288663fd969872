/*
 * Gives the current Unix time in whole seconds, and turns the engine's log output on or off.
 */
using System;
using UnityEngine;

namespace Utils{
    public class UtilTools {
        //客户端时间(秒), 请求地址加上?p=它以避开缓存
        public static long GetClientTime(){
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        //日志开关: 引擎的日志输出随之开关
        public static void SetLogSwitch(bool bOpen){
            Debug.unityLogger.logEnabled = bOpen;
        }
    }
}
