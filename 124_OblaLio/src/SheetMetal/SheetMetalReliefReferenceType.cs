namespace OblaLio.SheetMetal
{
	using System;
	using OblaLio.Xml.Serialization;

	/// <summary>
	/// None is 0, so an unset value reads as no reference.
	/// </summary>
	[Serializable]
	public enum SheetMetalReliefReferenceType
	{
		None = 0,
		Corner = 1,
		Middle = 2,
		/// <summary>
		/// The relief fills the corner with the material that remains (a water tight corner).
		/// </summary>
		RemainingMaterial = 3,
		/// <summary>
		/// API V19's spellings: the relief placed from the corner or from the middle.
		/// </summary>
		FromCorner = Corner,
		FromMid = Middle,
	}
}
