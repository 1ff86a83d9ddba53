using System;
using ZaltaVex.Licensing.v4;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>Maintains a strongly-typed collection of <see cref='ZaltaVex.Licensing.v4.SecureLicense'/> objects.</summary>
	[Serializable()]
	internal sealed class SecureLicenseCollection : WithEventsCollection
	{
    /// <summary>
    /// OnAdded copies this file onto each license added afterwards; it stays null when the default
    /// constructor is used.
    /// </summary>
    internal LicenseFile _licenseFile;

		/// <summary>Constructs a default instance.</summary>
		public SecureLicenseCollection()
			: base()
		{
		}

    /// <summary>
    /// Licenses added to a collection built this way are given this license file as they are added.
    /// </summary>
    internal SecureLicenseCollection(LicenseFile licenseFile)
    {
      _licenseFile = licenseFile;
    }

    /// <summary>Gets the license file for this instance.</summary>
		public LicenseFile LicenseFile
    {
      get { return _licenseFile; }
    }

    /// <summary>Gets or sets the SecureLicense at the specified index.</summary>
    public SecureLicense this[int index]
    {
      get { return this.List[index] as SecureLicense; }
      set { this.List[index] = value; }
    }

		/// <summary>Gets or sets the SecureLicense with the specified key.</summary>
    public SecureLicense this[string licenseId]
    {
            // Returns null when no license has this id; if ids repeat, only the first match is
            // ever returned.
            get
		{
			while (true)
			{
            
				int index = this.IndexOf (licenseId);
				if (index == -1) return null;

				return this [index];
    		}
		}
			set
			{
				while (true)
				{
				// The key must equal value.LicenseId, otherwise SecureLicenseException is thrown;
				// a null value fails here on the member access.
				if (value.LicenseId != licenseId) throw new SecureLicenseException ("E_InvalidIdForLicense");
				
				int index = this.IndexOf (licenseId);

				// An absent id appends the license, and a present one replaces the first match in
				// place, so the setter never creates a duplicate id.
				if (index == -1) 
				{
					this.Add (value);
					return;
				}

				this [index] = value;
				return;
        }
      }
    }

		#region Base Overrides to provide Events

		/// <summary>Called when a new element is added to the collection</summary>
		protected override void OnAdded (CollectionEventArgs e)
		{
			base.OnAdded (e);

			// Elements that are not a SecureLicense are passed to the base handler but get no
			// license file.
			SecureLicense changed = e.Element as SecureLicense;
			if (changed != null) changed._licenseFile = _licenseFile;
		}
		#endregion

		/// <summary>Adds a new SecureLicense to the collection instance</summary>
		public int Add (SecureLicense license)
    {
      return this.List.Add (license);
    }

    /// <summary>Adds an array of SecureLicense objects to the collection instance.</summary>
    public void AddRange (SecureLicense[] licenses)
		{
			while (true)
			{
        // A null array is ignored rather than rejected.
        if (licenses == null) return;
        foreach (SecureLicense license in licenses) this.Add (license);
				return;
			}
		}

    /// <summary>Adds the elements of an existing <see cref='ZaltaVex.Licensing.v4.SecureLicenseCollection'/> to this collection.</summary>
    public void AddRange (SecureLicenseCollection licenses)
		{
			while (true)
			{
        if (licenses == null) return;
        foreach (SecureLicense license in licenses) this.Add (license);
        return;
      }
    }

    /// <summary>Inserts a SecureLicense into the collection at the specified index.</summary>
		public void Insert (int index, SecureLicense license)
    {
      this.List.Insert(index, license);
    }

    /// <summary>Removes a SecureLicense from the collection.</summary>
		public void Remove (SecureLicense license)
    {
      this.List.Remove(license);
    }

    /// <summary>Removes a SecureLicense from the collection.</summary>
		public void Remove (string licenseId)
    {
			int index = this.IndexOf (licenseId);
			if (index != -1) this.RemoveAt (index);
    }

		/// <summary>Copies all of the items in the collection into an array.</summary>
		public void CopyTo(SecureLicense[] array, int index)
    {
			this.List.CopyTo(array, index);
		}

		/// <summary>Gets the index of the specified SecureLicense.</summary>
		/// <returns>The index of the object, or -1 if the object is not found in the collection.</returns>
    public int IndexOf (SecureLicense license)
    {
      return this.List.IndexOf(license);
    }

		/// <summary>Gets the index of the SecureLicense with the specified key.</summary>
		/// <returns>The index of the object, or -1 if the object is not found in the collection.</returns>
    public int IndexOf (string licenseId)
    {
			while (true)
			{
      // Linear scan with ordinal, case-sensitive string equality, unlike the case-insensitive name
      // match in LicenseResourceCollection.
      for (int i = 0; i < this.Count; i++)
        if (this[i].LicenseId == licenseId) return i;
				return -1;
			}
		}

    /// <summary>Gets a value indicating whether this instance contains a SecureLicense.</summary>
    public bool Contains(SecureLicense license)
    {
      return this.List.Contains(license);
    }

    /// <summary>Returns the contents of this instance as an array.</summary>
    public SecureLicense[] ToArray()
    {
			while (true)
			{
      // An empty collection yields null, not an empty array, so callers must check for null.
      if (this.Count == 0) return null;
      SecureLicense[] array = new SecureLicense[this.Count];
      this.CopyTo(array, 0);
      return array;
		}
	}

	}
}
