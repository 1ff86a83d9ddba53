using System;
using OblaLio;

namespace Gltf
{
	/// <summary>
	/// What makes two materials the same: ARGB colour, finish, sidedness and colour material
	/// (the same material object).
	/// </summary>
	internal struct MaterialKey : IEquatable<MaterialKey>
	{
		public readonly int Argb;
		public readonly FinishStyle FinishStyle;
		public readonly bool DoubleSided;
		public readonly IColorMaterial ColorMaterial;

		public MaterialKey(int argb, FinishStyle finishStyle, bool doubleSided, IColorMaterial colorMaterial)
		{
			Argb = argb;
			FinishStyle = finishStyle;
			DoubleSided = doubleSided;
			ColorMaterial = colorMaterial;
		}

		public bool Equals(MaterialKey other)
		{
			return Argb == other.Argb && FinishStyle == other.FinishStyle && DoubleSided == other.DoubleSided
				&& ReferenceEquals(ColorMaterial, other.ColorMaterial);
		}

		public override bool Equals(object obj)
		{
			return obj is MaterialKey other && Equals(other);
		}

		public override int GetHashCode()
		{
			int hash = Argb;
			hash = hash * 31 + (int)FinishStyle;
			hash = hash * 31 + (DoubleSided ? 1 : 0);
			hash = hash * 31 + (ColorMaterial == null ? 0 : ColorMaterial.GetHashCode());
			return hash;
		}
	}
}
