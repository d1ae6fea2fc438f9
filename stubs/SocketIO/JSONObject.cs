// Stand-in for socket.io-unity's JSONObject (a JSON value): not the vendor's code. Hands on to Newtonsoft.Json.
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class JSONObject
{
    JToken token;

    public JSONObject() { token = new JObject(); }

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

    public bool HasField(string name) => token is JObject o && o.ContainsKey(name);

    public JSONObject GetField(string name) =>
        token is JObject o && o.TryGetValue(name, out JToken v) ? new JSONObject(v) : null;

    public void AddField(string name, JSONObject value) => Put(name, value == null ? JValue.CreateNull() : value.token);
    public void AddField(string name, string value) => Put(name, new JValue(value));
    public void AddField(string name, int value) => Put(name, new JValue(value));
    public void AddField(string name, float value) => Put(name, new JValue(value));
    public void AddField(string name, bool value) => Put(name, new JValue(value));

    void Put(string name, JToken value)
    {
        if (!(token is JObject)) token = new JObject();
        ((JObject)token)[name] = value;
    }

    public override string ToString() => token.ToString(Formatting.None);
}
