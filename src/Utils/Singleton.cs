using UnityEngine;

namespace Utils{
    /// <summary>
    /// The one T of the game, on a GameObject named after T that is made when it is first asked for.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
        private static T _instance;

        public static T getInstance(){
            if (_instance == null)
                _instance = new GameObject(typeof(T).Name).AddComponent<T>();
            return _instance;
        }
    }
}
