using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Represents a UIDimension with multiple fields; this is primarily used with ranges.
	/// </summary>
	public class MultiFieldUIDimension : UIDimension
	{
		public MultiFieldUIDimension(UIObject parent, bool noOffset, IUIDimensionGeometry geometry, bool initializeFields = true)
			: base(parent, noOffset, geometry, initializeFields)
		{
		}

		public MultiFieldUIDimension(UIObject parent, IUIDimensionGeometry geometry)
			: base(parent, geometry)
		{
		}

		/// <summary>
		/// Gets the value infos for this UIDimension.
		/// </summary>
		public virtual IList<ValueInfo> ValueInfos
		{
			// The single-field default has one entry, matching Values and Labels; subclasses with
			// more fields must override all three together so the indexes line up.
			get { return ArrayHelper.Array(ValueInfo); }
		}

		/// <summary>
		/// Gets the values for all the fields of this UIDimension.
		/// </summary>
		public virtual IList<Object> Values
		{
			get { return ArrayHelper.Array((object) Value); }
		}

		/// <summary>
		/// Gets the labels for all the fields of this UIDimension.
		/// </summary>
		public virtual IList<string> Labels
		{
			// The labels follow the order of ValueInfos, so a field's label and its value share
			// the same index.
			get { return ValueInfos.Select(v => v.ShortName).ToArray(); }
		}
	}
}
