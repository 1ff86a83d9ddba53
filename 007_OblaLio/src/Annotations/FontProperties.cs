/*
 * Holds a set of optional font attributes for a text run, where each attribute is nullable and
 * null means "not specified". Values come in three ways. The constructors snapshot a source.
 * SetFontProperties merges only the non-null attributes of another set. CopyFontProperties
 * overwrites every attribute, nulls included. There are two comparisons: AreFieldsWithValuesEqual
 * skips any attribute that is unset on either side, while AreFontPropertiesEqual, used by Equals,
 * also requires the same null state for each attribute. Both compare doubles through
 * Accuracy.EqualDoubles and treat two colors as equal when the RGB channels match and either alpha
 * is zero.
 */
using System;
using System.Drawing;
using System.Linq;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Serializable implementation of IFontProperties for use in TextProperties.
    /// </summary>
    [Serializable]
    public class FontProperties : IFontProperties, IEquatable<IFontProperties>
    {
        /// <summary>
        /// Leaves all thirteen attributes null, so IsEmpty is true on a new instance.
        /// </summary>
        public FontProperties()
        {
        }

        /// <summary>
        /// Snapshots every attribute of a text run, nulls included. The argument must not be null,
        /// because each member is read from it.
        /// </summary>
        public FontProperties(ITextRunProperties fontProperties)
        {
            this.Color = fontProperties.Color;
            this.fontName = fontProperties.FontName;
            this.fontSize = fontProperties.FontSize;
            this.widthFactor = fontProperties.WidthFactor;
            this.bold = fontProperties.Bold;
            this.italic = fontProperties.Italic;
            this.underline = fontProperties.Underline;
            this.strikethrough = fontProperties.Strikethrough;
            this.verticalOffsetUnits = fontProperties.VerticalOffsetUnits;
            this.horizontalOffsetUnits = fontProperties.HorizontalOffsetUnits;
            this.verticalOffset = fontProperties.VerticalOffset;
            this.horizontalOffset = fontProperties.HorizontalOffset;
            this.characterSpace = fontProperties.CharacterSpace;
        }

        /// <summary>
        /// Copy constructor that reads the other instance's fields directly. It has the same effect
        /// as calling CopyFontProperties on a new instance.
        /// </summary>
        public FontProperties(FontProperties other)
        {
            this.Color = other.color;
            this.fontName = other.fontName;
            this.fontSize = other.fontSize;
            this.widthFactor = other.widthFactor;
            this.bold = other.bold;
            this.italic = other.italic;
            this.underline = other.underline;
            this.strikethrough = other.strikethrough;
            this.verticalOffsetUnits = other.verticalOffsetUnits;
            this.horizontalOffsetUnits = other.horizontalOffsetUnits;
            this.verticalOffset = other.verticalOffset;
            this.horizontalOffset = other.horizontalOffset;
            this.characterSpace = other.characterSpace;
        }

        private Color? color;

        public Color? Color
        {
            get { return this.color; }
            set { this.color = value; }
        }

        
        /// <summary>
        /// Null means no font name is given. Both comparisons compare this field with string
        /// inequality, which is ordinal and case-sensitive.
        /// </summary>
        string fontName;

        public string FontName
        {
            get { return this.fontName; }
            set { this.fontName = value; }
        }


        double? fontSize;

        public double? FontSize
        {
            get { return this.fontSize; }
            set { this.fontSize = value; }
        }



        double? widthFactor;

        public double? WidthFactor
        {
            get { return this.widthFactor; }
            set { this.widthFactor = value; }
        }


        bool? bold;

        public bool? Bold
        {
            get { return this.bold; }
            set { this.bold = value; }
        }


        bool? italic;

        public bool? Italic
        {
            get { return this.italic; }
            set { this.italic = value; }
        }


        bool? underline;

        public bool? Underline
        {
            get { return this.underline; }
            set { this.underline = value; }
        }


        bool? strikethrough;

        public bool? Strikethrough
        {
            get { return this.strikethrough; }
            set { this.strikethrough = value; }
        }


        /// <summary>
        /// Stored as a nullable ExtensibleEnum of RunOffsetUnits, while the property exposes
        /// RunOffsetUnits?. The getter and setter depend on conversions between the two types.
        /// </summary>
        ExtensibleEnum<RunOffsetUnits>? verticalOffsetUnits;

        public RunOffsetUnits? VerticalOffsetUnits
        {
            get { return this.verticalOffsetUnits; }
            set { this.verticalOffsetUnits = value; }
        }


        ExtensibleEnum<RunOffsetUnits>? horizontalOffsetUnits;

        public RunOffsetUnits? HorizontalOffsetUnits
        {
            get { return this.horizontalOffsetUnits; }
            set { this.horizontalOffsetUnits = value; }
        }


        double? verticalOffset;

        public double? VerticalOffset
        {
            get { return this.verticalOffset; }
            set { this.verticalOffset = value; }
        }


        double? horizontalOffset;

        public double? HorizontalOffset
        {
            get { return this.horizontalOffset; }
            set { this.horizontalOffset = value; }
        }


        double? characterSpace;

        public double? CharacterSpace
        {
            get { return this.characterSpace; }
            set { this.characterSpace = value; }
        }


        /// <summary>
        /// This method sets fields of this object to ones in the input.
        /// </summary>
        /// <param name="fontProperties">Object to be copied, if input.foo is null, member foo is not changed.</param>
        public void SetFontProperties(IFontProperties fontProperties)
        {
            // Merge: an attribute is overwritten only when the input has a value for it. An input
            // with only Bold = true changes bold and leaves the other twelve attributes as they
            // were, and an empty input changes nothing. The input itself must not be null.
            if (fontProperties.Color != null)
            {
                this.Color = fontProperties.Color;
            }

            if (fontProperties.FontName != null)
            {
                this.fontName = fontProperties.FontName;
            }

            if (fontProperties.FontSize != null)
            {
                this.fontSize = fontProperties.FontSize;
            }

            if (fontProperties.WidthFactor != null)
            {
                this.widthFactor = fontProperties.WidthFactor;
            }

            if (fontProperties.Bold != null)
            {
                this.bold = fontProperties.Bold;
            }

            if (fontProperties.Italic != null)
            {
                this.italic = fontProperties.Italic;
            }

            if (fontProperties.Underline != null)
            {
                this.underline = fontProperties.Underline;
            }

            if (fontProperties.Strikethrough != null)
            {
                this.strikethrough = fontProperties.Strikethrough;
            }

            if (fontProperties.VerticalOffsetUnits != null)
            {
                this.verticalOffsetUnits = fontProperties.VerticalOffsetUnits;
            }

            if (fontProperties.HorizontalOffsetUnits != null)
            {
                this.horizontalOffsetUnits = fontProperties.HorizontalOffsetUnits;
            }

            if (fontProperties.VerticalOffset != null)
            {
                this.verticalOffset = fontProperties.VerticalOffset;
            }

            if (fontProperties.HorizontalOffset != null)
            {
                this.horizontalOffset = fontProperties.HorizontalOffset;
            }

            if (fontProperties.CharacterSpace != null)
            {
                this.characterSpace = fontProperties.CharacterSpace;
            }
        }

        /// <summary>
        /// This method copies fields of this object from the input.
        /// </summary>
        /// <param name="fontProperties">Object to be copied, if input.foo is null, this.foo is set to null.</param>
        public void CopyFontProperties(IFontProperties fontProperties)
        {
            // Full overwrite: unlike SetFontProperties, a null in the input clears the matching
            // attribute here. Copying an empty set therefore makes this one empty too.
            this.Color = fontProperties.Color;
            this.fontName = fontProperties.FontName;
            this.fontSize = fontProperties.FontSize;
            this.widthFactor = fontProperties.WidthFactor;
            this.bold = fontProperties.Bold;
            this.italic = fontProperties.Italic;
            this.underline = fontProperties.Underline;
            this.strikethrough = fontProperties.Strikethrough;
            this.VerticalOffsetUnits = fontProperties.VerticalOffsetUnits;
            this.HorizontalOffsetUnits = fontProperties.HorizontalOffsetUnits;
            this.verticalOffset = fontProperties.VerticalOffset;
            this.horizontalOffset = fontProperties.HorizontalOffset;
            this.characterSpace = fontProperties.CharacterSpace;
        }

        /// <summary>
        /// This method returns true if all fields in this are equal to the ones in the input when they have values.
        /// </summary>
        /// <param name="other">The variable to be compared with this.</param>
        public bool AreFieldsWithValuesEqual(IFontProperties other)
        {
            // An attribute unset on either side is skipped rather than counted as a mismatch. A
            // set with only FontSize 12 matches any set whose size is 12 or unset, and an empty
            // set matches everything.
            if (this.Color != null && other.Color != null)
            {
                // Color's == also compares how the color was created, not only its ARGB value, so
                // on a mismatch the channels are checked one by one. Color.Red and
                // Color.FromArgb(255, 255, 0, 0) fail == but pass both checks below.
                if (this.Color.Value != other.Color.Value)
                {
                    if (this.Color.Value.R != other.Color.Value.R ||
                        this.Color.Value.G != other.Color.Value.G ||
                        this.Color.Value.B != other.Color.Value.B)
                    {
                        return false;
                    }
                    // An alpha of zero on either side acts as a wildcard. FromArgb(0, 255, 0, 0)
                    // matches FromArgb(128, 255, 0, 0), but alphas 128 and 200 with the same RGB
                    // do not match.
                    if (this.Color.Value.A != 0)
                    {
                        if (other.Color.Value.A != 0)
                        {
                            if (this.Color.Value.A != other.Color.Value.A)
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            // Only names given on both sides are compared. Names that differ only in case count as
            // a mismatch.
            if (this.FontName != null && other.FontName != null)
            {
                if (this.FontName != other.FontName)
                {
                    return false;
                }
            }

            if (this.FontSize != null && other.FontSize != null)
            {
                // Doubles go through Accuracy.EqualDoubles instead of ==, so sizes that differ by
                // less than its tolerance count as equal. The same holds for width factor, both
                // offsets and character spacing below.
                if (!OblaLio.Geometry.Accuracy.EqualDoubles(this.FontSize.Value, other.FontSize.Value))
                {
                    return false;
                }
            }

            if (this.WidthFactor != null && other.WidthFactor != null)
            {
                if (!OblaLio.Geometry.Accuracy.EqualDoubles(this.WidthFactor.Value, other.WidthFactor.Value))
                {
                    return false;
                }
            }

            // The flags are nullable bools and are compared only when set on both sides, so Bold
            // true against Bold unset passes.
            if (this.Bold != null && other.Bold != null)
            {
                if (this.Bold.Value != other.Bold.Value)
                {
                    return false;
                }
            }

            if (this.Italic != null && other.Italic != null)
            {
                if (this.Italic.Value != other.Italic.Value)
                {
                    return false;
                }
            }

            if (this.Underline != null && other.Underline != null)
            {
                if (this.Underline.Value != other.Underline.Value)
                {
                    return false;
                }
            }

            if (this.Strikethrough != null && other.Strikethrough != null)
            {
                if (this.Strikethrough.Value != other.Strikethrough.Value)
                {
                    return false;
                }
            }

            if (this.VerticalOffsetUnits != null && other.VerticalOffsetUnits != null)
            {
                if (this.VerticalOffsetUnits.Value != other.VerticalOffsetUnits.Value)
                {
                    return false;
                }
            }

            if (this.HorizontalOffsetUnits != null && other.HorizontalOffsetUnits != null)
            {
                if (this.HorizontalOffsetUnits.Value != other.HorizontalOffsetUnits.Value)
                {
                    return false;
                }
            }

            if (this.VerticalOffset != null && other.VerticalOffset != null)
            {
                if (!OblaLio.Geometry.Accuracy.EqualDoubles(this.VerticalOffset.Value, other.VerticalOffset.Value))
                {
                    return false;
                }
            }

            if (this.HorizontalOffset != null && other.HorizontalOffset != null)
            {
                if (!OblaLio.Geometry.Accuracy.EqualDoubles(this.HorizontalOffset.Value, other.HorizontalOffset.Value))
                {
                    return false;
                }
            }

            if (this.CharacterSpace != null && other.CharacterSpace != null)
            {
                if (!OblaLio.Geometry.Accuracy.EqualDoubles(this.CharacterSpace.Value, other.CharacterSpace.Value))
                {
                    return false;
                }
            }

            // Reached only when no attribute that is set on both sides differs.
            return true;
        }

        /// <summary>
        /// This method returns true if all fields in this are null.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Reads the backing fields directly. The set is empty only when all thirteen
                // attributes are null.
                return this.color == null && this.fontName == null && this.fontSize == null &&
                       this.widthFactor == null && this.bold == null && this.italic == null &&
                       this.underline == null && this.strikethrough == null && this.verticalOffsetUnits == null &&
                       this.horizontalOffsetUnits == null && this.verticalOffset == null && this.horizontalOffset == null &&
                       this.characterSpace == null;
            }
        }

        /// <summary>
        /// This method is the exact definition of equality. Used by static Equals method.
        /// </summary>
        /// <param name="first">First object to be compared</param>
        /// <param name="second">Second object to be compared</param>
        public static bool AreFontPropertiesEqual(IFontProperties first, IFontProperties second)
        {
            //null input
            if (first == null || second == null)
            {
                // A null on either side gives false, even when both are null. Static object.Equals
                // gives true for two null references.
                return false;
            }

            //reference equal
            if (first == second)
            {
                // The same reference skips the attribute checks entirely.
                return true;
            }

            //value equal
            if (first.IsEmpty && second.IsEmpty)
            {
                // Two empty sets are equal even when they are different types. After the next
                // check, both sides are known to be non-empty.
                return true;
            }

            //one is empty, the other is not
            if (first.IsEmpty != second.IsEmpty)
            {
                return false;
            }
            
            // From here on, each attribute must have the same null state on both sides. A set with
            // a color against one without is unequal, unlike in AreFieldsWithValuesEqual.
            if (first.Color == null && second.Color != null)
            {
                return false;
            }

            if (first.Color != null && second.Color == null)
            {
                return false;
            }

            if (first.Color != null)
            {
                // Same relaxed color rule as AreFieldsWithValuesEqual: RGB must match, and alpha
                // matters only when neither alpha is zero.
                if (first.Color.Value != second.Color.Value)
                {
                    if (first.Color.Value.R != second.Color.Value.R ||
                        first.Color.Value.G != second.Color.Value.G ||
                        first.Color.Value.B != second.Color.Value.B)
                    {
                        return false;
                    }
                    if (first.Color.Value.A != 0 && second.Color.Value.A != 0)
                    {
                        if (first.Color.Value.A != second.Color.Value.A)
                        {
                            return false;
                        }
                    }
                }
            }

            // String inequality also covers nulls: null against a name is unequal, and null
            // against null passes.
            if (first.FontName != second.FontName)
            {
                return false;
            }

            if (first.FontSize == null && second.FontSize != null)
            {
                return false;
            }

            if (first.FontSize != null && second.FontSize == null)
            {
                return false;
            }

            if (first.FontSize != null)
            {
                // The two null-state checks above guarantee that second.FontSize has a value here,
                // so reading .Value cannot throw.
                if (!OblaLio.Geometry.Accuracy.EqualDoubles(first.FontSize.Value, second.FontSize.Value))
                {
                    return false;
                }
            }

            if (first.WidthFactor == null && second.WidthFactor != null)
            {
                return false;
            }

            if (first.WidthFactor != null && second.WidthFactor == null)
            {
                return false;
            }

            if (first.WidthFactor != null)
            {
                if (!OblaLio.Geometry.Accuracy.EqualDoubles(first.WidthFactor.Value, second.WidthFactor.Value))
                {
                    return false;
                }
            }

            // Lifted nullable comparison: null equals only null, so Bold null against Bold false
            // counts as a difference.
            if (first.Bold != second.Bold)
            {
                return false;
            }

            if (first.Italic != second.Italic)
            {
                return false;
            }

            if (first.Underline != second.Underline)
            {
                return false;
            }

            if (first.Strikethrough != second.Strikethrough)
            {
                return false;
            }

            if (first.VerticalOffsetUnits == null && second.VerticalOffsetUnits != null)
            {
                return false;
            }

            if (first.VerticalOffsetUnits != null && second.VerticalOffsetUnits == null)
            {
                return false;
            }

            if (first.VerticalOffsetUnits != null)
            {
                if (first.VerticalOffsetUnits.Value != second.VerticalOffsetUnits.Value)
                {
                    return false;
                }
            }

            if (first.HorizontalOffsetUnits == null && second.HorizontalOffsetUnits != null)
            {
                return false;
            }

            if (first.HorizontalOffsetUnits != null && second.HorizontalOffsetUnits == null)
            {
                return false;
            }

            if (first.HorizontalOffsetUnits != null)
            {
                if (first.HorizontalOffsetUnits.Value != second.HorizontalOffsetUnits.Value)
                {
                    return false;
                }
            }

            // The offsets and character spacing follow the same pattern as FontSize: matching null
            // state first, then a tolerance comparison when both have values.
            if (first.VerticalOffset == null && second.VerticalOffset != null)
            {
                return false;
            }

            if (first.VerticalOffset != null && second.VerticalOffset == null)
            {
                return false;
            }

            if (first.VerticalOffset != null)
            {
                if (!OblaLio.Geometry.Accuracy.EqualDoubles(first.VerticalOffset.Value, second.VerticalOffset.Value))
                {
                    return false;
                }
            }

            if (first.HorizontalOffset == null && second.HorizontalOffset != null)
            {
                return false;
            }

            if (first.HorizontalOffset != null && second.HorizontalOffset == null)
            {
                return false;
            }

            if (first.HorizontalOffset != null)
            {
                if (!OblaLio.Geometry.Accuracy.EqualDoubles(first.HorizontalOffset.Value, second.HorizontalOffset.Value))
                {
                    return false;
                }
            }

            if (first.CharacterSpace == null && second.CharacterSpace != null)
            {
                return false;
            }

            if (first.CharacterSpace != null && second.CharacterSpace == null)
            {
                return false;
            }

            if (first.CharacterSpace != null)
            {
                if (!OblaLio.Geometry.Accuracy.EqualDoubles(first.CharacterSpace.Value, second.CharacterSpace.Value))
                {
                    return false;
                }
            }

            // Every attribute matched in both null state and value.
            return true;
        }

        /// <summary>
        /// Similar to Equals method of Object class, but differs in that it returns false if the compared object is null.
        /// </summary>
        /// <param name="other">Object to compare with this</param>
        public bool Equals(IFontProperties other)
        {
            // Delegates to the static comparison. A null argument gives false, and comparing the
            // instance with itself gives true.
            return AreFontPropertiesEqual(this, other);
        }

    }
}
