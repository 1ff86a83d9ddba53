/*
 * Declares the contracts for the visualization tools: a base tool interface with visibility, reset
 * and disposal, plus two capability interfaces, one for animation and one for a plane frame, which
 * the specific tool interfaces combine. ISrResult is the only tool interface here that is not
 * animatable. Visibility changes are announced through two events whose arguments carry the old
 * and the new value. Only contracts are declared, so the order in which the events fire and how
 * each setting takes effect belong to the implementations.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using ApolloAdapter;
using OblaLio.Geometry;

namespace OblaLio.SpecialResultsFoundation
{
    /// <summary>
    /// The setters are private, so both values are fixed by the constructor and a handler cannot
    /// alter them. Carrying both lets a handler tell a real change from a repeated assignment.
    /// </summary>
    public class ToolVisibilityChangeEventArgs : EventArgs
    {
        public bool OldValue { get; private set; }

        public bool NewValue { get; private set; }

        public ToolVisibilityChangeEventArgs (bool oldValue, bool newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }
    }
    
    /// <summary>
    /// Shared signature for BeforeSetToolVisible and AfterSetToolVisible, so one handler method can
    /// subscribe to either.
    /// </summary>
    public delegate void ToolVisibilityChangeEventHandler (object sender, ToolVisibilityChangeEventArgs args);

    /// <summary>
    /// Selects what ISrResult.ColorMode colours the display by.
    /// </summary>
    public enum DisplayColorMode
    {
        Default,
        Results,
        Parts,
        Density,
        Surfaces
    }

    /// <summary>
    /// Every tool interface in this file derives from this one, so any tool can be shown, hidden,
    /// reset and disposed through a single reference type.
    /// </summary>
    public interface IVisualizationTool : IDisposable
    {
        event ToolVisibilityChangeEventHandler BeforeSetToolVisible;

        event ToolVisibilityChangeEventHandler AfterSetToolVisible;

        #region Properties

        bool Visible { get; set; }
                
        #endregion

        #region Methods

        void ResetTool ();

        #endregion

        #region ReadOnlyProperties

        /// <summary>
        /// Lets a caller holding a shared reference check whether Dispose has already run before
        /// touching the tool again.
        /// </summary>
        bool IsDisposed { get; }

        #endregion
    }

    /// <summary>
    /// Kept apart from IVisualizationTool so that non-animated results such as ISrResult need not
    /// carry animation members.
    /// </summary>
    public interface IVisualizationAnimatable
    {
        bool IsAnimating { get; }

        void StartAnimation ();

        void StopAnimation ();
    }

    /// <summary>
    /// ILICTool, ISrResult and IStreamlineTool expose their plane through this property, while
    /// IParticleTool is placed through SetPosition instead.
    /// </summary>
    public interface IHasVisPlane
    {
        IFrame Frame { get; set; }
    }

    public interface ILICTool : IVisualizationTool, IVisualizationAnimatable, IHasVisPlane
    {

        #region Properties

        LICToolOrientationMode OrientationMode { get; set; }

        LICToolTracingMode TracingMode { get; set; }

        float Scale { get; set; }

        float ScaleX { get; set; }

        float ScaleY { get; set; }

        #endregion
    }

    public interface IParticleTool : IVisualizationTool, IVisualizationAnimatable
    {
        #region Properties

        bool IsEmitter { get; set; }

        float DeltaT { get; set; }

        float MinGate { get; set; }

        float MaxGate { get; set; }

        bool ColorOn { get; set; }

        float PlaneThickeness { get; set; }

        int Size { get; set; }

        float Transparency { get; set; }

        float EmitterRadius { get; set; }

        int EmissionRate { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Two overloads: one takes a full frame, the other only a point given as three
        /// coordinates.
        /// </summary>
        void SetPosition (IFrame frame);

        void SetPosition (double x, double y, double z);

        void ResetEmitter ();

        #endregion
    }


    public interface ISrResult : IVisualizationTool, IHasVisPlane
    {
        #region Properties

        int ResultType { get; set; }

        bool CutPlaneOn { get; set; }

        int DisplayMode { get; set; }

        DisplayColorMode ColorMode { get; set; }

        #endregion

        #region Methods

        void SetSlicePlaneDisplay ();

        #endregion

        #region Volume Result Properties
        /// <summary>
        /// Volume-rendering settings live on the same interface as the slice settings, so one
        /// ISrResult instance carries both groups.
        /// </summary>
        ScComponentType Component { get; set; }
        bool ShowMaxMin { get; set; }
        double CompositeBandwidth { get; set; }
        double CompositeCenter { get; set; }
        double Isovalue { get; set; }
        int ModalSet { get; set; }
        double PercentVoxel { get; set; }
        RayCasterMode RayCasterMode { get; set; }
        #endregion
    }

    public interface ISrVectorTool : IVisualizationTool, IVisualizationAnimatable
    {
        #region Properties

        VectorToolSizingMode SizingMode { get; set; }

        float Radius { get; set; }

        VectorToolCullingMode CullingMode { get; set; }

        float MaxCulling { get; set; }

        float MinCulling { get; set; }

        int SymbolCount { get; set; }

        int MaxSteps { get; set; }

        float AnimationSpeed { get; set; }

        #endregion
    }

    public interface IStreamlineTool : IVisualizationTool, IVisualizationAnimatable, IHasVisPlane
    {

        #region Properties

        float DeltaT { get; set; }

        float Length { get; set; }

        float Width { get; set; }

        float TailLength { get; set; }

        bool Reverse { get; set; }

        float ScaleX { get; set; }

        float ScaleY { get; set; }

        bool DrawArrows { get; set; }

        #endregion

        #region Methods
        bool Export (string fileName);

        #endregion

        #region Seeding Properties
        int MaxSteps { get; set; }
        int SeedCount { get; set; }
        StreamlineToolSeedingRegionShape SeedingRegionShape { get; set; }
        /// <summary>
        /// Write-only: callers can supply seed points but cannot read them back through this
        /// interface.
        /// </summary>
        IEnumerable<Vector3> SeedCoordinates { set; }
        float AnimationSpeed { get; set; }
        bool Continuous { get; set; }
        float Interval { get; set; }
        #endregion

        #region Culling
        StreamlineToolCullingMode CullingMode { get; set; }
        float MinCulling { get; set; }
        float MaxCulling { get; set; }
        #endregion

    }

    public interface ISurfaceAnimationTool : IVisualizationTool, IVisualizationAnimatable
    {
        #region Properties

        bool TrueScale { get; set; }

        bool AnimateForwardBack { get; set; }

        float Frequency { get; set; }

        float Scale { get; set; }

        bool ColorsOn { get; set; }

        bool AnimateColors { get; set; }

        #endregion
    }

    /// <summary>
    /// Values for IStreamlineTool.SeedingRegionShape.
    /// </summary>
    public enum StreamlineToolSeedingRegionShape
    {
        Rectangle,
        ScaledDisc,
        Disc,
        Custom
    }
}
