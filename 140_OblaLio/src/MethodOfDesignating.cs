/*
 * Byte-sized ways of designating tolerances. TableA and NoneDevietion alias ToleranceClass (0),
 * and BothMethodWithRoundBrackets aliases 1. Undefined is 7, so default(MethodOfDesignating) is
 * ToleranceClass, not Undefined.
 */
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	[XmlImmutableNotExtensibleEnumerationAttribute]
	public enum MethodOfDesignating : byte
	{
		ToleranceClass = 0,
		ToleranceClassWithExplicitDeviationsReference = 1,
		ExplicitDeviationsWithToleranceClassReference = 2,
		ExplicitDeviations = 3,
		Fit = 4,
		TableA = ToleranceClass,
		Custom = 5,
		NoneDevietion = ToleranceClass,
		BothMethodWithRoundBrackets = ToleranceClassWithExplicitDeviationsReference,
		BothMethodWithoutBrackets = 6,
		Undefined = 7,
		ShaftHole = 8,
		RangeHoleShaft = 9,
		RangeShaftHole = 10,
	}
}
