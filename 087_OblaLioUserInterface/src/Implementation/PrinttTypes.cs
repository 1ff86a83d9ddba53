/*
 * Gives each print option enum (PrintAsImage, PrintContent, PrintDrawingSheetRange and
 * PrintFitToPage) its own EnumConverter subclass, and declares the OverlayEdges and
 * PaperOrientation options and the PrintPass kinds. Each converter only hands its enum type to the
 * EnumConverter base constructor, so values of that enum convert to and from their member names.
 * The enums name these converters in their TypeConverter attributes, which is how the conversion
 * gets applied to them.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Implementation;

namespace OblaLio.UserInterface.Implementation
{
    [TypeConverter(typeof(PrintAsImageConverter))]
    public class PrintAsImageConverter : EnumConverter
    {
        /// <summary>
        /// Supplying the enum type is the converter's only step; everything else is inherited from
        /// EnumConverter.
        /// </summary>
        public PrintAsImageConverter() : base(typeof(PrintAsImage))
        {
        }
    }

    [TypeConverter(typeof(PrintContentConverter))]
    public class PrintContentConverter : EnumConverter
    {
        public PrintContentConverter() : base(typeof(PrintContent))
        {
        }
    }

    [TypeConverter(typeof(PrintDrawingSheetRangeConverter))]
    public class PrintDrawingSheetRangeConverter : EnumConverter
    {
        public PrintDrawingSheetRangeConverter() : base(typeof(PrintDrawingSheetRange))
        {
        }
    }

    [TypeConverter(typeof(FitToPageConverter))]
    public class FitToPageConverter : EnumConverter
    {
        public FitToPageConverter() : base(typeof(PrintFitToPage))
        {
        }
    }
}

namespace OblaLio.UserInterface
{
    [TypeConverter(typeof(OverlayEdgesConverter))]
    public enum OverlayEdges
    {
        No,
        Yes,
    }

    [TypeConverter(typeof(PaperOrientationConverter))]
    public enum PaperOrientation
    {
        Portrait,
        Landscape,
    }

    /// <summary>
    /// The kinds of print pass: none, shaded, vector or image.
    /// </summary>
    public enum PrintPass
    {
        None,
        Shaded,
        Vector,
        Image,
    }
}
