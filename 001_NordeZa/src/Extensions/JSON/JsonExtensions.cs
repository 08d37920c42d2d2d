/*
 * Lets Json.NET read integer-typed members only from numeric or null tokens. IsIntegerType decides
 * which types the converter claims. ReadJson checks the token before handing it to a separate
 * serializer, and writing is left to the normal serializer.
 */
namespace NordeZa.Extensions.JSON
{
    #region Using

    using Newtonsoft.Json;   
    using System;
    using System.Numerics;

    #endregion

    public static class JsonExtensions
    {
        /// <summary>
        /// Nullable&lt;T&gt; is unwrapped first, so int? and BigInteger? count as integer types.
        /// char, floating-point and decimal types do not.
        /// </summary>
        public static bool IsIntegerType(this Type type)
        {
            // From https://docs.microsoft.com/en-us/dotnet/csharp/language-reference/builtin-types/integral-numeric-types
            type = Nullable.GetUnderlyingType(type) ?? type; // https://codereview.stackexchange.com/questions/27061/what-is-the-most-efficient-way-to-test-for-nulls-and-default-values
            if (type == typeof(long) || type == typeof(ulong) ||
                type == typeof(int) || type == typeof(uint) ||
                type == typeof(short) || type == typeof(ushort) ||
                type == typeof(byte) || type == typeof(sbyte) ||
                type == typeof(BigInteger))
                return true;
            return false;
        }
    }

    /// <summary>
    /// JSON converter that converts integer, floating point and null tokens to integers, but rejects string and other values.
    /// </summary>
    public class StrictIntConverter : JsonConverter
    {
        /// <summary>
        /// This serializer does not have this converter registered, so the Deserialize call in
        /// ReadJson does not come back into this class.
        /// </summary>
        private readonly JsonSerializer defaultSerializer = new JsonSerializer();

        public override bool CanConvert(Type objectType)
        {
            return objectType.IsIntegerType();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            switch (reader.TokenType)
            {
                case JsonToken.Integer:
                case JsonToken.Float:
                case JsonToken.Null:
                    // Float tokens also get here, and whether they convert to objectType is left
                    // to the default serializer.
                    return defaultSerializer.Deserialize(reader, objectType);
                default:
                    throw new JsonSerializationException($"Token \"{reader.Value}\" of type {reader.TokenType} was not a JSON integer");
            }
        }

        /// <summary>
        /// With CanWrite false, the serializer writes these values itself and never calls
        /// WriteJson.
        /// </summary>
        public override bool CanWrite { get { return false; } }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
