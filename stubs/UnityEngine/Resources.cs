// Stand-in for the engine: Resources.Load of data assets kept as JSON files.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Loads ScriptableObject assets from &lt;program folder&gt;/Resources/&lt;name&gt;.json. Each name is
    /// loaded once and the same object is returned for the whole run, as a loaded asset lasts while
    /// the scenes refer to it; only Host.Reset forgets them.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// A new T filled from the JSON file, after which its OnEnable runs; null when T is not a
        /// ScriptableObject or the file is missing.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (loaded.TryGetValue(path, out Object existing))
            {
                return existing as T;
            }
            if (!typeof(ScriptableObject).IsAssignableFrom(typeof(T)))
            {
                return null;
            }
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }
            ScriptableObject asset = ScriptableObject.CreateInstance(typeof(T));
            asset.name = Path.GetFileName(path);
            JsonUtility.FromJsonOverwrite(File.ReadAllText(file), asset);
            loaded[path] = asset;
            asset.RunOnEnable();
            return (T)(Object)asset;
        }

        /// <summary>
        /// Forgets every loaded asset, so the next Load reads its file again. Host.Reset calls it.
        /// </summary>
        internal static void UnloadAll()
        {
            loaded.Clear();
        }
    }
}
