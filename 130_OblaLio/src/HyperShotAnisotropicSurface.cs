using System;
using System.Globalization;
using System.Drawing;
using System.Xml.Serialization;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// HyperShot Anisotropic surface.
	/// </summary>
	[Serializable]
	public class HyperShotAnisotropicSurface : IHyperShotSurface
	{
		#region Public Members

		/// <summary>
		/// Diffuse color.
		/// </summary>
		public RGB Diffuse;
		
		/// <summary>
		/// Specular color.
		/// </summary>
		public RGB Specular;
	
		/// <summary>
		/// Specular texture color.
		/// </summary>
		public HyperShotTextureRGB SpecularTexture;

		/// <summary>
		/// Roughness X.
		/// </summary>
		public float RoughnessX;
				
		/// <summary>
		/// Roughness Y.
		/// </summary>
		public float RoughnessY;
				
		/// <summary>
		/// Angle value.
		/// </summary>
		public float Angle;
				
		/// <summary>
		/// Glossy samples.
		/// </summary>
		public float GlossySamples;
		
		#endregion

		#region IHyperShotSurface

		/// <inheritdoc/>
		public Color Color
		{
			get
			{
				// The display color is the diffuse color only. Neither the specular color nor the
				// specular texture affects it.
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
			// FullName gives, for example, "lux_anisotropic/surface".
			get { return Category + "/" + Name; }
		}

		/// <inheritdoc/>
		public string Category
		{
			// this corresponds to the HyperShot module in the xml, eg: hyperShotGenericSurface
			get { return "lux_anisotropic"; }
		}

		/// <inheritdoc/>
		public string ToBip(string indent)
		{
			// Values are formatted with the invariant culture so decimals always use a point.
			string bip = indent + string.Format(CultureInfo.InvariantCulture, "surface \"{0}\" {{\n", Category);

			//evaluate the diffuse rgb
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"diffuse\" {0},\n", Diffuse.ToBip());

			//evaluate the specular rgb
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"specular\" {0},\n", Specular.ToBip());

			// When a specular texture is present, a second "specular" entry is written after the
			// plain color, marked with "!". The texture's own block is indented two more spaces so
			// it nests inside this one. When the texture is null, only the color entry is written.
			if (SpecularTexture != null)
			{
				//evaluate the specular layer
				bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"specular\" ! {0},\n", SpecularTexture.ToBip(indent + "  "));
			}
			
			//evaluate the roughness x
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"roughness_x\" {0},\n", RoughnessX);

			//evaluate the roughness y
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"roughness_y\" {0},\n", RoughnessY);
						
			//evaluate the angle
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"angle\" {0},\n", Angle);
						
			//evaluate the glossy samples
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"glossy_samples\" {0},\n", GlossySamples);

			// Every value line ends with a comma before the closing brace.
			bip += indent + "}\n";
			return bip;
		}

		/// <inheritdoc/>
		public string TextureFile
		{
			// This surface has no texture file. Callers get null, and all the texture values below
			// are -1.
			get { return null; }
		}


		/// <inheritdoc/>
		public float TextureScaleX
		{
			// -1 is the value these surfaces return when they have no texture scale.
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
			// -1 is the value these surfaces return when they have no address mode.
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
			// Only another anisotropic surface can be equal. Null and every other type give false.
			if (other is HyperShotAnisotropicSurface)
			{
				var surfaceOther = (HyperShotAnisotropicSurface)other;

				// The specular texture is compared through the static HyperShotTextureRGB.Equals,
				// called with the two textures. The floats are compared exactly, with no
				// tolerance.
				return surfaceOther.Diffuse.Equals(ref this.Diffuse)
					&& surfaceOther.Specular.Equals(ref this.Specular)
					&& HyperShotTextureRGB.Equals(this.SpecularTexture, surfaceOther.SpecularTexture)
					&& surfaceOther.RoughnessX == this.RoughnessX
					&& surfaceOther.RoughnessY == this.RoughnessY
					&& surfaceOther.Angle == this.Angle
					&& surfaceOther.GlossySamples == this.GlossySamples;
			}
			return false;
		}

		/// <inheritdoc/>
		public IHyperShotSurface Clone()
		{
			// The specular texture is cloned, so the copy does not share it with the original. A
			// null texture stays null in the copy.
			HyperShotAnisotropicSurface anisotropicSurface = new HyperShotAnisotropicSurface();
			anisotropicSurface.Diffuse = this.Diffuse;
			anisotropicSurface.Specular = this.Specular;
			if (this.SpecularTexture != null)
			{
				anisotropicSurface.SpecularTexture = this.SpecularTexture.Clone();
			}
			anisotropicSurface.RoughnessX = this.RoughnessX;
			anisotropicSurface.RoughnessY = this.RoughnessY;
			anisotropicSurface.Angle = this.Angle;
			anisotropicSurface.GlossySamples = this.GlossySamples;
			
			return anisotropicSurface;
		}

		#endregion
		
	}
}
