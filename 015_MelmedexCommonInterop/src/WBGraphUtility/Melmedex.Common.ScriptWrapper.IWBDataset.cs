namespace Melmedex.Common.Interop.WBGraphUtility
{
    using Microsoft.CSharp;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>Represents an individual dataset. The properties, attribute,
    /// and methods of this interface apply to the single
    /// dataset. The IDataset interface can be used to
    /// manipulate individual data directly or provide an
    /// interface for a customized graph.
    ///  </summary>
    [Guid("48861120-b410-4ee2-8a74-33ce333e0722")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IWBDataset
    {
        /// <summary>
        /// Adds data to a single dataset.
        /// </summary>
        /// <param name="x">A <see cref="T:double" /> value representing the X component of the dataset added to the graph. </param>
        /// <param name="y">A <see cref="T:double" /> value representing the Y component of the dataset added to the graph. </param>
        /// <param name="newVal">A <see cref="T:double" /> value representing the Z component of the dataset added to the graph. </param>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.R8)] double x, [In, MarshalAs(UnmanagedType.R8)] double y, [In, MarshalAs(UnmanagedType.R8)] double newVal);

        /// <summary>Number of data points in a single dataset. </summary>
        /// <returns>An integer value that represents the number of individual data points in a dataset. </returns>
        [DispId(2)]
        int Count { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] get; }

        /// <summary>Color of a graph line. </summary>
        /// <returns>Contains a variable of type color that describes the graph line color.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(3)]
        IntPtr LineColor { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Color of the graph point marker.</summary>
        /// <returns>Contains a variable of type color that describes the point marker color.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(4)]
        IntPtr PointColor { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Label in the legend. </summary>
        /// <returns>A string containing the legend label.</returns>
        [DispId(5)]
        string Label { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>Determines whether the dataset is visible (true) or not (false).</summary>
        /// <returns>Returns a Boolean value that is true if a dataset is visible and false if not.</returns>
        [DispId(6)]
        bool Visible { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Clears data in the dataset.</summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>Retrieves the minimum value along a given axis.</summary>
        /// <param name="axis">One of the constants contained in <see cref="T:Melmedex.Common.Interop.WBGraphUtility.WBAxisType" /> that identifies the axis.</param>
        /// <returns>A <see cref="T:double" /> value that represents the minimum dataset value along the given axis.</returns>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_Min([In] WBAxisType axis);

        /// <summary>Retrieves the maximum value along a given axis.</summary>
        /// <param name="axis">One of the constants contained in <see cref="T:Melmedex.Common.Interop.WBGraphUtility.WBAxisType" /> that identifies the axis.</param>
        /// <returns>A <see cref="T:double" /> value that represents the maximum value along the given axis.</returns>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_Max([In] WBAxisType axis);

        /// <summary>Width of a line. </summary>
        /// <returns>An Integer value that represents the width of the graph line.</returns>
        [DispId(10)]
        int LineWidth { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Retrieves or sets the value for a given data point of any axis in a 2D or 3D dataset.</summary>
        /// <param name="indexInDataset">A <see cref="T:int" /> value that identifies the index of the dataset.</param>
        /// <param name="axis">A <see cref="T:Melmedex.Common.Interop.WBGraphUtility.WBAxisType" /> value that identifies the axis.</param>
        /// <returns>A <see cref="T:double" /> value that represents the data value</returns>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_ItemAt([In] [MarshalAs(UnmanagedType.I4)] int indexInDataset, [In] WBAxisType axis);

        /// <summary>Retrieves or sets the value for a given data point of any axis in a 2D or 3D dataset.</summary>
        /// <param name="indexInDataset">A <see cref="T:int" /> value that identifies the index of the dataset.</param>
        /// <param name="axis">A <see cref="T:Melmedex.Common.Interop.WBGraphUtility.WBAxisType" /> value that identifies the axis.</param>
        /// <param name="pVal">A <see cref="T:double" /> value that represents the data value</param>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_ItemAt([In] [MarshalAs(UnmanagedType.I4)] int indexInDataset, [In] WBAxisType axis, [In] [MarshalAs(UnmanagedType.R8)] double pVal);

        /// <summary>Color of a graph point marker border. </summary>
        /// <returns>Contains a variable of type color that describes the color of the point marker border.  </returns>
        [DispId(12)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr PointBorderColor { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Property for modifying a graphic element in a 2D graph. </summary>
        /// <returns>One of the constants contained in WBLineStyle that identifies a predefined line style.</returns>
        [DispId(13)]
        WBLineStyle Line2DStyle { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Size of a data point marker.</summary>
        /// <returns>Int value that represents in pixels the size of the point marker.</returns>
        [DispId(14)]
        int PointSize { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Subtype of a graph line. </summary>
        /// <returns>One of the constants that are contained in <see cref="T:Melmedex.Common.Interop.WBGraphUtility.Line2dSubType" />. </returns>
        [DispId(15)]
        Line2dSubType Line2DType { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Determines whether the dataset has polar coordinates (true) or not (false).</summary>
        /// <returns>Returns a Boolean value.</returns>
        [DispId(16)]
        bool PolarMode { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Measure of how transparent the graphic element is.</summary>
        /// <returns>A <see cref="T:double" /> that represents how transparent the graphic element is.</returns>
        [DispId(17)]
        double Transparency { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Style of a graphic element in a 3D graph.</summary>
        /// <returns>One of the constants in <see cref="T:Melmedex.Common.Interop.WBGraphUtility.WBDatasetStyle" />.</returns>
        [DispId(18)]
        WBDatasetStyle Style { [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Data point marker style.</summary>
        /// <returns>One of the constants in <see cref="T:Melmedex.Common.Interop.WBGraphUtility.WBDatasetPointStyle" /> that describe the style of a marker.</returns>
        [DispId(19)]
        WBDatasetPointStyle PointStyle { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>Scale factor for highlighting data points when the mouse hovers over them in a 3D graph.</summary>
        /// <returns>A <see cref="T:double" /> value that represents the scale factor.</returns>
        [DispId(20)]
        double ScatterHighlightScaleFactor { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>User-defined label.</summary>
        /// <returns>An object containing a user-defined label.</returns>
        [DispId(21)]
        object Tag { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>Sets the dataset attribute at the given index.</summary>
        /// <param name="idxInDataset">A 32-bit signed integer value that specifies the dataset attribute.</param>
        /// <param name="pAtt">A <see cref="T:Melmedex.Common.Interop.WBGraphUtility.IWBGDataAttribute" /> interface pointer.</param>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_AttributeAt([In] int idxInDataset, [In] [MarshalAs(UnmanagedType.Interface)] IWBGDataAttribute pAtt);

        /// <summary>Contains the dataset attribute at the given index.</summary>
        /// <param name="idxInDataset">A 32-bit signed integer value that specifies the dataset attribute.</param>
        /// <returns>A <see cref="T:Melmedex.Common.Interop.WBGraphUtility.IWBGDataAttribute" /> interface pointer.</returns>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBGDataAttribute get_AttributeAt([In] int idxInDataset);

        /// <summary>Creates a copy of the data point in the dataset at a given index.</summary>
        /// <param name="idxInDataset">A 32-bit signed integer representing the index of the data point to copy in the dataset.</param>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DuplicateAt([In] int idxInDataset);

        /// <summary>Removes an individual element from the dataset at a given index.</summary>
        /// <param name="idxInDataset">A 32-bit signed integer representing the index of the data point to remove in the dataset.</param>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAt([In] int idxInDataset);

        /// <summary>Removes the element in the dataset with the given coordinates.</summary>
        /// <param name="x">A <see cref="T:double" /> value specifying the X coordinate of the element to remove.</param>
        /// <param name="y">A <see cref="T:double" /> value specifying the Y coordinate of the element to remove.</param>
        /// <param name="z">A <see cref="T:double" /> value specifying the Z coordinate of the element to remove.</param>
        /// <param name="toler">A <see cref="T:double" /> value specifying how accurate the elements match the coordinates given. </param>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveByCoordinate([In] double x, [In] double y, [In] double z, [In] double toler);

        /// <summary>Removes the element in the dataset at the given index, and inserts an element with the specified coordinates in its place.</summary>
        /// <param name="indexInDataset">A 32-bit signed integer specifying the index of the element to change in the dataset.</param>
        /// <param name="x">A <see cref="T:double" /> value specifying the X coordinate of the element to insert. </param>
        /// <param name="y">A <see cref="T:double" /> value specifying the Y coordinate of the element to insert. </param>
        /// <param name="z">A <see cref="T:double" /> value specifying the Z coordinate of the element to insert. </param>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeAt([In] int indexInDataset, [In] double x, [In] double y, [In] double z);

        /// <summary>Append an element with the given coordinates at the given index in the dataset.</summary>
        /// <param name="indexInDataset">A 32-bit signed integer specifying the index of the two elements that the inserted data point will be between.</param>
        /// <param name="x">A <see cref="T:double" /> value specifying the X coordinate of the element to insert. </param>
        /// <param name="y">A <see cref="T:double" /> value specifying the Y coordinate of the element to insert. </param>
        /// <param name="z">A <see cref="T:double" /> value specifying the Z coordinate of the element to insert.</param>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InsertAt([In] int indexInDataset, [In] double x, [In] double y, [In] double z);

        /// <summary>Highlights data points in the dataset when they are mouse hovered over.</summary>
        /// <param name="vbFlag">A bool value when true indicating that data points should be highlighted, or false indicating they should not be highlighted.</param>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Highlight([In] bool vbFlag);

        /// <summary>Returns the count of distinct data points in the dataset, i.e., the number of data points with different parameter values. </summary>
        /// <returns>A <see cref="T:int" /> value that represents the count.</returns>
        [DispId(29)]
        int CountDistinct { [DispId(29), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] get; }
    }
}
