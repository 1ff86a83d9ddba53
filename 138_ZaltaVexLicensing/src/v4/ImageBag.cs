/*
 * Holds named images, each stored either as an in-memory image or as a string address that is
 * loaded as a bitmap when it is read. GetValue tries the requested name and then each fallback
 * name in turn. GetValueInternal resolves addresses through Toolbox.GetImage and caches the
 * results in _externalImages. WriteToXml and ReadFromXml round-trip the entries as an Images
 * element, with images as base64 PNG text and addresses as a url attribute.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	[Serializable]
	internal sealed class ImageBag : Bag
	{
		public ImageBag()
		{
		}

		/// <summary>
		/// Maps an address to its loaded bitmap; a failed load stores a plain object marker so that
		/// address is not fetched again.
		/// </summary>
		readonly Hashtable _externalImages = new Hashtable();

		public Bitmap this[string name]
		{
			get
			{
				return GetValue(name) as Bitmap;
			}
			set
			{
				// Drops the cached bitmap of the address being replaced, so a later lookup of that
				// address loads it afresh.
				string oldUrl = GetValueUrl(name);
				if(oldUrl != null)
					_externalImages.Remove(oldUrl);
				SetValue(name, value);
			}
		}
		public Bitmap this[string name, params string[] inherit]
		{
			get
			{
				return GetValue(name, inherit) as Bitmap;
			}
		}
		internal override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			Check.NotNull(writer, "writer");
			if(ShouldSerialize() == false)
				return true;

			writer.WriteStartElement("Images");
			foreach(DictionaryEntry entry in Dictionary)
			{
				Image img = entry.Value as Image;
				string url = entry.Value as string;
				string name = entry.Key as string;

				// Entries holding neither an image nor a string are left out of the output.
				if(img != null || url != null)
				{
					writer.WriteStartElement("Image");
					writer.WriteAttributeString("name", name);
					if(url != null)
						writer.WriteAttributeString("url", url);
					else
						using(MemoryStream stream = new MemoryStream(img.Width * img.Height))
						{
							img.Save(stream, ImageFormat.Png);
							stream.Flush();
							string text = Convert.ToBase64String(stream.ToArray());
							writer.WriteCData(text);
						}
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();
			return true;
		}
		internal override bool ReadFromXml(XmlReader reader)
		{
			Check.NotNull(reader, "reader");
			AssertNotReadOnly();

			// The bag is cleared before the element name is checked, so a false return leaves it
			// empty.
			Dictionary.Clear();

			// The root element is already encountered
			if(reader.Name != "Images")
				return false;

			if(reader.IsEmptyElement)
			{
				reader.Read();
				return true;
			}
			else
				reader.Read();
            while(reader.EOF == false)
			{
				reader.MoveToContent();
				if(reader.IsStartElement())
				{
					switch(reader.Name)
					{
						case "Image":
							string name = reader.GetAttribute("name");
							if(name == null)
								return false;
							name = name.Trim();
							string url = reader.GetAttribute("url");
							if(url != null)
							{
								// Hashtable.Add throws if the same name appears twice in the XML.
								Dictionary.Add(name, url);
								reader.Read();
							}
							else
							{
								if(reader.IsEmptyElement)
									return false;
								reader.Read();
								byte[] bytes = Convert.FromBase64String(reader.ReadString());
								reader.Read();
								using(MemoryStream stream = new MemoryStream(bytes))
								{
									Image img = Image.FromStream(stream);
									Dictionary.Add(name, img);
								}
							}
							break;
						default:
							reader.Skip();
							break;
					}
				}
				else
				{
					// A node that is not a start element here is the Images end tag; reading past
					// it leaves the reader after the whole element.
					reader.Read();
					break;
				}
			}
			return true;
		}
		public void AddExternalImage(string name, string address)
		{
			SetValue(name, address);
		}

        protected override object GetValue(string name, params string[] inherit)
		{
			object v = GetValueInternal(Dictionary[name]);
			if(v != null)
				return v;
			if(inherit != null && inherit.Length > 0)
			{
				foreach(string ihname in inherit)
				{
					v = GetValueInternal(Dictionary[ihname]);
					if(v != null)
						return v;
				}
			}
			return null;
		}
		private object GetValueInternal(object value)
		{
			while(true)
			{
				string address = value as string;
				if(address != null)
				{
					value = _externalImages[address];
					if(value == null)
					{
						value = Toolbox.GetImage(address, null);
						if(address.StartsWith("licres://") == false)
						{
							if(value == null)
								_externalImages[address] = new object();
							else
								_externalImages[address] = value;
						}
					}
				}
				// A cached failure marker is not a Bitmap, so it yields null here.
				return value as Bitmap;
			}
		}
		public string GetValueUrl(string name, params string[] inherit)
		{
			while(true)
			{
				object v = Dictionary[name];
				// The first non-null entry decides the result, so an image stored under name gives
				// null without checking the fallback names.
				if(v != null)
					return v as string;
				if(inherit != null && inherit.Length > 0)
				{
					foreach(string ihname in inherit)
					{
						v = Dictionary[ihname];
						if(v != null)
							return v as string;
					}
				}
				return null;
			}
		}
	}
}
