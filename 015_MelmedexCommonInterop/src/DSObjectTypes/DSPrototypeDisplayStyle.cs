/*
 * Display styles numbered 0 to 10 with no gaps; 0, body color, is also default(T), the value of an
 * unset field.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPrototypeDisplayStyle : int
	{	// Members:
		kDisplayByBodyColor = 0,
		kDisplayByThickness = 1,
		kDisplayByMaterial = 2,
		kDisplayByNonLinear = 3,
		kDisplayByStiffness = 4,
		kDisplayByPartColor = 5,
		kDisplayByVisibleThickness = 6,
		kDisplayByAssemblyColor = 7,
		kDisplayByCondensedPartsColor = 8,
		kDisplayByCrossSection = 9,
		kDisplayByBodyType = 10
	}
}
