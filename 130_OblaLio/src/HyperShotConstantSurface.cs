using System;
using System.Globalization;
using System.Drawing;
using System.Xml.Serialization;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// HyperShot Constant surface.
	/// </summary>
	[Serializable]
	public class HyperShotConstantSurface : IHyperShotSurface
	{
		#region Public Members

		/// <summary>
		/// Diffuse color.
		/// </summary>
		public RGB Diffuse;
				
		#endregion
		
		#region IHyperShotSurface

		/// <inheritdoc/>
		public Color Color
		{
			get
			{
				// The display color is simply the diffuse color, which is the only field this
				// surface has.
				return Diffuse.Color;
			}
		}

		/// <inheritdoc/>
		public string Name
		{
			// Every surface type returns the same name, so only Category tells the types apart.
			get { return "surface"; }
		}
		
		/// <inheritdoc/>
		public string FullName
		{
			get { return Category + "/" + Name; }
		}

		/// <inheritdoc/>
		public string Category
		{
			// this corresponds to the HyperShot module in the xml, eg: hyperShotGenericSurface
			get { return "lux_constant"; }
		}

		/// <inheritdoc/>
		public string ToBip(string indent)
		{
			// The block holds only the diffuse entry, with the same layout as the diffuse surface
			// but a different category.
			string bip = indent + string.Format(CultureInfo.InvariantCulture, "surface \"{0}\" {{\n", Category);

			//evaluate the diffuse rgb
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"diffuse\" {0},\n", Diffuse.ToBip());
			
			bip += indent + "}\n";
			return bip;
		}

		/// <inheritdoc/>
		public string TextureFile
		{
			// This surface has no texture. Callers get null here, and -1 for the scale and address
			// modes.
			get { return null; }
		}


		/// <inheritdoc/>
		public float TextureScaleX
		{
			get { return -1f; }
		}

		/// <inheritdoc/>
		public float TextureScaleY
		{
			get { return -1f; }
		}

		/// <inheritdoc/>
		public short TextureAddressModeX
		{
			get { return -1; }
		}

		/// <inheritdoc/>
		public short TextureAddressModeY
		{
			get { return -1; }
		}

		/// <inheritdoc/>
		bool IColor.Equals(IColor other)
		{
			// Equal only to another constant surface. A diffuse surface with the same color still
			// compares unequal.
			return other is HyperShotConstantSurface && ((HyperShotConstantSurface)other).Diffuse.Equals(ref this.Diffuse);
		}

		/// <inheritdoc/>
		public IHyperShotSurface Clone()
		{
			// RGB is copied by value, so the copy is independent of the original.
			return new HyperShotConstantSurface()
			{
				Diffuse = this.Diffuse
			};
		}

		#endregion
		
	}
}
