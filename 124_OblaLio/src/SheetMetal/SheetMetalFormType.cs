namespace OblaLio.SheetMetal
{
	using System;
	using System.Xml.Serialization;
	using OblaLio.Geometry;
	using OblaLio.Xml.Serialization;

	/// <summary>
	/// Values are fixed numbers so stored files keep meaning the same kind; renumbering or
	/// reordering would change what existing data loads as.
	/// </summary>
	[Serializable]
	public enum SheetMetalFormType
	{
		Punch = 0,
		Countersink = 1,
		FormCountersink = 2,
		Knockout = 3,
		Bridge = 4,
		Extrusion = 5,
		Louver = 6,
		RoundedLouver = 7,
		Dimple = 8,
		Cup = 9,
		CenterBoss = 10,
		UserDefined = 11,
		Circular = 12,
		/// <summary>
		/// Values from 13 onward carry a fallback to UserDefined, so a reader that does not know
		/// them maps them to UserDefined instead of failing.
		/// </summary>
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Flange = 13,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		ThreadPunch = 14,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		CardGuide = 15,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Edge = 16,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Aerospace = 17,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Standard = 18,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Cup_Single = 19,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		RaisedCountersink = 20,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Boss = 21,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		CustomStandalone = 22,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		ClockwiseBend = 23,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		CounterClockwiseBend = 24,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Hole = 25,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Cutout = 26,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Emboss = 27,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		PedestrianProtectionCutout = 28,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Recess = 29,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Weld = 30,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Tapping = 31,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		CollarWithHoleTapping = 32,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		CollarWithTapping = 33,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Collar = 34,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Coin = 35,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		AerospaceComplex = 36,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		BentFace = 37,
		// Form groups of the create-form tool (144 SmtFormShapeCircle, SmtCreateFormHandler,
		// SmtStandardFormPreviewUIObject), numbered on after BentFace.
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Bead = 38,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Bend = 39,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		LowerBendRelief = 40,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		UpperBendRelief = 41,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		Still = 42,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		FormGroup = 43,
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		ThreadTable = 44,
		/// <summary>
		/// A cutout cut in the local model, beside the plane cutout (API V19's form wrappers take both).
		/// </summary>
		[XmlFallbackEnumValue(SheetMetalFormType.UserDefined)]
		CutoutLocalModel = 45,
		Custom = UserDefined,
		Threadpunch = ThreadPunch,
		/// <summary>
		/// API V19's spellings: KnockOut and RaiseCountersink as spelled; a cutout is a plane cutout;
		/// the dimple is made as a force feature and the rounded louver as a cutout feature (V19
		/// wraps each form it makes as the form of that kind).
		/// </summary>
		KnockOut = Knockout,
		RaiseCountersink = RaisedCountersink,
		CutoutLocalPlane = Cutout,
		StaticForceFeature = Dimple,
		StaticCutoutFeature = RoundedLouver,
	}
}
