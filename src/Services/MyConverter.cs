/*
 * Json.NET converter that writes a list of string-object pairs as an array of one-property
 * objects. Reading is not supported.
 */
using System;
using System.Collections.Generic;
using FinalCutPro.XML.Model;
using Newtonsoft.Json;

namespace FinalCutPro.Services
{
    public class MyConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            // For any other value type the cast yields null and the loop throws; CanConvert keeps
            // the serializer from choosing this converter for other types.
            List<KeyValuePair<string, Object>> books = value as List<KeyValuePair<string, Object>>;

            writer.WriteStartArray();
            foreach (KeyValuePair<string, Object> keyValue in books)
            {
                writer.WriteStartObject();
                writer.WritePropertyName(keyValue.Key);

                // Each value is serialized on its own and written as a JSON string, not a nested
                // object. For example, the pair ("a", {X:1}) becomes {"a":"{\"X\":1}"}. The inner
                // call uses default settings, not this serializer's.
                string book = JsonConvert.SerializeObject(keyValue.Value);
                writer.WriteValue(book);
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }


        public override bool CanConvert(Type objectType)
        {
            // Exact type match only: a derived list type, or a list with other type arguments, is
            // not handled.
            return objectType == typeof(List<KeyValuePair<String, Object>>);
        }


    }
}
