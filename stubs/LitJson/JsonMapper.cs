// Stand-in for LitJson (not served by any registry): JsonMapper, handing the parsing on to System.Text.Json.
using System.Text.Json.Nodes;

namespace LitJson
{
	public static class JsonMapper
	{
		// Parses JSON text into a JsonData tree; the JSON literal null gives null.
		// Malformed text throws System.Text.Json.JsonException.
		public static JsonData ToObject(string json)
		{
			JsonNode node = JsonNode.Parse(json);
			return node == null ? null : new JsonData(node);
		}
	}
}
