/*
 * Adapts the engine's managed graphics object to IApolloGraphics as a single shared adapter.
 * Instance builds the adapter around a new engine graphics object on first access, and Reset
 * disposes it and builds a replacement. The private constructor hands the engine object to the
 * ApolloInputManager base, and ApolloEngineGraphicsInstance casts it back for each call. Most
 * members pass their arguments or property values to that engine object unchanged. Result extrema
 * and UI result metadata are rewrapped into adapter types on the way out, and redraw requests
 * reach listeners through a weak event subscription on the engine object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Numerics;
using ApolloEngineManaged;
using ApolloSolutionDefinitionManaged;
using Graphics = ApolloEngineManaged.ApolloGraphics;

namespace ApolloAdapter
{
    public class ApolloGraphics : ApolloInputManager, IApolloGraphics
    {
        /// <summary>
        /// Creates the adapter on the first read, and later reads return the same object until
        /// Reset replaces it.
        /// </summary>
        public static IApolloGraphics Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ApolloGraphics(new Graphics());
                }

                return instance as IApolloGraphics;
            }
        }

        /// <summary>
        /// Disposes the current adapter, if there is one, before building a new adapter around a
        /// new engine graphics object. Callers still holding the old reference keep a disposed
        /// object, so they should read Instance again after this.
        /// </summary>
        public static void Reset()
        {
            instance?.Dispose();
            instance = new ApolloGraphics(new Graphics());
        }

        /// <summary>
        /// Unwraps the engine graphics object for code that needs the engine type directly. The
        /// as-cast gives null when the argument is null or is an IApolloGraphics implemented by
        /// some other class, and null is then returned.
        /// </summary>
        public static Graphics GetApolloEngineGraphics(IApolloGraphics iApolloGraphics)
        {
            var realApolloGraphics = iApolloGraphics as ApolloGraphics;
            return (realApolloGraphics == null) ? null : realApolloGraphics.ApolloEngineGraphicsInstance;
        }

        /// <summary>
        /// WeakEventManager holds the handler only weakly, so a subscriber can be collected without
        /// unsubscribing. The handler runs when the engine raises RequestDraw. The subscription is
        /// tied to the current engine object, so handlers added before Reset stay on the old object
        /// and do not move to the new one.
        /// </summary>
        public void AddRequestDrawHandler(EventHandler<EventArgs> eventHandler)
        {
            System.Windows.WeakEventManager<Graphics, EventArgs>.AddHandler(ApolloEngineGraphicsInstance, "RequestDraw", eventHandler);
        }

        /// <summary>
        /// Needs the same delegate that was added, and removes it only from the current engine
        /// object.
        /// </summary>
        public void RemoveRequestDrawHandler(EventHandler<EventArgs> eventHandler)
        {
            System.Windows.WeakEventManager<Graphics, EventArgs>.RemoveHandler(ApolloEngineGraphicsInstance, "RequestDraw", eventHandler);
        }

        /// <summary>
        /// Every forwarding member goes through this cast. The cast yields null if inputManager
        /// does not hold an engine graphics object.
        /// </summary>
        internal Graphics ApolloEngineGraphicsInstance
        {
            get { return inputManager as Graphics; }
        }

        /// <summary>
        /// Private, so adapters are made only by Instance and Reset. The engine object goes to the
        /// base constructor, and ApolloEngineGraphicsInstance reads it back.
        /// </summary>
        private ApolloGraphics(Graphics apolloEngineGraphics) : base(apolloEngineGraphics) { }

        public RHError Initialize(InitializationOptionsWrapper initializationOptions)
        {
            return ApolloEngineGraphicsInstance.Initialize(initializationOptions);
        }

        public void Draw()
        {
            ApolloEngineGraphicsInstance.Draw();
        }

        public void DrawComposite(uint bufferId, uint depthId, bool isMultiSampled)
        {
            ApolloEngineGraphicsInstance.DrawComposite(bufferId, depthId, isMultiSampled);
        }

        public void DrawUI(uint bufferId, uint depthId, bool isMultiSampled)
        {
            ApolloEngineGraphicsInstance.DrawUI(bufferId, depthId, isMultiSampled);
        }

        public void ClearSelection()
        {
            ApolloEngineGraphicsInstance.ClearSelection();
        }

        public void CreateCutPlane(bool bOn, bool showUI)
        {
            ApolloEngineGraphicsInstance.CreateCutPlane(bOn, showUI);
        }

        public void CreateSphereCut(bool bOn)
        {
            ApolloEngineGraphicsInstance.CreateSphereCut(bOn);
        }

        public void DisableCameraMatrices(bool bEnabled)
        {
            ApolloEngineGraphicsInstance.DisableCameraMatrices(bEnabled);
        }

        /// <summary>
        /// Builds a new ApolloResultsExtrema value from the engine's current extrema on each call.
        /// </summary>
        public ApolloResultsExtrema GetResultsExtrema()
        {
            return ApolloResultsExtrema.Create(ApolloEngineGraphicsInstance.ResultsExtrema);
        }

        public bool IsPlaneOn()
        {
            return ApolloEngineGraphicsInstance.IsPlaneOn();
        }

        public float IsoValue
        { 
            get
            {
                return ApolloEngineGraphicsInstance.IsoValue;
            }
            set
            {
                ApolloEngineGraphicsInstance.IsoValue = value;
            }
        }

        public bool NeedsRedraw()
        {
            return ApolloEngineGraphicsInstance.NeedsRedraw();
        }

        public void OnKeyDown()
        {
            ApolloEngineGraphicsInstance.OnKeyDown();
        }

        public void OnKeyUp()
        {
            ApolloEngineGraphicsInstance.OnKeyUp();
        }

        /// <summary>
        /// Returns the engine's bool unchanged. Coordinates, button and modifiers are passed
        /// without translation, so callers must supply them in the engine's own conventions.
        /// </summary>
        public bool OnMouseDown(int x, int y, int button, int modifiers)
        {
            return ApolloEngineGraphicsInstance.OnMouseDown(x, y, button, modifiers);
        }

        public bool OnMouseMove(int x, int y, int button, int modifiers)
        {
            return ApolloEngineGraphicsInstance.OnMouseMove(x, y, button, modifiers);
        }

        public bool OnMouseUp(int x, int y, int button, int modifiers)
        {
            return ApolloEngineGraphicsInstance.OnMouseUp(x, y, button, modifiers);
        }

        /// <summary>
        /// Sends position and size to the engine. Resize below is a separate engine call that takes
        /// only width and height.
        /// </summary>
        public void OnResize(int posx, int posy, int width, int height)
        {
            ApolloEngineGraphicsInstance.OnResize(posx, posy, width, height);
        }

        public float PercentVoxel
        {
            get
            {
                return ApolloEngineGraphicsInstance.PercentVoxel;
            }
            set
            {
                ApolloEngineGraphicsInstance.PercentVoxel = value;
            }
        }

        public RayCasterMode RayCasterMode
        {
            get
            {
                return ApolloEngineGraphicsInstance.RayCasterMode;
            }
            set
            {
                ApolloEngineGraphicsInstance.RayCasterMode = value;
            }
        }

        public void OrbitUp(float degree)
        {
            ApolloEngineGraphicsInstance.OrbitUp(degree);
        }

        public void Resize(int width, int height)
        {
            ApolloEngineGraphicsInstance.Resize(width, height);
        }

        /// <summary>
        /// The matrix array goes to the engine as given, with no length or layout check here.
        /// </summary>
        public void SetCameraModelView(float[] mat)
        {
            ApolloEngineGraphicsInstance.SetCameraModelView(mat);
        }

        public void SetCameraPosition(float x, float y, float z)
        {
            ApolloEngineGraphicsInstance.SetCameraPosition(x, y, z);
        }

        public void SetCameraProjection(float[] mat)
        {
            ApolloEngineGraphicsInstance.SetCameraProjection(mat);
        }

        public DisplayColorMode ColorMode
        {
            get
            {
                return ApolloEngineGraphicsInstance.ColorMode;
            }
            set
            {
                ApolloEngineGraphicsInstance.ColorMode = value;
            }
        }

        public void SetCurrentSet(int set)
        {
            ApolloEngineGraphicsInstance.SetCurrentSet(set);
        }

        public DisplayMode DisplayMode
        {
            get
            {
                return ApolloEngineGraphicsInstance.DisplayMode;
            }
            set
            {
                ApolloEngineGraphicsInstance.DisplayMode = value;
            }
        }

        public void SetDrawFlags(DrawFlags flags)
        {
            ApolloEngineGraphicsInstance.SetDrawFlags(flags);
        }

        public void SetDrawFlagsNoRepaint(DrawFlags flags)
        {
            ApolloEngineGraphicsInstance.SetDrawFlagsNoRepaint(flags);
        }

        public void SetPerspective(bool enabled)
        {
            ApolloEngineGraphicsInstance.SetPerspective(enabled);
        }

        /// <summary>
        /// The twelve floats are a point (cx, cy, cz) followed by three direction triples, for x,
        /// then y, then z. They are forwarded in exactly this order, so swapping groups changes the
        /// plane the engine receives.
        /// </summary>
        public void SetPlane(float cx, float cy, float cz, 
           float xnx, float xny, float xnz, 
           float ynx, float yny, float ynz, 
           float znx, float zny, float znz)
        {
            ApolloEngineGraphicsInstance.SetPlane(cx, cy, cz, xnx, xny, xnz, ynx, yny, ynz, znx, zny, znz);
        }

        /// <summary>
        /// Hands the picks sequence to the engine as given, without enumerating it here.
        /// </summary>
        public void SetSelection(IEnumerable<LocationBase> picks)
        {
            ApolloEngineGraphicsInstance.SetSelection(picks);
        }

        public ComponentType DisplayComponent
        {
            get
            {
                return ApolloEngineGraphicsInstance.DisplayComponent;
            }
            set
            {
                ApolloEngineGraphicsInstance.DisplayComponent = value;
            }
        }

        public void ShowMinMax(bool bShow)
        {
            ApolloEngineGraphicsInstance.ShowMinMax(bShow);
        }

        public void UseExternalZBuffer(bool bVal)
        {
            ApolloEngineGraphicsInstance.UseExternalZBuffer(bVal);
        }

        /// <summary>
        /// If the engine has no UI result, this reads as null. Otherwise each read wraps the engine
        /// metadata in a new ApolloResultMetadata, so two reads return different objects. The
        /// setter unwraps the value, which must be an ApolloResultMetadata made by this adapter.
        /// </summary>
        public IApolloResultMetadata UiResult
        {
            get
            {
                return ApolloEngineGraphicsInstance.UiResult == null ? null : ApolloResultMetadata.Create(ApolloEngineGraphicsInstance.UiResult);
            }
            set
            {
                ApolloEngineGraphicsInstance.UiResult = ApolloResultMetadata.GetResultMetadataWrapper(value);
            }
        }

        public bool UseLevelSetNormalsForRendering
        {
            get
            {
                return ApolloEngineGraphicsInstance.UseLevelSetNormalsForRendering;
            }
            set
            {
                ApolloEngineGraphicsInstance.UseLevelSetNormalsForRendering = value;
            }
        }

        public bool UseOriginalFacetsForRendering
        {
            get
            {
                return ApolloEngineGraphicsInstance.UseOriginalFacetsForRendering;
            }
            set
            {
                ApolloEngineGraphicsInstance.UseOriginalFacetsForRendering = value;
            }
        }

        public bool BeginScene()
        {
            throw new NotSupportedException();
        }

        public bool HasOpaqueBodies { get { throw new NotSupportedException(); } }

        public bool HasTransparentBodies { get { throw new NotSupportedException(); } }

        public void DrawOpaqueBodiesToGeometry(uint geomTarget, uint depthTarget, int sampleCount)
        {
            throw new NotSupportedException();
        }

        public void DrawOpaqueBodiesToColor(uint colorTarget, uint depthTarget, int sampleCount)
        {
            throw new NotSupportedException();
        }

        public void DrawOpaqueBodiesToColor(uint colorTarget, uint depthTarget, uint aoMap, int sampleCount)
        {
            throw new NotSupportedException();
        }

        public void DrawTransparentBodiesToColor(uint colorTarget, uint depth, int sampleCount)
        {
            throw new NotSupportedException();
        }

        public void EndScene()
        {
            throw new NotSupportedException();
        }
    }
}
