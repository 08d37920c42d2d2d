namespace NordeZa.Extensions.JSON
{
    #region Using

    using Newtonsoft.Json;
    using System;
    using System.Globalization;

    #endregion

    /// <summary>
    /// JSON converter that reads integers leniently: numbers and numeric strings convert, and null or
    /// an empty string give the type's empty value.
    /// </summary>
    public class NumberConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType.IsIntegerType();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var underlying = Nullable.GetUnderlyingType(objectType);
            if (reader.Value == null || reader.Value is string text && string.IsNullOrWhiteSpace(text))
                return underlying != null ? null : Activator.CreateInstance(objectType);
            return Convert.ChangeType(Convert.ToDouble(reader.Value, CultureInfo.InvariantCulture), underlying ?? objectType, CultureInfo.InvariantCulture);
        }

        public override bool CanWrite { get { return false; } }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
