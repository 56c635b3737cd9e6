/*
 * Converts Android bitmaps to and from JSON for Newtonsoft.Json by writing each image as a Base64
 * string of PNG bytes and reading such strings back. WriteJson and ReadJson hand off to a private
 * encode and decode pair, and a null bitmap round-trips through an empty string.
 */
using Android.Graphics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public class BitmapJsonConverter : JsonConverter<Bitmap>
    {
        private string Serialize(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return string.Empty;
            }
            using MemoryStream memoryStream = new();
            // PNG is lossless, so the quality argument of 100 does not change the output.
            bitmap.Compress(Bitmap.CompressFormat.Png, 100, memoryStream);
            return Convert.ToBase64String(memoryStream.ToArray());
        }

        private Bitmap Deserialize(string serializedString)
        {
            if (string.IsNullOrEmpty(serializedString))
            {
                return null;
            }

            // Malformed Base64 or undecodable image bytes give null instead of failing the whole
            // JSON read.
            try
            {
                var imageData = Convert.FromBase64String(serializedString);
                return BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length);
            }
            catch
            {
                return null;
            }
        }

        public override void WriteJson(JsonWriter writer, Bitmap value, JsonSerializer serializer)
        {
            writer.WriteValue(Serialize(value));
        }

        public override Bitmap ReadJson(JsonReader reader, Type objectType, Bitmap existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // Any non-string token, JSON null included, gives null, and existingValue is never
            // used.
            if (reader.TokenType == JsonToken.String)
            {
                var serializedString = JToken.Load(reader).ToString();
                return Deserialize(serializedString);
            }

            return null;           
        }
    }
}
