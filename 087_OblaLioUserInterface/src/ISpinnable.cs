using System;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface ISpinnable
    {
        /// <summary>
        /// Box of the scene after applying trans, used when fitting the view.
        /// </summary>
        Box GetSceneBox(Matrix trans);

        IEvaluation GetSelectionInViewSpace(IEvaluation eval);

        Matrix Projection { get; set;}
        /// <summary>
        /// redrawNow chooses between repainting at once and leaving the repaint for later.
        /// </summary>
        void UpdateProjection(Matrix projection, bool redrawNow);

        /// <summary>
        /// Accommodates a specific transformation, but does not allow additional transformations.
        /// I.e. given a camera view head on, the method would match it to the front.
        /// If the camera was rotated, the method would match it to the closest of the default views
        /// with the same orientation, e.g. would not yield and isometric view when autoscaled.
        /// This method should not really be used directly - rather use the one with no parameters.
        /// </summary>
        Matrix GetAutoScaleMatrix(Matrix trans, bool addMargin);

        /// <summary>
        /// Animates toward newMatrix; when autoscale is true the end view is fitted to the scene.
        /// </summary>
        void AnimateProjectionCommand(Matrix newMatrix, bool autoscale);

        void OnStopAnimateProjection();

        bool IsReorientable { get; }
    }

    /// <summary>
    /// Passes are bit flags, so several can be combined and tested with HasFlag; each value must
    /// stay a distinct power of two.
    /// </summary>
    [Flags]
    public enum RenderPasses
    {
        /// <summary>
        /// None is zero so an empty pass set can be tested by equality.
        /// </summary>
        None = 0,
        // these first two are special
        Background = 1,       // method SynchronizeBackgroundPaper()
        Foreground = 2,       // draw anything eg reference images
        // these get cached per body - more separable in the rendering pipeline
        Bodies = 4,           // method RenderPartItemBodies()
        // these get cached per part - typically fewest primitives
        Sketches = 8,         // method RenderSketches()
        /// <summary>
        /// The cross section plane body is also drawn in the Datums pass, so changing one may
        /// affect the other.
        /// </summary>
        WindowCrossSection = 16,  // method RenderSectionalViewPlaneBody()
        Datums = 32,          // SetBasicPass calls Sketches(RenderPasses.Datums), Miscs(RenderPasses.Datums) and RenderSectionalViewPlaneBody
        Miscs = 64,           // method RenderPartMiscs()   // everything else
        // these get cached in the scene - global and apply to the whole scene or some subset of parts
        ViewCrossSections = 128, // method SynchronizeViewCrossSections()
        /// <summary>
        /// Scene level passes are cached once for the whole scene rather than per body or per part.
        /// </summary>
        RefImages = 256,      // method RenderReferenceImages()
        SharedTopo = 512,     // method RenderSharedTopo()
        CustomFormat = 1024,  // draw PlyFormatBody subset, e.g. points only for triangle meshes
        // this one is special
        ExplicitCrossSection = 2048, // cross section body of a Datum (DESIGN-7632 regression)
        Cosmetic = 4096, // all cosmetic heal objects
        CoordSys = 8192, // coordinate system objects
        // the spellings drawing and design scenes use for the passes above
        CrossSections = ViewCrossSections,
        Miscellaneous = Miscs,
        CoordinateSystems = CoordSys,
        // drawing sheet passes
        SheetImages = 16384,  // images placed on the sheet
        Annotations = 32768,  // notes, dimensions and symbols
        SectionHatching = 65536, // hatching of drawing view sections
        ViewImages = 131072,  // images placed in a drawing view
        Hints = 262144,       // drawing hints
        Sheet = 524288,       // the sheet itself (paper and format)
        // cache keys of the visible section items of drawing views
        BackgroundSections = 1048576,
        RenderSections = 2097152,
        // the design scene's pass of physics markers and sketch constraint tips, drawn over the scene
        Rulers = Foreground,
    }

    /// <summary>
    /// Flags, so a snapshot taken for printing can carry both Snapshot and Print.
    /// </summary>
    [Flags]
    public enum PaintNature
    {
        Default = 0,
        Thumbnail = 1,
        Snapshot = 2,
        Print = 4,
        /// <summary>Painting on screen: no flag set (GraphicsScene.IsPrintingOrThumbnail).</summary>
        Interactive = Default,
    }

    /// <summary>
    /// Map from Image property Name to Type (for converting from string)
    /// When a loss of precision occurs, Image property gets Show = false.
    /// </summary>
    public enum PrintAttributeByName
    {
        Scale,
        ScaleToFit,
        PaperOrientation,
        NumberOfCopies,
        PaperMargins,
        PaperSize,
        PrintContent,
        PrintScale,
        MarginAll,
        MarginTop,
        MarginLeft,
        MarginRight,
        MarginBottom,
        PaperWidth,
        PaperHeight,
        ShadedQuality,
        ShadedQualityOverlayEdges,
        ShadedResolution,
        DrawingSheetRange,
        PrintAsImage,
        PrintToPdf
    }

    public enum PrintOrientation
    {
        /// <summary>
        /// Unknown is minus one so that Portrait and Landscape keep the values zero and one.
        /// </summary>
        Unknown = -1,
        Portrait,
        Landscape,
    }

    public enum PrintAction
    {
        Print,
        Preview,
        Settings,
        // The print commands' names: the print preview, the page setup.
        PrintPreview = Preview,
        PageSetup = Settings,
        /// <summary>
        /// DebugPrint is a separate action from the user-facing print actions.
        /// </summary>
        DebugPrint
    }
}
