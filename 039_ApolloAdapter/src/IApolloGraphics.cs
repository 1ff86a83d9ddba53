using System;
using System.Collections.Generic;
using ApolloEngineManaged;
using ApolloSolutionDefinitionManaged;

namespace ApolloAdapter
{
    /// <summary>
    /// Graphics side of the adapter; it extends the input manager, so one object serves both model
    /// input and viewport rendering.
    /// </summary>
    public interface IApolloGraphics : IApolloInputManager
    {
        #region Properties

        /// <summary>
        /// Gets or sets Graphics Display Color mode
        /// </summary>
        DisplayColorMode ColorMode { get; set; }

        /// <summary>
        /// Gets or sets Display component
        /// </summary>
        ComponentType DisplayComponent { get; set; }

        /// <summary>
        /// Gets or sets Display mode
        /// </summary>
        DisplayMode DisplayMode { get; set; }

        /// <summary>
        /// Gets or sets Contour Isovalues
        /// </summary>
        float IsoValue { get; set; }

        /// <summary>
        /// Gets or sets UI result metadata
        /// </summary>
        IApolloResultMetadata UiResult { get; set; }

        /// <summary>
        /// Gets or sets RayCaster mode
        /// </summary>
        RayCasterMode RayCasterMode { get; set; }

        /// <summary>
        /// Gets or sets voxel percentage in grid
        /// </summary>
        float PercentVoxel { get; set; }

        /// <summary>
        /// Gets or sets aditional faceting
        /// </summary>
        bool UseOriginalFacetsForRendering { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to smooth the isosurface using nodal normal interpolation
        /// </summary>
        bool UseLevelSetNormalsForRendering { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Handlers registered here are raised when the adapter wants the host to repaint; remove
        /// them before disposal to avoid stale callbacks.
        /// </summary>
        void AddRequestDrawHandler(EventHandler<EventArgs> eventHandler);

        void RemoveRequestDrawHandler(EventHandler<EventArgs> eventHandler);

        void ClearSelection();

        void CreateCutPlane(bool bOn, bool showUI);

        void CreateSphereCut(bool bOn);

        void DisableCameraMatrices(bool bEnabled);

        void Draw();

        /// <summary>
        /// The buffer and depth ids are target handles supplied by the host; the flag tells the
        /// draw whether those targets are multisampled.
        /// </summary>
        void DrawComposite(uint bufferId, uint depthId, bool isMultiSampled);

        void DrawUI(uint bufferId, uint depthId, bool isMultiSampled);
        
        ApolloResultsExtrema GetResultsExtrema();

        /// <summary>
        /// Returns NoError on success; any other RHError value names the initialization stage that
        /// failed.
        /// </summary>
        RHError Initialize(InitializationOptionsWrapper initializationOptions);
        
        bool IsPlaneOn();
        
        /// <summary>
        /// Returns whether optimization engine needs redraw.  Clears the dirty-flag as a side-effect.
        /// </summary>
        /// <returns> True if driver needs to call redraw, false otherwise.</returns>
        bool NeedsRedraw();
        
        void OnKeyDown();
        
        void OnKeyUp();
        
        bool OnMouseDown(int x, int y, int button, int modifiers);
        
        bool OnMouseMove(int x, int y, int button, int modifiers);
        
        bool OnMouseUp(int x, int y, int button, int modifiers);
        
        void OnResize(int posx, int posy, int width, int height);
        
        void OrbitUp(float degree);
        
        void Resize(int width, int height);

        /// <summary>
        /// The array carries a full camera matrix, so it is expected to hold the matrix elements
        /// rather than a partial set.
        /// </summary>
        void SetCameraModelView(float[] mat);

        void SetCameraPosition(float x, float y, float z);

        void SetCameraProjection(float[] mat);

        void SetCurrentSet(int set);

        /// <summary>
        /// Unlike SetDrawFlagsNoRepaint, this variant is expected to trigger a repaint after
        /// applying the flags.
        /// </summary>
        void SetDrawFlags(DrawFlags flags);
        
        void SetDrawFlagsNoRepaint(DrawFlags flags);
        
        void SetPerspective(bool enabled);

        /// <summary>
        /// Takes the plane centre followed by three axis vectors, each given as three float
        /// components.
        /// </summary>
        void SetPlane(float cx, float cy, float cz, float xnx, float xny, float xnz, float ynx, float yny, float ynz,
            float znx, float zny, float znz);

        void SetSelection(IEnumerable<LocationBase> picks);

        void ShowMinMax(bool bShow);
        
        void UseExternalZBuffer(bool bVal);

        #region Define Composite Pipeline

        /// <summary>
        /// Prepare the scene object for frame rendering.  Must return true if rendering will proceed.
        /// False should be returned if no bodies neededupdating.
        /// Counter to EndScene()
        /// </summary>
        /// <returns>True if rendering will continue.</returns>
        bool BeginScene();

        /// <summary>
        /// Returns true iff there exist opaque bodies to be drawn in the scene.
        /// </summary>
        bool HasOpaqueBodies { get;}

        /// <summary>
        /// Returns true iff there exist transparent bodies to be drawn in the scene.
        /// </summary>
        bool HasTransparentBodies {get;}

        /// <summary>
        /// Draws the opaque scene bodies to the supplied render targets 1 and 2 (geometry and depth textures respectively).
        /// </summary>
        void DrawOpaqueBodiesToGeometry(uint geomTarget, uint depthTarget, int sampleCount);

        /// <summary>
        /// Draws the opaque scene bodies to the supplied render targets 1 and 2 (color and depth textures respectively) while
        /// applying AO.
        /// </summary>
        void DrawOpaqueBodiesToColor(uint colorTarget, uint depthTarget, uint aoMap, int sampleCount);

        /// <summary>
        /// Draws the opaque scene bodies to the supplied render targets 1 and 2 (color and depth textures respectively).
        /// </summary>
        void DrawOpaqueBodiesToColor(uint colorTarget, uint depthTarget, int sampleCount);

        /// <summary>
        /// Draws the transparent scene bodies to the supplied render targets (color and depthtextures respectively).
        /// </summary>
        void DrawTransparentBodiesToColor(uint colorTarget, uint depth, int sampleCount);

        /// <summary>
        /// Clean up after frame rendering is complete.  Counter to BeginScene().
        /// </summary>
        void EndScene();

        #endregion

        #endregion
    }
}
