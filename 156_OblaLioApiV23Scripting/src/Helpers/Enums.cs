namespace OblaLio.Api.V23.Scripting.Helpers
{
    using System;
    using System.Linq;
    using OblaLio.Scripting;

    /// <summary>
    /// A Arrange Structure Tree Type.
    /// </summary>
    public enum ArrangeStructureTreeType
    {
        ///<summary>
        /// The option in ascending order
        /// </summary>
        SortAscending,
        ///<summary>
        /// The option in descending order
        /// </summary>
        SortDescending,
    }
    /// <summary>
    /// Describes the intersection.
    /// </summary>
    public enum CurveCurveIntersectionType
    {
        /// <summary>
        /// No intersection found.
        /// </summary>
        NoIntersection,
        /// <summary>
        /// An intersection is found.
        /// </summary>
        Intersection,
        /// <summary>
        /// The intersection is an overlap.
        /// </summary>
        Overlap,
        /// <summary>
        /// No intersection found (another name of NoIntersection).
        /// </summary>
        None = NoIntersection,
    }
    /// <summary>
    /// Describes the intersection.
    /// </summary>
    public enum CurveSurfaceIntersectionType
    {
        /// <summary>
        /// No intersection found.
        /// </summary>
        NoIntersection,
        /// <summary>
        /// An intersection is found.
        /// </summary>
        Intersection,
        /// <summary>
        /// The intersection is an overlap.
        /// </summary>
        Overlap,
        /// <summary>
        /// No intersection found (another name of NoIntersection).
        /// </summary>
        None = NoIntersection,
    }
    /// <summary>
    /// Options for the OblaLio MessageBox button.
    /// </summary>
    /// <remarks>
    /// The OblaLio MessageBox is let's developers display a modal dialog that would match all the dialogs in OblaLio.
    /// </remarks>
    public enum DialogResult
    {
        /// <summary>Indicates the Abort button is pressed.</summary>
        Abort = 0,
        /// <summary>Indicates the OK button is pressed.</summary>
        OK = 1,
        /// <summary>Indicates the Cancel button is pressed.</summary>
        Cancel = 2,
        /// <summary>Indicates the Yes button is pressed.</summary>
        Yes = 3,
        /// <summary>Indicates the No button is pressed.</summary>
        No = 4,
        /// <summary>Indicates the Ignore button is pressed.</summary>
        Ignore = 5,
        /// <summary>Indicates nothing is returned from the dialog box. This means the modal dialog is continuing running.</summary>
        None = 6,
        /// <summary>Indicates the Retry button is pressed.</summary>
        Retry = 7
    }
    /// <summary>
    /// The fill style.
    /// </summary>
    public enum FillStyle
    {
        /// <summary>
        /// Empty.
        /// </summary>
        Empty = 0,
        /// <summary>
        /// Opaque.
        /// </summary>
        Opaque = 1,
        /// <summary>
        /// Opaque metal.
        /// </summary>
        OpaqueMetal = 2,
        /// <summary>
        /// Transparent.
        /// </summary>
        Transparent = 3,
        /// <summary>
        /// Default.
        /// </summary>
        Default = 4
    }

    /// <summary>
    /// The buttons on a message box.
    /// </summary>
    public enum MessageBoxButtons
    {
        /// <summary>
        /// An ok button only.
        /// </summary>
        OK = 0,
        /// <summary>
        /// An ok and cancel button.
        /// </summary>
        OKCancel = 1,
        /// <summary>
        /// An abort, retry, and ignore buttons.
        /// </summary>
        AbortRetryIgnore = 2,
        /// <summary>
        /// A yes and no button.
        /// </summary>
        YesNo = 3,
        /// <summary>
        /// Yes, no, and cancel buttons.
        /// </summary>
        YesNoCancel = 4,
    }
    /// <summary>
    /// The icon to use on a message box.
    /// </summary>
    public enum MessageBoxIcon
    {
        /// <summary>
        /// No icon.
        /// </summary>
        None = 0,
        /// <summary>
        /// A hand.
        /// </summary>
        Hand = 1,
        /// <summary>
        /// A question mark.
        /// </summary>
        Question = 2,
        /// <summary>
        /// An exclamation mark.
        /// </summary>
        Exclamation = 3,
        /// <summary>
        /// An asterisk.
        /// </summary>
        Asterisk = 4,
    }

    /// <summary>
    /// Classification for points.
    /// </summary>
    public enum PointSetClassificationType
    {
        /// <summary>
        /// On the body.
        /// </summary>
        On = 0,
        /// <summary>
        /// Off the body.
        /// </summary>
        Off = 1,
        /// <summary>
        /// In the body.
        /// </summary>
        /// <remarks>This includes the skin.</remarks>
        Inside = 2,
        /// <summary>
        /// Outside the body.
        /// </summary>
        Outside = 4
    }
    /// <summary>
    /// Filters to be applied to items returned from ISelectBase.
    /// </summary>
    [Flags]
    public enum SelectionFilter
    {
        /// <summary>Ignore filtering options.</summary>
        None = 0,
        /// <summary>Filter for Part.</summary>
        Part = 1 << 0,
        /// <summary>Filter for Body.</summary>
        Body = 1 << 1,
        /// <summary>Filter for Face.</summary>
        Face = 1 << 2,
        /// <summary>Filter for Edge.</summary>
        Edge = 1 << 3,
        /// <summary>Filter for Point.</summary>
        Point = 1 << 4,
        /// <summary>Filter for Curve.</summary>
        Curve = 1 << 5,
        /// <summary>Filter for Datum.</summary>
        Datum = 1 << 6,
        /// <summary>Filter for Datum Point.</summary>
        DatumPoint = 1 << 7,
        /// <summary>Filter for Datum Axis.</summary>
        DatumAxis = 1 << 8,
        /// <summary>Filter for Mesh.</summary>
        Mesh = 1 << 10,
        /// <summary>Filter for Mesh Point.</summary>
        MeshPoint = 1 << 11,
        /// <summary>Filter for Coordinate System.</summary>
        CoordinateSystem = 1 << 12,
        /// <summary>Filter for Standard Hole.</summary>
        StandardHole = 1 << 14,
        /// <summary>Return all hit items.</summary>
        All = (1 << 15) - 1,
    }
    /// <summary>
    /// The state of the sketch profile.
    /// </summary>
    public enum SketchState
    {
        /// <summary>
        /// No state.
        /// </summary>
        None = 0,
        /// <summary>
        /// The profile is fully constrained.
        /// </summary>
        FullyConstrained = 1,
        /// <summary>
        /// The profile is over constrained.
        /// </summary>
        OverConstrained = 2,
        /// <summary>
        /// The profile is under constrained.
        /// </summary>
        UnderConstrained = 3,
    }

    /// <summary>
    /// A type of value.
    /// </summary>
    public enum ValueType
    {
        /// <summary>
        /// An angle.
        /// </summary>
        Angle = 0,
        /// <summary>
        /// An area.
        /// </summary>
        Area = 1,
        /// <summary>
        /// A double.
        /// </summary>
        Double = 2,
        /// <summary>
        /// A length.
        /// </summary>
        Length = 3,
        /// <summary>
        /// A positive length.
        /// </summary>
        PositiveLength = 4,
        /// <summary>
        /// A positive integer.
        /// </summary>
        PositiveInteger = 5,
        /// <summary>
        /// A positive double.
        /// </summary>
        PositiveDouble = 6,
        /// <summary>
        /// A double greater than or equal to 0.
        /// </summary>
        NonNegativeDouble = 7,
        /// <summary>
        /// A percentage.
        /// </summary>
        Percentage = 8,
        /// <summary>
        /// A string.
        /// </summary>
        String = 9,
        /// <summary>
        /// A volume.
        /// </summary>
        Volume = 10,
    }
}
