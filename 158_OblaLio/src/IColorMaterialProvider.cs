/*
 * A colour that can also hand back its full colour material.
 */
namespace OblaLio {
	public interface IColorMaterialProvider : IColor {
		IColorMaterial ColorMaterial { get; }
	}
}
