// Working replacement for SaveGamePro (BayatGames.SaveGamePro.SaveGame): each key is one JSON file
// under Host.DataPath, written with Newtonsoft.Json from the values' fields (public or
// [SerializeField]; references to engine objects left out).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

namespace BayatGames.SaveGamePro
{
    public static class SaveGame
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsResolver(),
            TypeNameHandling = TypeNameHandling.None,
            Formatting = Formatting.Indented
        };

        static string PathOf(string identifier)
        {
            return Path.Combine(Host.DataPath, identifier + ".json");
        }

        public static void Save<T>(string identifier, T value)
        {
            Directory.CreateDirectory(Host.DataPath);
            File.WriteAllText(PathOf(identifier), JsonConvert.SerializeObject(value, typeof(T), settings));
        }

        public static T Load<T>(string identifier)
        {
            return Load<T>(identifier, default(T));
        }

        // The default value when nothing is saved under the key.
        public static T Load<T>(string identifier, T defaultValue)
        {
            string path = PathOf(identifier);
            if (!File.Exists(path)) return defaultValue;
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path), settings);
        }

        public static void Delete(string identifier)
        {
            string path = PathOf(identifier);
            if (File.Exists(path)) File.Delete(path);
        }

        sealed class FieldsResolver : DefaultContractResolver
        {
            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                List<JsonProperty> properties = new List<JsonProperty>();
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                        BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsNotSerialized || IsEngineObject(f.FieldType)) continue;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                        if (properties.Exists(p => p.PropertyName == f.Name)) continue;
                        JsonProperty property = CreateProperty(f, memberSerialization);
                        property.Readable = true;
                        property.Writable = true;
                        property.Ignored = false;
                        properties.Add(property);
                    }
                }
                return properties;
            }

            static bool IsEngineObject(Type t)
            {
                if (t.IsArray) t = t.GetElementType();
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) t = t.GetGenericArguments()[0];
                return typeof(UnityEngine.Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t);
            }
        }
    }
}
