using System.Collections.Generic;

namespace OblaLio.Drawing
{
    //==============================================================
    #region Interfaces

    /// <summary>
    /// IViewRelationship is the interface for all relationships on a view.
    /// </summary>
    [Xml.Serialization.XmlFallback(typeof(StubViewRelationship))]
    public interface IViewRelationship
    {
        /// <summary>
        /// Tells whether the given item is one that this relationship depends on.
        /// </summary>
        bool DeterminedBy<TEvaluation>(TEvaluation reference) where TEvaluation : class, IEvaluation;
        /// <summary>
        /// Lists the items of the requested type that this relationship depends on, looked up under
        /// the given parent.
        /// </summary>
        IEnumerable<TEvaluation> Determinants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation;
        /// <summary>
        /// Copies this relationship onto remapped items; the false return means no copy was made,
        /// so callers should not use copy then.
        /// </summary>
        bool TryCreateRemappedCopy(IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy);
        IEnumerable<TEvaluation> UpdateStateDeterminants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation;
        /// <summary>
        /// Checks whether the relationship still holds in the given context.
        /// </summary>
        bool IsValid(IEvalContext context);
    }

    #endregion // Interfaces

    //==============================================================
    #region Delegates

    public delegate void SetPropertyDelegate<TEvaluation>(TEvaluation obj) where TEvaluation : class, IEvaluation;

    #endregion // Delegates

    //==============================================================
    #region Structures

    public struct SnapDistance
    {
        internal double distance;
        internal double dDistDX;
        internal double dDistDY;
    }

    #endregion // Structures

    //==============================================================
    #region Enumerations

    public enum OrientationChange
    {
        /// <summary>
        /// Values follow declaration order; add new members at the end so existing integers stay
        /// the same.
        /// </summary>
        Relative,
        Absolute,
        Unknown,
    }

    /// <summary>
    /// The relative placement of a projection from its parent view.
    /// </summary>
    public enum ProjectionPlacement
    {
        /// <summary>
        /// The explicit values keep each member's integer fixed even if members are reordered.
        /// </summary>
        PlaceAbove = 0,
        PlaceBelow = 1,
        PlaceLeft = 2,
        PlaceRight = 3,
    }

    public enum RegionBoundaryType
    {
        Unbounded
    }

    /// <summary>
    /// The interior portion of a profile may have any of a variety of types.
    /// </summary>
    public enum RegionInteriorType
    {
        Sectional,
        Detailed,
        Normal
    }

    public enum SetFormatOption
    {
        AllSheets,
        CurrentSheet,
        AllSheetsIfSizesDiffer,
        /// <summary>
        /// API V19's spelling: the format is copied onto the one sheet it is set on.
        /// </summary>
        Copy = CurrentSheet
    }

    public enum StandardSheetOrientation
    {
        Landscape,
        Portrait
    }

    /// <summary>
    /// Values follow declaration order, so adding a member anywhere but the end shifts the integers
    /// of the members after it.
    /// </summary>
    public enum StandardSheetSize
    {
        ASize,
        BSize,
        CSize,
        DSize,
        ESize,
        A0Size,
        A1Size,
        A2Size,
        A3Size,
        A4Size
    }

    /// <summary>
    /// Controls how a drawing view is scaled
    /// </summary>
    [Xml.Serialization.XmlImmutableNotExtensibleEnumeration]
    public enum ViewScaleOptions
    {
        /// <summary>
        /// The view is independent.
        /// </summary>
        Independent = 0,
        /// <summary>
        /// Linked to the sheet.
        /// </summary>
        LinkedToSheet = 1,
        /// <summary>
        /// Linked to another view.
        /// </summary>
        LinkedToView = 2,
        /// <summary>
        /// The view's own scale, taken in part meters (DrawingView divides it by 1000 for small
        /// length units): the independent option.
        /// </summary>
        FromPartMeter = Independent,
        /// <summary>
        /// Not linked to the sheet: the independent option.
        /// </summary>
        IndependentToSheet = Independent,
        /// <summary>
        /// Linked, as the scale driver sets it: to the sheet.
        /// </summary>
        Linked = LinkedToSheet,
        /// <summary>
        /// API V19's spellings: the user's own scale (independent), a scale formed from the other views
        /// of the sheet (linked to the sheet), and another view's scale (linked to that view).
        /// </summary>
        AsSpecifiedByUser = Independent,
        FormedFromOtherViews = LinkedToSheet,
        AsOther = LinkedToView,
        // The view tools' spellings: the sheet's scale (the default, and the automatic scale) or a scale of its own.
        UseSheetScale = LinkedToSheet,
        Default = LinkedToSheet,
        AutoScale = LinkedToSheet,
        UseCustomScale = Independent,
        ScaleValue = Independent,
        Scaled = Independent
    }

    #endregion // Enumerations
}
