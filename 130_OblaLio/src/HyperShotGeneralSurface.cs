using System;
using System.Globalization;
using System.Drawing;
using System.Xml.Serialization;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// HyperShot General surface.
	/// </summary>
	[Serializable]
	public class HyperShotGeneralSurface : IHyperShotSurface 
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
		/// Ambient color.
		/// </summary>
		public RGB Ambient;
		
		/// <summary>
		/// Specular exponent.
		/// </summary>
		public float SpecularExponent;
		
		/// <summary>
		/// Transparancy value.
		/// </summary>
		public float Alpha;
				
		/// <summary>
		/// Reflectivity value.
		/// </summary>
		public float Reflectivity;
				
		/// <summary>
		/// Minimum fresnel value.
		/// </summary>
		public float FresnelMin;
				
		/// <summary>
		/// Maximum fresnel value.
		/// </summary>
		public float FresnelMax;
				
		/// <summary>
		/// Fresnel exponent value.
		/// </summary>
		public float FresnelExp;
				
		/// <summary>
		/// Fresnel mode value.
		/// </summary>
		public float FresnelMode;
				
		/// <summary>
		/// Glossiness value.
		/// </summary>
		public float Glossy;
				
		/// <summary>
		/// Diffuse environment value.
		/// </summary>
		public float DiffuseEnvironment;
						
		/// <summary>
		/// Texture modulate is on and off.
		/// </summary>
		public bool TextureModulate;
				
		/// <summary>
		/// Shadow modulate is on and off.
		/// </summary>
		public bool Shadowodulate;
		
		/// <summary>
		/// Filename of the texture image on disk.
		/// </summary>
		public string Texture;
		
		/// <summary>
		/// Texture shift value precommended range ±100
		/// </summary>
		public float TextureShiftS;
		
		/// <summary>
		/// Texture shift value precommended range ±100
		/// </summary>
		public float TextureShiftT;

		/// <summary>
		/// Texture tile value precommended range ±100
		/// </summary>
		public float TextureTileS;
		
		/// <summary>
		/// Texture tile value precommended range ±100
		/// </summary>
		public float TextureTileT;
		
		/// <summary>
		/// Texture wrap s value, corresponds to the address mode of the texture.
		/// </summary>
		public short TextureWrapmodeS;
		
		/// <summary>
		/// Texture wrap t value, corresponds to the address mode of the texture.
		/// </summary>
		public short TextureWrapmodeT;
		
		/// <summary>
		/// Texture angle.
		/// </summary>
		public float TextureAngle;

		/// <summary>
		/// Filename of the bump texture image on disk.
		/// </summary>
		public string Bumptexture;
		
		/// <summary>
		/// Bump texture shift s.
		/// </summary>
		public float BumptextureShiftS;
		
		/// <summary>
		/// Bump texture shift t.
		/// </summary>
		public float BumptextureShiftT;

		/// <summary>
		/// Bump texture tile value precommended range ±100
		/// </summary>
		public float BumptextureTileS;
		
		/// <summary>
		/// Bump texture tile value precommended range ±100
		/// </summary>
		public float BumptextureTileT;

		/// <summary>
		/// Bump texture wrap s value, corresponds to the address mode of the texture.
		/// </summary>
		public short BumptextureWrapmodeS;
		
		/// <summary>
		/// Bump texture wrap t value, corresponds to the address mode of the texture.
		/// </summary>
		public short BumptextureWrapmodeT;
		
		/// <summary>
		/// Bump texture angle.
		/// </summary>
		public float BumpTextureAngle;

		/// <summary>
		/// Bump texture height.
		/// </summary>
		public float BumptextureHeight;

		/// <summary>
		/// Filename of the specular map image on disk.
		/// </summary>
		public string Specularmap;
		
		/// <summary>
		/// Specular texture shift s.
		/// </summary>
		public float SpecularShiftS;
		
		/// <summary>
		/// Specular texture shift t.
		/// </summary>
		public float SpecularShiftT;

		/// <summary>
		/// Specular texture tile value precommended range ±100
		/// </summary>
		public float SpecularTileS;
		/// <summary>
		/// Specular texture tile value precommended range ±100
		/// </summary>
		public float SpecularTileT;

		/// <summary>
		/// Specular texture wrap s value, corresponds to the address mode of the texture.
		/// </summary>
		public short SpecularWrapmodeS;
		
		/// <summary>
		/// Specular texture wrap t value, corresponds to the address mode of the texture.
		/// </summary>
		public short SpecularWrapmodeT;
		
		/// <summary>
		/// Specular texture angle.
		/// </summary>
		public float SpecularAngle;
		
		#endregion
		
		#region IHyperShotSurface

		/// <inheritdoc/>
		public Color Color
		{
			get
			{
				// The display color is the diffuse color alone. Specular, ambient and textures
				// play no part in it, so two surfaces can show the same color and still compare
				// unequal.
				return Diffuse.Color;
			}
		}

		/// <inheritdoc/>
		public string Name
		{
			// Every surface type returns the same name, so only Category tells the types apart in
			// FullName.
			get { return "surface"; }
		}
		
		/// <inheritdoc/>
		public string FullName
		{
			// FullName joins Category and Name with a slash, for example
			// "bunkspeed_general/surface".
			get { return Category + "/" + Name; }
		}
		
		/// <inheritdoc/>
		public string Category
		{
			// this corresponds to the HyperShot module in the xml, eg: hyperShotGenericSurface
			get { return "bunkspeed_general"; }
		}

		/// <inheritdoc/>
		public string ToBip(string indent)
		{
			// Builds one surface block. The first line holds the category, and "{{" in the format
			// string gives a literal opening brace. Every value is formatted with the invariant
			// culture so decimals always use a point (0.5, never 0,5), whatever the machine's
			// locale. The block text is built by repeated string concatenation.
			string bip = indent + string.Format(CultureInfo.InvariantCulture, "surface \"{0}\" {{\n", Category);

			//evaluate the diffuse rgb
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"diffuse\" {0},\n", Diffuse.ToBip());

			//evaluate the specular rgb
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"specular\" {0},\n", Specular.ToBip());
			
			//evaluate the ambient rgb
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"ambient\" {0},\n", Ambient.ToBip());
			
			//evaluate the specular exponent
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"specularExponent\" {0},\n", SpecularExponent);
			
			//evaluate the alpha
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"alpha\" {0},\n", Alpha);
			
			//evaluate the reflectivity
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"reflectivity\" {0},\n", Reflectivity);
			
			//evaluate the fresnel min
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"fresnelMin\" {0},\n", FresnelMin);
			
			//evaluate the fresnel max
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"fresnelMax\" {0},\n", FresnelMax);
			
			//evaluate the fresnel exp
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"fresnelExp\" {0},\n", FresnelExp);
			
			//evaluate the fresnel mode
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"fresnelMode\" {0},\n", FresnelMode);
			
			//evaluate the glossy
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"glossy\" {0},\n", Glossy);
			
			//evaluate the Diffuse Environment
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"diffuse_environment\" {0},\n", DiffuseEnvironment);
			
			//evaluate the texture modulate
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"textureModulate\" {0},\n", TextureModulate ? "1" : "0");

			//evaluate the shadow modulate
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"shadowModulate\" {0},\n", Shadowodulate ? "1" : "0");

			// A null texture name leaves out the whole "texture" line. An empty string is not
			// null, so it still writes the line with empty quotes. The shift, tile, wrap mode and
			// angle lines below are written either way.
			if (Texture != null)
			{ 
				//evaluate the texture
				bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"texture\" \"{0}\",\n", Texture);
			}

			//evaluate the texture shift s
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"texture_shift_s\" {0},\n", TextureShiftS);

			//evaluate the texture shift t
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"texture_shift_t\" {0},\n", TextureShiftT);
			
			//evaluate the texture tile s
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"texture_tile_s\" {0},\n", TextureTileS);			

			//evaluate the texture tile t
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"texture_tile_t\" {0},\n", TextureTileT);
			
			//evaluate the texture wrapmode s
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"texture_wrapmode_s\" {0},\n", TextureWrapmodeS);
			
			//evaluate the texture wrapmode t
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"texture_wrapmode_t\" {0},\n", TextureWrapmodeT);
			
			//evaluate the texture angle
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"texture_angle\" {0},\n", TextureAngle);
			
			// As with the texture, a null bump texture name leaves out only the file line. The
			// bump shift, tile, wrap mode, angle and height lines are always written.
			if (Bumptexture != null)
			{
				//evaluate the bumptexture
				bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"bumptexture\" \"{0}\",\n", Bumptexture);
			}

			//evaluate the bumptexture_shift_s
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"bumptexture_shift_s\" {0},\n", BumptextureShiftS);

			//evaluate the bumptexture_shift_t
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"bumptexture_shift_t\" {0},\n", BumptextureShiftT);
			
			//evaluate the bumptexture_tile_s
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"bumptexture_tile_s\" {0},\n", BumptextureTileS);			

			//evaluate the bumptexture_tile_t
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"bumptexture_tile_t\" {0},\n", BumptextureTileT);
			
			//evaluate the bumptexture_wrapmode_s
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"bumptexture_wrapmode_s\" {0},\n", BumptextureWrapmodeS);
			
			//evaluate the bumptexture_wrapmode_t
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"bumptexture_wrapmode_t\" {0},\n", BumptextureWrapmodeT);
			
			//evaluate the bumptexture_angle
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"bumptexture_angle\" {0},\n", BumpTextureAngle);
			
			//evaluate the bumptexture_height
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"bumptexture_height\" {0},\n", BumptextureHeight);
			
			// A null specular map name leaves out only the file line. The specular shift, tile,
			// wrap mode and angle lines are always written.
			if (Specularmap != null)
			{
				//evaluate the specularmap
				bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"specularmap\" \"{0}\",\n", Specularmap);
			}

			//evaluate the specular_shift_s
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"specular_shift_s\" {0},\n", SpecularShiftS);

			//evaluate the specular_shift_t
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"specular_shift_t\" {0},\n", SpecularShiftT);
			
			//evaluate the specular_tile_s
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"specular_tile_s\" {0},\n", SpecularTileS);			

			//evaluate the specular_tile_t
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"specular_tile_t\" {0},\n", SpecularTileT);
			
			//evaluate the specular_wrapmode_s
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"specular_wrapmode_s\" {0},\n", SpecularWrapmodeS);
			
			//evaluate the specular_wrapmode_t
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"specular_wrapmode_t\" {0},\n", SpecularWrapmodeT);
			
			//evaluate the specular_angle
			bip += indent + string.Format(CultureInfo.InvariantCulture, "  \"specular_angle\" {0},\n", SpecularAngle);		

			// Every value line, the last one included, ends with a comma before the closing brace
			// is written.
			bip += indent + "}\n";
			// The returned block ends with a newline, so callers can append several blocks one
			// after another.
			return bip;
		}

		/// <inheritdoc/>
		public string TextureFile
		{
			// Only the main texture is reported here. The bump texture and the specular map are
			// written to the scene text but are never reported through TextureFile.
			get { return Texture; }
		}

		/// <inheritdoc/>
		public float TextureScaleX
		{
			// scale is the number of times the texture repeats on the object
			get { return TextureTileS; }
		}

		/// <inheritdoc/>
		public float TextureScaleY
		{
			// scale is the number of times the texture repeats on the object
			get { return TextureTileT; }
		}

		// static array for mapping Wrap Mode to Address Mode.
		static short[] wrapModeToAddressMode = {3, 1, 3, 2, 5};

		/// <inheritdoc/>
		public short TextureAddressModeX
		{
			// convert the lightwave wrap mode value to address mode values
			// Lightwave		=> Scene
			//     NONE = 0		=>	NONE 		= 3
			//   RESET = 1		=>	WRAP 		= 1
			//  REPEAT = 2		=>	WRAP 		= 3
			//  MIRROR = 3      =>	MIRROR 		= 2
			//  EDGE   = 4      =>	MIRROR ONCE = 5
			get { return wrapModeToAddressMode[TextureWrapmodeS]; }
		}

		/// <inheritdoc/>
		public short TextureAddressModeY
		{
			// convert the lightwave wrap mode value to address mode values
			// Lightwave		=> Scene
			//     NONE = 0		=>	NONE 		= 3
			//   RESET = 1		=>	WRAP 		= 1
			//  REPEAT = 2		=>	WRAP 		= 3
			//  MIRROR = 3      =>	MIRROR 		= 2
			//  EDGE   = 4      =>	MIRROR ONCE = 5
			get { return wrapModeToAddressMode[TextureWrapmodeT]; }
		}

		/// <inheritdoc/>
		bool IColor.Equals(IColor other)
		{
			// Only another general surface can be equal. Any other type, or null, gives false.
			if (other is HyperShotGeneralSurface)
			{
				// The cast cannot fail because the type test above has already passed.
				var surfaceOther = (HyperShotGeneralSurface)other;

				// The floats are compared with == and no tolerance, so a NaN field makes two
				// surfaces unequal even when both hold NaN. Strings are compared by value, and two
				// null file names count as equal. Every field that ToBip writes takes part, so
				// equal surfaces produce the same scene text.
				return surfaceOther.Diffuse.Equals(ref this.Diffuse)
					&& surfaceOther.Specular.Equals(ref this.Specular)
					&& surfaceOther.Ambient.Equals(ref this.Ambient)
					&& surfaceOther.SpecularExponent == this.SpecularExponent
					&& surfaceOther.Alpha == this.Alpha
					&& surfaceOther.Reflectivity == this.Reflectivity
					&& surfaceOther.FresnelMin == this.FresnelMin
					&& surfaceOther.FresnelMax == this.FresnelMax
					&& surfaceOther.FresnelExp == this.FresnelExp
					&& surfaceOther.FresnelMode == this.FresnelMode
					&& surfaceOther.Glossy == this.Glossy
					&& surfaceOther.DiffuseEnvironment == this.DiffuseEnvironment
					&& surfaceOther.TextureModulate == this.TextureModulate
					&& surfaceOther.Shadowodulate == this.Shadowodulate
					&& surfaceOther.Texture == this.Texture
					&& surfaceOther.TextureShiftS == this.TextureShiftS
					&& surfaceOther.TextureShiftT == this.TextureShiftT
					&& surfaceOther.TextureTileS == this.TextureTileS
					&& surfaceOther.TextureTileT == this.TextureTileT
					&& surfaceOther.TextureWrapmodeS == this.TextureWrapmodeS
					&& surfaceOther.TextureWrapmodeT == this.TextureWrapmodeT
					&& surfaceOther.TextureAngle == this.TextureAngle
					&& surfaceOther.Bumptexture == this.Bumptexture
					&& surfaceOther.BumptextureShiftS == this.BumptextureShiftS
					&& surfaceOther.BumptextureShiftT == this.BumptextureShiftT
					&& surfaceOther.BumptextureTileS == this.BumptextureTileS
					&& surfaceOther.BumptextureTileT == this.BumptextureTileT
					&& surfaceOther.BumptextureWrapmodeS == this.BumptextureWrapmodeS
					&& surfaceOther.BumptextureWrapmodeT == this.BumptextureWrapmodeT
					&& surfaceOther.BumpTextureAngle == this.BumpTextureAngle
					&& surfaceOther.BumptextureHeight == this.BumptextureHeight
					&& surfaceOther.Specularmap == this.Specularmap
					&& surfaceOther.SpecularShiftS == this.SpecularShiftS
					&& surfaceOther.SpecularShiftT == this.SpecularShiftT
					&& surfaceOther.SpecularTileS == this.SpecularTileS
					&& surfaceOther.SpecularTileT == this.SpecularTileT
					&& surfaceOther.SpecularWrapmodeS == this.SpecularWrapmodeS
					&& surfaceOther.SpecularWrapmodeT == this.SpecularWrapmodeT
					&& surfaceOther.SpecularAngle == this.SpecularAngle;
			}
			// Reached for null and for every other surface type.
			return false;
		}

		/// <inheritdoc/>
		public IHyperShotSurface Clone()
		{
			// Copies each field one by one. A field added to the class must also be added here, in
			// Equals and in ToBip, or copies and comparisons will silently leave it out. RGB is a
			// struct, since Equals takes it by ref, so each color is copied by value. The strings
			// are shared, but strings cannot be changed, so sharing them is harmless.
			return new HyperShotGeneralSurface()
			{
				Diffuse = this.Diffuse,
			 	Specular = this.Specular,
				Ambient = this.Ambient,
				SpecularExponent = this.SpecularExponent,
				Alpha = this.Alpha,
				Reflectivity = this.Reflectivity,
				FresnelMin = this.FresnelMin,
				FresnelMax = this.FresnelMax,
				FresnelExp = this.FresnelExp,
				FresnelMode = this.FresnelMode,
				Glossy = this.Glossy,
				DiffuseEnvironment = this.DiffuseEnvironment,
				TextureModulate = this.TextureModulate,
				Shadowodulate = this.Shadowodulate,
				Texture = this.Texture,
			 	TextureShiftS = this.TextureShiftS,
			 	TextureShiftT = this.TextureShiftT,
				TextureTileS = this.TextureTileS,
				TextureTileT = this.TextureTileT,
				TextureWrapmodeS = this.TextureWrapmodeS,
				TextureWrapmodeT = this.TextureWrapmodeT,
				TextureAngle = this.TextureAngle,
				Bumptexture = this.Bumptexture,
			 	BumptextureShiftS = this.BumptextureShiftS,
			 	BumptextureShiftT = this.BumptextureShiftT,
				BumptextureTileS = this.BumptextureTileS,
				BumptextureTileT = this.BumptextureTileT,
				BumptextureWrapmodeS = this.BumptextureWrapmodeS,
				BumptextureWrapmodeT = this.BumptextureWrapmodeT,
				BumpTextureAngle = this.BumpTextureAngle,
				BumptextureHeight = this.BumptextureHeight,
				Specularmap = this.Specularmap,
			 	SpecularShiftS = this.SpecularShiftS,
			 	SpecularShiftT = this.SpecularShiftT,
				SpecularTileS = this.SpecularTileS,
				SpecularTileT = this.SpecularTileT,
				SpecularWrapmodeS = this.SpecularWrapmodeS,
				SpecularWrapmodeT = this.SpecularWrapmodeT,
				SpecularAngle = this.SpecularAngle
			};
		}

		#endregion
	}
}
