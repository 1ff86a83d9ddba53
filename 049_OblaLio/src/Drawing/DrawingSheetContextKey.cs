/*
 * Identifies a drawing-sheet context by window id, master object document and id, and type, for
 * use as a value key. The constructor shifts non-negative window ids up by one and the WindowId
 * property shifts them back, so a stored zero occurs only in a default key. Equality, hashing and
 * the operators all compare the same four fields, and IsEmpty tests against the default value.
 */
#region Using directives

using System;

#endregion

namespace OblaLio.Drawing
{
	public struct DrawingSheetContextKey : IEquatable<DrawingSheetContextKey>
	{
		public static DrawingSheetContextKey Empty
		{
			get
			{
				return default(DrawingSheetContextKey);
			}
		}

		public DrawingSheetContextKey(int windowId, RuntimeDocumentKey masterObjectDoc, ObjectId masterObjectId, Type type)
		{
			this.windowId = ((windowId >= 0) ? (windowId + 1) : windowId); // +1 to differentiate between default (i.e. 0) and first window (id i.e. 0)
			this.masterObjectDoc = masterObjectDoc;
			this.masterObjectId = masterObjectId;
			this.type = type;
		}

		/// <summary>
		/// Undoes the constructor's shift: stored 1 gives window 0, stored 3 gives 2, a negative
		/// value passes through unchanged, and stored 0 yields null.
		/// </summary>
		private int? WindowId
		{
			get
			{
				if (this.windowId > 0)
				{
					return this.windowId - 1;
				}
				else if (windowId < 0)
				{
					return this.windowId;
				}
				return null;
			}
		}

		public bool IsEmpty { get { return this.Equals(Empty); } }

		public bool Equals(DrawingSheetContextKey other)
		{
			if (this.windowId != other.windowId) return false;
			if (this.masterObjectDoc != other.masterObjectDoc) return false;
			if (this.masterObjectId != other.masterObjectId) return false;
			if (this.type != other.type) return false;

			return true;
		}

		/// <summary>
		/// Uses the same fields as Equals, so equal keys hash alike; a null type adds nothing to
		/// the XOR.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = this.windowId.GetHashCode()
				^ this.masterObjectId.GetHashCode()
				^ this.masterObjectDoc.GetHashCode();

			if (this.type != null)
			{
				hashCode ^= this.type.GetHashCode();
			}

			return hashCode;
		}

		public override bool Equals(object obj)
		{
			return obj is DrawingSheetContextKey && this.Equals((DrawingSheetContextKey)obj);
		}

		public override string ToString()
		{
			// A null WindowId formats as an empty string.
			return string.Format("WindowId={0}, doc={1}, masterObjectId={2}, type={3}",
				this.WindowId.ToString(), this.masterObjectDoc.ToString(), this.masterObjectId.ToString(),
				this.type == null ? string.Empty : this.type.Name);
		}

		public static bool operator ==(DrawingSheetContextKey first, DrawingSheetContextKey second)
		{
			return first.Equals(second);
		}

		public static bool operator !=(DrawingSheetContextKey first, DrawingSheetContextKey second)
		{
			return !first.Equals(second);
		}

		private int windowId;
		private RuntimeDocumentKey masterObjectDoc;
		private ObjectId masterObjectId;
		private Type type;
	}
}
