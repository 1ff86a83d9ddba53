namespace DraveVia
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Two-way map between managed objects and the identifiers handed to native code. Every entry
	/// is kept in both dictionaries, so a change to one must always be mirrored in the other.
	/// </summary>
	internal class UIDTranslator : ITranslator
	{

		#region Implementation of ITranslator

		/// <summary>
		/// An unknown identifier gives null rather than throwing.
		/// </summary>
		public object ObjectOf(IntPtr uid)
		{
			if (this.fObjFromPtr.ContainsKey(uid))
			{
				return this.fObjFromPtr[uid];
			}

			return null;
		}

		/// <summary>
		/// Null and unregistered objects both map to IntPtr.Zero, the "no object" value.
		/// </summary>
		public IntPtr PointerOf(object obj)
		{
			if (obj == null)
			{
				return IntPtr.Zero;
			}

			if (this.fPtrFromObj.ContainsKey(obj))
			{
				return this.fPtrFromObj[obj];
			}

			return IntPtr.Zero;
		}

		#endregion Implementation of ITranslator

		internal delegate void ChangePtrDelegate(Container ds, IntPtr DCMPtr, IntPtr AppPtr);
		internal delegate void DCM2ChangePtr(Container ds, IntPtr DCMPtr, IntPtr AppPtr);

		private IntPtr CurrentUID
		{
			get { return (IntPtr)this.currentUID; }
		}

		/// <summary>
		/// Registers obj under the current counter value, then moves the counter past values
		/// already in use. For example, with the counter at 3 and 4 taken, obj gets 3 and the
		/// counter ends at 5.
		/// </summary>
		internal IntPtr AddObject(object obj)
		{
			ThrowIf.Null(obj);

			this.AddObject(obj, this.CurrentUID);

			var obj_uid = this.CurrentUID;

			// Without this skip, the next AddObject could reuse an identifier that was registered
			// through another path.
			while (this.fObjFromPtr.ContainsKey(this.CurrentUID))
			{
				this.currentUID++;
			}

			return obj_uid;
		}

		private void AddObject(object obj, IntPtr ptr)
		{
			if (this.fPtrFromObj.ContainsKey(obj))
			{
				throw new DuplicateNodeRALTARIOException(obj);
			}

			this.fObjFromPtr.Add(ptr, obj);
			this.fPtrFromObj.Add(obj, ptr);
		}

		internal void Remove(IntPtr uid)
		{
			// Zero is the "no object" value, so removing it does nothing.
			if (uid == IntPtr.Zero)
			{
				return;
			}

			// A non-zero identifier that is not registered throws KeyNotFoundException from the
			// indexer.
			this.fPtrFromObj.Remove(this.fObjFromPtr[uid]);
			this.fObjFromPtr.Remove(uid);

			// Freeing an identifier below the counter rewinds the counter, so that value is handed
			// out next. For example, with the counter at 5, removing 2 makes the next AddObject
			// return 2.
			if ((ulong)(IntPtr)uid < this.currentUID)
			{
				this.currentUID = (uint)(int)(IntPtr)uid;
			}
		}

		/// <summary>
		/// Re-keys the object from its temporary identifier to the native pointer. It returns false
		/// when ptr is zero or equals uid, and in that case the object stays removed.
		/// </summary>
		internal bool AddDCM2Ptr(IntPtr ptr, IntPtr uid, DCM2ChangePtr chg_ptr, DCM2 dcm)
		{
			// Get Object
			object obj = this.ObjectOf(uid);

			// Remove it
			this.Remove(uid);
			
			// Add to Maps if ptr is valid.
			if ((ptr == uid) || (ptr == IntPtr.Zero))
			{
				return false;
			}

			// The callback gets the pointer in both positions, and it runs before the maps are
			// updated.
			chg_ptr(dcm.ds, ptr, ptr);

			this.fPtrFromObj.Add(obj, ptr);
			this.fObjFromPtr.Add(ptr, obj);
			return true;
		}

		/// <summary>
		/// Same re-keying as AddDCM2Ptr, but for a plain Container target.
		/// </summary>
		internal bool UpdatePtr(IntPtr ptr, IntPtr uid, ChangePtrDelegate changePointer, Container ds)
		{
			// Get Object
			object obj = this.ObjectOf(uid);

			// Remove it
			this.Remove(uid);
			
			// Add to Maps if ptr is valid.
			if ((ptr == uid) || (ptr == IntPtr.Zero))
			{
				return false;
			}

			changePointer(ds, ptr, ptr);

			this.fPtrFromObj.Add(obj, ptr);
			this.fObjFromPtr.Add(ptr, obj);
			return true;
		}

		/// <summary>
		/// Registers under a caller-supplied pointer without touching the counter. A duplicate
		/// pointer or object throws ArgumentException from Dictionary.Add.
		/// </summary>
		internal void AddDCM2InternalObject(object obj, IntPtr ptr, UIDTranslator.DCM2ChangePtr chg_ptr, DCM2 dcm)
		{
			this.fObjFromPtr.Add(ptr, obj);
			this.fPtrFromObj.Add(obj, ptr);

			if (chg_ptr != null)
			{
				chg_ptr(dcm.ds, ptr, ptr);
			}
		}

		/// <summary>
		/// This method swaps the "old" and "new" references to and from a single
		/// pointer.
		/// </summary>
		/// <param name="old_obj">The old object referring to the pointer.</param>
		/// <param name="new_obj">The new object referring to the point.</param>
		/// <exception cref="InvalidArgumentRALTARIOException">The first argument points to
		/// an object that has not been entered in the dictionary.</exception>
		internal void SwapUIDReference(object old_obj, object new_obj)
		{
			// Only a failed lookup of old_obj is translated. At that point nothing has changed
			// yet.
			try
			{
				IntPtr ptr = this.fPtrFromObj[old_obj];
				this.fPtrFromObj.Remove(old_obj);
				this.fPtrFromObj.Add(new_obj, ptr);
				this.fObjFromPtr.Remove(ptr);
				this.fObjFromPtr.Add(ptr, new_obj);
			}
			catch (KeyNotFoundException)
			{
				throw new InvalidArgumentRALTARIOException(old_obj);
			}
		}

		/// <summary>
		/// Starts at 1 so that zero is never handed out by AddObject.
		/// </summary>
		private uint currentUID = 1;
		private Dictionary<object, IntPtr> fPtrFromObj = new Dictionary<object, IntPtr>();
		private Dictionary<IntPtr, object> fObjFromPtr = new Dictionary<IntPtr, object>();
	}
}
