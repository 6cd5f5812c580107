// Stand-in for JsonFx's JsonWriter: writes an object as JSON through System.Text.Json.
using System.Text.Encodings.Web;
using System.Text.Json;

namespace JsonFx.Json
{
	public class JsonWriter
	{
		static readonly JsonSerializerOptions pOptions = new JsonSerializerOptions { IncludeFields = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static string Serialize(object value)
		{
			return JsonSerializer.Serialize(value, value == null ? typeof(object) : value.GetType(), pOptions);
		}
	}
}
