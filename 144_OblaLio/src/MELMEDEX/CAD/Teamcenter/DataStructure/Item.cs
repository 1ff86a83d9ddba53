/*
 * An item with a name, a UID, a description and one revision; equality and hashing go by UID and
 * name.
 */
using System;

namespace MELMEDEX.CAD.Teamcenter.DataStructure
{
	/// <summary>
	/// Summary description for Item.
	/// </summary>
	public class Item : IEquatable<Item>
	{
		public string Name;
		public string UID;
        public string Description;

        public ItemRevision Revision;
		public bool IsRoot;

		public Item() : this(String.Empty, String.Empty, String.Empty, null)
		{
		}

		public Item(string Name, string Description) : this(Name, String.Empty, Description, null)
		{
		}

        public Item(string Name, string Description, ItemRevision ItemRev) : this(Name, String.Empty, Description, ItemRev)
		{
		}

        public Item(string Name, string UID, string Description, ItemRevision ItemRev)
		{
			this.Name = Name;
			this.UID = UID;
            this.Description = Description;
            this.Revision = ItemRev;
            this.IsRoot = false;
		}


		/// <summary>
		/// Falls back to the name when the UID is empty; items that are equal under Equals share
		/// both, so their hashes match.
		/// </summary>
		public override int GetHashCode()
		{
			if (string.IsNullOrEmpty(this.UID))
			{
				return this.Name.GetHashCode();
			}
			return this.UID.GetHashCode();
		}

        public override bool Equals(object obj)
        {
            return Equals(obj as Item);
        }
		
        public bool Equals(Item Item)
		{
			if (Item == null)
			{
				return false;
			}

            // Both UID and name must match: items with the same UID but different names are
            // unequal, and two items without UIDs compare by name alone.
            return (Item.UID == this.UID && Item.Name == this.Name);
		}
	}
}
