/*
 * Wraps one immutable int as a parameter value, so that equality and hashing depend on that number
 * alone, and cloning copies it into a new instance.
 */
using System;

namespace OblaLio
{
	[Serializable]
	public class FlexibleIntegerParameterValue : IFlexibleIntegerParameterValue, IFlexibleParameterValue, ICloneable<IFlexibleParameterValue>, ICloneable
	{
		private readonly int value;

		/// <summary>
		/// The readonly field is set only by the other constructor, so an instance made here holds
		/// 0.
		/// </summary>
		protected FlexibleIntegerParameterValue()
		{
		}

		public FlexibleIntegerParameterValue(int value)
		{
			this.value = value;
		}

		public int Value
		{
			get
			{
				return value;
			}
		}

		public override bool Equals(object obj)
		{
			// Only this class or a subclass can compare equal; another implementation of the
			// integer interface with the same number does not.
			if (!(obj is FlexibleIntegerParameterValue flexibleIntegerParameterValue))
			{
				return false;
			}
			return value == flexibleIntegerParameterValue.Value;
		}

		public override int GetHashCode()
		{
			return value.GetHashCode();
		}

		public IFlexibleParameterValue Clone()
		{
			return new FlexibleIntegerParameterValue(Value);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}
	}
}
