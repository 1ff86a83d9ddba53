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
        Paint,
        /// <summary>
        /// The spellings other tools use: Never a sticky method that is not set; DisjointRectangle
        /// and DisjointPolygon the click-by-click rectangle and polygon pick boxes; FacetPaint and
        /// Face the paint pick box (a fix tool paints faces or problem areas with it).
        /// </summary>
        Never = Uninitialized,
        DisjointRectangle = Rectangle,
        DisjointPolygon = Polygon,
        FacetPaint = Paint,
        Face = Paint
    }

    public enum SmtToolPersonalityType
    {
        Normal,
        SheetMetal,
        /// <summary>
        /// 144 SmtToolHelper's spelling of the ordinary (not sheet-metal) personality.
        /// </summary>
        Default = Normal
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
        Paint = 8,
        /// <summary>
        /// What a tool's radial menu offers besides the box modes, each its own bit: the kinds it
        /// picks (bodies, faces, edges, vertices) and the move, rotate and scale modes. A box drawn
        /// left to right selects what lies fully inside (RectangleFull), right to left what it
        /// touches (RectanglePartial); corner to corner allows both.
        /// </summary>
        Bodies = 16,
        Faces = 32,
        Edges = 64,
        Vertex = 128,
        Move = 256,
        Rotate = 512,
        Scale = 1024,
        Body = Bodies,
        Face = Faces,
        Edge = Edges,
        LeftToRight = RectangleFull,
        RightToLeft = RectanglePartial,
        CornerToCorner = RectangleFull | RectanglePartial
    }

    public enum PickboxSelectionMergeType
    {
        Replace,
        Add,
        Union = Add,
        Remove,
        Difference = Remove,
        Toggle,
        // The fix handlers' Ctrl-click: the area is added to the selection.
        DelayUpdate = Add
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
