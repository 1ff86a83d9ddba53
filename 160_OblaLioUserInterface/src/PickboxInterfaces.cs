using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public delegate bool ShowPickboxDelegate(bool isSticky);

    public enum PickboxSelectionMode
    {
        /// <summary>
        /// Default value of the enum, so an unset mode reads as Uninitialized rather than a real
        /// mode.
        /// </summary>
        Uninitialized,
        Rectangle,
        Lasso,
        Polygon,
        Paint
    }

    public enum SmtToolPersonalityType
    {
        Normal,
        SheetMetal
    }

    /// <summary>
    /// Bit values so a radial menu can offer any combination of modes; rectangle full and partial
    /// are separate bits although PickboxSelectionMode has a single Rectangle.
    /// </summary>
    [Flags]
    public enum AllowedPickboxSelectionModeFlags
    {
        RectangleFull = 1,
        RectanglePartial = 2,
        Lasso = 4,
        Paint = 8
    }

    public enum PickboxSelectionMergeType
    {
        Replace,
        Add,
        Union = Add,
        Remove,
        Difference = Remove,
        Toggle
    }

    public interface IPickBox : ICustomRender
    {
        Point3D StartVertex { get; }

        Point3D EndVertex { get; }

        bool SupportsPreview { get; }

        bool PartialSelect { get; }

        void Update(Point3D point);

        void Update(IList<Point3D> points);

        /// <summary>
        /// The out parameter reports whether the pick was abandoned, which abortIfMouseMoved can
        /// request when the mouse moves.
        /// </summary>
        ICollection<SelectionPoint> Select(PickBoxFilter filter, bool applyPostFilter, bool abortIfMouseMoved, out bool aborted);

        void CancelInteraction();

        /// <summary>
        /// Null leaves the choice alone; true or false forces it either way.
        /// </summary>
        bool? OverrideIsSmart { get; set; }
    }

    public interface IPathPickBox : IPickBox, ICustomRender
    {
        PickBoxInfo GetPickBoxInfo(IPart part, PickBoxFilter filter);
    }

    public interface ICustomizePickboxRadialMenu
    {
        AllowedPickboxSelectionModeFlags SupportedSelectionModes { get; }
    }

    public interface IMassPropertiesTool : ISelectionPostFilter
    {
        ICollection<IEvaluation> RefilterSelection(ICollection<IEvaluation> selection);
    }

    public interface IPickBoxSelector
    {
        ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo);

        ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo);
    }

    /// <summary>
    /// Raised with the plugin and the newly chosen mode when the sticky selection method changes.
    /// </summary>
    public delegate void StickySelectionMethodChanged(PickboxPlugin plugin, PickboxSelectionMode method);

    public interface IHasSmtToolPersonality
    {
        SmtToolPersonality Personality { get; }

        void PersonalityChanged(SmtToolPersonalityType newPersonality);
    }
}
