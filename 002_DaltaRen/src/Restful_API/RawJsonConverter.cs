/*
 * Json.NET converter that writes string values straight into the output as raw JSON, without
 * quotes or escaping. A string that already holds JSON text therefore appears as nested JSON.
 * CanRead is false, so the serializer reads strings normally and ReadJson is never used.
 */
using Newtonsoft.Json;
using System;

namespace DaltaRen.Restful_API
{
    public class RawJsonConverter : JsonConverter

    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {

            writer.WriteRawValue(value.ToString());
        }
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override bool CanConvert(Type objectType)
        {
            return typeof(string).IsAssignableFrom(objectType);
        }

        public override bool CanRead { get { return false; } }

    }
}
