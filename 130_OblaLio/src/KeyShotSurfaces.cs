/*
 * Defines seven surface kinds a material can carry: plastic, glass, thin film, velvet, X-ray,
 * wireframe, and a bump-map wrapper around another surface. Each kind writes its settings as a
 * brace-delimited block headed by its quoted category string, with one quoted key and value per
 * line. Numbers are formatted under the invariant culture, so decimals always use a period. Each
 * kind also reports one representative colour, answers texture queries, compares field by field
 * through IColor.Equals and copies itself through Clone, which the material calls when it takes a
 * surface. Only the plastic and bump kinds can report a texture file.
 */
using System;
using System.Globalization;
using System.Drawing;

namespace OblaLio
{
	/// <summary>
	/// Nullable colours and the texture are written only when set, while the scalar and flag
	/// settings are always written.
	/// </summary>
	[Serializable]
	public class KeyShotPlasticSurface : IKeyShotSurface, IColor
	{
		public RGB? Diffuse;
		public KeyShotTextureRGB DiffuseTexture;
		public RGB? Specular;
		public RGB? DiffuseTransmission;
		public RGB? SpecularTransmission;
		public float Roughness;
		public bool Fresnel;
		public bool Glossy;
		public float GlossySamples;
		public float Ior;
		public float BumpScale;

		#region Color
		public System.Drawing.Color Color
		{
			get
			{
				// With no diffuse colour set, the surface reports black.
				if (!Diffuse.HasValue)
					return Color.Black;
				else
					return Diffuse.Value.Color;
			}
		}
		#endregion

		#region Name
		public string Name
		{
			get
			{
				return "surface";
			}
		}
		#endregion

		#region FullName
		public string FullName
		{
			get
			{
				return Category + "/" + Name;
			}
		}
		#endregion

		#region Category
		public string Category
		{
			get
			{
				return "lux_plastic";
			}
		}
		#endregion

		#region ToBip
		public string ToBip(string indent)
		{
			// The block opens with the indent, a space and the quoted category, as in '
			// "lux_plastic" {'; every entry line repeats the indent plus two spaces.
			string bip = indent + string.Format(CultureInfo.InvariantCulture,
				" \"{0}\" {{\n", Category);

			if (Diffuse.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"diffuse\" {0},\n", Diffuse.Value.ToBip());

			// A texture is written as a second "diffuse" entry marked with '!' that carries the
			// texture's own block, so a surface with both a colour and a texture emits two diffuse
			// lines.
			if (DiffuseTexture != null)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"diffuse\" ! {0},\n",
					DiffuseTexture.ToBip(indent + "  "));

			if (Specular.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"specular\" {0},\n", Specular.Value.ToBip());

			if (DiffuseTransmission.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"diffuse_transmission\" {0},\n",
					DiffuseTransmission.Value.ToBip());

			if (SpecularTransmission.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"specular_transmission\" {0},\n",
					SpecularTransmission.Value.ToBip());

			// Under invariant formatting a roughness of 0.5 is written as 0.5, never as 0,5, even
			// when the current locale uses a comma for decimals.
			bip += indent + string.Format(CultureInfo.InvariantCulture,
				"  \"roughness\" {0},\n", Roughness);

			// Flags are written as on or off rather than true or false.
			bip += indent + string.Format(CultureInfo.InvariantCulture,
				"  \"fresnel\" {0},\n", Fresnel ? "on" : "off");

			bip += indent + string.Format(CultureInfo.InvariantCulture,
				"  \"glossy\" {0},\n", Glossy ? "on" : "off");

			bip += indent + string.Format(CultureInfo.InvariantCulture,
				"  \"glossy_samples\" {0},\n", GlossySamples);

			bip += indent + string.Format(CultureInfo.InvariantCulture,
				"  \"ior\" {0},\n", Ior);

			// A bump scale of zero or below is left out entirely.
			if (BumpScale > 0)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"bump_scale\" {0},\n", BumpScale);

			bip += indent + "}\n";

