// Stand-in for the simulation engine's managed graphics (ApolloEngineManaged.ApolloGraphics, an input manager that also
// draws, with InitializationOptionsWrapper and ResultsExtremaWrapper), a native renderer reached through a managed
// wrapper that no registry serves. No renderer stands behind it: initialization reports that the graphics scene
// could not be set up, nothing is drawn or picked, and the display settings it is given are kept and read back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;

namespace ApolloEngineManaged
{
    public class InitializationOptionsWrapper
    {
    }

    public class ResultsExtremaWrapper
    {
        public Vector4 MinValues { get; set; }
        public Vector4 MaxValues { get; set; }
        public Vector3[] MinLocation { get; set; } = new Vector3[0];
        public Vector3[] MaxLocation { get; set; } = new Vector3[0];
    }

    public partial class ApolloGraphics
    {
        bool planeOn;
        List<LocationBase> selection = new List<LocationBase>();

        public event EventHandler<EventArgs> RequestDraw;

        /// <summary>There is no renderer to start.</summary>
        public RHError Initialize(InitializationOptionsWrapper initializationOptions) => RHError.GraphicsSceneInitialization;

        public DisplayColorMode ColorMode { get; set; }
        public ComponentType DisplayComponent { get; set; }
        public DisplayMode DisplayMode { get; set; }
        public float IsoValue { get; set; }
        public float PercentVoxel { get; set; }
        public RayCasterMode RayCasterMode { get; set; }
        public ResultMetadataWrapper UiResult { get; set; }
        public bool UseOriginalFacetsForRendering { get; set; }
        public bool UseLevelSetNormalsForRendering { get; set; }

        /// <summary>No results: every extreme is zero and there are no locations.</summary>
        public ResultsExtremaWrapper ResultsExtrema => new ResultsExtremaWrapper();

        public void Draw()
        {
        }

        public void DrawComposite(uint bufferId, uint depthId, bool isMultiSampled)
        {
        }

        public void DrawUI(uint bufferId, uint depthId, bool isMultiSampled)
        {
        }

        public void ClearSelection() => selection.Clear();

        public void SetSelection(IEnumerable<LocationBase> picks) => selection = picks.ToList();

        public void CreateCutPlane(bool bOn, bool showUI) => planeOn = bOn;

        public bool IsPlaneOn() => planeOn;

        public void CreateSphereCut(bool bOn)
        {
        }

        public void DisableCameraMatrices(bool bEnabled)
        {
        }

        public bool NeedsRedraw() => false;

        public void OnKeyDown()
        {
        }

        public void OnKeyUp()
        {
        }

        public bool OnMouseDown(int x, int y, int button, int modifiers) => false;

        public bool OnMouseMove(int x, int y, int button, int modifiers) => false;

        public bool OnMouseUp(int x, int y, int button, int modifiers) => false;

        public void OnResize(int posx, int posy, int width, int height)
        {
        }

        public void Resize(int width, int height)
        {
        }

        public void OrbitUp(float degree)
        {
        }

        public void SetCameraModelView(float[] mat)
        {
        }

        public void SetCameraPosition(float x, float y, float z)
        {
        }

        public void SetCameraProjection(float[] mat)
        {
        }

        public void SetCurrentSet(int set)
        {
        }

        public void SetDrawFlags(DrawFlags flags)
        {
        }

        public void SetDrawFlagsNoRepaint(DrawFlags flags)
        {
        }

        public void SetPerspective(bool enabled)
        {
        }

        public void SetPlane(float cx, float cy, float cz, float xnx, float xny, float xnz, float ynx, float yny, float ynz,
            float znx, float zny, float znz)
        {
        }

        public void ShowMinMax(bool bShow)
        {
        }

        public void UseExternalZBuffer(bool bVal)
        {
        }
    }
}
