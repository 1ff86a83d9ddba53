/*
 * A revision of an item with its datasets. It is hashed and compared by UID and by FullName, which
 * puts the parent item's name in front.
 */
using System;
using System.Collections.Generic;

namespace MELMEDEX.CAD.Teamcenter.DataStructure
{
	/// <summary>
	/// Summary description for ItemRevision.
	/// </summary>
	public class ItemRevision : IEquatable<ItemRevision>
	{
		public string Name;
		public string UID;
        public string Description;

        public Item Parent;
        public List<Dataset> Datasets;


		public ItemRevision() : this(String.Empty, String.Empty, String.Empty, null, null)
		{
		}

		public ItemRevision(string Name, string Description) : this(Name, String.Empty, Description, null, null)
		{
		}

        /// <summary>
        /// Wraps the single dataset in a new list; the two-argument constructor instead leaves
        /// Datasets and Parent null.
        /// </summary>
        public ItemRevision(string Name, string Description, Item Parent, Dataset Dataset) : this(Name, String.Empty, Description, Parent, new List<Dataset>())
        {
            this.Datasets.Add(Dataset);
		}

        public ItemRevision(string Name, string Description, Item Parent, List<Dataset> Datasets) : this(Name, String.Empty, Description, Parent, Datasets)
		{
		}

        public ItemRevision(string Name, string UID, string Description, Item Parent, List<Dataset> Datasets)
		{
			this.Name = Name;
			this.UID = UID;
            this.Description = Description;
            
            this.Parent = Parent;
            this.Datasets = Datasets;
		}
		
		public string FullName
		{
			get
			{ 
				if (this.Parent != null)
				{
					// Example: parent A100 with revision B gives A100/B.
					return this.Parent.Name + "/" + this.Name;
				}
				return this.Name;
			}
		}

		public override int GetHashCode()
		{
			if (string.IsNullOrEmpty(this.UID))
			{
				return this.FullName.GetHashCode();
			}
			return this.UID.GetHashCode();
		}

        public override bool Equals(object obj)
        {
            return Equals(obj as ItemRevision);
        }
		
        public bool Equals(ItemRevision ItemRev)
		{
			if (ItemRev == null)
			{
				return false;
			}

			// Revisions with the same name and UID under differently named parents are unequal.
			// Without a UID the hash falls back to FullName, which keeps it consistent with this
			// check.
			return (ItemRev.UID == this.UID && ItemRev.FullName == this.FullName);
		}
	}
}
