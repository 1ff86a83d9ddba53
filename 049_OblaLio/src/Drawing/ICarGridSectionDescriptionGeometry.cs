using System;
using OblaLio.Numeric;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Car grid distance label for a section arrow; it is compared by value, so properties used for
    /// equality should stay stable.
    /// </summary>
    public interface ICarGridSectionDescriptionGeometry : IEquatable<ICarGridSectionDescriptionGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// When false, the remaining values should not be used for display.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// xAmt x Car Grid Interval
        /// </summary>
        string IntervalAmount { get; }

        /// <summary>
        /// Arrow axis name for text.
        /// </summary>
        string AxisName { get; }

        /// <summary>
        /// Remainder amount in Car grid intervals
        /// </summary>
        string RemainderAmount { get; }

        /// <summary>
        /// DrawingView.PaperSize * DrawingSheet.DrawingToPaperFactor
        /// </summary>
        double TotalDistance { get; }

        /// <summary>
        /// The value of Where it is required to be:
        ///      Roundup(value(Total_Length / CarGridInterval))
        /// </summary>
        int Intervals { get; }

        /// <summary>
        /// The value of Where it is required to be:
        ///      Whole value for total length / remainder(total length / CarGridInterval)
        /// </summary>
        double Remainder { get; }

        /// <summary>
        /// The value of Where it is required to be:
        ///      DocumentUnits.Settings.Drawing.CarGridInterval / DrawingSheet.DrawingToDocumentUnitsScale;
        /// </summary>
        double CarGridInterval { get; }

        /// <summary>
        /// Current document units.
        /// </summary>
        IUnits Units { get; }

        /// <summary>
        /// Current axis.
        /// </summary>
        ILine Axis { get; }
    }
}