			return bip;
		}
		#endregion

		public string TextureFile
		{
			get
			{
				// The path comes from the diffuse texture; with no texture it is null, and the
				// material then counts no file for this surface.
				if (DiffuseTexture != null)
					return DiffuseTexture.Texture;
				else
					return null;
			}
		}

		public float TextureScaleX
		{
			get
			{
				// Without a texture, both scale factors default to 1.
				if (DiffuseTexture != null)
					return DiffuseTexture.ScaleU;
				else
					return 1.0f;
			}
		}

		public float TextureScaleY
		{
			get
			{
				if (DiffuseTexture != null)
					return DiffuseTexture.ScaleV;
				else
					return 1.0f;
			}
		}

		public short TextureAddressModeX
		{
			get
			{
				return 1; // wrap
			}
		}

		public short TextureAddressModeY
		{
			get
			{
				return 1; // wrap
			}
		}

		bool IColor.Equals(IColor other)
		{
			KeyShotPlasticSurface sh = other as KeyShotPlasticSurface;
			// The texture is compared by reference, not by content, so two surfaces match only
			// when they hold the same texture object; a clone keeps that reference, so the texture
			// never makes a clone differ from its source.
			return sh != null && (
				RGB.Equals(sh.Diffuse, Diffuse) &&
				(object)sh.DiffuseTexture == (object)DiffuseTexture &&
				RGB.Equals(sh.Specular, Specular) &&
				RGB.Equals(sh.DiffuseTransmission, DiffuseTransmission) &&
				RGB.Equals(sh.SpecularTransmission, SpecularTransmission) &&
				sh.Roughness == Roughness &&
				sh.Fresnel == Fresnel &&
				sh.Glossy == Glossy &&
				sh.GlossySamples == GlossySamples &&
				sh.Ior == Ior &&
				sh.BumpScale == BumpScale);
		}

		#region Clone
		public IKeyShotSurface Clone()
		{
			// The nullable colours are copied by value, but the copy and the original share one
			// texture object.
			return new KeyShotPlasticSurface()
			{
				Diffuse = Diffuse,
				DiffuseTexture = DiffuseTexture,
				Specular = Specular,
				DiffuseTransmission = DiffuseTransmission,
				SpecularTransmission = SpecularTransmission,
				Roughness = Roughness,
				Fresnel = Fresnel,
				Glossy = Glossy,
				GlossySamples = GlossySamples,
				Ior = Ior,
				BumpScale = BumpScale,
			};
		}
		#endregion

		public override string ToString()
		{
			return ToBip("");
		}
	}

	/// <summary>
	/// Every setting is optional and ToBip writes only those that have a value, so a glass surface
	/// with nothing set produces just the opening and closing lines.
	/// </summary>
	[Serializable]
	public class KeyShotGlassSurface : IKeyShotSurface, IColor
	{
		public float? Ior;
		public float? IorOut;
		public RGB? Transmission;
		public RGB? TransmissionOut;
		public float? Thickness;
		public float? Roughness;
		public float? GlossySamples;
		public bool? Glossy;
		public float? AbbeNumber;
		public float? DispersionSamples;
		public float? BumpScale;

		#region Color
		public System.Drawing.Color Color
		{
			get
			{
				// The transmission colour represents the surface; when it is unset the surface
				// reports black.
				if (!Transmission.HasValue)
					return Color.Black;
				else
					return Transmission.Value.Color;
			}
		}
		#endregion

		#region Name
		public string Name
		{
			get
			{
				return "surface";
			}
		}
		#endregion

		#region FullName
		public string FullName
		{
			get
			{
				return Category + "/" + Name;
			}
		}
		#endregion

		#region Category
		public string Category
		{
			get
			{
				return "lux_glass";
			}
		}
		#endregion

		#region ToBip
		public string ToBip(string indent)
		{
			string bip = indent + string.Format(CultureInfo.InvariantCulture,
				" \"{0}\" {{\n", Category);

			if (Ior.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"ior\" {0},\n", Ior.Value);

			if (IorOut.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"ior_out\" {0},\n", IorOut.Value);

			if (Transmission.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"transmission\" {0},\n", Transmission.Value.ToBip());

			if (TransmissionOut.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"transmission_out\" {0},\n", TransmissionOut.Value.ToBip());

			if (Thickness.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"thickness\" {0},\n", Thickness.Value);

			if (Roughness.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"roughness\" {0},\n", Roughness.Value);

			if (GlossySamples.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"glossy_samples\" {0},\n", GlossySamples.Value);

			// Glossy has three states: when unset the line is omitted, otherwise on or off is
			// written.
			if (Glossy.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"glossy\" {0},\n", Glossy.Value ? "on" : "off");

			if (AbbeNumber.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"abbe_number\" {0},\n", AbbeNumber.Value);

			if (DispersionSamples.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"dispersion_samples\" {0},\n", DispersionSamples.Value);

			// Unlike the plastic surface, a bump scale that is set is written even when it is
			// zero.
			if (BumpScale.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"bump_scale\" {0},\n", BumpScale.Value);

			bip += indent + "}\n";

			return bip;
		}
		#endregion

		public string TextureFile
		{
			get
			{
				// Glass carries no texture, so the material counts no file for it.
				return null;
			}
		}

		public float TextureScaleX
		{
			get
			{
				return 1.0f;
			}
		}

		public float TextureScaleY
		{
			get
			{
				return 1.0f;
			}
		}

		public short TextureAddressModeX
		{
			get
			{
				return 1; // wrap
			}
		}

		public short TextureAddressModeY
		{
			get
			{
				return 1; // wrap
			}
		}

		bool IColor.Equals(IColor other)
		{
			KeyShotGlassSurface sh = other as KeyShotGlassSurface;
			// Lifted comparisons on the nullable fields treat two unset values as equal and treat
			// an unset value as different from any set one.
			return sh != null && (
				sh.Ior == Ior &&
				sh.IorOut == IorOut &&
				RGB.Equals(Transmission, sh.Transmission) &&
				RGB.Equals(TransmissionOut, sh.TransmissionOut) &&
				sh.Thickness == Thickness &&
				sh.Roughness == Roughness &&
				sh.GlossySamples == GlossySamples &&
				sh.Glossy == Glossy &&
				sh.AbbeNumber == AbbeNumber &&
				sh.DispersionSamples == DispersionSamples &&
				sh.BumpScale == BumpScale);
		}

		#region Clone
		public IKeyShotSurface Clone()
		{
			return new KeyShotGlassSurface()
			{
				Ior = Ior,
				IorOut = IorOut,
				Transmission = Transmission,
				TransmissionOut = TransmissionOut,
				Thickness = Thickness,
				Roughness = Roughness,
				GlossySamples = GlossySamples,
				Glossy = Glossy,
				AbbeNumber = AbbeNumber,
				DispersionSamples = DispersionSamples,
				BumpScale = BumpScale
			};
		}
		#endregion

		public override string ToString()
		{
			return ToBip("");
		}
	}

	/// <summary>
	/// Holds only an index of refraction and a thickness, and both are always written.
	/// </summary>
	[Serializable]
	public class KeyShotThinFilmSurface : IKeyShotSurface, IColor
	{
		public float Ior;
		public float Thickness;

		#region Color
		public System.Drawing.Color Color
		{
			get
			{
				// Reports white whatever its settings are.
				return System.Drawing.Color.White;
			}
		}
		#endregion

		#region Name
		public string Name
		{
			get
			{
				return "surface";
			}
		}
		#endregion

		#region FullName
		public string FullName
		{
			get
			{
				return Category + "/" + Name;
			}
		}
		#endregion

		#region Category
		public string Category
		{
			get
			{
				return "lux_thinfilm";
			}
		}
		#endregion

		#region ToBip
		public string ToBip(string indent)
		{
			return (indent + string.Format(CultureInfo.InvariantCulture,
				" \"{0}\" {{\n", Category)) +
				(indent + string.Format(CultureInfo.InvariantCulture,
					"  \"ior\" {0},\n", Ior)) +
				(indent + string.Format(CultureInfo.InvariantCulture,
					"  \"thickness\" {0},\n", Thickness)) +
				indent + "}\n";
		}
		#endregion

		public string TextureFile
		{
			get
			{
				return null;
			}
		}

		public float TextureScaleX
		{
			get
			{
				return 1.0f;
			}
		}

		public float TextureScaleY
		{
			get
			{
				return 1.0f;
			}
		}

		public short TextureAddressModeX
		{
			get
			{
				return 1; // wrap
			}
		}

		public short TextureAddressModeY
		{
			get
			{
				return 1; // wrap
			}
		}

		bool IColor.Equals(IColor other)
		{
			KeyShotThinFilmSurface sh = other as KeyShotThinFilmSurface;
			return sh != null && (
				sh.Ior == Ior &&
				sh.Thickness == Thickness);
		}

		#region Clone
		public IKeyShotSurface Clone()
		{
			return new KeyShotThinFilmSurface()
			{
				Ior = Ior,
				Thickness = Thickness
			};
		}
		#endregion

		public override string ToString()
		{
			return ToBip("");
		}
	}

	/// <summary>
	/// A plain colour and a noise texture can both be given for diffuse and for sheen, and ToBip
	/// writes each one that is set as its own entry.
	/// </summary>
	[Serializable]
	public class KeyShotVelvetSurface : IKeyShotSurface, IColor
	{
		public RGB? Diffuse;
		public KeyShotNoise DiffuseNoise;
		public RGB? Sheen;
		public KeyShotNoise SheenNoise;
		public float Backscatter;
		public float Edginess;
		public float GlossySamples;

		#region Color
		public System.Drawing.Color Color
		{
			get
			{
				if (!Diffuse.HasValue)
					return System.Drawing.Color.Black;
				else
					return Diffuse.Value.Color;
			}
		}
		#endregion

		#region Name
		public string Name
		{
			get
			{
				return "surface";
			}
		}
		#endregion

		#region FullName
		public string FullName
		{
			get
			{
				return Category + "/" + Name;
			}
		}
		#endregion

		#region Category
		public string Category
		{
			get
			{
				return "lux_velvet";
			}
		}
		#endregion

		#region ToBip
		public string ToBip(string indent)
		{
			string bip = indent + string.Format(CultureInfo.InvariantCulture,
				" \"{0}\" {{\n", Category);

			if (Diffuse.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"diffuse\" {0},\n", Diffuse.Value.ToBip());

			// Noise is written as an extra "diffuse" entry marked with '!' after any plain diffuse
			// colour; sheen follows the same pattern below.
			if (DiffuseNoise != null)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"diffuse\" ! {0},\n", DiffuseNoise.ToBip(indent + "  "));

			if (Sheen.HasValue)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"sheen\" {0},\n", Sheen.Value.ToBip());

			if (SheenNoise != null)
				bip += indent + string.Format(CultureInfo.InvariantCulture,
					"  \"sheen\" ! {0},\n", SheenNoise.ToBip(indent + "  "));

			bip += indent + string.Format(CultureInfo.InvariantCulture,
				"  \"backscatter\" {0},\n", Backscatter);

			bip += indent + string.Format(CultureInfo.InvariantCulture,
				"  \"edginess\" {0},\n", Edginess);

			bip += indent + string.Format(CultureInfo.InvariantCulture,
				"  \"glossy_samples\" {0}\n", GlossySamples);

			bip += indent + "}\n";

			return bip;
		}
		#endregion

		public string TextureFile
		{
			get
			{
				return null;
			}
		}

		public float TextureScaleX
		{
			get
			{
				return 1.0f;
			}
		}

		public float TextureScaleY
		{
			get
			{
				return 1.0f;
			}
		}

		public short TextureAddressModeX
		{
			get
			{
				return 1; // wrap
			}
		}

		public short TextureAddressModeY
		{
			get
			{
				return 1; // wrap
			}
		}

		bool IColor.Equals(IColor other)
		{
			KeyShotVelvetSurface sh = other as KeyShotVelvetSurface;
			// Noise settings are compared through KeyShotNoise.Equals rather than by the reference
			// check the plastic surface uses for its texture.
			return sh != null && (
				RGB.Equals(sh.Diffuse, Diffuse) &&
				KeyShotNoise.Equals(sh.DiffuseNoise, DiffuseNoise) &&
				RGB.Equals(sh.Sheen, Sheen) &&
				KeyShotNoise.Equals(sh.SheenNoise, SheenNoise) &&
				sh.Backscatter == Backscatter &&
				sh.Edginess == Edginess &&
				sh.GlossySamples == GlossySamples);
		}

		#region Clone
		public IKeyShotSurface Clone()
		{
			KeyShotVelvetSurface s = new KeyShotVelvetSurface();
			s.Diffuse = Diffuse;
			// Each noise object is copied through its Clone method instead of sharing the
			// reference, and a null noise stays null in the copy.
			if (DiffuseNoise != null)
				s.DiffuseNoise = DiffuseNoise.Clone();
			s.Sheen = Sheen;
			if (SheenNoise != null)
				s.SheenNoise = SheenNoise.Clone();
			s.Backscatter = Backscatter;
			s.Edginess = Edginess;
			s.GlossySamples = GlossySamples;
			return s;
		}
		#endregion

		public override string ToString()
		{
			return ToBip("");
		}
	}

	/// <summary>
	/// Has a single colour that cannot be null and is always written, under the key "color".
	/// </summary>
	[Serializable]
	public class KeyShotXraySurface : IKeyShotSurface, IColor
	{
		public RGB Diffuse;

		#region Color
		public System.Drawing.Color Color
		{
			get
			{
				return Diffuse.Color;
			}
		}
		#endregion

		#region Name
		public string Name
		{
			get
			{
				return "surface";
			}
		}
		#endregion

		#region FullName
		public string FullName
		{
			get
			{
				return Category + "/" + Name;
			}
		}
		#endregion

		#region Category
		public string Category
		{
			get
			{
				return "lux_xray";
			}
		}
		#endregion

		#region ToBip
		public string ToBip(string indent)
		{
			return (indent +
				string.Format(CultureInfo.InvariantCulture,
				" \"{0}\" {{\n", Category)) +
					indent + string.Format(CultureInfo.InvariantCulture,
					"  \"color\" {0},\n", Diffuse.ToBip()) +
					indent + "}\n";
		}
		#endregion

		public string TextureFile
		{
			get
			{
				return null;
			}
		}

		public float TextureScaleX
		{
			get
			{
				return 1.0f;
			}
		}

		public float TextureScaleY
		{
			get
			{
				return 1.0f;
			}
		}

		public short TextureAddressModeX
		{
			get
			{
				return 1; // wrap
			}
		}

		public short TextureAddressModeY
		{
			get
			{
				return 1; // wrap
			}
		}

		bool IColor.Equals(IColor other)
		{
			// Checks the type first, so any other surface kind yields false, and then compares the
			// colour through RGB's by-reference Equals overload.
			return (other is KeyShotXraySurface) &&
				((KeyShotXraySurface)other).Diffuse.Equals(ref Diffuse);
		}

		#region Clone
		public IKeyShotSurface Clone()
		{
			return new KeyShotXraySurface()
			{
				Diffuse = Diffuse
			};
		}
		#endregion

		public override string ToString()
		{
			return ToBip("");
		}
	}

	/// <summary>
	/// All five colours are plain values and are always written; the wire colour represents the
	/// surface.
	/// </summary>
	[Serializable]
	public class KeyShotWireFrameSurface : IKeyShotSurface, IColor
	{
		public float Width;
		public RGB WireColor;
		public RGB BaseColor;
		public RGB BaseTransmission;
		public RGB BacksideWireColor;
		public RGB BacksideBaseColor;

		#region Color
		public System.Drawing.Color Color
		{
			get
			{
				return WireColor.Color;
			}
		}
		#endregion

		#region Name
		public string Name
		{
			get
			{
				return "surface";
			}
		}
		#endregion

		#region FullName
		public string FullName
		{
			get
			{
				return Category + "/" + Name;
			}
		}
		#endregion

		#region Category
		public string Category
		{
			get
			{
				return "show_wireframe";
			}
		}
		#endregion

		#region ToBip
		/// <summary>
		/// Each backside key is given the value of its matching backside field.
		/// </summary>
		public string ToBip(string indent)
		{
			return (indent + string.Format(CultureInfo.InvariantCulture,
				" \"{0}\" {{\n", Category)) +
				(indent + string.Format(CultureInfo.InvariantCulture,
					"  \"width\" {0},\n", Width)) +
				(indent + string.Format(CultureInfo.InvariantCulture,
					"  \"wire_color\" {0},\n", WireColor.ToBip())) +
				(indent + string.Format(CultureInfo.InvariantCulture,
					"  \"base_color\" {0},\n", BaseColor.ToBip())) +
				(indent + string.Format(CultureInfo.InvariantCulture,
					"  \"base_transmission\" {0},\n", BaseTransmission.ToBip())) +
				(indent + string.Format(CultureInfo.InvariantCulture,
					"  \"backside_base_color\" {0},\n", BacksideBaseColor.ToBip())) +
				(indent + string.Format(CultureInfo.InvariantCulture,
					"  \"backside_wire_color\" {0},\n", BacksideWireColor.ToBip())) +
				indent + "}\n";
		}
		#endregion

		public string TextureFile
		{
			get
			{
				return null;
			}
		}

		public float TextureScaleX
		{
			get
			{
				return 1.0f;
			}
		}

		public float TextureScaleY
		{
			get
			{
				return 1.0f;
			}
		}

		public short TextureAddressModeX
		{
			get
			{
				return 1; // wrap
			}
		}

		public short TextureAddressModeY
		{
			get
			{
				return 1; // wrap
			}
		}

		bool IColor.Equals(IColor other)
		{
			KeyShotWireFrameSurface sh = other as KeyShotWireFrameSurface;
			// Width and all five colours must match, and each colour is compared through RGB's
			// by-reference Equals overload.
			return sh != null && (
				sh.Width == Width &&
				sh.WireColor.Equals(ref WireColor) &&
				sh.BaseColor.Equals(ref BaseColor) &&
				sh.BaseTransmission.Equals(ref BaseTransmission) &&
				sh.BacksideWireColor.Equals(ref BacksideWireColor) &&
				sh.BacksideBaseColor.Equals(ref BacksideBaseColor));
		}

		#region Clone
		public IKeyShotSurface Clone()
		{
			return new KeyShotWireFrameSurface()
			{
				Width = Width,
				WireColor = WireColor,
				BaseColor = BaseColor,
				BaseTransmission = BaseTransmission,
				BacksideWireColor = BacksideWireColor,
				BacksideBaseColor = BacksideBaseColor
			};
		}
		#endregion

		public override string ToString()
		{
			return ToBip("");
		}
	}

	/// <summary>
	/// Wraps another surface together with a bump texture; colour and texture queries are forwarded
	/// to the wrapped shader.
	/// </summary>
	[Serializable]
	public class KeyShotBumpSurface : IKeyShotSurface, IColor
	{
		public IKeyShotTexture BumpMap;
		public IKeyShotSurface Shader;
		public float BumpScale;

		#region Color
		public System.Drawing.Color Color
		{
			get
			{
				return Shader.Color;
			}
		}
		#endregion

		#region Name
		public string Name
		{
			get
			{
				return "surface";
			}
		}
		#endregion

		#region FullName
		public string FullName
		{
			get
			{
				return Category + "/" + Name;
			}
		}
		#endregion

		#region Category
		public string Category
		{
			get
			{
				return "lux_bumpmap";
			}
		}
		#endregion

		#region ToBip
		public string ToBip(string indent)
		{
			// The bump texture and the wrapped shader are each written as nested blocks two spaces
			// deeper, so a bump around a plastic surface yields a ' "lux_bumpmap" {' block
			// containing a ' "lux_plastic" {' block.
			return (indent + string.Format(CultureInfo.InvariantCulture,
				" \"{0}\" {{\n", Category)) +
				(indent + string.Format(CultureInfo.InvariantCulture,
					"  \"bumpmap\" {0},\n", BumpMap.ToBip(indent + "  "))) +
				(indent + string.Format(CultureInfo.InvariantCulture,
					"  \"shader\" {0},\n", Shader.ToBip(indent + "  "))) +
				(indent + string.Format(CultureInfo.InvariantCulture,
					"  \"bump_scale\" {0},\n", BumpScale)) +
				indent + "}\n";
		}
		#endregion

		public string TextureFile
		{
			get
			{
				// With no shader set, the texture queries fall back to no file, a scale of 1 and
				// mode 1.
				if (Shader != null)
					return Shader.TextureFile;
				else
					return null;
			}
		}

		public float TextureScaleX
		{
			get
			{
				if (Shader != null)
					return Shader.TextureScaleX;
				else
					return 1.0f;
			}
		}

		public float TextureScaleY
		{
			get
			{
				if (Shader != null)
					return Shader.TextureScaleY;
				else
					return 1.0f;
			}
		}

		public short TextureAddressModeX
		{
			get
			{
				if (Shader != null)
					return Shader.TextureAddressModeX;
				else
					return 1; // wrap
			}
		}

		public short TextureAddressModeY
		{
			get
			{
				if (Shader != null)
					return Shader.TextureAddressModeY;
				else
					return 1; // wrap
			}
		}

		bool IColor.Equals(IColor other)
		{
			KeyShotBumpSurface sh = other as KeyShotBumpSurface;
			// The bump texture and the shader are both compared through their own IColor.Equals,
			// so nested surfaces compare by content.
			return sh != null && (
				sh.BumpScale == BumpScale &&
				sh.BumpMap.Equals((IColor)BumpMap) &&
				sh.Shader.Equals((IColor)Shader));
		}

		#region Clone
		public IKeyShotSurface Clone()
		{
			// A shallow copy: the copy and the original share BumpMap and Shader, which are not
			// cloned.
			return new KeyShotBumpSurface()
			{
				BumpMap = BumpMap,
				Shader = Shader,
				BumpScale = BumpScale
			};
		}
		#endregion

		public override string ToString()
		{
			return ToBip("");
		}
	}
}
