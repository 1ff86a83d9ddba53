/*
 * Declares a managed wrapper for a COM class that holds one graph dataset. Every member is extern
 * and tagged with a dispatch id, so the runtime forwards each call through IWBDataset to the
 * native object instead of running managed code. Callers create it with new, then read and write
 * point values, per-point attributes and drawing settings through these forwarded members.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGraphUtility
{
    /// <summary>
    /// ComImport turns the Guid into the class identifier used when this type is constructed.
    /// ClassInterfaceType.None generates no class interface, so calls go through the implemented
    /// interface.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("fdba1b8d-aa71-4e5f-8464-941210651863")]
    public class _WBDatasetClass : IWBDataset
    {
        [DispId(1)]
        public virtual extern void Add([In] double x, [In] double y, [In] double newVal);

        [DispId(2)]
        public virtual extern int Count { [DispId(2)] get; }

        /// <summary>
        /// LineColor, PointColor and PointBorderColor are exposed as raw IntPtr values and hidden
        /// from IntelliSense by EditorBrowsable Never.
        /// </summary>
        [DispId(3)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr LineColor { [DispId(3)] get; [DispId(3)] [param: In] set; }

        [DispId(4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr PointColor { [DispId(4)] get; [DispId(4)] [param: In] set; }

        /// <summary>
        /// The string is marshaled to and from a COM BSTR on each get and set.
        /// </summary>
        [DispId(5)]
        public virtual extern string Label { [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        public virtual extern bool Visible { [DispId(6)] get; [DispId(6)] [param: In] set; }

        [DispId(7)]
        public virtual extern void Clear();

        [DispId(8)]
        public virtual extern double get_Min([In] WBAxisType axis);

        [DispId(9)]
        public virtual extern double get_Max([In] WBAxisType axis);

        [DispId(10)]
        public virtual extern int LineWidth { [DispId(10)] get; [DispId(10)] [param: In] set; }

        /// <summary>
        /// get_ItemAt and set_ItemAt share dispatch id 11 and form the read and write halves of one
        /// indexed property keyed by position and axis. C# cannot declare a named property with
        /// arguments, so the two halves appear as separate methods.
        /// </summary>
        [DispId(11)]
        public virtual extern double get_ItemAt([In] int indexInDataset, [In] WBAxisType axis);

        [DispId(11)]
        public virtual extern void set_ItemAt([In] int indexInDataset, [In] WBAxisType axis, [In] double pVal);

        [DispId(12)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr PointBorderColor { [DispId(12)] get; [DispId(12)] [param: In] set; }

        [DispId(13)]
        public virtual extern WBLineStyle Line2DStyle { [DispId(13)] get; [DispId(13)] [param: In] set; }

        [DispId(14)]
        public virtual extern int PointSize { [DispId(14)] get; [DispId(14)] [param: In] set; }

        [DispId(15)]
        public virtual extern Line2dSubType Line2DType { [DispId(15)] get; [DispId(15)] [param: In] set; }

        [DispId(16)]
        public virtual extern bool PolarMode { [DispId(16)] get; [DispId(16)] [param: In] set; }

        [DispId(17)]
        public virtual extern double Transparency { [DispId(17)] get; [DispId(17)] [param: In] set; }

        [DispId(18)]
        public virtual extern WBDatasetStyle Style { [DispId(18)] get; [DispId(18)] [param: In] set; }

        [DispId(19)]
        public virtual extern WBDatasetPointStyle PointStyle { [DispId(19)] get; [DispId(19)] [param: In] set; }

        [DispId(20)]
        public virtual extern double ScatterHighlightScaleFactor { [DispId(20)] get; [DispId(20)] [param: In] set; }

        /// <summary>
        /// UnmanagedType.Struct on object marshals Tag as a VARIANT, so it accepts any value a
        /// VARIANT can carry and returns it as a boxed object.
        /// </summary>
        [DispId(21)]
        public virtual extern object Tag { [DispId(21)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(21)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// set_AttributeAt and get_AttributeAt likewise share dispatch id 22 as one indexed
        /// property, and the attribute crosses as a COM interface pointer.
        /// </summary>
        [DispId(22)]
        public virtual extern void set_AttributeAt([In] int idxInDataset, [In] [MarshalAs(UnmanagedType.Interface)] IWBGDataAttribute pAtt);

        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBGDataAttribute get_AttributeAt([In] int idxInDataset);

        [DispId(23)]
        public virtual extern void DuplicateAt([In] int idxInDataset);

        [DispId(24)]
        public virtual extern void RemoveAt([In] int idxInDataset);

        [DispId(25)]
        public virtual extern void RemoveByCoordinate([In] double x, [In] double y, [In] double z, [In] double toler);

        [DispId(26)]
        public virtual extern void ChangeAt([In] int indexInDataset, [In] double x, [In] double y, [In] double z);

        [DispId(27)]
        public virtual extern void InsertAt([In] int indexInDataset, [In] double x, [In] double y, [In] double z);

        [DispId(28)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Highlight([In] bool vbFlag);

        [DispId(29)]
        public virtual extern int CountDistinct { [DispId(29)] get; }
    }
}
