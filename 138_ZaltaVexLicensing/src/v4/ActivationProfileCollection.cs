using System;
using ZaltaVex.Licensing.v3;


namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A collection of ActivationProfile instances.
	/// </summary>
	[Serializable]
	internal sealed class ActivationProfileCollection : WithEventsCollection
	{
		/// <summary>
		/// Creates a new ActivationProfileCollection
		/// </summary>
		public ActivationProfileCollection()
		{}

		/// <summary>
		/// Gets or sets the ActivationProfile at a specific position in the collection
		/// </summary>
		public ActivationProfile this[int index]
		{
			get
			{
				// An entry that is not an ActivationProfile reads as null rather than throwing.
				return List[index] as ActivationProfile;
			}
			set
			{
				List[index] = value;
			}
		}

        public ActivationProfile this[string referenceId]
        {
            get
            {
                // The ID is parsed to an integer and the list is searched in order. The first
                // profile with that ReferenceId wins, e.g. "3" finds a profile whose ReferenceId
                // is 3. No match returns null.
                int value = Toolbox.FastParseInt32(referenceId);
				foreach(ActivationProfile profile in this)
				{
					if (profile.ReferenceId == value)
					{
                        return profile;
                    }
                }
				return null;
			}
		}

		/// <summary>
		/// Adds an ActivationProfile to the end of the collection.
		/// </summary>
		public int Add(ActivationProfile profile)
		{
			return List.Add(profile);
		}

		/// <summary>
		/// Adds an array of ActivationProfiles to the end of the collection.
		/// </summary>
		public void AddRange(ActivationProfile[] profiles)
		{
            // A null array adds nothing. Each item goes through Add, one at a time.
            if (profiles == null)
                return;

            foreach (ActivationProfile profile in profiles)
			{
                Add(profile);
            }
		}

		/// <summary>
		/// Adds an ActivationProfileCollection to the end of the collection.
		/// </summary>
		public void AddRange(ActivationProfileCollection profiles)
		{
            // As with the array overload, a null collection adds nothing.
            if (profiles == null)
                return;

            foreach (ActivationProfile profile in profiles)
			{
                Add (profile);
            }
		}

		/// <summary>
		/// Inserts an ActivationProfile at a specific position in the collection
		/// </summary>
		public void Insert(int index, ActivationProfile profile)
		{
			List.Insert(index, profile);
		}

		/// <summary>
		/// Removes an ActivationProfile from the collection
		/// </summary>
		public void Remove(ActivationProfile profile)
		{
			List.Remove(profile);
		}

		/// <summary>
		/// Copies the collection to an array
		/// </summary>
		public void CopyTo(ActivationProfile[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Searches for a given ActivationProfile within the collection, and gives its position.
		/// </summary>
		/// <returns>The position of profile, or -1</returns>
		public int IndexOf(ActivationProfile profile)
		{
			return List.IndexOf(profile);
		}

		/// <summary>
		/// Returns true if the ActivationProfileCollection contains a given ActivationProfile
		/// </summary>
		public bool Contains(ActivationProfile profile)
		{
			return List.Contains(profile);
		}
	}
}
