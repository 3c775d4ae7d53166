// Small helpers for the scene builders: what the engine's editor would hold in a scene file.
// Each makes an object (under a parent) with the components the scripts read.
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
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

        // A plain object (no RectTransform) at a local position: a point or part of the level.
        public static GameObject Node(string name, Transform parent, Vector3 localPosition)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = localPosition;
            return go;
        }

        public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
        {
            return Go(name, parent, active).AddComponent<T>();
        }

        // The object so named under the parent (at any depth, active or not), made earlier.
        public static Transform Find(Transform parent, string name)
        {
            return parent.GetComponentsInChildren<Transform>(true).First(t => t.name == name);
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

        // A button that does the action when tapped.
        public static Button Tap(string name, Transform parent, string label, UnityAction action)
        {
            Button b = Button(name, parent, label);
            b.onClick.AddListener(action);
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

        // Assets loaded in this run: one object per asset, shared by every scene as in the engine.
        static readonly System.Collections.Generic.Dictionary<string, ScriptableObject> assets = new System.Collections.Generic.Dictionary<string, ScriptableObject>();

        // A data asset from src/Data, loaded as the engine loads a ScriptableObject asset: once a
        // run (Scenes.Register starts a run), the same object for every scene that names it.
        public static T Asset<T>(string file) where T : ScriptableObject
        {
            ScriptableObject loaded;
            if (assets.TryGetValue(file, out loaded)) return (T)loaded;
            T asset = ScriptableObject.CreateInstance<T>();
            asset.name = file;
            JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Data", file + ".json")), asset);
            assets[file] = asset;
            return asset;
        }

        // A new run loads the assets afresh.
        public static void ForgetAssets()
        {
            assets.Clear();
        }

        // A prefab: built like a scene object, then kept out of the scene for Instantiate to copy.
        public static T Prefab<T>(T obj) where T : Object
        {
            return Host.Prefab(obj);
        }

        // A private [SerializeField] field, as the inspector sets it.
        public static void Set(object obj, string field, object value)
        {
            for (System.Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                System.Reflection.FieldInfo f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    f.SetValue(obj, value);
                    return;
                }
            }
            throw new System.ArgumentException("no field " + field + " on " + obj.GetType().Name);
        }
    }
}
