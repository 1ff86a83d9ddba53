using System;
using System.Drawing;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// The drop shadow that labels, skins and images are drawn with (<see cref="ImageEffects.DrawStringWithShadow"/>,
	/// <see cref="ImageEffects.PaintText"/>): a copy in Color at Opacity (0-255), blurred by Size pixels and moved by
	/// OffsetX/OffsetY. Every change raises Changed, so the owner repaints.
	/// </summary>
	internal sealed class DropShadow
	{
		// Defaults. Size 4 is the blur amount ImageEffects.CreateGaussianMatrix works its example with; the
		// light shadow of SuperForm (opacity 0x13, offsets 2) and the support labels (opacity 0x20) are lighter
		// variants of this one.
		private const bool DefaultVisible = true;
		private const int DefaultSize = 4;
		private const int DefaultOpacity = 0x40;
		private const int DefaultOffset = 3;
		private static readonly Color DefaultColor = Color.Black;

		private bool _visible = DefaultVisible;
		private Color _color = DefaultColor;
		private int _opacity = DefaultOpacity;
		private int _size = DefaultSize;
		private int _offsetX = DefaultOffset;
		private int _offsetY = DefaultOffset;

		public event EventHandler Changed;

		private void OnChanged()
		{
			EventHandler handler = Changed;
			if (handler != null) handler(this, EventArgs.Empty);
		}

		public bool Visible
		{
			get { return _visible; }
			set { if (_visible != value) { _visible = value; OnChanged(); } }
		}

		public Color Color
		{
			get { return _color; }
			set { if (_color != value) { _color = value; OnChanged(); } }
		}

		public int Opacity
		{
			get { return _opacity; }
			set
			{
				if (value < 0 || value > 255) throw new ArgumentOutOfRangeException("value");
				if (_opacity != value) { _opacity = value; OnChanged(); }
			}
		}

		public int Size
		{
			get { return _size; }
			set
			{
				if (value < 0) throw new ArgumentOutOfRangeException("value");
				if (_size != value) { _size = value; OnChanged(); }
			}
		}

		public int OffsetX
		{
			get { return _offsetX; }
			set { if (_offsetX != value) { _offsetX = value; OnChanged(); } }
		}

		public int OffsetY
		{
			get { return _offsetY; }
			set { if (_offsetY != value) { _offsetY = value; OnChanged(); } }
		}

		/// <summary>True when any value differs from its default.</summary>
		public bool ShouldSerialize()
		{
			return _visible != DefaultVisible || _color != DefaultColor || _opacity != DefaultOpacity
				|| _size != DefaultSize || _offsetX != DefaultOffset || _offsetY != DefaultOffset;
		}

		public void Reset()
		{
			_visible = DefaultVisible;
			_color = DefaultColor;
			_opacity = DefaultOpacity;
			_size = DefaultSize;
			_offsetX = DefaultOffset;
			_offsetY = DefaultOffset;
			OnChanged();
		}

		/// <summary>
		/// Writes a Shadow element with the values that differ from their defaults, as Skin writes its own.
		/// </summary>
		public void WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			writer.WriteStartElement("Shadow");
			if (_visible != DefaultVisible) writer.WriteAttributeString("v", XmlConvert.ToString(_visible));
			if (_color != DefaultColor) writer.WriteAttributeString("c", ImageEffects.ToRGBHex(_color));
			if (_opacity != DefaultOpacity) writer.WriteAttributeString("o", XmlConvert.ToString(_opacity));
			if (_size != DefaultSize) writer.WriteAttributeString("s", XmlConvert.ToString(_size));
			if (_offsetX != DefaultOffset) writer.WriteAttributeString("x", XmlConvert.ToString(_offsetX));
			if (_offsetY != DefaultOffset) writer.WriteAttributeString("y", XmlConvert.ToString(_offsetY));
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads the Shadow element the reader stands on and leaves the reader after it. False when the reader
		/// is not on a Shadow element.
		/// </summary>
		public bool ReadFromXml(XmlReader reader)
		{
			if (reader.Name != "Shadow") return false;

			string value = reader.GetAttribute("v");
			_visible = value != null ? XmlConvert.ToBoolean(value) : DefaultVisible;
			value = reader.GetAttribute("c");
			_color = value != null ? ImageEffects.FromRGBHex(value) : DefaultColor;
			value = reader.GetAttribute("o");
			_opacity = value != null ? XmlConvert.ToInt32(value) : DefaultOpacity;
			value = reader.GetAttribute("s");
			_size = value != null ? XmlConvert.ToInt32(value) : DefaultSize;
			value = reader.GetAttribute("x");
			_offsetX = value != null ? XmlConvert.ToInt32(value) : DefaultOffset;
			value = reader.GetAttribute("y");
			_offsetY = value != null ? XmlConvert.ToInt32(value) : DefaultOffset;

			reader.Skip();
			OnChanged();
			return true;
		}
	}
}
