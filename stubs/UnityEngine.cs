// Stand-in for the Unity engine (UnityEngine): only the members that the plugin and the example call. A real asset
// bundle is built by Unity's editor; this one reads the placeholder format, one prefab name a line,
// and holds one blank GameObject for each name.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
    }

    public class MonoBehaviour : Object
    {
    }

    public class AssetBundle : Object
    {
        private readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static AssetBundle LoadFromStream(Stream stream)
        {
            var bundle = new AssetBundle();
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var prefabName = line.Trim();
                    if (prefabName.Length > 0)
                    {
                        bundle.assets[prefabName] = new GameObject { name = prefabName };
                    }
                }
            }
            return bundle;
        }

        // As in Unity, a name that the bundle lacks gives null.
        public T LoadAsset<T>(string name) where T : Object
        {
            assets.TryGetValue(name, out var asset);
            return asset as T;
        }
    }
}
