/*
 * Makes a shallow copy of an object by creating a new T and copying each public property and field
 * value through reflection. Reference-type members end up shared between the copies, and a null
 * input is returned unchanged.
 */
using System;
using System.Reflection;

namespace NordeZa.Extensions
{
    public static class SystemExtension
    {
        public static T Clone<T>(this T obj) where T : new()
        {
            if (obj != null)
            {
                Type type = obj.GetType();
                PropertyInfo[] properties = type.GetProperties();
                FieldInfo[] fiFields = type.GetFields();
                T result = new T();
                foreach (PropertyInfo p in properties)
                {
                    p.SetValue(result, p.GetValue(obj));
                }
                foreach (FieldInfo f in fiFields)
                {
                    f.SetValue(result, f.GetValue(obj));
                }
                return result;
            }
            return obj;
        }
    }
}
