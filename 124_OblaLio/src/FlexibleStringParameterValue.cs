/*
 * Wraps one immutable string as a parameter value, so that equality and hashing depend on its
 * text, and cloning builds a new wrapper around the same string.
 */
using System;

namespace OblaLio
{
	[Serializable]
	public class FlexibleStringParameterValue : IFlexibleStringParameterValue, IFlexibleParameterValue, ICloneable<IFlexibleParameterValue>, ICloneable
	{
		private readonly string value;

		/// <summary>
		/// An instance made here keeps a null value.
		/// </summary>
		protected FlexibleStringParameterValue()
		{
		}

		public FlexibleStringParameterValue(string value)
		{
			this.value = value;
		}

		public string Value
		{
			get
			{
				return value;
			}
		}

		public override bool Equals(object obj)
		{
			if (!(obj is FlexibleStringParameterValue flexibleStringParameterValue))
			{
				return false;
			}
			// String == compares content ordinally and case-sensitively, and two null values count
			// as equal.
			return value == flexibleStringParameterValue.Value;
		}

		public override int GetHashCode()
		{
			// A null value hashes to 0, so null-valued instances stay consistent with Equals.
			return value != null ? value.GetHashCode() : 0;
		}

		public IFlexibleParameterValue Clone()
		{
			return new FlexibleStringParameterValue(Value);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}
	}
}
