/*
 * Seven surface kinds (diffuse, constant, anisotropic, window glass, leather, metal and metallic
 * paint) each keep their own parameter fields and follow one pattern: Category and Name form
 * FullName, Color picks the RGB standing for the surface, ToBip writes a brace-delimited block of
 * key and value lines, IColor.Equals compares the fields and Clone assigns them to a new instance.
 * The texture members report fixed defaults (no file, scale 1, address mode 1) except in the metal
 * and metallic paint surfaces, which read file and scales from an optional RGB texture. Each class
 * lists its fields separately in ToBip, Equals and Clone.
 */
using System;
using System.Globalization;
using System.Drawing;
using Color = System.Drawing.Color;

namespace OblaLio
{
    /// <summary>
    /// Single-color surface: Diffuse is its only parameter, and it has no texture slot.
    /// </summary>
    [Serializable]
    public class KeyShotDiffuseSurface : IKeyShotSurface, IColor
    {
        public System.Drawing.Color Color
        {
            get { return Diffuse.Color; }
        }

        public string Name
        {
            get { return "surface"; }
        }

        public string FullName
        {
            // Gives "lux_diffuse/surface"; every class in this file returns "surface" as Name, so
            // FullName differs only by Category.
            get { return Category + "/" + Name; }
        }

        public string Category
        {
            get { return "lux_diffuse"; }
        }

        /// <summary>
        /// Writes three lines, all prefixed with indent: the header, one diffuse entry and the
        /// closing brace. The header carries one space after indent and the entry two, so the
        /// entry's key sits one column right of the category; the doubled braces in the format
        /// string emit a single literal brace.
        /// </summary>
        public string ToBip(string indent)
        {
            return indent + string.Format(CultureInfo.InvariantCulture, " \"{0}\" {{\n", Category) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"diffuse\" {0},\n", Diffuse.ToBip()) +
                   indent + "}\n";

        }

        /// <summary>
        /// No texture slot, so callers always get null here, along with the fixed scale and
        /// address-mode values below.
        /// </summary>
        public string TextureFile
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Fixed at 1 for both axes, as is the address mode, since there is no texture to describe.
        /// </summary>
        public float TextureScaleX
        {
            get { return 1; ; }
        }

        public float TextureScaleY
        {
            get { return 1; ; }
        }

        public short TextureAddressModeX
        {
            get { return 1; }
        }

        public short TextureAddressModeY
        {
            get { return 1; }
        }

        public RGB Diffuse;


