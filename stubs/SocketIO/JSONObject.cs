// Stand-in for socket.io-unity's JSONObject (a JSON value): not the vendor's code. Hands on to Newtonsoft.Json.
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class JSONObject
{
    JToken token;

    // Text that isn't JSON gives a null value (GetField then answers null).
    public JSONObject(string json)
    {
        try { token = JToken.Parse(json); }
        catch (Exception) { token = JValue.CreateNull(); }
    }

    JSONObject(JToken token) { this.token = token ?? JValue.CreateNull(); }

    // A JSON string value (what Emit(event, string) sends).
    public static JSONObject CreateStringObject(string value) => new JSONObject(new JValue(value));

    // The text of a string value, else null.
    public string str => token.Type == JTokenType.String ? (string)token : null;

    public JSONObject GetField(string name) =>
        token is JObject o && o.TryGetValue(name, out JToken v) ? new JSONObject(v) : null;

    public void AddField(string name, string value)
    {
        if (!(token is JObject)) token = new JObject();
        ((JObject)token)[name] = value;
    }

    public override string ToString() => token.ToString(Formatting.None);
}
