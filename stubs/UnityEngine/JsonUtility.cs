// Stand-in for the engine: JsonUtility, filling objects' saved fields from JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Reads JSON objects whose keys are field names into the saved fields of an object: public
    /// fields and [SerializeField] ones. Handles numbers, bools, strings, arrays, List&lt;T&gt; and
    /// nested [Serializable] types such as Vector3. Fields that hold engine objects are skipped, as
    /// are keys with no matching field.
    /// </summary>
    public static class JsonUtility
    {
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                Fill(objectToOverwrite, document.RootElement);
            }
        }

        /// <summary>
        /// Sets each saved field of target that the JSON object has a key for.
        /// </summary>
        private static void Fill(object target, JsonElement element)
        {
            if (element.ValueKind != JsonValueKind.Object)
            {
                return;
            }
            foreach (FieldInfo field in SavedFields(target.GetType()))
            {
                if (!element.TryGetProperty(field.Name, out JsonElement value))
                {
                    continue;
                }
                if (TryRead(value, field.FieldType, field.GetValue(target), out object result))
                {
                    field.SetValue(target, result);
                }
            }
        }

        /// <summary>
        /// The saved fields of a type and its bases, leaving out the engine's own object classes.
        /// </summary>
        private static IEnumerable<FieldInfo> SavedFields(Type type)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (typeof(Object).IsAssignableFrom(t) && t.Assembly == typeof(Object).Assembly)
                {
                    break;
                }
                foreach (FieldInfo field in t.GetFields(flags))
                {
                    if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField), true))
                    {
                        yield return field;
                    }
                }
            }
        }

        /// <summary>
        /// Converts a JSON value to type. False when the field should be left as it is.
        /// </summary>
        private static bool TryRead(JsonElement value, Type type, object current, out object result)
        {
            result = null;
            if (typeof(Object).IsAssignableFrom(type))
            {
                return false;
            }
            if (type == typeof(string))
            {
                if (value.ValueKind != JsonValueKind.String)
                {
                    return false;
                }
                result = value.GetString();
                return true;
            }
            if (type == typeof(bool))
            {
                if (value.ValueKind != JsonValueKind.True && value.ValueKind != JsonValueKind.False)
                {
                    return false;
                }
                result = value.GetBoolean();
                return true;
            }
            if (type.IsPrimitive)
            {
                if (value.ValueKind != JsonValueKind.Number)
                {
                    return false;
                }
                result = Convert.ChangeType(value.GetDouble(), type, System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                if (value.ValueKind != JsonValueKind.Array || typeof(Object).IsAssignableFrom(elementType))
                {
                    return false;
                }
                Array array = Array.CreateInstance(elementType, value.GetArrayLength());
                int index = 0;
                foreach (JsonElement item in value.EnumerateArray())
                {
                    if (TryRead(item, elementType, null, out object element))
                    {
                        array.SetValue(element, index);
                    }
                    index++;
                }
                result = array;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type elementType = type.GetGenericArguments()[0];
                if (value.ValueKind != JsonValueKind.Array || typeof(Object).IsAssignableFrom(elementType))
                {
                    return false;
                }
                IList list = (IList)Activator.CreateInstance(type);
                foreach (JsonElement item in value.EnumerateArray())
                {
                    TryRead(item, elementType, null, out object element);
                    list.Add(element ?? DefaultOf(elementType));
                }
                result = list;
                return true;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && value.ValueKind == JsonValueKind.Object)
            {
                // A nested class is filled in place when it is already there; a struct is filled
                // in a boxed copy of its current value.
                object nested = current ?? Activator.CreateInstance(type, true);
                Fill(nested, value);
                result = nested;
                return true;
            }
            return false;
        }

        private static object DefaultOf(Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