        /// <summary>
        /// Reached only through an IColor reference; returns false for null or any other surface
        /// type, and otherwise compares just the Diffuse colors through RGB.Equals.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            return (other is KeyShotDiffuseSurface) && ((KeyShotDiffuseSurface)other).Diffuse.Equals(ref Diffuse);
        }

        /// <summary>
        /// New instance with Diffuse assigned from this one; there is nothing else to carry over.
        /// </summary>
        public IKeyShotSurface Clone()
        {
            KeyShotDiffuseSurface newSurface = new KeyShotDiffuseSurface();
            newSurface.Diffuse = this.Diffuse;
            return newSurface;
        }

        /// <summary>
        /// Each class's ToString returns its ToBip block with an empty indent, so a printed surface
        /// shows the same text ToBip builds.
        /// </summary>
        public override string ToString()
        {
            return ToBip("");
        }
    }

    /// <summary>
    /// Same shape as the diffuse surface, but ToBip writes the Diffuse field under the key "color"
    /// and the category "lux_constant".
    /// </summary>
    [Serializable]
    public class KeyShotConstantSurface : IKeyShotSurface, IColor
    {
        public System.Drawing.Color Color
        {
            get { return Diffuse.Color; }
        }

        public string Name
        {
            get { return "surface"; }
        }

        public string FullName
        {
            get { return Category + "/" + Name; }
        }

        public string Category
        {
            get { return "lux_constant"; }
        }

        public string ToBip(string indent)
        {
            // Header, the color entry and the closing brace; the Diffuse field's RGB text follows
            // the "color" key.
            return indent + string.Format(CultureInfo.InvariantCulture, " \"{0}\" {{\n", Category) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"color\" {0},\n", Diffuse.ToBip()) +
                   indent + "}\n";

        }

        public string TextureFile
        {
            get
            {
                return null;
            }
        }

        public float TextureScaleX
        {
            get { return 1; ; }
        }

        public float TextureScaleY
        {
            get { return 1; ; }
        }

        public short TextureAddressModeX
        {
            get { return 1; }
        }

        public short TextureAddressModeY
        {
            get { return 1; }
        }

        public RGB Diffuse;


        bool IColor.Equals(IColor other)
        {
            // A KeyShotDiffuseSurface with the same color still compares unequal, because the type
            // test requires KeyShotConstantSurface.
            return (other is KeyShotConstantSurface) && ((KeyShotConstantSurface)other).Diffuse.Equals(ref Diffuse);
        }

        public IKeyShotSurface Clone()
        {
            KeyShotConstantSurface newSurface = new KeyShotConstantSurface();
            newSurface.Diffuse = this.Diffuse;
            return newSurface;
        }

        public override string ToString()
        {
            return ToBip("");
        }
    }

    /// <summary>
    /// Surface with diffuse and specular colors, an optional specular texture, two roughness
    /// values, an angle and a glossy sample count.
    /// </summary>
    [Serializable]
    public class KeyShotAnisotropicSurface : IKeyShotSurface, IColor
    {
        public System.Drawing.Color Color
        {
            get { return Diffuse.Color; }
        }

        public string Name
        {
            get { return "surface"; }
        }

        public string FullName
        {
            get { return Category + "/" + Name; }
        }

        public string Category
        {
            get { return "lux_anisotropic"; }
        }

        /// <summary>
        /// Builds the block in a fixed order: header, diffuse, specular color, then a second
        /// "specular" entry if a texture is set, then roughness_x, roughness_y, angle,
        /// glossy_samples and the closing brace. Every numeric value is formatted with the
        /// invariant culture, so 0.25 is written with a dot on any locale.
        /// </summary>
        public string ToBip(string indent)
        {
            string retVal =  indent + string.Format(CultureInfo.InvariantCulture, " \"{0}\" {{\n", Category) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"diffuse\" {0},\n", Diffuse.ToBip()) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"specular\" {0},\n", Specular.ToBip());
            // The texture entry is optional; with SpecularTexture null only the color form of
            // "specular" appears.
            if (SpecularTexture != null)
            {
                // The texture writes its own text through its ToBip, given indent plus two spaces
                // so its lines sit one level deeper, and the ! after the key marks this entry off
                // from the color entry with the same key.
                retVal += indent + string.Format(CultureInfo.InvariantCulture, "  \"specular\" ! {0},\n", SpecularTexture.ToBip(indent + "  "));
            }
            retVal +=  indent + string.Format(CultureInfo.InvariantCulture, "  \"roughness_x\" {0},\n", RoughnessX) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"roughness_y\" {0},\n", RoughnessY) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"angle\" {0},\n", Angle) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"glossy_samples\" {0},\n", GlossySamples) +

                   indent + "}\n";
            return retVal;
        }

        /// <summary>
        /// Returns null even when SpecularTexture is set, so the texture written by ToBip is not
        /// reported through these interface members.
        /// </summary>
        public string TextureFile
        {
            get
            {
                return null;
            }
        }

        public float TextureScaleX
        {
            get { return 1; ; }
        }

        public float TextureScaleY
        {
            get { return 1; ; }
        }

        public short TextureAddressModeX
        {
            get { return 1; }
        }

        public short TextureAddressModeY
        {
            get { return 1; }
        }

        public RGB Diffuse;
        public RGB Specular;
        /// <summary>
        /// Interface-typed and optional; null means the surface has only its specular color.
        /// </summary>
        public IKeyShotTexture SpecularTexture;
        public float RoughnessX;
        public float RoughnessY;
        public float Angle;
        public float GlossySamples;


        /// <summary>
        /// object.Equals treats two null textures as equal, one null as unequal, and otherwise
        /// defers to the texture's own Equals.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            if (other is KeyShotAnisotropicSurface)
            {
                KeyShotAnisotropicSurface otherAnisotropic = (KeyShotAnisotropicSurface)other;
                return    otherAnisotropic.Diffuse.Equals(ref Diffuse)
                       && otherAnisotropic.Specular.Equals(ref Specular)
                       && object.Equals(SpecularTexture, otherAnisotropic.SpecularTexture)
                       && otherAnisotropic.RoughnessX == RoughnessX
                       && otherAnisotropic.RoughnessY == RoughnessY
                       && otherAnisotropic.Angle == Angle
                       && otherAnisotropic.GlossySamples == GlossySamples;
            }
            return false;
        }

        /// <summary>
        /// Unlike the metal surfaces, this Clone calls Clone on the specular texture, so the new
        /// surface gets the result of that call rather than the same reference; a null texture
        /// stays null.
        /// </summary>
        public IKeyShotSurface Clone()
        {
            KeyShotAnisotropicSurface newSurface = new KeyShotAnisotropicSurface();
            newSurface.Diffuse = this.Diffuse;
            newSurface.Specular = this.Specular;
            if (this.SpecularTexture != null)
            {
                newSurface.SpecularTexture = this.SpecularTexture.Clone();
            }
            newSurface.RoughnessX = this.RoughnessX;
            newSurface.RoughnessY = this.RoughnessY;
            newSurface.Angle = this.Angle;
            newSurface.GlossySamples = this.GlossySamples;
            return newSurface;
        }

        public override string ToString()
        {
            return ToBip("");
        }
    }

    /// <summary>
    /// Glass surface with an index of refraction, a two-sided flag, a transmission color and an
    /// optional bump scale.
    /// </summary>
    [Serializable]
    public class KeyShotWindowGlassSurface : IKeyShotSurface, IColor
    {
        public System.Drawing.Color Color
        {
            // Transmission stands in as the surface color, since this surface has no diffuse
            // color.
            get { return Transmission.Color; }
        }

        public string Name
        {
            get { return "surface"; }
        }

        public string FullName
        {
            get { return Category + "/" + Name; }
        }

        public string Category
        {
            get { return "lux_window_glass"; }
        }

        /// <summary>
        /// Writes the header, ior, the two-sided flag as on or off, transmission, the bump scale
        /// when it applies, and the closing brace; the "two sided" key keeps its space inside the
        /// quotes.
        /// </summary>
        public string ToBip(string indent)
        {
            string retVal = indent + string.Format(CultureInfo.InvariantCulture, " \"{0}\" {{\n", Category) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"ior\" {0},\n", Ior) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"two sided\" {0},\n", TwoSided ? "on" : "off") +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"transmission\" {0},\n", Transmission.ToBip() );
            // Only a positive BumpScale is written: 0, negative values and NaN all fail the test
            // and leave the entry out.
            if (BumpScale > 0)
            {
                retVal += indent + string.Format(CultureInfo.InvariantCulture, "  \"bump_scale\" {0},\n", BumpScale);
            }
            retVal += indent + "}\n";
            return retVal;
        }

        public string TextureFile
        {
            get
            {
                return null;
            }
        }

        public float TextureScaleX
        {
            get { return 1; ; }
        }

        public float TextureScaleY
        {
            get { return 1; ; }
        }

        public short TextureAddressModeX
        {
            get { return 1; }
        }

        public short TextureAddressModeY
        {
            get { return 1; }
        }

        public float Ior;
        public bool TwoSided;
        public RGB Transmission;
        /// <summary>
        /// Values of 0 or below mean no bump entry in the output.
        /// </summary>
        public float BumpScale;



        /// <summary>
        /// BumpScale is compared even when ToBip omits it, so surfaces with BumpScale 0 and -1
        /// write the same text yet compare unequal.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            if (other is KeyShotWindowGlassSurface)
            {
                KeyShotWindowGlassSurface otherWindow = (KeyShotWindowGlassSurface)other;
                return    otherWindow.Ior == Ior
                       && otherWindow.TwoSided == TwoSided
                       && otherWindow.Transmission.Equals(ref Transmission)
                       && otherWindow.BumpScale == BumpScale;
            }
            return false;
        }

        public IKeyShotSurface Clone()
        {
            KeyShotWindowGlassSurface newSurface = new KeyShotWindowGlassSurface();
            newSurface.Ior = this.Ior;
            newSurface.TwoSided = this.TwoSided;
            newSurface.Transmission = this.Transmission;
            newSurface.BumpScale = this.BumpScale;
            return newSurface;
        }

        public override string ToString()
        {
            return ToBip("");
        }
    }

    /// <summary>
    /// Two-color surface with specularity, roughness, glossy samples, bumpiness and scale; Color1
    /// serves as its surface color.
    /// </summary>
    [Serializable]
    public class KeyShotLeatherSurface : IKeyShotSurface, IColor
    {
        public System.Drawing.Color Color
        {
            get { return Color1.Color; }
        }

        public string Name
        {
            get { return "surface"; }
        }

        public string FullName
        {
            get { return Category + "/" + Name; }
        }

        public string Category
        {
            get { return "lux_leather"; }
        }

        /// <summary>
        /// Single expression with no optional entries: every field is written each time, in the
        /// order color1, color2, specularity, roughness, glossy_samples, bumpiness, scale.
        /// </summary>
        public string ToBip(string indent)
        {
            return indent + string.Format(CultureInfo.InvariantCulture, " \"{0}\" {{\n", Category) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"color1\" {0},\n", Color1.ToBip() ) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"color2\" {0},\n", Color2.ToBip()) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"specularity\" {0},\n", Specularity) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"roughness\" {0},\n", Roughness) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"glossy_samples\" {0},\n", GlossySamples) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"bumpiness\" {0},\n", Bumpiness) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"scale\" {0},\n", Scale) +
                   indent + "}\n";
        }

        public string TextureFile
        {
            get
            {
                return null;
            }
        }

        public float TextureScaleX
        {
            get { return 1; ; }
        }

        public float TextureScaleY
        {
            get { return 1; ; }
        }

        public short TextureAddressModeX
        {
            get { return 1; }
        }

        public short TextureAddressModeY
        {
            get { return 1; }
        }


        public RGB Color1;
        public RGB Color2;
        public float Specularity;
        public float Roughness;
        public float GlossySamples;
        public float Bumpiness;
        public float Scale;
        



        /// <summary>
        /// Compares all seven fields, the floats exactly, so 0.1 in one surface and 0.1000001 in
        /// another make them unequal.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            if (other is KeyShotLeatherSurface)
            {
                KeyShotLeatherSurface otherLeathe = (KeyShotLeatherSurface)other;
                return    otherLeathe.Color1.Equals(ref Color1)
                       && otherLeathe.Color2.Equals(ref Color2)
                       && otherLeathe.Specularity == Specularity
                       && otherLeathe.Roughness == Roughness
                       && otherLeathe.GlossySamples == GlossySamples
                       && otherLeathe.Bumpiness == Bumpiness
                       && otherLeathe.Scale == Scale;
            }
            return false;
        }

        public IKeyShotSurface Clone()
        {
            KeyShotLeatherSurface newSurface = new KeyShotLeatherSurface();
            newSurface.Color1 = this.Color1;
            newSurface.Color2 = this.Color2;
            newSurface.Specularity = this.Specularity;
            newSurface.Roughness = this.Roughness;
            newSurface.GlossySamples = this.GlossySamples;
            newSurface.Bumpiness = this.Bumpiness;
            newSurface.Scale = this.Scale;
            return newSurface;
        }

        public override string ToString()
        {
            return ToBip("");
        }
    }

    /// <summary>
    /// Metal surface with a color, an optional RGB texture that also supplies the file name and
    /// scales reported to callers, a roughness, a glossy flag and a sample count.
    /// </summary>
    [Serializable]
    public class KeyShotMetalSurface : IKeyShotSurface, IColor
    {

        public System.Drawing.Color Color
        {
            get { return Diffuse.Color; }
        }

        public string Name
        {
            get { return "surface"; }
        }

        public string FullName
        {
            get { return Category + "/" + Name; }
        }

        public string Category
        {
            get { return "lux_metal"; }
        }

        /// <summary>
        /// As in the anisotropic block, the color key can appear twice: first with the RGB value,
        /// then, when DiffuseTexture is set, marked with ! and followed by the texture's own text
        /// at indent plus two spaces. Glossy is written as on or off.
        /// </summary>
        public string ToBip(string indent)
        {
            string retVal = indent + string.Format(CultureInfo.InvariantCulture, " \"{0}\" {{\n", Category) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"color\" {0},\n", Diffuse.ToBip());
            if (DiffuseTexture != null)
            {
                retVal += indent + string.Format(CultureInfo.InvariantCulture, "  \"color\" ! {0},\n", DiffuseTexture.ToBip(indent + "  "));
            }
            retVal += indent + string.Format(CultureInfo.InvariantCulture, "  \"roughness\" {0},\n", Roughness) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"glossy\" {0},\n", Glossy ? "on" : "off") +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"glossy_samples\" {0},\n", GlossySamples) +
                   indent + "}\n";
            return retVal;
        }

        /// <summary>
        /// Hands back the texture's file name when a texture is set, otherwise null.
        /// </summary>
        public string TextureFile
        {
            get
            {
                if (DiffuseTexture != null)
                {
                    return DiffuseTexture.Texture;
                }
                return null;
            }
        }

        /// <summary>
        /// Uses the texture's U scale when a texture is present and 1 otherwise; TextureScaleY does
        /// the same with the V scale.
        /// </summary>
        public float TextureScaleX
        {
            get {

                if (DiffuseTexture != null)
                {
                    return DiffuseTexture.ScaleU;
                }
                return 1;
            }
        }

        public float TextureScaleY
        {
            get {
                if (DiffuseTexture != null)
                {
                    return DiffuseTexture.ScaleV;
                }
                return 1;
            }
        }

        /// <summary>
        /// Stays 1 even with a texture set; the texture object is not consulted here.
        /// </summary>
        public short TextureAddressModeX
        {
            get { return 1; }
        }

        public short TextureAddressModeY
        {
            get { return 1; }
        }

        public RGB Diffuse;
        public KeyShotTextureRGB DiffuseTexture;
        public float Roughness;
        public bool Glossy;
        public float GlossySamples;


        /// <summary>
        /// The texture is compared with ==, not through object.Equals as in the anisotropic
        /// surface; colors go through RGB.Equals and scalars compare exactly.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            if (other is KeyShotMetalSurface)
            {
                KeyShotMetalSurface otherMetal = (KeyShotMetalSurface)other;
                return    otherMetal.Diffuse.Equals(ref Diffuse)
                       && otherMetal.DiffuseTexture == DiffuseTexture
                       && otherMetal.Roughness == Roughness
                       && otherMetal.Glossy == Glossy
                       && otherMetal.GlossySamples == GlossySamples;
            }
            return false;
        }

        /// <summary>
        /// Assigns DiffuseTexture directly instead of cloning it, as the anisotropic surface does
        /// with its texture.
        /// </summary>
        public IKeyShotSurface Clone()
        {
            KeyShotMetalSurface newSurface = new KeyShotMetalSurface();
            newSurface.Diffuse = this.Diffuse;
            newSurface.DiffuseTexture = this.DiffuseTexture;
            newSurface.Roughness = this.Roughness;
            newSurface.Glossy = this.Glossy;
            newSurface.GlossySamples = this.GlossySamples;
            return newSurface;
        }

        public override string ToString()
        {
            return ToBip("");
        }
    }
    /// <summary>
    /// Paint surface with base and metal colors, an optional base texture, two roughness values, a
    /// metal coverage, a sample count and an index of refraction. Its category has no lux_ prefix,
    /// so FullName is "metallic_paint/surface".
    /// </summary>
    [Serializable]
    public class KeyShotMetallicPaintSurface : IKeyShotSurface, IColor
    {

        public System.Drawing.Color Color
        {
            get { return Base.Color; }
        }

        public string Name
        {
            get { return "surface"; }
        }

        public string FullName
        {
            get { return Category + "/" + Name; }
        }

        public string Category
        {
            get { return "metallic_paint"; }
        }

        /// <summary>
        /// Order: header, base color, the optional base texture entry marked with !, then metal,
        /// roughness, metal_roughness, metal_coverage, metal_samples, ior and the closing brace.
        /// </summary>
        public string ToBip(string indent)
        {
            string retVal = indent + string.Format(CultureInfo.InvariantCulture, " \"{0}\" {{\n", Category) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"base\" {0},\n", Base.ToBip());
            if (BaseTexture != null)
            {
                retVal += indent + string.Format(CultureInfo.InvariantCulture, "  \"base\" ! {0},\n", BaseTexture.ToBip(indent + "  "));
            }
            retVal +=  indent + string.Format(CultureInfo.InvariantCulture, "  \"metal\" {0},\n", Metal.ToBip()) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"roughness\" {0},\n", Roughness) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"metal_roughness\" {0},\n", MetalRoughness) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"metal_coverage\" {0},\n", MetalCoverage) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"metal_samples\" {0},\n", MetalSamples) +
                   indent + string.Format(CultureInfo.InvariantCulture, "  \"ior\" {0},\n", Ior) +
                   indent + "}\n";
            return retVal;
        }

        /// <summary>
        /// Same fallback as the metal surface: the base texture's file name or null here, and its U
        /// and V scales or 1 in the scale getters.
        /// </summary>
        public string TextureFile
        {
            get
            {
                if (BaseTexture != null)
                {
                    return BaseTexture.Texture;
                }
                return null;
            }
        }

        public float TextureScaleX
        {
            get
            {

                if (BaseTexture != null)
                {
                    return BaseTexture.ScaleU;
                }
                return 1;
            }
        }

        public float TextureScaleY
        {
            get
            {
                if (BaseTexture != null)
                {
                    return BaseTexture.ScaleV;
                }
                return 1;
            }
        }

        public short TextureAddressModeX
        {
            get { return 1; }
        }

        public short TextureAddressModeY
        {
            get { return 1; }
        }

        public RGB Base;
        public KeyShotTextureRGB BaseTexture;
        public RGB Metal;
        public float Roughness;
        public float MetalRoughness;
        public float MetalCoverage;
        public float MetalSamples;
        public float Ior;


        /// <summary>
        /// Base texture compared with == as in the metal surface; Base and Metal colors go through
        /// RGB.Equals, scalars compare exactly.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            if (other is KeyShotMetallicPaintSurface)
            {
                KeyShotMetallicPaintSurface otherMetal = (KeyShotMetallicPaintSurface)other;
                return    otherMetal.Base.Equals(ref Base)
                       && otherMetal.BaseTexture == BaseTexture
                       && otherMetal.Metal.Equals(ref Metal)
                       && otherMetal.Roughness == Roughness
                       && otherMetal.MetalRoughness == MetalRoughness
                       && otherMetal.MetalCoverage == MetalCoverage
                       && otherMetal.MetalSamples == MetalSamples
                       && otherMetal.Ior == Ior;
            }
            return false;
        }

        /// <summary>
        /// BaseTexture is assigned directly, like DiffuseTexture in the metal surface's Clone.
        /// </summary>
        public IKeyShotSurface Clone()
        {
            KeyShotMetallicPaintSurface newSurface = new KeyShotMetallicPaintSurface();
            newSurface.Base = this.Base;
            newSurface.BaseTexture = this.BaseTexture;
            newSurface.Metal = this.Metal;
            newSurface.Roughness = this.Roughness;
            newSurface.MetalRoughness = this.MetalRoughness;
            newSurface.MetalCoverage = this.MetalCoverage;
            newSurface.MetalSamples = this.MetalSamples;
            newSurface.Ior = this.Ior;
            return newSurface;
        }

        public override string ToString()
        {
            return ToBip("");
        }
    }

}
