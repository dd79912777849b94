// Stand-in for LitJson (not served by any registry): JsonData, a JSON value read through System.Text.Json.Nodes.
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace LitJson
{
	public class JsonData
	{
		private readonly JsonNode m_node;

		internal JsonData(JsonNode node)
		{
			m_node = node;
		}

		// Member of a JSON object; a member whose value is the JSON literal null gives null.
		public JsonData this[string key]
		{
			get
			{
				JsonObject obj = m_node as JsonObject;
				if (obj == null)
				{
					throw new InvalidOperationException("JsonData is not an object, it is " + m_node.GetValueKind());
				}
				JsonNode value;
				if (!obj.TryGetPropertyValue(key, out value))
				{
					throw new KeyNotFoundException("JsonData has no member \"" + key + "\"");
				}
				return value == null ? null : new JsonData(value);
			}
		}

		// The member names of a JSON object.
		public ICollection<string> Keys
		{
			get
			{
				JsonObject obj = m_node as JsonObject;
				if (obj == null)
				{
					throw new InvalidOperationException("JsonData is not an object, it is " + m_node.GetValueKind());
				}
				List<string> keys = new List<string>();
				foreach (KeyValuePair<string, JsonNode> member in obj)
				{
					keys.Add(member.Key);
				}
				return keys;
			}
		}

		public static explicit operator int(JsonData data)
		{
			if (data == null)
			{
				throw new InvalidCastException("JSON null cannot be read as an int");
			}
			int result;
			JsonValue value = data.m_node as JsonValue;
			if (value == null || value.GetValueKind() != JsonValueKind.Number || !value.TryGetValue(out result))
			{
				throw new InvalidCastException("JSON " + data.m_node.ToJsonString() + " cannot be read as an int");
			}
			return result;
		}

		/// <summary>
		/// A null JsonData gives a null string in this stub. LitJson's cast reads the value's type
		/// first, so a null argument fails there instead.
		/// </summary>
		public static explicit operator string(JsonData data)
		{
			if (data == null)
			{
				return null;
			}
			string result;
			JsonValue value = data.m_node as JsonValue;
			if (value == null || value.GetValueKind() != JsonValueKind.String || !value.TryGetValue(out result))
			{
				throw new InvalidCastException("JSON " + data.m_node.ToJsonString() + " cannot be read as a string");
			}
			return result;
		}
	}
}
