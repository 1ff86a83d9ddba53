using System;
using System.Windows.Forms;
using System.Xml;
using ZaltaVex.Licensing.v3;
using ZaltaVex.Licensing.v4;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>Maintains a strongly-typed collection of <see cref='ZaltaVex.Licensing.v4.LicenseResource'/> objects.</summary>
	[Serializable()]
	internal sealed class LicenseResourceCollection : WithEventsCollection
  {
		public LicenseResourceCollection()
		{
		}

		/// <summary>Gets or sets the LicenseResource at the specified index.</summary>
    public LicenseResource this[int index]
    {
      get { return this.List[index] as LicenseResource; }
      set { this.List[index] = value; }
    }

		#region Direct Dictionary Access

		/// <summary>
		/// Returns null both when no name matches and when the matching resource holds null data.
		/// </summary>
		public byte[] GetBinary (string name)
    {
			while (true)
			{
        int index = this.IndexOf (name);
        if (index == -1) return null;
        return ((LicenseResource)this.List[index]).Data;
    		}
		}

    /// <summary>
    /// An existing entry keeps its LicenseResource object and only its Data is replaced; a new
    /// entry is appended otherwise.
    /// </summary>
    public void SetBinary (string name, byte[] value)
		{
		while (true)
		{
        int index = this.IndexOf (name);
        if (index == -1) this.Add(name, value);
        else ((LicenseResource)this.List[index]).Data = value;
		return;
		}
		}
		#endregion

		/// <summary>Adds a LicenseResource to the collection</summary>
		public int Add(LicenseResource resource)
    {
      return this.List.Add(resource);
    }

		/// <summary>
		/// Null is ignored. A name match replaces the whole object at that index, unlike SetBinary,
		/// which keeps the object.
		/// </summary>
		public void Set(LicenseResource resource)
    {
			while (true)
			{
			if (resource == null) return;
			
      int index = this.IndexOf (resource.Name);
      if (index == -1) this.Add (resource);
      else this [index] = resource;
      return;
			}
		}

    /// <summary>Adds a LicenseResource to the collection.</summary>
		public LicenseResource Add(string name, byte[] data)
		{
			while (true)
			{
			// No duplicate check is made, so a repeated name is stored twice and name lookups only
			// ever see the first.
			LicenseResource resource = new LicenseResource (name, data);
			this.List.Add (resource);
			return resource;
		}
		}

    /// <summary>Adds an array of LicenseResource objects to the collection instance.</summary>
    public void AddRange (LicenseResource [] resources)
		{
			while (true)
			{
        if (resources == null) return;
        foreach (LicenseResource resource in resources) this.Add (resource);
				return;
      }
    }

    /// <summary>Adds the elements of an existing <see cref='ZaltaVex.Licensing.v4.LicenseResourceCollection'/> to this collection.</summary>
    public void AddRange(LicenseResourceCollection resources)
    {
			while (true)
			{
        if (resources == null) return;
        foreach (LicenseResource resource in resources) this.Add (resource);
				return;
			}
		}

    /// <summary>Inserts a LicenseResource into the collection at the specified index.</summary>
		public void Insert (int index, LicenseResource resource)
    {
      this.List.Insert(index, resource);
    }

    /// <summary>Removes a LicenseResource from the collection.</summary>
		public void Remove (LicenseResource resource)
    {
      this.List.Remove (resource);
    }

		/// <summary>Copies all of the items in the collection into an array.</summary>
		public void CopyTo(LicenseResource[] array, int index)
    {
			this.List.CopyTo(array, index);
		}

		/// <summary>Gets the index of the specified LicenseResource.</summary>
		/// <returns>The index of the object, or -1 if the object is not found in the collection.</returns>
    public int IndexOf (LicenseResource resource)
    {
      return this.List.IndexOf(resource);
    }

		/// <summary>Gets the index of the LicenseResource with the specified key.</summary>
		/// <returns>The index of the object, or -1 if the object is not found in the collection.</returns>
    public int IndexOf (string name)
    {
			while (true)
			{
      // Names are compared case-insensitively with the current culture, so "Logo" and "logo" refer
      // to the same resource.
      for (int i = 0; i < this.Count; i++)
        if (String.Compare (name, this[i].Name, true) == 0) return i;
				return -1;
			}
		}

    /// <summary>Gets a value indicating whether this instance contains a LicenseResource.</summary>
    public bool Contains(LicenseResource resource)
    {
      return this.List.Contains(resource);
    }

    /// <summary>Gets a value indicating whether this instance contains a LicenseResource with the specified name.</summary>
    public bool Contains(string name)
    {
      return (IndexOf (name) != -1);
    }

		#region XmlSerializable

		public void ReadFromXml (XmlReader reader)
		{
			while (true)
			{
			Check.NotNull (reader, "reader");

			// Existing contents are dropped first; if the element is not Resources, the method
			// returns with the collection empty and the reader still on that element.
			if (this.Count > 0) this.Clear ();

			reader.MoveToContent();
			if (reader.Name != "Resources") return;

			reader.Read();

			while (!reader.EOF)
			{
				// Any node that is not a start element is consumed and ends the loop; for
				// well-formed input this is the closing Resources tag.
				if (reader.IsStartElement())
				{
					switch (reader.Name)
					{
						case "Resource":
							LicenseResource resource = new LicenseResource ();
							resource.ReadFromXml (reader);
							this.Add (resource);
							break;
						default:
							// Unknown child elements are skipped together with their whole
							// subtree.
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
		return;
		}
		}

		public void WriteToXml (XmlWriter writer, LicenseSaveType signing)
		{
			while (true)
			{
			Check.NotNull (writer, "writer");
			// An empty collection writes no Resources element at all; ReadFromXml then leaves the
			// collection empty, so a round trip stays consistent.
			if (this.Count == 0) return;

			writer.WriteStartElement ("Resources");
			foreach (LicenseResource resource in this) resource.WriteToXml (writer, signing);
			writer.WriteEndElement();
		return;
		}
		}

		#endregion

	}
}
