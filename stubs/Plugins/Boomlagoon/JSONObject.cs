// Stand-in for Boomlagoon JSON's JSONObject: parsing handed to System.Text.Json.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Boomlagoon.JSON
{
    public class JSONObject
    {
        JsonObject data;

        // Null when the text is not a JSON object.
        public static JSONObject Parse(string text)
        {
            try
            {
                JsonObject data = JsonNode.Parse(text ?? "") as JsonObject;
                return data == null ? null : new JSONObject { data = data };
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public double GetNumber(string key)
        {
            return (double)data[key];
        }

        public string GetString(string key)
        {
            return (string)data[key];
        }
    }
}
