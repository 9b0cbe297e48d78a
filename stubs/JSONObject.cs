// Stand-in for the JSON object library the crossword parser uses; parsing is handed on to
// System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
    private readonly JsonElement element;
    private readonly List<string> keys = new List<string>();

    /// <summary>
    /// An object's values in order, or an array's items.
    /// </summary>
    public List<JSONObject> list = new List<JSONObject>();

    private JSONObject(JsonElement element)
    {
        this.element = element;
        if (element.ValueKind == JsonValueKind.Object)
        {
            foreach (JsonProperty property in element.EnumerateObject())
            {
                keys.Add(property.Name);
                list.Add(new JSONObject(property.Value));
            }
        }
        else if (element.ValueKind == JsonValueKind.Array)
        {
            foreach (JsonElement item in element.EnumerateArray())
            {
                list.Add(new JSONObject(item));
            }
        }
    }

    public static JSONObject Create(string str, int maxDepth, bool storeExcessLevels, bool strict)
    {
        using (JsonDocument document = JsonDocument.Parse(str, new JsonDocumentOptions { MaxDepth = maxDepth }))
        {
            return new JSONObject(document.RootElement.Clone());
        }
    }

    /// <summary>
    /// Null when the object has no such field.
    /// </summary>
    public JSONObject GetField(string name)
    {
        int index = keys.IndexOf(name);
        return index < 0 ? null : list[index];
    }

    public JSONObject this[int index]
    {
        get { return list[index]; }
    }

    /// <summary>
    /// The value as JSON: a string keeps its quotes.
    /// </summary>
    public override string ToString()
    {
        return element.GetRawText();
    }
}
