// Stand-in for JsonFx's JsonReader: reads JSON through System.Text.Json into plain values
// (string, Dictionary<string, object>, object[], int/long/double, bool, null).
using System.Collections.Generic;
using System.Text.Json;

namespace JsonFx.Json
{
	public class JsonReader
	{
		public static object Deserialize(string value)
		{
			using (JsonDocument pDoc = JsonDocument.Parse(value))
			{
				return ToValue(pDoc.RootElement);
			}
		}

		// Into a class of the caller's: its public fields are read by name.
		static readonly JsonSerializerOptions pOptions = new JsonSerializerOptions { IncludeFields = true };

		public static T Deserialize<T>(string value)
		{
			return JsonSerializer.Deserialize<T>(value, pOptions);
		}

		static object ToValue(JsonElement pElement)
		{
			switch (pElement.ValueKind)
			{
				case JsonValueKind.String:
					return pElement.GetString();
				case JsonValueKind.Object:
					Dictionary<string, object> pDic = new Dictionary<string, object>();
					foreach (JsonProperty pProp in pElement.EnumerateObject())
						pDic[pProp.Name] = ToValue(pProp.Value);
					return pDic;
				case JsonValueKind.Array:
					List<object> pList = new List<object>();
					foreach (JsonElement pItem in pElement.EnumerateArray())
						pList.Add(ToValue(pItem));
					return pList.ToArray();
				case JsonValueKind.Number:
					int n;
					long l;
					if (pElement.TryGetInt32(out n)) return n;
					if (pElement.TryGetInt64(out l)) return l;
					return pElement.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
