using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace OblaLio.Xsd
{
	[Serializable]
	[GeneratedCode("xsd", "4.7.3081.0")]
	[XmlType(Namespace = "http://schemas.vendor.example/customui")]
	public enum ST_Orientation
	{
		horizontal,
		vertical,
	}
}

namespace OblaLio.Xsd
{
	[Serializable]
	[XmlType(Namespace = "http://schemas.vendor.example/customui")]
	[GeneratedCode("xsd", "4.7.3081.0")]
	public enum ST_Size
	{
		small,
		large,
	}
}

namespace OblaLio.Xsd
{
	[Serializable]
	[GeneratedCode("xsd", "4.7.3081.0")]
	[XmlType(Namespace = "http://schemas.vendor.example/customui")]
	public enum ST_Style
	{
		@default,
		imageandtext,
		textonlyalways,
	}
}

namespace OblaLio.Xsd
{
	[Serializable]
	[XmlType(Namespace = "http://schemas.vendor.example/customui")]
	[GeneratedCode("xsd", "4.7.3081.0")]
	public enum ST_ComboboxType
	{
		@default,
		font,
	}
}

namespace OblaLio.Xsd
{
	[Serializable]
	[GeneratedCode("xsd", "4.7.3081.0")]
	[XmlType(Namespace = "http://schemas.vendor.example/customui")]
	public enum ST_StringAlignment
	{
		near,
		center,
		far,
	}
}

namespace OblaLio.Xsd
{
	[Serializable]
	[GeneratedCode("xsd", "4.7.3081.0")]
	[XmlType(Namespace = "http://schemas.vendor.example/customui")]
	public enum ST_HorizontalAlignment
	{
		left,
		center,
		right,
	}
}

namespace OblaLio.Xsd
{
	[Serializable]
	[XmlType(Namespace = "http://schemas.vendor.example/customui")]
	[GeneratedCode("xsd", "4.7.3081.0")]
	public enum ST_VerticalAlignment
	{
		bottom,
		middle,
		top,
	}
}

namespace OblaLio.Xsd
{
	public interface IRibbonItem
	{
		string UICommand
		{
			get;
		}

		object[] Children
		{
			get;
		}

		string Id
		{
			get;
		}
	}
}

namespace OblaLio.Xsd
{
	[Serializable]
	[XmlType(Namespace = "http://schemas.vendor.example/customui")]
	[GeneratedCode("xsd", "4.7.3081.0")]
	public enum ST_Position
	{
		@new,
		newStart,
		newEnd,
		open,
		save,
		saveStart,
		saveEnd,
		saveAs,
		saveAsStart,
		saveAsEnd,
		print,
		close,
	}
}
