namespace ZaltaVex.Licensing.v3
{
	using System;
	using System.Xml;

	/// <summary>
	/// One piece of hardware a machine profile is made of (its CPU, its network adapters...): its
	/// <see cref="MachineProfileEntryType"/>, and whether only part of its value is compared (PartialFlag).
	/// In the licence's XML an Entry element with the type in its type attribute.
	/// </summary>
	[Serializable]
	internal sealed class MachineProfileEntry
	{
		MachineProfileEntryType _type;

		public MachineProfileEntry()
		{
		}

		public MachineProfileEntry(MachineProfileEntryType type)
		{
			_type = type;
		}

		/// <summary>The kind of hardware, without PartialFlag.</summary>
		public MachineProfileEntryType Type
		{
			get { return _type & MachineProfileEntryType.TypeMask; }
		}

		/// <summary>Whether only the first half of the hardware's value is compared.</summary>
		public bool IsPartial
		{
			get { return (_type & MachineProfileEntryType.PartialFlag) != 0; }
		}

		/// <summary>Reads the Entry element the reader stands on and moves the reader past it.</summary>
		internal void ReadFromXml(XmlReader reader)
		{
			string type = reader.GetAttribute("type");
			_type = type == null ? MachineProfileEntryType.NotSet : (MachineProfileEntryType)ZaltaVex.Licensing.v4.Toolbox.FastParseInt32(type);
			reader.Skip();
		}

		internal void WriteToXml(XmlWriter writer)
		{
			writer.WriteStartElement("Entry");
			writer.WriteAttributeString("type", ((int)_type).ToString());
			writer.WriteEndElement();
		}
	}
}
