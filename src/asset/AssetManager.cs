using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Utils;
using g3d;

namespace asset{
    /// <summary>
    /// Loads assets from the bundles under StreamingAssets, a bundle a path. Each load adds one
    /// reference to its bundle; the bundle is unloaded when its references are gone, and the asset
    /// stays to be had by getAsset.
    /// </summary>
    public class AssetManager : Singleton<AssetManager> {
        private Dictionary<string, AssetBundle> _bundles = new Dictionary<string, AssetBundle>();
        private Dictionary<string, int> _refCount = new Dictionary<string, int>();
        private Dictionary<string, TaskBase> _tasks = new Dictionary<string, TaskBase>();

        public bool IsStreamingAssets(string path){
            return File.Exists(Path.Combine(Application.streamingAssetsPath, path));
        }

        //加载完后在下一帧回调(false, 这次加载)
        public void loadAssetAsync(string path, Action<bool, TaskBase> callback){
            StartCoroutine(LoadAssetAsync(path, callback));
        }

        IEnumerator LoadAssetAsync(string path, Action<bool, TaskBase> callback){
            AssetBundle bundle;
            if (!_bundles.TryGetValue(path, out bundle)){
                bundle = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, path));
                _bundles[path] = bundle;
            }
            int count;
            _refCount.TryGetValue(path, out count);
            _refCount[path] = count + 1;

            TaskBase task = new TaskBase();
            task.path = path;
            task.asset = bundle.LoadAsset(Path.GetFileNameWithoutExtension(path));
            _tasks[path] = task;
            yield return null;
            callback(false, task);
        }

        public void minusAssetbundleRefCount(string path, int count){
            int left;
            if (!_refCount.TryGetValue(path, out left))
                return;
            left -= count;
            if (left > 0){
                _refCount[path] = left;
                return;
            }
            _refCount.Remove(path);
            _bundles[path].Unload(false);
            _bundles.Remove(path);
        }

        //Every asset here came by loadAssetAsync, so bAsync makes no difference.
        public UnityEngine.Object getAsset(string path, bool bAsync){
            TaskBase task;
            return _tasks.TryGetValue(path, out task) ? task.asset : null;
        }
    }
}
