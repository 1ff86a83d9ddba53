using System;
using System.Globalization;
using System.Drawing;
using System.Xml.Serialization;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// HyperShot Window glass surface.
	/// </summary>
	[Serializable]
	public class HyperShotWindowglassSurface : IHyperShotSurface
	{
		#region Public Members
		
		/// <summary>
		/// Index of refraction.
		/// </summary>
		public float Ior;
				
		/// <summary>
		/// Two sided is on and off.
		/// </summary>
		public bool TwoSided;
				
		/// <summary>
		/// Transmission color.
		/// </summary>
		public RGB Transmission;
		
		/// <summary>
		/// Bump scale value.
		/// </summary>
		public float BumpScale;
		
		#endregion
		
		#region IHyperShotSurface

		/// <inheritdoc/>
		public Color Color
		{
			get
			{
				// Glass has no diffuse color, so the transmission color is used as the display
				// color.
				return Transmission.Color;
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
			get { return "lux_window_glass"; }
		}

		/// <inheritdoc/>
		public string ToBip(string indent)
		{
			// Values are formatted with the invariant culture, so the index of refraction 1.5 is
			// always written as "1.5".
			string bip = indent + string.Format(CultureInfo.InvariantCulture, "surface \"{0}\" {{\n", Category);

			//evaluate the index of refraction
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"ior\" {0},\n", Ior);
			
			//evaluate the two sided
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"two sided\" {0},\n", TwoSided ? "1" : "0");

			//evaluate the transmission rgb
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"transmission\" {0},\n", Transmission.ToBip());

			//evaluate the bump scale value
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"bump_scale\" {0},\n", BumpScale);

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
			// Only another window glass surface can be equal. Null and other types give false.
			if (other is HyperShotWindowglassSurface)
			{
				var surfaceOther = (HyperShotWindowglassSurface)other;

				// The floats are compared exactly, with no tolerance.
				return surfaceOther.Ior == this.Ior
					&& surfaceOther.TwoSided == this.TwoSided
					&& surfaceOther.Transmission.Equals(ref this.Transmission)
					&& surfaceOther.BumpScale == this.BumpScale;
			}
			return false;
		}

		/// <inheritdoc/>
		public IHyperShotSurface Clone()
		{
			// All fields are value types, so this copy shares nothing with the original.
			return new HyperShotWindowglassSurface()
			{
				Ior = this.Ior,
			 	TwoSided = this.TwoSided,
			 	Transmission = this.Transmission,
			 	BumpScale = this.BumpScale
			};
		}

		#endregion

	}
}
