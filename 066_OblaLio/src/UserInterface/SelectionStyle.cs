using DxWrapper;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Drawing;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Describes how a selected or highlighted item is drawn. Type is a flag set, so one style can
    /// combine several selection kinds, and the Is* queries test single bits of it.
    /// </summary>
    public class SelectionStyle
    {
        /// <summary>
        /// This is a shared mutable field, so changing its Type, Color or Technique changes it for
        /// every user. The common styles below return a new instance on each call for that reason.
        /// </summary>
        public static SelectionStyle None = new SelectionStyle();

        /// <summary>
        /// No style: a style override left at Default is no override (null), so the scene draws with
        /// its own style, as when a handler resets the override to null.
        /// </summary>
        public static readonly SelectionStyle Default = null;

        /// <summary>
        /// The selection style(s) to apply
        /// </summary>
        public SelectionType Type;

        /// <summary>
        /// The color to apply
        /// </summary>
        public Color Color;

        /// <summary>
        /// The technique to apply
        /// </summary>
        public EffectHandle Technique;

        /// <summary>
        /// An empty style has Type None, Color.Empty and a null Technique, so IsEmpty is true for
        /// it.
        /// </summary>
        public SelectionStyle()
            : this(SelectionType.None, Color.Empty)
        { }

        public SelectionStyle(SelectionType type)
            : this(type, Color.Empty)
        { }

        /// <summary>
        /// The field defaults to 1.0, and no constructor sets it, so callers must assign any other
        /// scale after construction.
        /// </summary>
        public float AlphaScale = 1.0f;

        /// <summary>
        /// Technique stays null here, so a style built this way is empty only when the type is None
        /// and the color is Color.Empty.
        /// </summary>
        public SelectionStyle(SelectionType type, Color color)
        {
            this.Type = type;
            this.Color = color;
        }

        public SelectionStyle(SelectionType type, Color color, EffectHandle technique)
        {
            this.Type = type;
            this.Color = color;
            this.Technique = technique;
        }

        #region Common styles

        /// <summary>
        /// Each read builds a new instance, so callers may change the returned style without
        /// affecting other callers.
        /// </summary>
        public static SelectionStyle Primary
        {
            get
            {
                return new SelectionStyle(SelectionType.Primary);
            }
        }

        /// <summary>
        /// A common style for the secondary selection type
        /// </summary>
        public static SelectionStyle Secondary
        {
            get
            {
                return new SelectionStyle(SelectionType.Secondary);
            }
        }

        /// <summary>
        /// A common style for the highlight selection type
        /// </summary>
        public static SelectionStyle Prehighlight
        {
            get
            {
                // Prehighlight maps to the Highlight bit and Highlight maps to the CustomHighlight
                // bit, so the property names differ from the flags they set.
                return new SelectionStyle(SelectionType.Highlight);
            }
        }

        /// <summary>
        /// A common style for the custom highlight selection type
        /// </summary>
        public static SelectionStyle Highlight
        {
            get
            {
                return new SelectionStyle(SelectionType.CustomHighlight);
            }
        }

        #endregion Common styles

        #region Style properties

        /// <summary>
        /// True if the selection type is or includes Primary. This
        /// qualifier returns true even if the type includes some other
        /// style as well, such as Primary|Secondary.
        /// </summary>
        public bool IsPrimary
        {
            get
            {
                // This uses a bitwise test rather than equality, so Primary|Secondary also counts
                // as primary.
                return (Type & SelectionType.Primary) > 0;
            }
        }

        /// <summary>
        /// True if the selection type is or includes Secondary. This
        /// qualifier returns true even if the type includes some other
        /// style as well, such as Secondary|Primary.
        /// </summary>
        public bool IsSecondary
        {
            get
            {
                return (Type & SelectionType.Secondary) > 0;
            }
        }

        /// <summary>
        /// True if the selection type is or includes Primary or Secondary.
        /// This qualifier returns true even if the type includes some other
        /// style as well, such as Secondary|XYZ
        /// </summary>
        public bool IsPrimaryOrSecondary
        {
            get
            {
                // This is true when either bit is set. For example Secondary alone gives true.
                return (Type & (SelectionType.Primary | SelectionType.Secondary)) > 0;
            }
        }

        /// <summary>
        /// True if the selection type is or includes Primary and Secondary.
        /// This qualifier returns true even if the type includes some other
        /// style as well, such as Secondary|Primary|XYZ
        /// </summary>
        public bool IsPrimaryAndSecondary
        {
            get
            {
                // Both bits must be present, so Primary alone gives false while
                // Primary|Secondary|Custom gives true.
                SelectionType mask = SelectionType.Primary | SelectionType.Secondary;
                return (Type & mask) == mask;
            }
        }

        /// <summary>
        /// True if the selection type is or includes Highlight. This
        /// qualifier returns true even if the type includes some other
        /// style as well, such as Highlight|Primary.
        /// </summary>
        public bool IsHighlight
        {
            get
            {
                return (Type & SelectionType.Highlight) > 0;
            }
        }

        /// <summary>
        /// True if the selection type is Highlight and no other
        /// selection type (e.g. Primary).
        /// </summary>
        public bool IsHighlightOnly
        {
            get
            {
                // Unlike IsHighlight this uses exact equality, so Highlight|Primary gives false.
                return Type == SelectionType.Highlight;
            }
        }

        /// <summary>
        /// True if the selection type is or includes CustomHighlight. This
        /// qualifier returns true even if the type includes some other
        /// style as well, such as CustomHighlight|Primary.
        /// </summary>
        public bool IsCustomHighlight
        {
            get
            {
                return (Type & SelectionType.CustomHighlight) > 0;
            }
        }

        /// <summary>
        /// True if the selection type is or includes a highlight type (i.e.
        /// Highlight or CustomHighlight). This qualifier returns true even if
        /// the type includes some other style as well, such as Highlight|Primary.
        /// </summary>
        public bool IsHighlightOrCustomHighlight
        {
            get
            {
                return (Type & (SelectionType.Highlight | SelectionType.CustomHighlight)) > 0;
            }
        }

        /// <summary>
        /// True if the selection type is or includes Primary or Custom. This
        /// qualifier returns true even if the type includes some other style
        /// as well, such as Highlight|Primary|Custom. This is useful in that
        /// the selection type would all get counted as selected, and allows
        /// you to select things of type Custom independent of Primary.
        /// </summary>
        public bool IsPrimaryOrCustom
        {
            get
            {
                return (Type & (SelectionType.Primary | SelectionType.Custom)) > 0;
            }
        }

        /// <summary>
        /// True if the selection type is or includes Primary, Secondary, or Custom. This
        /// qualifier returns true even if the type includes some other style
        /// as well, such as Highlight|Primary|Custom. This is useful in that
        /// the selection type would all get counted as selected, and allows
        /// you to select things of type Custom independent of Primary or Secondary.
        /// </summary>
        public bool IsPrimaryOrSecondaryOrCustom
        {
            get
            {
                return (Type & (SelectionType.Primary | SelectionType.Secondary | SelectionType.Custom)) > 0;
            }
        }

        /// <summary>
        /// True if the selection type is or includes Custom. This
        /// qualifier returns true even if the type includes some other
        /// style as well, such as Highlight|Primary|Custom.
        /// </summary>
        public bool IsCustom
        {
            get
            {
                return (Type & SelectionType.Custom) > 0;
            }
        }

        /// <summary>
        /// True if the selection type is or includes ByParent. This
        /// qualifier returns true even if the type includes some other
        /// style as well, such as ByParent|Primary
        /// </summary>
        public bool IsByParent
        {
            get
            {
                return (Type & SelectionType.ByParent) > 0;
            }
        }

        /// <summary>
        /// True if the selection type is or includes Sketch2D. This
        /// qualifier returns true even if the type includes some other
        /// style as well, such as Sketch2D|Primary
        /// </summary>
        public bool IsSketchMirror
        {
            get
            {
                // This tests the Sketch2D flag even though the property is named for mirroring.
                return (Type & SelectionType.Sketch2D) > 0;
            }
        }

        /// <summary>
        /// True if the selection type and color and technique are all set to their none values 
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Technique is cast to object so that the null test compares references and does
                // not go through any equality operator EffectHandle may define.
                return Type == SelectionType.None && Color.IsEmpty && (object)Technique == null;
            }
        }
        #endregion Style properties

        #region Object display

        public override string ToString()
        {
            // Flags are listed in a fixed order joined by "|", so Primary|Custom gives
            // "Primary|Custom". ByParent and Sketch2D bits are not listed, and a style with only
            // those bits prints as None.
            string s = string.Empty;
            if (IsPrimary)
                s += string.Format(s.Length < 1 ? "{0}" : "|{0}", SelectionType.Primary);
            if (IsSecondary)
                s += string.Format(s.Length < 1 ? "{0}" : "|{0}", SelectionType.Secondary);
            if (IsHighlight)
                s += string.Format(s.Length < 1 ? "{0}" : "|{0}", SelectionType.Highlight);
            if (IsCustomHighlight)
                s += string.Format(s.Length < 1 ? "{0}" : "|{0}", SelectionType.CustomHighlight);
            if (IsCustom)
                s += string.Format(s.Length < 1 ? "{0}" : "|{0}", SelectionType.Custom);
            // When no listed flag is set, the output names None so that the first field is never
            // blank.
            if (s.Length < 1)
                s = string.Format("{0}", SelectionType.None);

            // Color and Technique are always appended, so a default style prints as None, then the
            // empty color, then an empty technique.
            s += string.Format(", {0}", this.Color);
            s += string.Format(", {0}", this.Technique);

            return s;
        }

        #endregion Object display
    }
}
