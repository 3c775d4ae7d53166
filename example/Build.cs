// Small helpers for the scene builders: what the engine's editor would hold in a scene file.
// Each makes an object (under a parent) with the components the scripts read.
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Build
    {
        public static GameObject Go(string name, Transform parent = null, bool active = true)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            if (!active) go.SetActive(false);
            return go;
        }

        public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
        {
            return Go(name, parent, active).AddComponent<T>();
        }

        public static Text Text(string name, Transform parent, string text = "")
        {
            Text t = Add<Text>(name, parent);
            t.text = text;
            return t;
        }

        public static TextMeshProUGUI Tmp(string name, Transform parent, string text = "")
        {
            TextMeshProUGUI t = Add<TextMeshProUGUI>(name, parent);
            t.text = text;
            return t;
        }

        public static Image Image(string name, Transform parent)
        {
            Image i = Add<Image>(name, parent);
            i.sprite = Blank(name);
            return i;
        }

        public static Button Button(string name, Transform parent, string label = null)
        {
            GameObject go = Go(name, parent);
            go.AddComponent<Image>();
            Button b = go.AddComponent<Button>();
            if (label != null) Text(name + "Label", go.transform, label);
            return b;
        }

        public static Slider Slider(string name, Transform parent)
        {
            return Add<Slider>(name, parent);
        }

        // Art is a blank placeholder.
        public static Sprite Blank(string name)
        {
            Sprite s = new Sprite();
            s.name = name;
            return s;
        }

        public static AudioClip Clip(string name)
        {
            AudioClip c = new AudioClip();
            c.name = name;
            return c;
        }

        // A data asset from src/Data, loaded as the engine loads a ScriptableObject asset.
        public static T Asset<T>(string file) where T : ScriptableObject
        {
            T asset = ScriptableObject.CreateInstance<T>();
            asset.name = file;
            JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Data", file + ".json")), asset);
            return asset;
        }

        // A prefab: built like a scene object, then kept out of the scene for Instantiate to copy.
        public static T Prefab<T>(T obj) where T : Object
        {
            return Host.Prefab(obj);
        }
    }
}
