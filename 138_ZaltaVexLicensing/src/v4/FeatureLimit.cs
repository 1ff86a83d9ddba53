using System;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// The features a licence enables (Features, one bit each) and their names (Names, by bit position). It sets
	/// no condition of its own; FeatureFilterLimit asks it which features are enabled.
	/// </summary>
	[Serializable]
	internal class FeatureLimit : Limit
	{
		/// <summary>One name per bit of an int's positive range.</summary>
		const int MaxFeatures = 31;

		FeatureFlags _features;
		readonly string[] _names = NewNames();

		static string[] NewNames()
		{
			string[] names = new string[MaxFeatures];
			for (int i = 0; i < names.Length; i++) names[i] = String.Empty;
			return names;
		}

		public override string Name
		{
			get { return "Feature"; }
		}

		public override string Description
		{
			get { return SR.GetString("M_FeatureLimitDescription"); }
		}

		/// <summary>The features the licence enables.</summary>
		public FeatureFlags Features
		{
			get { return _features; }
			set
			{
				if (_features == value)
					return;
				AssertNotReadOnly();
				_features = value;
				OnChanged("Features");
			}
		}

		/// <summary>The feature names by bit position (empty where the licence names none).</summary>
		public string[] Names
		{
			get { return _names; }
		}

		/// <summary>
		/// Whether the licence enables <paramref name="flags"/>: all of them, or with
		/// <paramref name="anyFeature"/> at least one. No flags are never enabled.
		/// </summary>
		public bool AreFeaturesEnabled(FeatureFlags flags, bool anyFeature)
		{
			if (flags == FeatureFlags.None)
				return false;
			if (anyFeature)
				return (_features & flags) != FeatureFlags.None;
			return (_features & flags) == flags;
		}

		protected override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			if (_features != FeatureFlags.None)
				writer.WriteAttributeString("features", ((int)_features).ToString());

			for (int i = 0; i < _names.Length; i++)
			{
				if (_names[i].Length == 0) continue;
				writer.WriteStartElement("Feature");
				writer.WriteAttributeString("bit", i.ToString());
				writer.WriteAttributeString("name", _names[i]);
				writer.WriteEndElement();
			}
			return true;
		}

		protected override bool ReadFromXml(XmlReader reader)
		{
			string val = reader.GetAttribute("features");
			_features = (val == null ? FeatureFlags.None : (FeatureFlags)Toolbox.FastParseInt32(val));
			for (int i = 0; i < _names.Length; i++) _names[i] = String.Empty;

			if (reader.IsEmptyElement)
			{
				reader.Read();
				return true;
			}
			reader.Read();

			while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					switch (reader.Name)
					{
						case "Feature":
							val = reader.GetAttribute("bit");
							if (val == null)
								return false;
							int bit = Toolbox.FastParseInt32(val);
							if (bit < 0 || bit >= _names.Length)
								return false;
							_names[bit] = reader.GetAttribute("name") ?? String.Empty;
							reader.Read();
							break;
						case "Limit":
							if (!ReadChildLimit(reader))
								return false;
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
