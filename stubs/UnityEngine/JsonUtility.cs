// Stand-in for the engine's JsonUtility, over Newtonsoft.Json: the engine's serialization rules
// (fields only: public or [SerializeField], not static, const, readonly or [NonSerialized]; plain
// classes only when [Serializable]), references to engine objects left out, enums as numbers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsResolver(),
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor
        };

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            JsonSerializer serializer = JsonSerializer.Create(settings);
            StringWriter text = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            using (JsonTextWriter writer = new JsonTextWriter(text))
            {
                writer.Formatting = prettyPrint ? Formatting.Indented : Formatting.None;
                writer.Indentation = 4;
                serializer.Serialize(writer, obj);
            }
            return text.ToString();
        }

        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            // Unity throws for a T that derives from MonoBehaviour or ScriptableObject, since
            // those can't be made this way; this stub tries to build one anyway.
            return JsonConvert.DeserializeObject<T>(json, settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            if (objectToOverwrite == null)
            {
                throw new ArgumentNullException("objectToOverwrite");
            }
            JsonConvert.PopulateObject(json, objectToOverwrite, settings);
        }

        private sealed class FieldsResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                // Base classes first, as the engine lays them out; the engine's own object
                // classes (Object, ScriptableObject, MonoBehaviour...) contribute nothing.
                List<Type> chain = new List<Type>();
                for (Type t = objectType; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                {
                    chain.Insert(0, t);
                }
                List<MemberInfo> members = new List<MemberInfo>();
                foreach (Type t in chain)
                {
                    if (typeof(Object).IsAssignableFrom(t) && t.Assembly == typeof(Object).Assembly)
                    {
                        continue;
                    }
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                        BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (IsSerializedField(f))
                        {
                            members.Add(f);
                        }
                    }
                }
                return members;
            }

            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                List<JsonProperty> properties = new List<JsonProperty>();
                foreach (MemberInfo m in GetSerializableMembers(type))
                {
                    FieldInfo f = (FieldInfo)m;
                    JsonProperty p = CreateProperty(f, memberSerialization);
                    p.PropertyName = f.Name;
                    p.Readable = true;
                    p.Writable = true;
                    p.Ignored = false;
                    p.ValueProvider = new FieldValueProvider(f, CreateMemberValueProvider(f));
                    if (f.FieldType.IsArray || IsList(f.FieldType))
                    {
                        p.ObjectCreationHandling = ObjectCreationHandling.Replace;
                    }
                    // A field hidden by a derived class's field of the same name gives way to it.
                    properties.RemoveAll(q => q.PropertyName == p.PropertyName);
                    properties.Add(p);
                }
                return properties;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract contract = base.CreateObjectContract(objectType);
                if (!objectType.IsValueType && objectType.GetConstructor(BindingFlags.Instance | BindingFlags.Public |
                        BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                {
                    // Without a parameterless constructor the object is made blank, as the engine does.
                    contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
                    contract.DefaultCreatorNonPublic = false;
                }
                return contract;
            }

            protected override JsonContract CreateContract(Type objectType)
            {
                // Structs and classes are always written as objects of their fields, never through
                // converters or ISerializable.
                if (!objectType.IsPrimitive && !objectType.IsEnum && objectType != typeof(string) &&
                    !objectType.IsArray && !IsList(objectType) && objectType != typeof(decimal) &&
                    Nullable.GetUnderlyingType(objectType) == null)
                {
                    return CreateObjectContract(objectType);
                }
                return base.CreateContract(objectType);
            }
        }

        // Writes null strings and collections as empty ones, as the engine never writes null for them.
        private sealed class FieldValueProvider : IValueProvider
        {
            private readonly FieldInfo field;
            private readonly IValueProvider inner;

            public FieldValueProvider(FieldInfo field, IValueProvider inner)
            {
                this.field = field;
                this.inner = inner;
            }

            public object GetValue(object target)
            {
                object value = inner.GetValue(target);
                if (value != null)
                {
                    return value;
                }
                Type t = field.FieldType;
                if (t == typeof(string))
                {
                    return "";
                }
                if (t.IsArray)
                {
                    return Array.CreateInstance(t.GetElementType(), 0);
                }
                if (IsList(t))
                {
                    return Activator.CreateInstance(t);
                }
                // A null field of a plain serializable class is written as null here, whereas
                // Unity never writes null for such a field and writes an object of its default
                // field values instead.
                return null;
            }

            public void SetValue(object target, object value)
            {
                inner.SetValue(target, value);
            }
        }

        private static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        private static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
            {
                return false;
            }
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
            {
                return false;
            }
            Type t = f.FieldType;
            if (t.IsArray)
            {
                t = t.GetArrayRank() == 1 ? t.GetElementType() : null;
            }
            else if (IsList(t))
            {
                t = t.GetGenericArguments()[0];
            }
            return t != null && !t.IsArray && !IsList(t) && IsSerializableType(t);
        }

        private static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string))
            {
                return true;
            }
            // Unity's JsonUtility writes such a field as an object holding the referenced object's
            // instance ID; here the field is not written at all, and reading leaves it untouched.
            if (typeof(Object).IsAssignableFrom(t))
            {
                return false; // references to engine objects are left out
            }
            if (t.IsAbstract || t.IsInterface || t.IsPointer || typeof(Delegate).IsAssignableFrom(t) ||
                typeof(IEnumerable).IsAssignableFrom(t) || t.Namespace == "System" ||
                (t.Namespace != null && t.Namespace.StartsWith("System.", StringComparison.Ordinal)))
            {
                return false;
            }
            return (t.Attributes & TypeAttributes.Serializable) != 0;
        }
    }
}
