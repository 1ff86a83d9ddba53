/*
 * Wraps a COM object for one graph axis, covering scale limits, logarithmic and discrete modes,
 * label number formatting, and lists of text labels and user-defined grid lines. All of these are
 * reached through IWBGAxis by dispatch id. Both lists grow through repeated Add calls, expose
 * read-only Count properties and are emptied by their Clear methods.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGraphUtility
{
    /// <summary>
    /// As with the other imported classes, new activates the COM class named by the Guid, and
    /// ClassInterfaceType.None means calls are made through IWBGAxis.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("a3239125-3668-4c5f-88b3-3958dd19f30c")]
    public class _WBGAxisClass : IWBGAxis
    {
        [DispId(1)]
        public virtual extern int Divisions { [DispId(1)] get; [DispId(1)] [param: In] set; }

        [DispId(2)]
        public virtual extern string Label { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        public virtual extern bool ShowDataLabel { [DispId(3)] get; [DispId(3)] [param: In] set; }

        [DispId(4)]
        public virtual extern int LabelPointSize { [DispId(4)] get; [DispId(4)] [param: In] set; }

        [DispId(5)]
        public virtual extern int LabelFieldWidth { [DispId(5)] get; [DispId(5)] [param: In] set; }

        [DispId(6)]
        public virtual extern int LabelFieldPrecision { [DispId(6)] get; [DispId(6)] [param: In] set; }

        [DispId(7)]
        public virtual extern bool LabelUseExponential { [DispId(7)] get; [DispId(7)] [param: In] set; }

        [DispId(8)]
        public virtual extern bool ShowGridLines { [DispId(8)] get; [DispId(8)] [param: In] set; }

        [DispId(9)]
        public virtual extern bool AutomaticLimits { [DispId(9)] get; [DispId(9)] [param: In] set; }

        /// <summary>
        /// ImposedLimitsMin and ImposedLimitsMax are separate properties, so setting a range takes
        /// two calls, and this wrapper does not check their order.
        /// </summary>
        [DispId(10)]
        public virtual extern double ImposedLimitsMin { [DispId(10)] get; [DispId(10)] [param: In] set; }

        [DispId(11)]
        public virtual extern double ImposedLimitsMax { [DispId(11)] get; [DispId(11)] [param: In] set; }

        [DispId(12)]
        public virtual extern bool Logarithmic { [DispId(12)] get; [DispId(12)] [param: In] set; }

        [DispId(13)]
        public virtual extern bool LabelBold { [DispId(13)] get; [DispId(13)] [param: In] set; }

        /// <summary>
        /// The label text crosses as a BSTR together with a double position. TextLabelsCount and
        /// TextLabelsClear are the matching count and clear members.
        /// </summary>
        [DispId(14)]
        public virtual extern void AddTextLabel([In] [MarshalAs(UnmanagedType.BStr)] string str, [In] double position);

        [DispId(15)]
        public virtual extern int TextLabelsCount { [DispId(15)] get; }

        [DispId(16)]
        public virtual extern void TextLabelsClear();

        [DispId(17)]
        public virtual extern bool Discrete { [DispId(17)] get; [DispId(17)] [param: In] set; }

        /// <summary>
        /// Each user-defined grid line carries BSTR text, a position and a WBLineStyle.
        /// UserDefGridLinesVisible is a separate setting of type WBUDGVisibility.
        /// </summary>
        [DispId(18)]
        public virtual extern void AddUserDefGridLine([In] [MarshalAs(UnmanagedType.BStr)] string str, [In] double position, [In] WBLineStyle style);

        [DispId(19)]
        public virtual extern int UserDefGridLinesCount { [DispId(19)] get; }

        [DispId(20)]
        public virtual extern void UserDefGridLinesClear();

        [DispId(21)]
        public virtual extern WBUDGVisibility UserDefGridLinesVisible { [DispId(21)] get; [DispId(21)] [param: In] set; }

        [DispId(22)]
        public virtual extern double ScaleFactorLabels { [DispId(22)] get; [DispId(22)] [param: In] set; }

        [DispId(23)]
        public virtual extern int LabelFieldSignificantDigits { [DispId(23)] get; [DispId(23)] [param: In] set; }

        /// <summary>
        /// Unlike AddUserDefGridLine, this takes start, end and step positions instead of a single
        /// position, and it takes no text.
        /// </summary>
        [DispId(24)]
        public virtual extern void AddNumberedGridLineRange([In] double startPos, [In] double endPos, [In] double deltaPos, [In] WBLineStyle style);

        [DispId(25)]
        public virtual extern bool LogarithmicRefinement { [DispId(25)] get; [DispId(25)] [param: In] set; }
    }
}
