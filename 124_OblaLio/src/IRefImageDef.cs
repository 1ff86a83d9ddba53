using System;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// Stored side of <see cref="IRefImage"/>.
	/// </summary>
	public interface IRefImageDef : IDefinition, ICloneable, IVersionedDefinition, IHasLayerDef, IHasMasterColorDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef
	{
		IRefImage GetEvaluation(IEvalContext context);

		Frame Frame { get; set; }

		Point3D Anchor { get; set; }

		Point3DTextured[] Points { get; set; }

		float Transparency { get; set; }

		bool KeepAspect { get; set; }

		RefImageLock Lock { get; set; }

		int[] ColorKeys { get; set; }

		Box Box { get; }

		byte[] Image { get; }

		double InitialWidth { get; }

		double InitialHeight { get; }

		string MediaSource { get; }

		bool IsVideo { get; }

		RefImageWrapData WrapData { get; set; }

		bool ReplaceImage(byte[] newImage, string source, double width, double height);
	}
}
