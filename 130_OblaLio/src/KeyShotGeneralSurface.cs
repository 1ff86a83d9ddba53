/*
 * Holds the parameter set of a general shader and writes it as a text block through ToBip. The
 * parameters are three colors, scalar factors, two on/off flags and three map slots (texture,
 * normal map, specular map), each slot with shift, tile, wrap-mode and angle values. The texture
 * members of the surface interface read only the plain texture slot: its file name, its tile
 * values as scales, and its wrap modes translated through a static lookup table. IColor.Equals
 * compares every field and Clone assigns every field into a new instance, so a field added here
 * has to be added to ToBip, Equals and Clone to keep the three in step.
 */
using System;
using System.Globalization;
using System.Drawing;

namespace OblaLio
{
    /// <summary>
    /// Marked Serializable, so the public fields below are the serialized state; renaming or
    /// retyping one changes what serialized data contains.
    /// </summary>
    [Serializable]
    public class KeyShotGeneralSurface : IKeyShotSurface, IColor
    {
        /// <summary>
        /// The preview color comes from the diffuse color alone; specular, ambient and all maps
        /// play no part in it.
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return Diffuse.Color; }
        }

        public string Name
        {
            get { return "shader"; }
        }

        /// <summary>
        /// Joins the two fixed strings, giving "lux_general/shader".
        /// </summary>
        public string FullName
        {
            get { return Category + "/" + Name; }
        }

        public string Category
        {
            get { return "lux_general"; }
        }

        /// <summary>
        /// Builds the block line by line: the category header, then one key and value line per
        /// parameter in a fixed order, then a closing brace, every line prefixed with indent. Each
        /// entry is formatted with the invariant culture, so floats use a dot as decimal separator
        /// whatever the machine locale. Every entry, the last included, ends with a comma; with
        /// Alpha 0.5 the alpha line holds "alpha" then 0.5 and a comma.
        /// </summary>
        public string ToBip(string indent)
        {
            string retVal;

            // The doubled braces in the format string emit one literal brace, and the two spaces
            // after indent put the header in the same column as the entries.
            retVal = indent + string.Format(CultureInfo.InvariantCulture,"  \"{0}\" {{\n",Category);

            // The color entries take whatever text RGB.ToBip returns, inserted without quotes.
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"diffuse\" {0},\n", Diffuse.ToBip());
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"specular\" {0},\n", Specular.ToBip());
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"ambient\" {0},\n", Ambient.ToBip());
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"alpha\" {0},\n", Alpha);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"reflectivity\" {0},\n", Reflectivity);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"indirect_multiplier\" {0},\n", IndirectMultiplier);
            // Bool flags are written as on or off rather than True or False.
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"texture_modulate\" {0},\n", TextureModulate ? "on" : "off");
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"shadow_modulate\" {0},\n", Shadowodulate ? "on" : "off");
            // Only the file name line is optional: it is written, in quotes, when Texture is
            // non-null, while the shift, tile, wrap and angle lines below are written either way.
            if (Texture != null)
            {
                retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"texture\" \"{0}\",\n", Texture);
            }
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"texture_shift_u\" {0},\n", TextureShiftU);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"texture_shift_v\" {0},\n", TextureShiftV);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"texture_tile_u\" {0},\n", TextureTileU);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"texture_tile_v\" {0},\n", TextureTileV);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"texture_wrapmode_u\" {0},\n", TextureWrapmodeU);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"texture_wrapmode_v\" {0},\n", TextureWrapmodeV);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"texture_angle\" {0},\n", TextureAngle);
            // Same pattern for the normal map: only the file name line depends on Normalmap being
            // non-null.
            if (Normalmap != null)
            {
                retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"normalmap\" \"{0}\",\n", Normalmap);
            }
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"normalmap_shift_u\" {0},\n", NormalmapShiftU);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"normalmap_shift_v\" {0},\n", NormalmapShiftV);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"normalmap_tile_u\" {0},\n", NormalmapTileU);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"normalmap_tile_v\" {0},\n", NormalmapTileV);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"normalmap_wrapmode_u\" {0},\n", NormalmapWrapmodeU);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"normalmap_wrapmode_v\" {0},\n", NormalmapWrapmodeV);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"normalmap_angle\" {0},\n", NormalmapAngle);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"normalmap_height\" {0},\n", NormalmapHeight);
            // And for the specular map: the name line needs Specularmap to be set, and the seven
            // settings after it are always written.
            if (Specularmap != null)
            {
                retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"specularmap\" \"{0}\",\n", Specularmap);
            }
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"specular_shift_u\" {0},\n", SpecularShiftU);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"specular_shift_v\" {0},\n", SpecularShiftV);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"specular_tile_u\" {0},\n", SpecularTileU);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"specular_tile_v\" {0},\n", SpecularTileV);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"specular_wrapmode_u\" {0},\n", SpecularWrapmodeU);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"specular_wrapmode_v\" {0},\n", SpecularWrapmodeV);
            retVal += indent + string.Format(CultureInfo.InvariantCulture,"  \"specular_angle\" {0},\n", SpecularAngle);
            
            // The closing brace gets indent only, without the two extra spaces the header and
            // entries carry.
            retVal += indent + "}\n";

            return retVal;
        }

        /// <summary>
        /// Only the plain texture slot is reported to callers through the interface; Normalmap and
        /// Specularmap are never returned here.
        /// </summary>
        public string TextureFile
        {
            get
            {
                return Texture;
            }
        }

        /// <summary>
        /// The tile counts serve as the interface's scale values, so TextureTileU 2 reports a scale
        /// of 2.
        /// </summary>
        public float TextureScaleX
        {
            get
            {
                return TextureTileU;
            }
        }

        public float TextureScaleY
        {
            get
            {
                return TextureTileV;
            }
        }

        /// <summary>
        /// Maps a wrap-mode number, used as the index, to the address mode the interface reports: 0
        /// gives 3, 1 gives 1, 2 gives 3, 3 gives 2, 4 gives 5. Only wrap modes 0 to 4 are valid
        /// here; any other value, negative included, makes the getters throw
        /// IndexOutOfRangeException.
        /// </summary>
        static short[] WrapmodeVoAddressMode = { 3, 1, 3, 2, 5 };
        /// <summary>
        /// Reads the U wrap mode through the table, so TextureWrapmodeU 3 returns 2.
        /// </summary>
        public short TextureAddressModeX
        {
            get
            {
                return WrapmodeVoAddressMode[TextureWrapmodeU];

            }
        }

        /// <summary>
        /// Same lookup for the V wrap mode; the normal-map and specular-map wrap modes never pass
        /// through the table.
        /// </summary>
        public short TextureAddressModeY
        {
            get
            {
                return WrapmodeVoAddressMode[TextureWrapmodeV];
            }
        }

        /// <summary>
        /// All parameters are public fields with no validation, so any value set here reaches ToBip
        /// unchanged.
        /// </summary>
        public RGB Diffuse;
        public RGB Specular;
        public RGB Ambient;
        public float Alpha;
        public float Reflectivity;
        public float IndirectMultiplier;
        public bool TextureModulate;
        public bool Shadowodulate;
        public string Texture;
        public float TextureShiftU;
        public float TextureShiftV;
        public float TextureTileU;
        public float TextureTileV;
        /// <summary>
        /// Wrap modes are stored as raw numbers: ToBip writes them as they are, while the
        /// address-mode getters need them within the table's 0 to 4 range.
        /// </summary>
        public short TextureWrapmodeU;
        public short TextureWrapmodeV;
        public float TextureAngle;
        public string Normalmap;
        public float NormalmapShiftU;
        public float NormalmapShiftV;
        public float NormalmapTileU;
        public float NormalmapTileV;
        public short NormalmapWrapmodeU;
        public short NormalmapWrapmodeV;
        public float NormalmapAngle;
        public float NormalmapHeight;
        public string Specularmap;
        public float SpecularShiftU;
        public float SpecularShiftV;
        public float SpecularTileU;
        public float SpecularTileV;
        public short SpecularWrapmodeU;
        public short SpecularWrapmodeV;
        public float SpecularAngle;


        /// <summary>
        /// Explicit interface implementation, so it is reached only through an IColor reference and
        /// does not replace object.Equals. Null and any other type give false; a
        /// KeyShotGeneralSurface matches only when every field agrees.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            if (other is KeyShotGeneralSurface)
            {
                KeyShotGeneralSurface otherGeneral = (KeyShotGeneralSurface)other;
                // Strings compare by content with ==, two nulls counting as equal; floats compare
                // exactly, so a field holding NaN makes the result false even against a clone of
                // the same surface.
                return    otherGeneral.Diffuse.Equals(ref Diffuse)
                       && otherGeneral.Specular.Equals(ref Specular)
                       && otherGeneral.Ambient.Equals(ref Ambient)
                       && otherGeneral.Alpha == Alpha
                       && otherGeneral.Reflectivity == Reflectivity
                       && otherGeneral.IndirectMultiplier == IndirectMultiplier
                       && otherGeneral.TextureModulate == TextureModulate
                       && otherGeneral.Shadowodulate == Shadowodulate
                       && otherGeneral.Texture == Texture
                       && otherGeneral.TextureShiftU == TextureShiftU
                       && otherGeneral.TextureShiftV == TextureShiftV
                       && otherGeneral.TextureTileU == TextureTileU
                       && otherGeneral.TextureTileV == TextureTileV
                       && otherGeneral.TextureWrapmodeU == TextureWrapmodeU
                       && otherGeneral.TextureWrapmodeV == TextureWrapmodeV
                       && otherGeneral.TextureAngle == TextureAngle
                       && otherGeneral.Normalmap == Normalmap
                       && otherGeneral.NormalmapShiftU == NormalmapShiftU
                       && otherGeneral.NormalmapShiftV == NormalmapShiftV
                       && otherGeneral.NormalmapTileU == NormalmapTileU
                       && otherGeneral.NormalmapTileV == NormalmapTileV
                       && otherGeneral.NormalmapWrapmodeU == NormalmapWrapmodeU
                       && otherGeneral.NormalmapWrapmodeV == NormalmapWrapmodeV
                       && otherGeneral.NormalmapAngle == NormalmapAngle
                       && otherGeneral.NormalmapHeight == NormalmapHeight
                       && otherGeneral.Specularmap == Specularmap
                       && otherGeneral.SpecularShiftU == SpecularShiftU
                       && otherGeneral.SpecularShiftV == SpecularShiftV
                       && otherGeneral.SpecularTileU == SpecularTileU
                       && otherGeneral.SpecularTileV == SpecularTileV
                       && otherGeneral.SpecularWrapmodeU == SpecularWrapmodeU
                       && otherGeneral.SpecularWrapmodeV == SpecularWrapmodeV
                       && otherGeneral.SpecularAngle == SpecularAngle;
            }
            return false;
        }

        /// <summary>
        /// Builds a new instance and assigns each field in turn; the string fields end up referring
        /// to the same string objects, which strings being immutable makes harmless.
        /// </summary>
        public IKeyShotSurface Clone()
        {
            KeyShotGeneralSurface newSurface = new KeyShotGeneralSurface();
            newSurface.Diffuse = this.Diffuse;
            newSurface.Specular = this.Specular;
            newSurface.Ambient = this.Ambient;
            newSurface.Alpha = this.Alpha;
            newSurface.Reflectivity = this.Reflectivity;
            newSurface.IndirectMultiplier = this.IndirectMultiplier;
            newSurface.TextureModulate = this.TextureModulate;
            newSurface.Shadowodulate = this.Shadowodulate;
            newSurface.Texture = this.Texture;
            newSurface.TextureShiftU = this.TextureShiftU;
            newSurface.TextureShiftV = this.TextureShiftV;
            newSurface.TextureTileU = this.TextureTileU;
            newSurface.TextureTileV = this.TextureTileV;
            newSurface.TextureWrapmodeU = this.TextureWrapmodeU;
            newSurface.TextureWrapmodeV = this.TextureWrapmodeV;
            newSurface.TextureAngle = this.TextureAngle;
            newSurface.Normalmap = this.Normalmap;
            newSurface.NormalmapShiftU = this.NormalmapShiftU;
            newSurface.NormalmapShiftV = this.NormalmapShiftV;
            newSurface.NormalmapTileU = this.NormalmapTileU;
            newSurface.NormalmapTileV = this.NormalmapTileV;
            newSurface.NormalmapWrapmodeU = this.NormalmapWrapmodeU;
            newSurface.NormalmapWrapmodeV = this.NormalmapWrapmodeV;
            newSurface.NormalmapAngle = this.NormalmapAngle;
            newSurface.NormalmapHeight = this.NormalmapHeight;
            newSurface.Specularmap = this.Specularmap;
            newSurface.SpecularShiftU = this.SpecularShiftU;
            newSurface.SpecularShiftV = this.SpecularShiftV;
            newSurface.SpecularTileU = this.SpecularTileU;
            newSurface.SpecularTileV = this.SpecularTileV;
            newSurface.SpecularWrapmodeU = this.SpecularWrapmodeU;
            newSurface.SpecularWrapmodeV = this.SpecularWrapmodeV;
            newSurface.SpecularAngle = this.SpecularAngle;

            return newSurface;
        }

        /// <summary>
        /// ToString shows the same block ToBip builds with an empty indent.
        /// </summary>
        public override string ToString()
        {
            return ToBip("");
        }
    }
}
