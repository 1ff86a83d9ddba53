namespace Melmedex.Common.Interop.WBGraphUtility
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>Represents an axis of a graph.</summary>
    [Guid("478ae21c-71a8-4bf7-987d-e7bf4448af72")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IWBGAxis
    {
        /// <summary>Maximum number of gridlines.</summary>
        /// <returns>Contains the maximum number of gridlines (between 3 and 12 ).</returns>
        [DispId(1)]
        int Divisions { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        /// <summary>Axis label.</summary>
        /// <returns>A string containing an axis label.</returns>
        [DispId(2)]
        string Label { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>Labels a data point.</summary>
        /// <returns>A Boolean that is true when showing data label; false when not.</returns>
        [DispId(3)]
        bool ShowDataLabel { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Point label size in pixels.</summary>
        /// <returns>Contains a value that describes the point label size in pixels.</returns>
        [DispId(4)]
        int LabelPointSize { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        /// <summary>Total number of characters in a label field.</summary>
        /// <returns>Contains the total number of characters in a label field.</returns>
        [DispId(5)]
        int LabelFieldWidth { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        /// <summary>Number of digits to the right of the decimal point for a data point label.</summary>
        /// <returns>An integer describing the amount of digits to the right of the decimal point for a data point label.</returns>
        [DispId(6)]
        int LabelFieldPrecision { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        /// <summary>Exponential notation or standard notation.</summary>
        /// <returns>A Boolean that is true if the axis label has exponential notation, else false.</returns>
        [DispId(7)]
        bool LabelUseExponential { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Display gridlines or no gridlines.</summary>
        /// <returns>A Boolean that is true if gridlines are displayed, else false.</returns>
        [DispId(8)]
        bool ShowGridLines { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Minimum and maximum axis values.</summary>
        /// <returns>A Boolean that is true to maximize the range between the maximum and minimum value, else false.</returns>
        [DispId(9)]
        bool AutomaticLimits { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Minimum axis value.</summary>
        /// <returns>Contains the minimum axis value.</returns>
        [DispId(10)]
        double ImposedLimitsMin { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Maximum axis value.</summary>
        /// <returns>Contains the maximum axis value.</returns>
        [DispId(11)]
        double ImposedLimitsMax { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Linear gridlines or logarithmic gridlines.</summary>
        /// <returns>A Boolean that is true for logarithmic gridlines, else false.</returns>
        [DispId(12)]
        bool Logarithmic { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Displays the label in bold or not.</summary>
        /// <returns>A Boolean that is true for bold, else false. </returns>
        [DispId(13)]
        bool LabelBold { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Adds a text label to a graph. </summary>
        /// <param name="str">Pointer to a string that describes the label. </param>
        /// <param name="position">Numeric position along the axis where the label is placed.</param>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTextLabel([In] [MarshalAs(UnmanagedType.BStr)] string str, [In] [MarshalAs(UnmanagedType.R8)] double position);

        /// <summary>Number of text labels on this axis.</summary>
        /// <returns>A 32-bit signed integer containing the number of text labels.</returns>
        [DispId(15)]
        int TextLabelsCount { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] get; }

        /// <summary>Removes all text labels on an axis.</summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TextLabelsClear();

        /// <summary>Determines whether the graph is displayed in discrete order or numeric order.</summary>
        /// <returns>Returns a Boolean.</returns>
        [DispId(17)]
        bool Discrete { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Adds a user-defined gridline. </summary>
        /// <param name="str">Pointer to a string that describes the label. </param>
        /// <param name="position">Numeric position along the axis where the gridline is placed. </param>
        /// <param name="style">One of the constants contained in WBLineStyle that identifies a style. </param>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddUserDefGridLine([In] [MarshalAs(UnmanagedType.BStr)] string str, [In] [MarshalAs(UnmanagedType.R8)] double position, [In] WBLineStyle style);

        /// <summary>Number of user-defined gridlines on this axis. </summary>
        /// <returns>A 32-bit signed integer containing the number of user-defined gridlines.</returns>
        [DispId(19)]
        int UserDefGridLinesCount { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] get; }

        /// <summary>Removes all user-defined grid lines on the axis.</summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UserDefGridLinesClear();

        /// <summary>Axis visibility options for user-defined gridlines.</summary>
        /// <returns>One of the constants contained in WBUDGVisibility.</returns>
        [DispId(21)]
        WBUDGVisibility UserDefGridLinesVisible { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Ratio of the width of initial data values to width of the graph.</summary>
        /// <returns>A <see cref="T:double" /> value that describes the ratio.</returns>
        [DispId(22)]
        double ScaleFactorLabels { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Number of significant digits in a label.</summary>
        /// <returns>An integer describing the number of digits that are significant.</returns>
        [DispId(23)]
        int LabelFieldSignificantDigits { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] get; [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Adds gridlines over the numbered gridlines across a range of values on a graph axis.</summary>
        /// <param name="startPos">Starting position for the gridline range. </param>
        /// <param name="endPos">Ending position for the gridline range.</param>
        /// <param name="deltaPos">Number of units between each gridline.</param>
        /// <param name="style">One of the constants contained in WBLineStyle that identifies a style for the gridline range.</param>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddNumberedGridLineRange([In] double startPos, [In] double endPos, [In] double deltaPos, [In] WBLineStyle style);

        /// <summary>Applies logarithmic refinement to linearly spaced major gridlines.</summary>
        /// <returns>A Boolean value <see langword="true" /> if logarithmic refinement is applied, <see langword="false" /> if not.</returns>
        [DispId(25)]
        bool LogarithmicRefinement { [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
