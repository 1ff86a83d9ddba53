// Stand-in for the simulation engine's visualization tools (ApolloEngineManaged: ParticleToolWrapper,
// ParticleEmitterToolWrapper, LICToolWrapper, StreamlineToolWrapper, SurfaceAnimationToolWrapper, VectorToolWrapper
// and their modes), drawn by a native engine reached through a managed wrapper that no registry serves. No renderer
// stands behind them: a tool keeps the settings it is given and its shown and animating state, draws nothing and
// traces no field, so a saved streamline file holds no streamlines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;

namespace ApolloEngineManaged
{
    public enum StreamlineToolDirectionMode
    {
        Forward,
        Backward
    }

    /// <summary>The engine's culling modes, in the order of OblaLio.VisualizationTool.StreamlineToolCullingMode (cast between them).</summary>
    public enum StreamlineToolCullingMode
    {
        Magnitude = 0,
        Gradient = 1
    }

    /// <summary>The engine's seeding shapes, in the order of OblaLio.VisualizationTool.StreamlineToolSeedingRegionShape (cast between them).</summary>
    public enum StreamlineToolSeedingRegionShape
    {
        Rectangle = 0,
        Disc = 1,
        ScaledDisc = 2,
        Custom = 3
    }

    /// <summary>How a surface animation runs: forward only, or forward and back.</summary>
    public enum AnimationType
    {
        Forward,
        ForwardBack
    }

    /// <summary>What every tool of the engine shares: shown or not, animating or not.</summary>
    public abstract class VisualizationToolWrapperBase : IDisposable
    {
        protected VisualizationToolWrapperBase(InputManagerManaged inputManager)
        {
            InputManager = inputManager;
        }

        public InputManagerManaged InputManager { get; private set; }

        public bool IsOn { get; private set; }

        public bool IsAnimating { get; private set; }

        public void Show()
        {
            IsOn = true;
        }

        public void Hide()
        {
            IsAnimating = false;
            IsOn = false;
        }

        public void StartAnimation()
        {
            IsAnimating = true;
        }

        public void StopAnimation()
        {
            IsAnimating = false;
        }

        public virtual void Dispose()
        {
            Hide();
            InputManager = null;
        }
    }

    public class ParticleToolWrapper : VisualizationToolWrapperBase
    {
        public ParticleToolWrapper(InputManagerManaged inputManager)
            : base(inputManager)
        {
        }

        public float DeltaT { get; set; }
        public float MinGate { get; set; }
        public float MaxGate { get; set; }
        public bool ColorOn { get; set; }
        public float PlaneThickeness { get; set; }
        public int Size { get; set; }
        public float Transparency { get; set; }
    }

    public class ParticleEmitterToolWrapper : ParticleToolWrapper
    {
        /// <summary>The flag is kept as given (callers pass false); nothing here reads it.</summary>
        public ParticleEmitterToolWrapper(InputManagerManaged inputManager, bool flag)
            : base(inputManager)
        {
            Flag = flag;
        }

        public bool Flag { get; private set; }

        public float EmitterRadius { get; set; }
        public int EmissionRate { get; set; }
        public Vector3 Position { get; private set; }

        public void SetPosition(float x, float y, float z)
        {
            Position = new Vector3(x, y, z);
        }

        /// <summary>Drops the emitted particles: with no renderer there are none, so nothing changes.</summary>
        public void Reset()
        {
        }
    }

    public class LICToolWrapper : VisualizationToolWrapperBase
    {
        /// <summary>The flag is kept as given (callers pass false); nothing here reads it.</summary>
        public LICToolWrapper(InputManagerManaged inputManager, bool flag)
            : base(inputManager)
        {
            Flag = flag;
        }

        public bool Flag { get; private set; }

        public OblaLio.VisualizationTool.LICToolOrientationMode OrientationMode { get; set; }
        public OblaLio.VisualizationTool.LICToolTracingMode TracingMode { get; set; }
        public float Scale { get; set; } = 1f;
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;

        /// <summary>The plane's origin and its x, y and z directions, as last set.</summary>
        public float[] Plane { get; private set; }

        public void SetPlane(float cx, float cy, float cz, float xnx, float xny, float xnz,
            float ynx, float yny, float ynz, float znx, float zny, float znz)
        {
            Plane = new[] { cx, cy, cz, xnx, xny, xnz, ynx, yny, ynz, znx, zny, znz };
        }
    }

    public class StreamlineToolWrapper : VisualizationToolWrapperBase
    {
        /// <summary>The flag is kept as given (callers pass false); nothing here reads it.</summary>
        public StreamlineToolWrapper(InputManagerManaged inputManager, bool flag)
            : base(inputManager)
        {
            Flag = flag;
        }

        public bool Flag { get; private set; }

        public float DeltaT { get; set; }
        public float NormalizedLength { get; set; }
        public float Radius { get; set; }
        public float NormalizedTailLength { get; set; }
        public StreamlineToolDirectionMode DirectionMode { get; set; }
        public bool Continuous { get; set; }
        public StreamlineToolCullingMode CullingMode { get; set; }
        public float MinCulling { get; set; }
        public float MaxCulling { get; set; }
        public float AnimationSpeed { get; set; }
        public float Interval { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public int MaxSteps { get; set; }
        public int SeedCount { get; set; }
        public StreamlineToolSeedingRegionShape SeedingRegionShape { get; set; }
        public bool ArrowsDrawn { get; private set; }

        /// <summary>The custom seed points, as last given.</summary>
        public IList<Vector3> Seeds { get; private set; } = new List<Vector3>();

        public IEnumerable<Vector3> SeedCoordinates
        {
            set { Seeds = value == null ? new List<Vector3>() : value.ToList(); }
        }

        /// <summary>The plane's origin and its x, y and z directions, as last set.</summary>
        public float[] Plane { get; private set; }

        public void DrawArrows(bool drawArrows)
        {
            ArrowsDrawn = drawArrows;
        }

        public void SetStreamlinePlane(float cx, float cy, float cz, float xnx, float xny, float xnz,
            float ynx, float yny, float ynz, float znx, float zny, float znz)
        {
            Plane = new[] { cx, cy, cz, xnx, xny, xnz, ynx, yny, ynz, znx, zny, znz };
        }

        /// <summary>Writes the traced streamlines to the file: none are traced here, so the file is empty.</summary>
        public void SaveToDisk(string filePath)
        {
            File.WriteAllText(filePath, string.Empty);
        }
    }

    public class SurfaceAnimationToolWrapper : VisualizationToolWrapperBase
    {
        public SurfaceAnimationToolWrapper(InputManagerManaged inputManager)
            : base(inputManager)
        {
        }

        public bool TrueScale { get; set; }
        public AnimationType AnimationType { get; set; }
        public float Frequency { get; set; }
        public float Scale { get; set; }
        public bool ColorsOn { get; set; }
        public bool AnimateColors { get; set; }
    }

    public class VectorToolWrapper : VisualizationToolWrapperBase
    {
        public VectorToolWrapper(InputManagerManaged inputManager)
            : base(inputManager)
        {
        }

        public OblaLio.VisualizationTool.VectorToolSizingMode SizingMode { get; set; }
        public OblaLio.VisualizationTool.VectorToolCullingMode CullingMode { get; set; }
        public float Radius { get; set; }
        public float MaxCulling { get; set; }
        public float MinCulling { get; set; }
        public int SymbolCount { get; set; }
        public int MaxSteps { get; set; }
        public float AnimationSpeed { get; set; }
    }
}
