/*
 * Defines the surface kinds a HyperShotMaterial can hold, each as public fields plus the same set
 * of members. ToBip writes the fields as a text block: a first line with surface, the quoted
 * Category keyword and a brace, then one quoted key and value per line ending in a comma, then a
 * closing brace. Numbers are formatted with the invariant culture, and flags are written as 1 or
 * 0. IColor.Equals matches only the same class with every field equal, and Clone fills a new
 * instance field by field. Every class here returns null for TextureFile and -1 for the scale and
 * address-mode members, and Name is always surface.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// Leather surface with two colours and five float settings, all written by ToBip and all
    /// compared by Equals.
    /// </summary>
    [Serializable]
    public class HyperShotLeatherSurface : IHyperShotSurface
    {
        #region Public
        public RGB Color1;
        public RGB Color2;
        public float Specularity;
        public float Roughness;
        public float GlossySamples;
        public float Bumpiness;
        public float Scale;

        #region IKeyShotColor Members

        /// <summary>
        /// Taken from Color1 alone, so a surface whose two colours differ reports only the first
        /// through HyperShotMaterial.Color.
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return Color1.Color; }
        }

        /// <summary>
        /// The same fixed word in every surface class, so surfaces are told apart by Category, not
        /// by Name.
        /// </summary>
        public string Name
        {
            get
            {
                return "surface";
            }
        }

        /// <summary>
        /// Gives lux_leather/surface, because Name is fixed.
        /// </summary>
        public string FullName
        {
            get
            {
                return Category + "/" + Name;
            }
        }

        public string Category
        {
            get
            {
                return "lux_leather";
            }
        }

        #endregion

        #region IKeyShotMaterial Members

        /// <summary>
        /// Each line is the indent followed by a formatted fragment. Floats use the invariant
        /// culture, so a Roughness of 0.5 is written as 0.5 even where the current culture would
        /// write 0,5. The two colours are written through RGB.ToBip, and the seven fields come out
        /// in declaration order.
        /// </summary>
        public string ToBip(string indent)
        {
            // Only this fragment goes through string.Format, so its brace is doubled while the
            // indent is joined outside the format.
            string result = indent + string.Format(CultureInfo.InvariantCulture, "surface \"{0}\" {{\n", Category);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"color1\" {0},\n", Color1.ToBip());
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"color2\" {0},\n", Color2.ToBip());
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"specularity\" {0},\n", Specularity);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"roughness\" {0},\n", Roughness);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"glossy_samples\" {0},\n", GlossySamples);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"bumpiness\" {0},\n", Bumpiness);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"scale\" {0},\n", Scale);
            // Added without formatting, so a single brace is correct here.
            result += indent + "}\n";
            return result;
        }

        /// <summary>
        /// With null here, HyperShotMaterial.UpdateUsageCount skips counting for any material that
        /// uses this surface.
        /// </summary>
        public string TextureFile
        {
            get { return null; }
        }

        /// <summary>
        /// Returns -1 instead of a scale; HyperShotMaterial.TextureScaleX passes it on unchanged.
        /// </summary>
        public float TextureScaleX
        {
            get { return -1; }
        }

        public float TextureScaleY
        {
            get { return -1; }
        }

        public short TextureAddressModeX
        {
            get { return -1; }
        }
        public short TextureAddressModeY
        {
            get { return -1; }
        }

        #endregion
        #endregion

        #region IColor Members

        /// <summary>
        /// The is test rejects null and every other surface class, so a leather surface never
        /// equals a metal one even when the colours match.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            if (other is HyperShotLeatherSurface)
            {
                HyperShotLeatherSurface surface = (HyperShotLeatherSurface)other;
                // Colours are compared through RGB.Equals with the field passed by reference, and
                // floats with ==, so they must match exactly. The && chain stops at the first
                // difference.
                return
                    surface.Color1.Equals(ref this.Color1) &&
                    surface.Color2.Equals(ref this.Color2) &&
                    surface.Specularity == this.Specularity &&
                    surface.Roughness == this.Roughness &&
                    surface.GlossySamples == this.GlossySamples &&
                    surface.Bumpiness == this.Bumpiness &&
                    surface.Scale == this.Scale;
            }
            return false;
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Sets every field on a new instance; HyperShotMaterial's constructor depends on this to
        /// hold its own surface object.
        /// </summary>
        public IHyperShotSurface Clone()
        {
            return new HyperShotLeatherSurface
            {
                Color1 = this.Color1,
                Color2 = this.Color2,
                Specularity = this.Specularity,
                Roughness = this.Roughness,
                GlossySamples = this.GlossySamples,
                Bumpiness = this.Bumpiness,
                Scale = this.Scale
            };
        }

        #endregion
    }

    /// <summary>
    /// Metal surface with one colour, a roughness value, a glossy flag and a sample count.
    /// </summary>
    [Serializable]
    public class HyperShotMetalSurface : IHyperShotSurface
    {
        #region Public
        public RGB Diffuse;
        public float Roughness; // Specifies the diffusiveness of the surface over the entire area.
        public bool Glossy; // Specifies whether the object is glossy or not. 
        public float GlossySamples; // Specifies the number of samples to take

        #region IKeyShotColor Members

        /// <summary>
        /// The Diffuse colour, which ToBip writes under the key color.
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return Diffuse.Color; }
        }

        public string Name
        {
            get
            {
                return "surface";
            }
        }

        /// <summary>
        /// Gives lux_metal/surface.
        /// </summary>
        public string FullName
        {
            get
            {
                return Category + "/" + Name;
            }
        }

        public string Category
        {
            get
            {
                return "lux_metal";
            }
        }

        #endregion

        #region IKeyShotMaterial Members

        /// <summary>
        /// Writes four keys in the order color, roughness, glossy, glossy_samples. For example,
        /// GlossySamples 16 is written as 16, and Glossy true is written as 1.
        /// </summary>
        public string ToBip(string indent)
        {
            string result = indent + string.Format(CultureInfo.InvariantCulture, "surface \"{0}\" {{\n", Category);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"color\" {0},\n", Diffuse.ToBip());
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"roughness\" {0},\n", Roughness);
            // Writes 1 or 0 instead of the True or False that formatting a bool directly would
            // give.
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"glossy\" {0},\n", Glossy ? "1" : "0");
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"glossy_samples\" {0},\n", GlossySamples);
            result += indent + "}\n";
            return result;
        }

        public string TextureFile
        {
            get { return null; }
        }

        public float TextureScaleX
        {
            get { return -1; }
        }

        public float TextureScaleY
        {
            get { return -1; }
        }

        public short TextureAddressModeX
        {
            get { return -1; }
        }
        public short TextureAddressModeY
        {
            get { return -1; }
        }

        #endregion
        #endregion
        #region IColor Members

        /// <summary>
        /// Requires the same class, a Diffuse that RGB.Equals accepts, and Roughness, Glossy and
        /// GlossySamples exactly equal.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            if (other is HyperShotMetalSurface)
            {
                HyperShotMetalSurface metal = (HyperShotMetalSurface)other;
                return
                    metal.Diffuse.Equals(ref this.Diffuse) &&
                    metal.Roughness == this.Roughness &&
                    metal.Glossy == this.Glossy &&
                    metal.GlossySamples == this.GlossySamples;
            }
            return false;
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Copies all four fields into a new instance.
        /// </summary>
        public IHyperShotSurface Clone()
        {
            return new HyperShotMetalSurface
            {
                Diffuse = this.Diffuse,
                Roughness = this.Roughness,
                Glossy = this.Glossy,
                GlossySamples = this.GlossySamples
            };
        }

        #endregion
    }

    /// <summary>
    /// Paint surface with a base colour, a metal colour, three metal settings, a roughness value
    /// and a refraction index.
    /// </summary>
    [Serializable]
    public class HyperShotMetallicPaintSurface : IHyperShotSurface
    {
        #region Public
        public RGB Base;
        public RGB Metal;
        public float Roughness;
        public float MetalRoughness;
        public float MetalCoverage;
        public float MetalSamples;
        public float Ior; // Index Of Refraction of light in base material

        #region IKeyShotColor Members

        /// <summary>
        /// Reports Base; the Metal colour is not used here.
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return Base.Color; }
        }

        public string Name
        {
            get
            {
                return "surface";
            }
        }

        public string FullName
        {
            get
            {
                return Category + "/" + Name;
            }
        }

        /// <summary>
        /// Unlike most classes here, this keyword has no lux_ prefix, so FullName is
        /// metallic_paint/surface.
        /// </summary>
        public string Category
        {
            get
            {
                return "metallic_paint";
            }
        }

        #endregion

        #region IKeyShotMaterial Members

        /// <summary>
        /// Writes seven keys in declaration order. MetalSamples is a float, so 4 is written as 4
        /// and 4.5 as 4.5.
        /// </summary>
        public string ToBip(string indent)
        {
            string result = indent + string.Format(CultureInfo.InvariantCulture, "surface \"{0}\" {{\n", Category);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"base\" {0},\n", Base.ToBip());
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"metal\" {0},\n", Metal.ToBip());
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"roughness\" {0},\n", Roughness);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"metal_roughness\" {0},\n", MetalRoughness);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"metal_coverage\" {0},\n", MetalCoverage);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"metal_samples\" {0},\n", MetalSamples);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"ior\" {0},\n", Ior);
            result += indent + "}\n";
            return result;
        }

        public string TextureFile
        {
            get { return null; }
        }

        public float TextureScaleX
        {
            get { return -1; }
        }

        public float TextureScaleY
        {
            get { return -1; }
        }

        public short TextureAddressModeX
        {
            get { return -1; }
        }
        public short TextureAddressModeY
        {
            get { return -1; }
        }

        #endregion
        #endregion
        #region IColor Members

        /// <summary>
        /// Both colours must pass RGB.Equals, and the five floats must match exactly.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            if (other is HyperShotMetallicPaintSurface)
            {
                HyperShotMetallicPaintSurface paint = (HyperShotMetallicPaintSurface)other;
                return
                    paint.Base.Equals(ref this.Base) &&
                    paint.Metal.Equals(ref this.Metal) &&
                    paint.Roughness == this.Roughness &&
                    paint.MetalRoughness == this.MetalRoughness &&
                    paint.MetalCoverage == this.MetalCoverage &&
                    paint.MetalSamples == this.MetalSamples &&
                    paint.Ior == this.Ior;
            }
            return false;
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Copies all seven fields into a new instance.
        /// </summary>
        public IHyperShotSurface Clone()
        {
            return new HyperShotMetallicPaintSurface
            {
                Base = this.Base,
                Metal = this.Metal,
                Roughness = this.Roughness,
                MetalRoughness = this.MetalRoughness,
                MetalCoverage = this.MetalCoverage,
                MetalSamples = this.MetalSamples,
                Ior = this.Ior,
            };
        }
        #endregion
    }

    /// <summary>
    /// Plastic surface with four colours, two flags and four floats. It is the only class here
    /// whose ToBip builds one format string for the whole block.
    /// </summary>
    [Serializable]
    public class HyperShotPlasticSurface : IHyperShotSurface
    {
        #region Public
        public RGB Diffuse; // Opaque plastic diffusive color
        public RGB Specular; // Opaque plastic curly specular highlights color
        public RGB DiffuseTransmission;
        public RGB SpecularTransmission; // Translucent plastic highlights color
        public float Roughness;
        public bool Fresnel; // Specifies that Fresnel effect should be used to define reflectivity of the surface.
        public bool Glossy; // Specifies whether glossy effect should be used defined surface roughness.
        public float GlossySamples; // Specifies the number of samples to take when calculating glossy surface.
        public float Ior; // Index Of Refraction of light in specular layer
        public float BumpScale;

        #region IKeyShotColor Members

        /// <summary>
        /// Picks SpecularTransmission whenever it differs from RGB.Black, and Diffuse otherwise.
        /// With a black SpecularTransmission and a red Diffuse, the result is red; any non-black
        /// SpecularTransmission wins, even over a red Diffuse.
        /// </summary>
        public System.Drawing.Color Color
        {
            get
            {
                if (!this.SpecularTransmission.Equals(ref RGB.Black))
                {
                    return this.SpecularTransmission.Color;
                }
                else
                {
                    return this.Diffuse.Color;
                }
            }
        }

        public string Name
        {
            get
            {
                return "surface";
            }
        }

        public string FullName
        {
            get
            {
                return Category + "/" + Name;
            }
        }

        public string Category
        {
            get
            {
                return "lux_plastic";
            }
        }

        #endregion

        #region IKeyShotMaterial Members

        /// <summary>
        /// The whole template, indent included, passes through a single string.Format call, so all
        /// literal braces are doubled and the indent must contain no braces.
        /// </summary>
        public string ToBip(string indent)
        {
            string format = indent + "surface \"{0}\" {{\n";
            // Each colour is written as its R, G and B fields separated by spaces, formatted with
            // the invariant culture, instead of through RGB.ToBip.
            format += indent + "  \"diffuse\" {1} {2} {3},\n";
            format += indent + "  \"specular\" {4} {5} {6},\n";
            format += indent + "  \"diffuse_transmission\" {7} {8} {9},\n";
            format += indent + "  \"specular_transmission\" {10} {11} {12},\n";
            format += indent + "  \"roughness\" {13},\n";
            format += indent + "  \"fresnel\" {14},\n";
            format += indent + "  \"glossy\" {15},\n";
            format += indent + "  \"glossy_samples\" {16},\n";
            format += indent + "  \"ior\" {17},\n";
            format += indent + "  \"bump_scale\" {18},\n";
            // Doubled because this closing brace is part of the format string.
            format += indent + "}}\n";
            // The argument order must follow the placeholder numbers: 0 is Category, 1 to 3
            // Diffuse, 4 to 6 Specular, 7 to 9 DiffuseTransmission, 10 to 12 SpecularTransmission,
            // then 13 Roughness through 18 BumpScale, nineteen arguments in all.
            return string.Format(CultureInfo.InvariantCulture, format,
                this.Category,
                this.Diffuse.R, this.Diffuse.G, this.Diffuse.B,
                this.Specular.R, this.Specular.G, this.Specular.B,
                this.DiffuseTransmission.R, this.DiffuseTransmission.G, this.DiffuseTransmission.B,
                this.SpecularTransmission.R, this.SpecularTransmission.G, this.SpecularTransmission.B,
                this.Roughness,
                this.Fresnel ? "1" : "0",
                this.Glossy ? "1" : "0",
                this.GlossySamples,
                this.Ior,
                this.BumpScale);
        }

        public string TextureFile
        {
            get { return null; }
        }

        public float TextureScaleX
        {
            get { return -1; }
        }

        public float TextureScaleY
        {
            get { return -1; }
        }

        public short TextureAddressModeX
        {
            get { return -1; }
        }
        public short TextureAddressModeY
        {
            get { return -1; }
        }

        #endregion
        #endregion
        #region IColor Members

        /// <summary>
        /// All ten fields must match: the four colours through RGB.Equals, and the flags and floats
        /// with ==.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            if (other is HyperShotPlasticSurface)
            {
                HyperShotPlasticSurface plastic = (HyperShotPlasticSurface)other;
                return
                    plastic.Diffuse.Equals(ref this.Diffuse) &&
                    plastic.Specular.Equals(ref this.Specular) &&
                    plastic.DiffuseTransmission.Equals(ref this.DiffuseTransmission) &&
                    plastic.SpecularTransmission.Equals(ref this.SpecularTransmission) &&
                    plastic.Roughness == this.Roughness &&
                    plastic.Fresnel == this.Fresnel &&
                    plastic.Glossy == this.Glossy &&
                    plastic.GlossySamples == this.GlossySamples &&
                    plastic.Ior == this.Ior &&
                    plastic.BumpScale == this.BumpScale;
            }
            return false;
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Copies all ten fields into a new instance.
        /// </summary>
        public IHyperShotSurface Clone()
        {
            return new HyperShotPlasticSurface
            {
                Diffuse = this.Diffuse,
                Specular = this.Specular,
                DiffuseTransmission = this.DiffuseTransmission,
                SpecularTransmission = this.SpecularTransmission,
                Roughness = this.Roughness,
                Fresnel = this.Fresnel,
                Glossy = this.Glossy,
                GlossySamples = this.GlossySamples,
                Ior = this.Ior,
                BumpScale = this.BumpScale,
            };
        }

        #endregion
    }

    /// <summary>
    /// Glass surface with inside and outside refraction indices and transmission colours, a
    /// thickness, glossy settings, dispersion settings and a bump scale.
    /// </summary>
    [Serializable]
    public class HyperShotGlassSurface : IHyperShotSurface
    {
        #region Public
        public float Ior; // Index Of Refraction of light in glass itself
        public float IorOut; // Index Of Refraction of light outside of glass surface
        public RGB Transmission;
        public RGB TransmissionOut;
        public float Thickness;

        public float Roughness; // Specifies the diffusiveness of the surface over the entire area.
        public float GlossySamples; // Specifies the number of samples to take when calculating glossy surface.
        public bool Glossy; // Specifies whether glossy effect should be used defined surface roughness.
        public float AbbeNumber; // Specifies amount of spectral dispersion that happens in the volume of the glass. Spectral dispersion from this parameter is combined with wavelength dependent dispersion coming from shadow rays that pass trough the glass.  This parameter controls wavelength dependent dispersion.  Larger number allows to slightly decrease dispersion for all surfaces at the same time.
        public float DispersionSamples; // Specifies how many spectral samples will be taken when computing caustics effects caused by shadow rays refraction trough the glass.
        public float BumpScale; // Allows to  use grayscale image as a bump map to simulate additional micro refraction on the surface. Adjust bump scale to control the amount of perturbation.

        #region IKeyShotColor Members

        /// <summary>
        /// Reports Transmission; TransmissionOut does not affect the reported colour.
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return Transmission.Color; }
        }

        public string Name
        {
            get
            {
                return "surface";
            }
        }

        public string FullName
        {
            get
            {
                return Category + "/" + Name;
            }
        }

        public string Category
        {
            get
            {
                return "lux_glass";
            }
        }

        #endregion

        #region IKeyShotMaterial Members

        /// <summary>
        /// Writes eleven keys in declaration order, with floats in the invariant culture. For
        /// example, Ior 1.5 gives the line "ior" 1.5 followed by a comma.
        /// </summary>
        public string ToBip(string indent)
        {
            string result = indent + string.Format(CultureInfo.InvariantCulture, "surface \"{0}\" {{\n", Category);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"ior\" {0},\n", Ior);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"ior_out\" {0},\n", IorOut);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"transmission\" {0},\n", Transmission.ToBip());
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"transmission_out\" {0},\n", TransmissionOut.ToBip());
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"thickness\" {0},\n", Thickness);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"roughness\" {0},\n", Roughness);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"glossy_samples\" {0},\n", GlossySamples);
            // Written as 1 or 0, the same as the flags in the other surfaces.
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"glossy\" {0},\n", Glossy ? "1" : "0");
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"abbe_number\" {0},\n", AbbeNumber);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"dispersion_samples\" {0},\n", DispersionSamples);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"bump_scale\" {0},\n", BumpScale);
            result += indent + "}\n";
            return result;
        }

        public string TextureFile
        {
            get { return null; }
        }

        public float TextureScaleX
        {
            get { return -1; }
        }

        public float TextureScaleY
        {
            get { return -1; }
        }

        public short TextureAddressModeX
        {
            get { return -1; }
        }
        public short TextureAddressModeY
        {
            get { return -1; }
        }

        #endregion
        #endregion
        #region IColor Members

        /// <summary>
        /// All eleven fields must match: the two colours through RGB.Equals, the flag and floats
        /// with ==.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            if (other is HyperShotGlassSurface)
            {
                HyperShotGlassSurface glass = (HyperShotGlassSurface)other;
                return
                    glass.Ior == this.Ior &&
                    glass.IorOut == this.IorOut &&
                    glass.Transmission.Equals(ref this.Transmission) &&
                    glass.TransmissionOut.Equals(ref this.TransmissionOut) &&
                    glass.Thickness == this.Thickness &&
                    glass.Roughness == this.Roughness &&
                    glass.GlossySamples == this.GlossySamples &&
                    glass.Glossy == this.Glossy &&
                    glass.AbbeNumber == this.AbbeNumber &&
                    glass.DispersionSamples == this.DispersionSamples &&
                    glass.BumpScale == this.BumpScale;
            }
            return false;
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Copies all eleven fields into a new instance.
        /// </summary>
        public IHyperShotSurface Clone()
        {
            return new HyperShotGlassSurface
            {
                Ior = this.Ior,
                IorOut = this.IorOut,
                Transmission = this.Transmission,
                TransmissionOut = this.TransmissionOut,
                Thickness = this.Thickness,
                Roughness = this.Roughness,
                GlossySamples = this.GlossySamples,
                Glossy = this.Glossy,
                AbbeNumber = this.AbbeNumber,
                DispersionSamples = this.DispersionSamples,
                BumpScale = this.BumpScale,
            };
        }
        #endregion
    }

    /// <summary>
    /// Thin-film surface with only two floats and no colour field.
    /// </summary>
    [Serializable]
    public class HyperShotThinfilmSurface : IHyperShotSurface
    {
        #region Public
        public float Ior; // Specifies IOR of reflective layer that interferences will taking place on
        public float Thickness; // Specifies thickness of reflective layer that defines color mixing of the reflection

        #region IKeyShotColor Members

        /// <summary>
        /// With no colour field, it always reports white. Color.White resolves to the static member
        /// of System.Drawing.Color, not to this property.
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return Color.White; }
        }

        public string Name
        {
            get
            {
                return "surface";
            }
        }

        public string FullName
        {
            get
            {
                return Category + "/" + Name;
            }
        }

        /// <summary>
        /// Gives lux_thinfilm as the block keyword and lux_thinfilm/surface as FullName.
        /// </summary>
        public string Category
        {
            get
            {
                return "lux_thinfilm";
            }
        }

        #endregion

        #region IKeyShotMaterial Members

        /// <summary>
        /// Writes two keys, ior then thickness. Ior 1.5 and Thickness 250 give "ior" 1.5 and
        /// "thickness" 250, each followed by a comma.
        /// </summary>
        public string ToBip(string indent)
        {
            string result = indent + string.Format(CultureInfo.InvariantCulture, "surface \"{0}\" {{\n", Category);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"ior\" {0},\n", Ior);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"thickness\" {0},\n", Thickness);
            result += indent + "}\n";
            return result;
        }

        public string TextureFile
        {
            get { return null; }
        }

        public float TextureScaleX
        {
            get { return -1; }
        }

        public float TextureScaleY
        {
            get { return -1; }
        }

        public short TextureAddressModeX
        {
            get { return -1; }
        }
        public short TextureAddressModeY
        {
            get { return -1; }
        }

        #endregion
        #endregion
        #region IColor Members

        /// <summary>
        /// Equal when the other object is also this class and both floats match exactly.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            if (other is HyperShotThinfilmSurface)
            {
                HyperShotThinfilmSurface dispersion = (HyperShotThinfilmSurface)other;
                return
                    dispersion.Ior == this.Ior &&
                    dispersion.Thickness == this.Thickness;
            }
            return false;
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Copies both floats into a new instance.
        /// </summary>
        public IHyperShotSurface Clone()
        {
            return new HyperShotThinfilmSurface
            {
                Ior = this.Ior,
                Thickness = this.Thickness
            };
        }
        #endregion
    }

    /// <summary>
    /// Velvet surface with diffuse and sheen colours, each with an optional HyperShotNoise, plus
    /// five float settings.
    /// </summary>
    [Serializable]
    public class HyperShotVelvetSurface : IHyperShotSurface
    {
        #region Public
        public RGB Diffuse;
        public HyperShotNoise DiffuseNoise;
        public RGB Sheen;
        public HyperShotNoise SheenNoise;
        public float Roughness;
        public float Backscatter;
        public float Edginess;
        public float GlossySamples;
        public float BumpScale;

        #region IKeyShotColor Members

        /// <summary>
        /// Reports Diffuse; DiffuseNoise is not consulted here.
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return Diffuse.Color; }
        }

        public string Name
        {
            get
            {
                return "surface";
            }
        }

        public string FullName
        {
            get
            {
                return Category + "/" + Name;
            }
        }

        public string Category
        {
            get
            {
                return "lux_velvet";
            }
        }

        #endregion

        #region IKeyShotMaterial Members

        /// <summary>
        /// Each colour line comes first. If that colour's noise is set, a second line follows with
        /// the same key, marked with !, holding the noise's own ToBip output indented one level
        /// deeper. A null noise leaves that line out.
        /// </summary>
        public string ToBip(string indent)
        {
            string result = indent + string.Format(CultureInfo.InvariantCulture, "surface \"{0}\" {{\n", Category);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"diffuse\" {0},\n", this.Diffuse.ToBip());
            if (this.DiffuseNoise != null)
            {
                // The noise text is a format argument, so any braces it contains are copied as
                // they are.
                result += indent + string.Format(CultureInfo.InvariantCulture, "  \"diffuse\" ! {0},\n", this.DiffuseNoise.ToBip(indent + "  "));
            }
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"sheen\" {0},\n", this.Sheen.ToBip());
            if (this.SheenNoise != null)
            {
                result += indent + string.Format(CultureInfo.InvariantCulture, "  \"sheen\" ! {0},\n", this.SheenNoise.ToBip(indent + "  "));
            }
            // The five floats follow both colour groups, in declaration order.
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"roughness\" {0},\n", this.Roughness);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"backscatter\" {0},\n", this.Backscatter);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"edginess\" {0},\n", this.Edginess);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"glossy_samples\" {0},\n", this.GlossySamples);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"bump_scale\" {0},\n", this.BumpScale);
            result += indent + "}\n";
            return result;
        }

        public string TextureFile
        {
            get { return null; }
        }

        public float TextureScaleX
        {
            get { return -1; }
        }

        public float TextureScaleY
        {
            get { return -1; }
        }

        public short TextureAddressModeX
        {
            get { return -1; }
        }
        public short TextureAddressModeY
        {
            get { return -1; }
        }

        #endregion
        #endregion
        #region IColor Members

        bool IColor.Equals(IColor other)
        {
            if (other is HyperShotVelvetSurface)
            {
                HyperShotVelvetSurface surface = (HyperShotVelvetSurface)other;
                // The noise fields are compared by passing both references to
                // HyperShotNoise.Equals. Colours go through RGB.Equals, and floats are compared
                // with ==.
                return
                    surface.Diffuse.Equals(ref this.Diffuse) &&
                    HyperShotNoise.Equals(surface.DiffuseNoise, this.DiffuseNoise) &&
                    surface.Sheen.Equals(ref this.Sheen) &&
                    HyperShotNoise.Equals(surface.SheenNoise, this.SheenNoise) &&
                    surface.Roughness == this.Roughness &&
                    surface.Backscatter == this.Backscatter &&
                    surface.Edginess == this.Edginess &&
                    surface.GlossySamples == this.GlossySamples &&
                    surface.BumpScale == this.BumpScale;
            }
            return false;
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Built step by step so the noise fields can be checked. A null noise stays null in the
        /// copy; a set noise is replaced by the result of its Clone method instead of the same
        /// reference.
        /// </summary>
        public IHyperShotSurface Clone()
        {
            HyperShotVelvetSurface surface = new HyperShotVelvetSurface();
            surface.Diffuse = this.Diffuse;
            if (this.DiffuseNoise != null)
            {
                surface.DiffuseNoise = this.DiffuseNoise.Clone();
            }
            surface.Sheen = this.Sheen;
            if (this.SheenNoise != null)
            {
                surface.SheenNoise= this.SheenNoise.Clone();
            }
            surface.Roughness = this.Roughness;
            surface.Backscatter = this.Backscatter;
            surface.Edginess = this.Edginess;
            surface.GlossySamples = this.GlossySamples;
            surface.BumpScale = this.BumpScale;
            return surface;
        }

        #endregion
    }
    /// <summary>
    /// X-ray surface holding a single colour.
    /// </summary>
    [Serializable]
    public class HyperShotXraySurface : IHyperShotSurface
    {
        #region Public
        public RGB Diffuse;
        #region IKeyShotColor Members

        public System.Drawing.Color Color
        {
            get { return Diffuse.Color; }
        }

        public string Name
        {
            get
            {
                return "surface";
            }
        }

        public string FullName
        {
            get
            {
                return Category + "/" + Name;
            }
        }

        public string Category
        {
            get
            {
                return "lux_xray";
            }
        }

        #endregion

        #region IKeyShotMaterial Members

        /// <summary>
        /// Writes a single key, color, taken from Diffuse.
        /// </summary>
        public string ToBip(string indent)
        {
            string result = indent + string.Format(CultureInfo.InvariantCulture, "surface \"{0}\" {{\n", Category);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"color\" {0},\n", Diffuse.ToBip());
            result += indent + "}\n";
            return result;
        }

        public string TextureFile
        {
            get { return null; }
        }

        public float TextureScaleX
        {
            get { return -1; }
        }

        public float TextureScaleY
        {
            get { return -1; }
        }

        public short TextureAddressModeX
        {
            get { return -1; }
        }
        public short TextureAddressModeY
        {
            get { return -1; }
        }

        #endregion
        #endregion
        #region IColor Members

        /// <summary>
        /// Equal when the other object is also this class and its Diffuse passes RGB.Equals.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            if (other is HyperShotXraySurface)
            {
                HyperShotXraySurface surface = (HyperShotXraySurface)other;
                return surface.Diffuse.Equals(ref this.Diffuse);

            }
            return false;
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Copies the single colour into a new instance.
        /// </summary>
        public IHyperShotSurface Clone()
        {
            return new HyperShotXraySurface
            {
                Diffuse = this.Diffuse
            };
        }

        #endregion
    }

    /// <summary>
    /// Wireframe surface with a wire width and five colours for the front and back of the wire and
    /// base.
    /// </summary>
    [Serializable]
    public class HyperShotWireFrameSurface : IHyperShotSurface
    {
        #region Public
        public float Width;
        public RGB WireColor;
        public RGB BaseColor;
        public RGB BaseTransmission;
        public RGB BacksideWireColor;
        public RGB BacksideBaseColor;

        #region IKeyShotColor Members

        /// <summary>
        /// Reports WireColor rather than BaseColor.
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return WireColor.Color; }
        }

        public string Name
        {
            get
            {
                return "surface";
            }
        }

        public string FullName
        {
            get
            {
                return Category + "/" + Name;
            }
        }

        /// <summary>
        /// Gives show_wireframe as the keyword and show_wireframe/surface as FullName.
        /// </summary>
        public string Category
        {
            get
            {
                return "show_wireframe";
            }
        }

        #endregion

        #region IKeyShotMaterial Members

        /// <summary>
        /// Writes width and then the five colours. The two backside keys come out base first and
        /// wire second, the reverse of the field order.
        /// </summary>
        public string ToBip(string indent)
        {
            string result = indent + string.Format(CultureInfo.InvariantCulture, "surface \"{0}\" {{\n", Category);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"width\" {0},\n", Width);
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"wire_color\" {0},\n", WireColor.ToBip());
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"base_color\" {0},\n", BaseColor.ToBip());
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"base_transmission\" {0},\n", BaseTransmission.ToBip());
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"backside_base_color\" {0},\n", BacksideBaseColor.ToBip());
            result += indent + string.Format(CultureInfo.InvariantCulture, "  \"backside_wire_color\" {0},\n", BacksideWireColor.ToBip());
            result += indent + "}\n";
            return result;
        }

        public string TextureFile
        {
            get { return null; }
        }

        public float TextureScaleX
        {
            get { return -1; }
        }

        public float TextureScaleY
        {
            get { return -1; }
        }

        public short TextureAddressModeX
        {
            get { return -1; }
        }
        public short TextureAddressModeY
        {
            get { return -1; }
        }

        #endregion
        #endregion
        #region IColor Members

        /// <summary>
        /// Width must match exactly, and all five colours must pass RGB.Equals.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            if (other is HyperShotWireFrameSurface)
            {
                HyperShotWireFrameSurface surface = (HyperShotWireFrameSurface)other;
                return
                    surface.Width == this.Width &&
                    surface.WireColor.Equals(ref this.WireColor) &&
                    surface.BaseColor.Equals(ref this.BaseColor) &&
                    surface.BaseTransmission.Equals(ref this.BaseTransmission) &&
                    surface.BacksideWireColor.Equals(ref this.BacksideWireColor) &&
                    surface.BacksideBaseColor.Equals(ref this.BacksideBaseColor);
            }
            return false;
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Copies the width and all five colours into a new instance.
        /// </summary>
        public IHyperShotSurface Clone()
        {
            return new HyperShotWireFrameSurface
            {
                Width = this.Width,
                WireColor = this.WireColor,
                BaseColor = this.BaseColor,
                BaseTransmission = this.BaseTransmission,
                BacksideWireColor = this.BacksideWireColor,
                BacksideBaseColor = this.BacksideBaseColor
            };
        }

        #endregion
    }
}
