// Stand-in for the SimpleJSON library, which NuGet does not serve: the members that the parsers call,
// with the parsing handed on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON) => JSONNode.Parse(aJSON);
    }

    public sealed class JSONNode
    {
        readonly JsonElement element;

        JSONNode(JsonElement element) => this.element = element;

        public static JSONNode Parse(string aJSON)
        {
            using var document = JsonDocument.Parse(aJSON);
            return new JSONNode(document.RootElement.Clone());
        }

        /// <summary>A key that is missing, or a node that is no object, gives null.</summary>
        public JSONNode this[string aKey] =>
            element.ValueKind == JsonValueKind.Object && element.TryGetProperty(aKey, out var child) ? new JSONNode(child) : null;

        /// <summary>The node's JSON text: a string keeps its quotes, a number is as written.</summary>
        public override string ToString() => element.GetRawText();

        /// <summary>The bare value: a string without its quotes.</summary>
        public static implicit operator string(JSONNode d) =>
            d is null ? null : d.element.ValueKind == JsonValueKind.String ? d.element.GetString() : d.element.GetRawText();

        /// <summary>A number's value; any other node throws.</summary>
        public static implicit operator float(JSONNode d) => d.element.GetSingle();
    }
}
