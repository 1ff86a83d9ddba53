using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Gltf
{
	/// <summary>
	/// JSON writing helpers shared by the glTF items. Every property is written followed by a
	/// comma, and the comma before a closing brace or bracket is removed by the writer.
	/// </summary>
	internal static class Helper
	{
		/// <summary>
		/// Rounds up to the next multiple of 4: 10 gives 12, 12 stays 12.
		/// </summary>
		public static int Get4ByteAlignedSize(int size)
		{
			return (size + 3) & ~3;
		}

		/// <summary>
		/// Writes the items as a JSON array, in their enumeration order.
		/// </summary>
		public static GltfBinaryWriter Serialize<T>(IEnumerable<T> items, GltfBinaryWriter writer) where T : IJsonSerializable
		{
			writer.WriteToChunk("[");
			foreach (T item in items)
				item.Serialize(writer).WriteToChunk(",");
			writer.RemoveLastComma();
			return writer.WriteToChunk("]");
		}

		public static GltfBinaryWriter WriteProperty(GltfBinaryWriter writer, string name, int value)
		{
			return writer.WriteToChunk("\"" + name + "\":" + value.ToString(CultureInfo.InvariantCulture) + ",");
		}

		public static GltfBinaryWriter WriteProperty(GltfBinaryWriter writer, string name, double value)
		{
			return writer.WriteToChunk("\"" + name + "\":" + ToJson(value) + ",");
		}

		public static GltfBinaryWriter WriteProperty(GltfBinaryWriter writer, string name, bool value)
		{
			return writer.WriteToChunk("\"" + name + "\":" + (value ? "true" : "false") + ",");
		}

		public static GltfBinaryWriter WriteProperty(GltfBinaryWriter writer, string name, string value)
		{
			return writer.WriteToChunk("\"" + name + "\":" + ToJson(value) + ",");
		}

		public static GltfBinaryWriter WriteProperty(GltfBinaryWriter writer, string name, double[] values)
		{
			var sb = new StringBuilder();
			sb.Append('"').Append(name).Append("\":[");
			for (int i = 0; i < values.Length; i++)
			{
				if (i > 0)
					sb.Append(',');
				sb.Append(ToJson(values[i]));
			}
			sb.Append("],");
			return writer.WriteToChunk(sb.ToString());
		}

		/// <summary>
		/// Writes an array of item indices, such as a node's children.
		/// </summary>
		public static GltfBinaryWriter WriteProperty(GltfBinaryWriter writer, string name, IEnumerable<int> indices)
		{
			var sb = new StringBuilder();
			sb.Append('"').Append(name).Append("\":[");
			bool first = true;
			foreach (int index in indices)
			{
				if (!first)
					sb.Append(',');
				sb.Append(index.ToString(CultureInfo.InvariantCulture));
				first = false;
			}
			sb.Append("],");
			return writer.WriteToChunk(sb.ToString());
		}

		public static string ToJson(double value)
		{
			return value.ToString("R", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A JSON string literal: quotes, backslashes and control characters are escaped.
		/// </summary>
		public static string ToJson(string value)
		{
			var sb = new StringBuilder(value.Length + 2);
			sb.Append('"');
			foreach (char c in value)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ')
							sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
						else
							sb.Append(c);
						break;
				}
			}
			sb.Append('"');
			return sb.ToString();
		}
	}
}
