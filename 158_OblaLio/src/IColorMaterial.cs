/*
 * A named colour material with full, category, display and raw names, a texture file and its
 * alpha, offset, scale, angle and address modes, and a default image. It keeps a usage count that
 * UpdateUsageCount raises or lowers.
 */
namespace OblaLio {

	public interface IColorMaterial : IColor {
		string FullName { get; }
		string Category { get; }
		string Name { get; }
		string RawName { get; }
		string TextureFile { get; }
		float TextureAlpha { get; }
		float TextureOffsetX { get; }
		float TextureOffsetY { get; }
		float TextureScaleX { get; }
		float TextureScaleY { get; }
		float TextureAngle { get; }
		short TextureAddressModeX { get; }
		short TextureAddressModeY { get; }

		void UpdateUsageCount( bool increment );
		int UsageCount { get; }

		System.Drawing.Image DefaultImage { get; }
	}
}
