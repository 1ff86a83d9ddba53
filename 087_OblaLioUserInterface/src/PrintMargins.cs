/*
 * Exposes the print margins of a PrintOptions as an expandable grid row with one text field per
 * side plus an All field, while PrintMargins stores the four sides as doubles in meters. Each
 * setter parses its text with Length.Parse, raises the value to at least that side's entry in
 * GraphicsSceneContext.CurrentDefaultMargins, writes it into the options' printMargins and raises
 * MarginsChanged. The ShouldSerialize methods compare against GraphicsSceneContext.PrintMargins,
 * so a side counts as changed only when it differs there. Comparisons and conversions to page
 * units round to whole hundredths of an inch with the same formula.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Gives the margins row a fixed localized label and, through ExpandableObjectConverter, a
    /// child row for each public property of MarginsProxy.
    /// </summary>
    public class MarginsProxyConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(
            ITypeDescriptorContext context, Type type)
        {
            if (type == typeof(MarginsProxy))
                return true;
            return base.CanConvertTo(context, type);
        }

        public override object ConvertTo(
            ITypeDescriptorContext context, CultureInfo culture,
            object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is MarginsProxy)
            {
                return Resources.Margins;
            }

            return base.ConvertTo(context, culture,
                           value, destinationType);
        }
        
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Refusing conversion from string keeps the parent row from being typed into, so
            // values are edited only in the child rows.
            if (sourceType == typeof(string))
                return false;
            return base.CanConvertFrom(context, sourceType);
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, System.Attribute[] attributes)
        {
            return base.GetProperties(context, value, attributes);
        }
    }

    /// <summary>
    /// Wraps a PrintOptions and reads and writes its printMargins field directly; it keeps no
    /// margin values of its own.
    /// </summary>
    [TypeConverter(typeof(MarginsProxyConverter))]
    public class MarginsProxy
    {
        PrintOptions options;

        public MarginsProxy(PrintOptions options)
        {
            this.options = options;
        }

        /// <summary>
        /// Raised after a side is accepted, with this proxy as sender; PrintOptions has a handler,
        /// MarginsProxy_MarginsChanged, that invalidates its grid.
        /// </summary>
        public event EventHandler MarginsChanged;

        [PrintDisplayNameEx(PrintAttributeByName.MarginAll)]
        [PrintDescriptionEx(PrintAttributeByName.MarginAll)]
        public string All
        {
            get
            {
                string stringValue = string.Empty;
                // All is -1 when the sides differ, so the field then shows empty; equal sides,
                // including zero, are formatted.
                if (options.printMargins.All >= 0)
                {
                    stringValue = Length.Format(options.printMargins.All, Units.Default, false);
                }

                return stringValue;
            }
            set
            {
                double d;
                // Empty or unparsable text leaves the margins untouched and raises no event.
                if (value.Length > 0 && Length.Parse(value, Units.Default, out d))
                {
                    PrintMargins margins = GraphicsSceneContext.CurrentDefaultMargins;

                    // Each side becomes the larger of the entry and that side's default minimum;
                    // e.g. entering 0.005 m against defaults of 0.006 left and 0.004 elsewhere
                    // gives left 0.006 and 0.005 on the other three sides.
                    double left = d > margins.Left ? d : margins.Left;
                    double right = d > margins.Right ? d : margins.Right;
                    double top = d > margins.Top ? d : margins.Top;
                    double bottom = d > margins.Bottom ? d : margins.Bottom;
                    // A new PrintMargins replaces the old one here, while the single-side setters
                    // below change the existing object in place.
                    options.printMargins = new PrintMargins(left, top, right, bottom);
                    MarginsChanged(this, EventArgs.Empty);
                }
            }
        }


        public bool ShouldSerializeAll()
        {
            // Compares the two All values exactly, without the hundredth-of-an-inch rounding the
            // per-side checks use; each is -1 when its own sides differ.
            return options.printMargins.All != GraphicsSceneContext.PrintMargins.All;
        }

        [PrintDescriptionEx(PrintAttributeByName.MarginTop)]
        [PrintDisplayNameEx(PrintAttributeByName.MarginTop)]
        public string Top
        {
            get { return Length.Format(options.printMargins.Top, Units.Default, false); }
            set
            {
                double d;
                if (value.Length > 0 && Length.Parse(value, Units.Default, out d))
                {
                    PrintMargins margins = GraphicsSceneContext.CurrentDefaultMargins;
                    options.printMargins.Top = d > margins.Top ? d : margins.Top;
                    MarginsChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Rounds both meter values to whole hundredths of an inch and returns -1, 0 or 1; e.g.
        /// 0.0254 m gives 100 and 0.0255 m gives 100.39 rounded to 100, so the two compare equal.
        /// </summary>
        internal static int CompareMargins(double l, double r)
        {
            // Adding 0.5 before the int cast rounds to the nearest hundredth for non-negative
            // values.
            int x = (int) (l/.0254 * 100 + .5);
            int y = (int) (r/.0254 * 100 + .5);
            return x >= y ? (x == y ? 0 : 1) : -1;
        }

        public bool ShouldSerializeTop()
        {
            // True when the top differs from the context's stored margin after rounding; the
            // per-side checks below work the same way.
            return CompareMargins(options.printMargins.Top, GraphicsSceneContext.PrintMargins.Top) != 0;
        }

        [PrintDisplayNameEx(PrintAttributeByName.MarginLeft)]
        [PrintDescriptionEx(PrintAttributeByName.MarginLeft)]
        public string Left
        {
            get { return Length.Format(options.printMargins.Left, Units.Default, false); }
            set
            {
                double d;
                if (value.Length > 0 && Length.Parse(value, Units.Default, out d))
                {
                    PrintMargins margins = GraphicsSceneContext.CurrentDefaultMargins;
                    options.printMargins.Left = d > margins.Left ? d : margins.Left;
                    MarginsChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool ShouldSerializeLeft()
        {
            return CompareMargins(options.printMargins.Left, GraphicsSceneContext.PrintMargins.Left) != 0;
        }

        [PrintDescriptionEx(PrintAttributeByName.MarginBottom)]
        [PrintDisplayNameEx(PrintAttributeByName.MarginBottom)]
        public string Bottom
        {
            get { return Length.Format(options.printMargins.Bottom, Units.Default, false); }
            set
            {
                double d;
                if (value.Length > 0 && Length.Parse(value, Units.Default, out d))
                {
                    PrintMargins margins = GraphicsSceneContext.CurrentDefaultMargins;
                    options.printMargins.Bottom = d > margins.Bottom ? d : margins.Bottom;
                    MarginsChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool ShouldSerializeBottom()
        {
            return CompareMargins(options.printMargins.Bottom, GraphicsSceneContext.PrintMargins.Bottom) != 0;
        }

        [PrintDisplayNameEx(PrintAttributeByName.MarginRight)]
        [PrintDescriptionEx(PrintAttributeByName.MarginRight)]
        public string Right
        {
            get { return Length.Format(options.printMargins.Right, Units.Default, false); }
            set
            {
                double d;
                if (value.Length > 0 && Length.Parse(value, Units.Default, out d))
                {
                    PrintMargins margins = GraphicsSceneContext.CurrentDefaultMargins;
                    options.printMargins.Right = d > margins.Right ? d : margins.Right;
                    MarginsChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool ShouldSerializeRight()
        {
            return CompareMargins(options.printMargins.Right, GraphicsSceneContext.PrintMargins.Right) != 0;
        }
    }
    /// <summary>
    /// The four print margins, in meters, given left, top, right, bottom.
    /// </summary>
    public class PrintMargins
    {
        /// <summary>
        /// Public and mutable: the single-side setters of MarginsProxy and
        /// PrintOptions.UpdateSettings change these fields in place.
        /// </summary>
        public double Left;
        public double Top;
        public double Right;
        public double Bottom;

        public PrintMargins(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        /// <summary>
        /// Copies the four values into a separate instance, so later edits to either leave the
        /// other as it was.
        /// </summary>
        public PrintMargins(PrintMargins other)
            : this(other.Left, other.Top, other.Right, other.Bottom)
        {
        }

        /// <summary>
        /// The margin of every side when all four are the same (to a hundredth of an inch), else -1.
        /// </summary>
        public double All
        {
            get
            {
                // Every side is compared with Left, and Left is what is returned when all match.
                if (MarginsProxy.CompareMargins(Left, Top) == 0 && MarginsProxy.CompareMargins(Left, Right) == 0 && MarginsProxy.CompareMargins(Left, Bottom) == 0)
                    return Left;
                return -1;
            }
        }

        /// <summary>
        /// True when every side is the same to a hundredth of an inch.
        /// </summary>
        public static bool Equal(PrintMargins a, PrintMargins b)
        {
            return MarginsProxy.CompareMargins(a.Left, b.Left) == 0 && MarginsProxy.CompareMargins(a.Top, b.Top) == 0
                && MarginsProxy.CompareMargins(a.Right, b.Right) == 0 && MarginsProxy.CompareMargins(a.Bottom, b.Bottom) == 0;
        }

        /// <summary>
        /// The margins as page settings hold them, in hundredths of an inch.
        /// </summary>
        public System.Drawing.Printing.Margins ToPageMargins()
        {
            // Margins takes left, right, top, bottom, not the left, top, right, bottom order of
            // this class's constructor.
            return new System.Drawing.Printing.Margins(Hundredths(Left), Hundredths(Right), Hundredths(Top), Hundredths(Bottom));
        }

        private static int Hundredths(double meters)
        {
            // Same rounding as CompareMargins: e.g. 0.01 m is 39.37 hundredths, plus 0.5 is 39.87,
            // truncated to 39.
            return (int)(meters / .0254 * 100 + .5);
        }
    }
}
