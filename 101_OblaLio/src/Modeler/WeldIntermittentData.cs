using System;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
	[System.Serializable]
	public struct WeldIntermittentData
	{
		#region Variables

		public bool IsAngular;

		public bool IsAtCenter;

		///<summary>
		///The length of each intermittent weld section
		///</summary>
		public double Length;

		///<summary>
		///The number of intermittent sections
		///</summary>
		public int NumberOfWelds;

		///<summary>
		///The distance between intermittent sections
		///</summary>
		public double Pitch;
		#endregion

		#region Overrides
		///<summary>
		///See if this equals another <see cref="WeldIntermittentData"/>
		///</summary>
		public bool Equals(WeldIntermittentData other)
		{
			// double.Equals treats NaN as equal to NaN, unlike ==, so Equals stays consistent with
			// GetHashCode.
			return IsAngular == other.IsAngular && IsAtCenter == other.IsAtCenter && Length.Equals(other.Length) && NumberOfWelds == other.NumberOfWelds && Pitch.Equals(other.Pitch);
		}

		///<summary>
		///See if this equals another object.
		///</summary>
		public override bool Equals(object obj)
		{
			if (obj is WeldIntermittentData)
			{
				WeldIntermittentData other = (WeldIntermittentData)obj;
				return this.Equals(other);
			}
			return false;
		}

		///<summary>
		///Get the hash code for this object.
		///</summary>
		public override int GetHashCode()
		{
			// unchecked lets the multiply by 397 wrap instead of throwing when overflow checking
			// is on.
			unchecked
			{
				int hashCode = IsAngular.GetHashCode();
				hashCode = (hashCode * 397) ^ IsAtCenter.GetHashCode();
				hashCode = (hashCode * 397) ^ Length.GetHashCode();
				hashCode = (hashCode * 397) ^ NumberOfWelds;
				hashCode = (hashCode * 397) ^ Pitch.GetHashCode();
				return hashCode;
			}
		}
		#endregion

		///<summary>
		///Constructor.
		///</summary>
		public WeldIntermittentData(WeldIntermittentData other)
		{
			// A struct constructor must assign every field, so a new field must be copied here or
			// this will not compile.
			IsAngular = other.IsAngular;
			IsAtCenter = other.IsAtCenter;
			Length = other.Length;
			NumberOfWelds = other.NumberOfWelds;
			Pitch = other.Pitch;
		}
	}
}
