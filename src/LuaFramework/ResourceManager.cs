/*
 * Loads Unity asset bundles by name and keeps them cached while the component lives.
 * LoadAssetBundle lowercases the name, returns a cached bundle, else tries the file under
 * AppConst.ExternalStorage and falls back to InternalStorage. LoadSpriteAtlas and LoadAssetAsync
 * both go through it and give null when the bundle cannot be loaded. Init must run first, as it
 * sets the static instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.U2D;

namespace LuaFramework {
    /// <summary>
    /// Loads asset bundles, from the downloaded ones in ExternalStorage first, else from
    /// InternalStorage, and keeps them loaded.
    /// </summary>
    public class ResourceManager : MonoBehaviour {
        public static ResourceManager instance;

        private Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

        public void Init() {
            instance = this;
            bundles.Clear();
        }

        private AssetBundle LoadAssetBundle(string abName) {
            // Lowercasing makes "UI/Main" and "ui/main" one cache entry and one file name.
            abName = abName.ToLower();
            AssetBundle bundle;
            if (bundles.TryGetValue(abName, out bundle)) {
                return bundle;
            }
            string path = AppConst.ExternalStorage + "/" + abName + AppConst.ExtName;
            if (!File.Exists(path)) {
                path = AppConst.InternalStorage + "/" + abName + AppConst.ExtName;
            }
            bundle = AssetBundle.LoadFromFile(path);
            // A failed load is not cached, so the next call tries the files again.
            if (bundle == null) {
                Debug.LogWarning("LoadAssetBundle missing " + abName);
                return null;
            }
            bundles[abName] = bundle;
            return bundle;
        }

        public SpriteAtlas LoadSpriteAtlas(string abName, string atlasName) {
            AssetBundle bundle = LoadAssetBundle(abName);
            return bundle == null ? null : bundle.LoadAsset<SpriteAtlas>(atlasName);
        }

        /// <summary>
        /// Must run as a coroutine; the callback gets null when the bundle or the asset is missing
        /// or the asset is not a T.
        /// </summary>
        public IEnumerator LoadAssetAsync<T>(string abName, string assetName, Action<T> callback) where T : UnityEngine.Object {
            AssetBundle bundle = LoadAssetBundle(abName);
            if (bundle == null) {
                callback(null);
                yield break;
            }
            AssetBundleRequest request = bundle.LoadAssetAsync<T>(assetName);
            yield return request;
            callback(request.asset as T);
        }
    }
}
