/*
 * Passes error messages on to the engine's Debug.LogError output.
 */
using UnityEngine;

namespace Utils{
    public class LogSys {
        public static void LogError(string msg){
            Debug.LogError(msg);
        }
    }
}
