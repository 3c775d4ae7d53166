// Stand-in for the engine's PlayerPrefs: int and float values kept in memory and written
// to PlayerPrefs.json in the host's data folder on every change and on Save.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
        }

        private static readonly object gate = new object();
        private static Store store;
        private static string loadedFrom;

        private static string FilePath(string folder)
        {
            return string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, "PlayerPrefs.json");
        }

        // Loads the file of the current data folder, again whenever the folder has changed.
        private static Store Current()
        {
            string folder = Host.DataPath;
            if (store != null && loadedFrom == folder)
            {
                return store;
            }
            store = null;
            string file = FilePath(folder);
            if (file != null && File.Exists(file))
            {
                try
                {
                    store = JsonConvert.DeserializeObject<Store>(File.ReadAllText(file));
                }
                catch (JsonException e)
                {
                    Debug.LogError("PlayerPrefs: unreadable " + file + ": " + e.Message);
                }
            }
            store = store ?? new Store();
            store.ints = store.ints ?? new Dictionary<string, int>();
            store.floats = store.floats ?? new Dictionary<string, float>();
            loadedFrom = folder;
            return store;
        }

        private static void Write()
        {
            string file = FilePath(loadedFrom);
            if (file == null)
            {
                return;
            }
            Directory.CreateDirectory(loadedFrom);
            string temp = file + ".tmp";
            File.WriteAllText(temp, JsonConvert.SerializeObject(store, Formatting.Indented));
            File.Move(temp, file, true);
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            lock (gate)
            {
                int v;
                return Current().ints.TryGetValue(key, out v) ? v : defaultValue;
            }
        }

        public static void SetInt(string key, int value)
        {
            lock (gate)
            {
                Store s = Current();
                s.floats.Remove(key);
                s.ints[key] = value;
                // By default Unity writes PlayerPrefs to disk only on Save and when the
                // application quits; here every SetInt and SetFloat writes the file at once, so a
                // value survives even when Save is never called.
                Write();
            }
        }

        public static float GetFloat(string key, float defaultValue)
        {
            lock (gate)
            {
                float v;
                return Current().floats.TryGetValue(key, out v) ? v : defaultValue;
            }
        }

        public static void SetFloat(string key, float value)
        {
            lock (gate)
            {
                Store s = Current();
                s.ints.Remove(key);
                s.floats[key] = value;
                Write();
            }
        }

        public static void Save()
        {
            lock (gate)
            {
                Current();
                Write();
            }
        }

        // Drops the in-memory values; the next call reads the file again.
        internal static void Reset()
        {
            lock (gate)
            {
                store = null;
                loadedFrom = null;
            }
        }
    }
}
