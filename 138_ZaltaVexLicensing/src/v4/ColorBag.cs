using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A theme's colors by name. SetBaseColor sets "Base" and the shades the forms read beside it ("BaseDark",
	/// "BaseLightLight", "BaseHighlight"...); a name that is not there reads as Color.Empty.
	/// </summary>
	[Serializable]
	internal sealed class ColorBag : Bag
	{
		public ColorBag()
		{
		}

		public Color this[string name]
		{
			get
			{
				object value = GetValue(name);
				return value == null ? Color.Empty : (Color)value;
			}
			set
			{
				SetValue(name, value == Color.Empty ? null : (object)value);
			}
		}

		/// <summary>The color of <paramref name="name"/>, else of the first of <paramref name="inherit"/> that has one.</summary>
		public Color this[string name, params string[] inherit]
		{
			get
			{
				object value = GetValue(name, inherit);
				return value == null ? Color.Empty : (Color)value;
			}
		}

		/// <summary>
		/// Sets "Base" and its shades: Dark and DarkDark are the base mixed a quarter and a half toward black,
		/// LightLight and Highlight a half and 40% toward white, HighHigh and HighHighHigh 80% and 90% toward
		/// white. Without <paramref name="overwriteExisting"/> a color already set is kept.
		/// </summary>
		public void SetBaseColor(Color color, bool overwriteExisting)
		{
			SetColor("Base", color, overwriteExisting);
			SetColor("BaseDark", Mix(color, Color.Black, 0.25f), overwriteExisting);
			SetColor("BaseDarkDark", Mix(color, Color.Black, 0.5f), overwriteExisting);
			SetColor("BaseLightLight", Mix(color, Color.White, 0.5f), overwriteExisting);
			SetColor("BaseHighlight", Mix(color, Color.White, 0.4f), overwriteExisting);
			SetColor("BaseHighHigh", Mix(color, Color.White, 0.8f), overwriteExisting);
			SetColor("BaseHighHighHigh", Mix(color, Color.White, 0.9f), overwriteExisting);
		}

		private void SetColor(string name, Color color, bool overwriteExisting)
		{
			if (overwriteExisting || Dictionary[name] == null)
				this[name] = color;
		}

		private static Color Mix(Color color, Color toward, float amount)
		{
			return Color.FromArgb(color.A,
				(int)(color.R + (toward.R - color.R) * amount),
				(int)(color.G + (toward.G - color.G) * amount),
				(int)(color.B + (toward.B - color.B) * amount));
		}

		internal override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			Check.NotNull(writer, "writer");
			if (ShouldSerialize() == false)
				return true;

			writer.WriteStartElement("Colors");
			foreach (DictionaryEntry entry in Dictionary)
			{
				writer.WriteStartElement("Color");
				writer.WriteAttributeString("name", (string)entry.Key);
				writer.WriteAttributeString("value", ColorTranslator.ToHtml((Color)entry.Value));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			return true;
		}

		internal override bool ReadFromXml(XmlReader reader)
		{
			Check.NotNull(reader, "reader");
			AssertNotReadOnly();
			Dictionary.Clear();

			if (reader.Name != "Colors")
				return false;

			if (reader.IsEmptyElement)
			{
				reader.Read();
				return true;
			}
			reader.Read();
			while (reader.EOF == false)
			{
				reader.MoveToContent();
				if (reader.IsStartElement())
				{
					switch (reader.Name)
					{
						case "Color":
							string name = reader.GetAttribute("name");
							string value = reader.GetAttribute("value");
							if (name == null || value == null)
								return false;
							Dictionary[name.Trim()] = ColorTranslator.FromHtml(value);
							reader.Read();
							break;
						default:
							reader.Skip();
							break;
					}
				}
				else
				{
					reader.Read();
					break;
				}
			}
			return true;
		}
	}
}
