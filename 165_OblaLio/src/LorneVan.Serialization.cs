/*
 * Defines the option records, evaluation wrappers and serializable definitions for two
 * visualization tools: a streamline tool and a result display, plus a standalone particle option
 * record. Callers pick an options struct (often a static Default), pass it with a parent solution
 * and frame to a static Create, and receive an evaluation obtained from the new definition through
 * the parent's context. Each evaluation keeps no data of its own: every property forwards to its
 * definition, which holds the fields, caches the streamline's ellipse and keeps result settings
 * per result type. Definitions are written through GetObjectData and read back through a _v1 proxy
 * that SetObjectData unpacks, with defaults filling values the stored data lacks.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.VisualizationTool;
using static OblaLio.SrStreamlineToolData;

namespace OblaLio
{
    /// <summary>
    /// Plain value record of particle settings; it has no members besides the Default and
    /// auto-properties, and no code here reads it.
    /// </summary>
    public struct SrParticleToolDataOptions
    {
        /// <summary>
        /// Because the type is a struct, assigning Default to a local yields an independent copy
        /// that can be edited without touching Default itself.
        /// </summary>
        public static SrParticleToolDataOptions Default = new SrParticleToolDataOptions
        {
            IsEmitter = false,
            EmitterRadius = 0,
            EmissionRate = 2000,
            DeltaT = 0.5,
            MinGate = 0.0,
            MaxGate = 1.0,
            ColorOn = true,
            PlaneThickeness = float.MaxValue,
            Size = 10,
            Transparency = 1.0
        };

        public bool IsEmitter { get; set; }

        public double EmitterRadius { get; set; }

        public int EmissionRate { get; set; }

        public double DeltaT { get; set; }

        public double MinGate { get; set; }

        public double MaxGate { get; set; }

        public bool ColorOn { get; set; }
        /// <summary>
        /// The default for this double property is float.MaxValue, widened to double, not
        /// double.MaxValue.
        /// </summary>
        public double PlaneThickeness { get; set; }
        public int Size { get; set; }
        public double Transparency { get; set; }
    }

    /// <summary>
    /// Value record carrying every streamline setting into the SrStreamlineToolDataDef constructor,
    /// which copies each member into a field.
    /// </summary>
    public struct SrStreamlineToolDataOptions
    {
        /// <summary>
        /// Rx and Ry are not set here, so they stay 0; a definition built from this Default has no
        /// trimmed curve until both radii are given non-zero values.
        /// </summary>
        public static SrStreamlineToolDataOptions Default = new SrStreamlineToolDataOptions
        {
            DeltaT = SrStreamlineToolData.DefaultDeltaT,
            Length = 1.0,
            Width = SrStreamlineToolData.DefaultWidth,
            TailLength = 0.0,
            MaxSteps = SrStreamlineToolData.DefaultMaxSteps,
            SeedCount = SrStreamlineToolData.DefaultSeedCount,
            Interval = SrStreamlineToolData.DefaultInterval,
            AnimationSpeed = SrStreamlineToolData.DefaultAnimationSpeed,
            Reverse = false,
            DrawArrows = false,
            ArrowTailLength = SrStreamlineToolData.DefaultArrowTailLength,
            ArrowInterval = SrStreamlineToolData.DefaultArrowInterval
        };

        // From ISrStreamlineToolData
        public double Rx { get; set; }
        public double Ry { get; set; }
        public double DeltaT { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public double TailLength { get; set; }
        public int MaxSteps { get; set; }
        public int SeedCount { get; set; }
        public double Interval { get; set; }
        public double AnimationSpeed { get; set; }
        public bool Reverse { get; set; }
        public bool DrawArrows { get; set; }
        public double ArrowTailLength { get; set; }
        public double ArrowInterval { get; set; }
    }

    /// <summary>
    /// Evaluation view of a streamline definition; every setting property reads and writes through
    /// Definition, so two evaluations over one definition see the same values.
    /// </summary>
    public class SrStreamlineToolData : SrVisualizationToolData, ISrStreamlineToolData
    {
        /// <summary>
        /// These constants feed both the options Default and the fallbacks SetObjectData uses when
        /// stored data lacks a value.
        /// </summary>
        public const double DefaultDeltaT = 0.125;
        public const double DefaultWidth = 0.125;
        public const int DefaultMaxSteps = 768;
        public const int DefaultSeedCount = 128;
        public const double DefaultInterval = 0;
        public const double DefaultAnimationSpeed = 1.0;
        public const double DefaultArrowTailLength = 0.5;
        public const double DefaultArrowInterval = 0.025;

        /// <summary>
        /// Builds a definition under the parent's definition and returns the evaluation the
        /// parent's context produces for it; parent is checked first because both its Definition
        /// and Context are read.
        /// </summary>
        public static ISrVisualizationToolData Create(ISpecialResultsSolution parent, OblaLio.Geometry.IFrame frame, SrStreamlineToolDataOptions options)
        {
            Argument.IsNotNull("parent", parent);

            return new SrStreamlineToolDataDef(parent.Definition, frame, options).GetEvaluation(parent.Context);
        }

        /// <summary>
        /// The copied definition is attached to parentSolution's definition but evaluated in this
        /// tool's own Context, not in the context of parentSolution.
        /// </summary>
        public override ISrVisualizationToolData Copy(ISpecialResultsSolution parentSolution)
        {
            return SrStreamlineToolDataDef.Copy(parentSolution, this).GetEvaluation(Context);
        }

        protected internal SrStreamlineToolData(IEvalContext context, SrStreamlineToolDataDef def)
            : base(context, def)
        {

        }

        //---------------------------------------------------------------------
        // SrStreamlineToolDataDef implementation
        //---------------------------------------------------------------------

        public new ISrStreamlineToolDataDef Definition
        {
            // The cast assumes the base definition is a streamline definition; any other
            // definition type makes every forwarding property below throw InvalidCastException.
            get { return (ISrStreamlineToolDataDef)base.Definition; }
        }

        /// <summary>
        /// Setting Rx or Ry here reaches the definition setter, which rebuilds the cached ellipse
        /// when the value changes.
        /// </summary>
        public double Rx
        {
            get { return Definition.Rx; }
            set { Definition.Rx = value; }
        }

        public double Ry
        {
            get { return Definition.Ry; }
            set { Definition.Ry = value; }
        }

        public double DeltaT
        {
            get { return Definition.DeltaT; }
            set { Definition.DeltaT = value; }
        }

        public double Length
        {
            get { return Definition.Length; }
            set { Definition.Length = value; }
        }

        public double Width
        {
            get { return Definition.Width; }
            set { Definition.Width = value; }
        }

        public double TailLength
        {
            get { return Definition.TailLength; }
            set { Definition.TailLength = value; }
        }

        public int MaxSteps
        {
            get { return Definition.MaxSteps; }
            set { Definition.MaxSteps = value; }
        }

        public int SeedCount
        {
            get { return Definition.SeedCount; }
            set { Definition.SeedCount = value; }
        }

        public double Interval
        {
            get { return Definition.Interval; }
            set { Definition.Interval = value; }
        }

        public double AnimationSpeed
        {
            get { return Definition.AnimationSpeed; }
            set { Definition.AnimationSpeed = value; }
        }

        public bool Reverse
        {
            get { return Definition.Reverse; }
            set { Definition.Reverse = value; }
        }

        public bool DrawArrows
        {
            get { return Definition.DrawArrows; }
            set { Definition.DrawArrows = value; }
        }
        public double ArrowTailLength
        {
            get { return Definition.ArrowTailLength; }
            set { Definition.ArrowTailLength = value; }
        }

        public double ArrowInterval
        {
            get { return Definition.ArrowInterval; }
            set { Definition.ArrowInterval = value; }
        }

        /// <summary>
        /// Read-only because the curve is derived from Rx, Ry and the frame; change those instead.
        /// </summary>
        public OblaLio.Geometry.ITrimmedCurve TrimmedCurve
        {
            get { return Definition.TrimmedCurve; }
        }
    }

    /// <summary>
    /// Holds the streamline settings, caches the ellipse made from the two radii and the frame, and
    /// serializes through the SrStreamlineToolDataDef_v1 proxy.
    /// </summary>
    [Serializable]
    public class SrStreamlineToolDataDef : SrVisualizationToolDataDef, ISrStreamlineToolDataDef, ISerializable
    {
        /// <summary>
        /// Copies every setting and the frame from the original evaluation into a new definition
        /// under the given solution; the cached curve is not carried over and is rebuilt from Rx,
        /// Ry and the frame on first use.
        /// </summary>
        public static SrStreamlineToolDataDef Copy(ISpecialResultsSolution parentSolution, ISrStreamlineToolData original)
        {
            return new SrStreamlineToolDataDef(parentSolution.Definition, original.Frame,
                new SrStreamlineToolDataOptions()
                {
                    Rx = original.Rx,
                    Ry = original.Ry,
                    DeltaT = original.DeltaT,
                    Length = original.Length,
                    Width = original.Width,
                    TailLength = original.TailLength,
                    MaxSteps = original.MaxSteps,
                    SeedCount = original.SeedCount,
                    Interval = original.Interval,
                    AnimationSpeed = original.AnimationSpeed,
                    Reverse = original.Reverse,
                    DrawArrows = original.DrawArrows,
                    ArrowTailLength = original.ArrowTailLength,
                    ArrowInterval = original.ArrowInterval
                });
        }

        /// <summary>
        /// Fields are assigned directly, bypassing the setters, so no curve is computed here;
        /// trimmedCurve stays null until TrimmedCurve is read, a radius changes or the frame
        /// changes.
        /// </summary>
        public SrStreamlineToolDataDef(ISpecialResultsSolutionDef parent, OblaLio.Geometry.IFrame frame, SrStreamlineToolDataOptions options)
            : base(parent, frame)
        {
            this.rX = options.Rx;
            this.rY = options.Ry;
            this.deltaT = options.DeltaT;
            this.length = options.Length;
            this.width = options.Width;
            this.tailLength = options.TailLength;
            this.maxSteps = options.MaxSteps;
            this.seedCount = options.SeedCount;
            this.interval = options.Interval;
            this.animationSpeed = options.AnimationSpeed;
            this.reverse = options.Reverse;
            this.drawArrows = options.DrawArrows;
            this.arrowTailLength = options.ArrowTailLength;
            this.arrowInterval = options.ArrowInterval;
        }

        /// <summary>
        /// Copies settings through the other definition's properties; the curve cache starts empty
        /// and is recomputed lazily.
        /// </summary>
        protected SrStreamlineToolDataDef(SrStreamlineToolDataDef other)
            : base(other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            this.rX = other.Rx;
            this.rY = other.Ry;
            this.deltaT = other.DeltaT;
            this.length = other.Length;
            this.width = other.Width;
            this.tailLength = other.TailLength;
            this.maxSteps = other.MaxSteps;
            this.seedCount = other.SeedCount;
            this.interval = other.Interval;
            this.animationSpeed = other.AnimationSpeed;
            this.reverse = other.Reverse;
            this.drawArrows = other.DrawArrows;
            this.arrowTailLength = other.ArrowTailLength;
            this.arrowInterval = other.ArrowInterval;
        }

        /// <summary>
        /// Each call wraps this same definition in a new evaluation, so all evaluations created for
        /// it share its state.
        /// </summary>
        public IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SrStreamlineToolData(context, this);
        }

        /// <summary>
        /// Hides the base Clone; a call through a base-typed reference reaches the base version,
        /// not this one.
        /// </summary>
        public new IDefinition Clone()
        {
            return new SrStreamlineToolDataDef(this);
        }

        private double rX;
        private double rY;
        private double deltaT;
        private double length;
        private double width;
        private double tailLength;
        private int maxSteps;
        private int seedCount;
        private double interval;
        private double animationSpeed;
        private bool reverse;
        private bool drawArrows;
        /// <summary>
        /// Cached ellipse; null means not yet computed or that a radius is zero.
        /// </summary>
        private OblaLio.Geometry.ITrimmedCurve trimmedCurve;
        private double arrowTailLength;
        private double arrowInterval;

        /// <summary>
        /// Only the two radii invalidate the curve, since they are its only inputs besides the
        /// frame.
        /// </summary>
        public double Rx
        {
            get { return rX; }
            set
            {
                // An unchanged value returns early, so assigning the same radius does not rebuild
                // the curve.
                if (rX == value)
                    return;

                rX = value;
                trimmedCurve = GetTrimmedCurve();
            }
        }

        public double Ry
        {
            get { return rY; }
            set
            {
                if (rY == value)
                    return;

                rY = value;
                trimmedCurve = GetTrimmedCurve();
            }
        }

        public double DeltaT
        {
            get { return deltaT; }
            set
            {
                if (deltaT == value)
                    return;

                deltaT = value;
            }
        }

        public double Length
        {
            get { return length; }
            set
            {
                if (length == value)
                    return;

                length = value;
            }
        }

        public double Width
        {
            get { return width; }
            set
            {
                if (width == value)
                    return;

                width = value;
            }
        }

        public double TailLength
        {
            get { return tailLength; }
            set
            {
                if (tailLength == value)
                    return;

                tailLength = value;
            }
        }

        public int MaxSteps
        {
            get { return maxSteps; }
            set
            {
                if (maxSteps == value)
                    return;

                maxSteps = value;
            }
        }

        public int SeedCount
        {
            get { return seedCount; }
            set
            {
                if (seedCount == value)
                    return;

                seedCount = value;
            }
        }

        public double Interval
        {
            get { return interval; }
            set
            {
                if (interval == value)
                    return;

                interval = value;
            }
        }

        public double AnimationSpeed
        {
            get { return animationSpeed; }
            set
            {
                if (animationSpeed == value)
                    return;

                animationSpeed = value;
            }
        }

        public bool Reverse
        {
            get { return reverse; }
            set
            {
                if (reverse == value)
                    return;

                reverse = value;
            }
        }

        public bool DrawArrows
        {
            get { return drawArrows; }
            set
            {
                if (drawArrows == value)
                    return;

                drawArrows = value;
            }
        }

        /// <summary>
        ///  Length of the arrow tail
        ///  This value is a proportion between 1 and 0
        ///  Where 0 is an arrow with a zero length tail and 1 is a full arrow tail
        ///  Value defaults to 0.5
        /// </summary>
        public double ArrowTailLength
        {
            get { return arrowTailLength; }
            set
            {
                if (arrowTailLength == value)
                    return;

                arrowTailLength = value;
            }
        }

        /// <summary>
        ///  The minimum distance between arrows along the directional path
        /// </summary>
        public double ArrowInterval
        {
            get { return arrowInterval; }
            set
            {
                if (arrowInterval == value)
                    return;

                arrowInterval = value;
            }
        }

        /// <summary>
        /// Recomputes the cached ellipse from the current frame; otherwise the cache would keep the
        /// old origin and axes.
        /// </summary>
        protected override void OnFrameChanged()
        {
            this.trimmedCurve = GetTrimmedCurve();
        }

        /// <summary>
        /// Builds an ellipse centred on the frame origin whose first axis always carries the larger
        /// radius, or returns null when either radius is zero.
        /// </summary>
        private OblaLio.Geometry.ITrimmedCurve GetTrimmedCurve()
        {
            // A zero radius yields no curve; TrimmedCurve then tries again on every read and keeps
            // returning null.
            if (this.Rx == 0 || this.Ry == 0)
                return null;

            double a;
            double b;
            // ryIsLarger is true when Ry is the larger radius. The ellipse is then built with the
            // frame's Y direction as its first axis.
            bool ryIsLarger = Rx < Ry;
            // Example: Rx = 2, Ry = 5 gives ryIsLarger true, so a = 5 along DirY and b = 2 along
            // DirX. With Rx = Ry the first branch runs and DirX comes first.
            if (!ryIsLarger)
            {
                a = Rx;
                b = Ry;
            }
            else
            {
                a = Ry;
                b = Rx;
            }
            // The axis directions are swapped together with the radii, so a stays paired with the
            // direction of its original radius.
            return OblaLio.Geometry.TrimmedCurve.Create(new OblaLio.Geometry.Ellipse(this.frame.Origin, !ryIsLarger ? this.frame.DirX : this.frame.DirY,
                                                 !ryIsLarger ? this.frame.DirY : this.frame.DirX, a, b));
        }

        /// <summary>
        /// Lazily fills the cache on first read; later reads return the stored curve until a radius
        /// or the frame changes.
        /// </summary>
        public OblaLio.Geometry.ITrimmedCurve TrimmedCurve
        {
            get
            {
                if (this.trimmedCurve == null)
                    this.trimmedCurve = GetTrimmedCurve();
                return this.trimmedCurve;
            }
        }

        //---------------------------------------------------------------------
        // serialization
        //---------------------------------------------------------------------

        protected internal SrStreamlineToolDataDef(IDeserializationProxy proxy)
          : base(proxy)
        {

        }

        /// <summary>
        /// Because the class lists ISerializable again, formatters calling through the interface
        /// reach this method even though it hides the base one; the base data is written first,
        /// then each streamline field.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Each key spells the field name that SetObjectData later reads from the
            // SrStreamlineToolDataDef_v1 object; the cached curve is not written and is rebuilt
            // after loading.
            info.AddValue("rX", rX);
            info.AddValue("rY", rY);
            info.AddValue("deltaT", deltaT);
            info.AddValue("length", length);
            info.AddValue("width", width);
            info.AddValue("tailLength", tailLength);
            info.AddValue("maxSteps", maxSteps);
            info.AddValue("seedCount", seedCount);
            info.AddValue("interval", interval);
            info.AddValue("animationSpeed", animationSpeed);
            info.AddValue("reverse", reverse);
            info.AddValue("drawArrows", drawArrows);
            info.AddValue("arrowTailLength", arrowTailLength);
            info.AddValue("arrowInterval", arrowInterval);

            // Records the _v1 proxy type in the stream, so reading goes through that type and then
            // SetObjectData rather than through a constructor on this class.
            Serialization.DeserializationProxy.SetType(info, typeof(SrStreamlineToolDataDef_v1));
        }

        /// <summary>
        /// Unpacks proxy data into the fields; setters are bypassed, so the curve cache is left as
        /// is and is filled on first TrimmedCurve read.
        /// </summary>
        internal void SetObjectData(SrStreamlineToolDataDef_v1 data)
        {
            this.rX = data.rX;
            this.rY = data.rY;
            this.deltaT = data.deltaT;
            this.length = data.length;
            this.width = data.width;
            this.tailLength = data.tailLength;
            // These proxy members are nullable; a value absent from the stored data takes the
            // class default, e.g. a missing seedCount becomes 128 and a missing arrowInterval
            // 0.025.
            this.maxSteps = data.maxSteps ?? DefaultMaxSteps;
            this.seedCount = data.seedCount ?? DefaultSeedCount;
            this.interval = data.interval ?? DefaultInterval;
            this.animationSpeed = data.animationSpeed ?? DefaultAnimationSpeed;
            this.reverse = data.reverse;
            this.drawArrows = data.drawArrows;
            this.arrowTailLength = data.arrowTailLength ?? DefaultArrowTailLength;
            this.arrowInterval = data.arrowInterval ?? DefaultArrowInterval;
        }
    }

    /// <summary>
    /// Option record for a result display; the composite and isovalue constants live here but are
    /// not members of the record and are read directly by SrResultDataDef.
    /// </summary>
    public struct SrResultsDataOptions
    {
        /// <summary>
        /// Used as scalar fallbacks when a result type has no stored composite bandwidth, composite
        /// center or isovalue.
        /// </summary>
        public const double DefaultCompositeBandwidth = 0.5;
        public const double DefaultCompositeCenter = 0.5;
        public const double DefaultIsovalue = 0.5;
        /// <summary>
        /// Every Default below sets ModalSet to 1; a bare new SrResultsDataOptions() would leave it
        /// 0.
        /// </summary>
        private const int defaultModalSet = 1;

        /// <summary>
        /// The presets differ only in ResultType, RenderMethod and CutPlaneOn; all use the SUM
        /// component and leave ShowMaxMin false.
        /// </summary>
        public static SrResultsDataOptions DefaultStructural = new SrResultsDataOptions
        {
            ResultType = (int)SrResultType.Structural,
            RenderMethod = VisualizationTool.ResultsRenderMethod.Surface,
            Component = VisualizationTool.ScComponentType.SUM,
            ModalSet = defaultModalSet
        };

        public static SrResultsDataOptions DefaultThermal = new SrResultsDataOptions
        {
            ResultType = (int)SrResultType.Thermal,
            RenderMethod = VisualizationTool.ResultsRenderMethod.Surface,
            Component = VisualizationTool.ScComponentType.SUM,
            ModalSet = defaultModalSet
        };

        /// <summary>
        /// The external fluid preset is the only one that turns the cut plane on.
        /// </summary>
        public static SrResultsDataOptions DefaultExternalFluid = new SrResultsDataOptions
        {
            ResultType = (int)SrResultType.Velocity,
            CutPlaneOn = true,
            RenderMethod = VisualizationTool.ResultsRenderMethod.Surface,
            Component = VisualizationTool.ScComponentType.SUM,
            ModalSet = defaultModalSet
        };

        /// <summary>
        /// The internal fluid preset is the only one that renders an iso-surface rather than a
        /// surface.
        /// </summary>
        public static SrResultsDataOptions DefaultInternalFluid = new SrResultsDataOptions
        {
            ResultType = (int)SrResultType.Velocity,
            RenderMethod = VisualizationTool.ResultsRenderMethod.IsoSurface,
            Component = VisualizationTool.ScComponentType.SUM,
            ModalSet = defaultModalSet
        };

        public static SrResultsDataOptions DefaultElectrical = new SrResultsDataOptions
        {
            ResultType = (int)SrResultType.Voltage,
            RenderMethod = VisualizationTool.ResultsRenderMethod.Surface,
            Component = VisualizationTool.ScComponentType.SUM,
            ModalSet = defaultModalSet
        };

        /// <summary>
        /// Stored as an int cast from SrResultType; it also keys the per-type composite and
        /// isovalue dictionaries in the definition.
        /// </summary>
        public int ResultType { get; set; }
        public bool CutPlaneOn { get; set; }
        public VisualizationTool.ResultsRenderMethod RenderMethod { get; set; }
        public VisualizationTool.ScComponentType Component { get; set; }
        public bool ShowMaxMin { get; set; }
        public int ModalSet { get; set; }
    }

    /// <summary>
    /// Evaluation view of a result definition; every property forwards to Definition and holds no
    /// state of its own.
    /// </summary>
    public class SrResultData : SrVisualizationToolData, ISrResultData
    {
        /// <summary>
        /// Maps a solution type to a preset, returning null for any type not listed, so callers
        /// must handle a missing value.
        /// </summary>
        public static SrResultsDataOptions? GetDefaultOptions(SrSolutionType solutionType, bool isExternalFluid = false)
        {
            switch (solutionType)
            {
                case SrSolutionType.ThermalSolutionType:
                    return SrResultsDataOptions.DefaultThermal;
                case SrSolutionType.StructuralSolutionType:
                // Modal solutions fall through to the structural preset.
                case SrSolutionType.ModalSolutionType:
                    return SrResultsDataOptions.DefaultStructural;
                case SrSolutionType.FluidSolutionType:
                    // isExternalFluid is consulted only here, for fluid solutions.
                    return isExternalFluid ? SrResultsDataOptions.DefaultExternalFluid : SrResultsDataOptions.DefaultInternalFluid;
                case SrSolutionType.ElectricSolutionType:
                    return SrResultsDataOptions.DefaultElectrical;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same pattern as the streamline Create: builds the definition under parent's definition
        /// and evaluates it in parent's context.
        /// </summary>
        public static ISrVisualizationToolData Create(ISpecialResultsSolution parent, OblaLio.Geometry.IFrame initialFrame, SrResultsDataOptions options)
        {
            Argument.IsNotNull("parent", parent);

            return new SrResultDataDef(parent.Definition, initialFrame, options).GetEvaluation(parent.Context);
        }

        public override ISrVisualizationToolData Copy(ISpecialResultsSolution parent)
        {
            // Like the streamline Copy, the result is evaluated in this tool's Context rather than
            // the context of parent.
            return SrResultDataDef.Copy(parent, this).GetEvaluation(this.Context) as ISrResultData;
        }

        protected internal SrResultData(IEvalContext context, SrResultDataDef def)
            : base(context, def)
        {

        }

        public new ISrResultDataDef Definition
        {
            get { return (ISrResultDataDef)base.Definition; }
        }

        public int ResultType
        {
            get { return Definition.ResultType; }
            set { Definition.ResultType = value; }
        }
        public bool CutPlaneOn
        {
            get { return Definition.CutPlaneOn; }
            set { Definition.CutPlaneOn = value; }
        }
        public VisualizationTool.ResultsRenderMethod RenderMethod
        {
            // The definition stores an ExtensibleEnum wrapper, so the getter casts it back to the
            // enum and the setter relies on the opposite conversion.
            get { return (VisualizationTool.ResultsRenderMethod)Definition.RenderMethod; }
            set { Definition.RenderMethod = value; }
        }
        public VisualizationTool.ScComponentType Component
        {
            get { return (VisualizationTool.ScComponentType)Definition.Component; }
            set { Definition.Component = value; }
        }
        public bool ShowMaxMin
        {
            get { return Definition.ShowMaxMin; }
            set { Definition.ShowMaxMin = value; }
        }
        /// <summary>
        /// Reads and writes the value for the current ResultType, so changing ResultType first
        /// changes which stored value these three properties reach.
        /// </summary>
        public double CompositeBandwidth
        {
            get { return Definition.CompositeBandwidth; }
            set { Definition.CompositeBandwidth = value; }
        }
        public double CompositeCenter
        {
            get { return Definition.CompositeCenter; }
            set { Definition.CompositeCenter = value; }
        }
        public double Isovalue
        {
            get { return Definition.Isovalue; }
            set { Definition.Isovalue = value; }
        }
        public int ModalSet
        {
            get { return Definition.ModalSet; }
            set { Definition.ModalSet = value; }
        }
        /// <summary>
        /// Returns the definition's live dictionary, so edits through it change the definition
        /// directly.
        /// </summary>
        public System.Collections.Generic.IDictionary<int, StoredLegendSettings> LegendSettings
        {
            get { return Definition.LegendSettings; }
        }
    }

    /// <summary>
    ///   Data definition for a result display.
    /// </summary>
    [Serializable]
    public class SrResultDataDef : SrVisualizationToolDataDef, ISrResultDataDef, ISerializable
    {
        /// <summary>
        /// The options carry only the basic settings; the per-type dictionaries, legend settings
        /// and scalar fallbacks are then copied from the original's definition.
        /// </summary>
        public static SrResultDataDef Copy(ISpecialResultsSolution parentSolution, ISrResultData original)
        {
            var streamline = new SrResultDataDef(
                    parentSolution.Definition,
                    original.Frame,
                    new SrResultsDataOptions
                    {
                        ResultType = original.ResultType,
                        CutPlaneOn = original.CutPlaneOn,
                        RenderMethod = original.RenderMethod,
                        ShowMaxMin = original.ShowMaxMin,
                        Component = original.Component,
                        ModalSet = original.ModalSet
                    });

            // The original's definition is reached through the ISrVisualizationToolData view,
            // since the composite dictionaries are private fields of the definition class.
            var srResultDataDef = ((ISrVisualizationToolData)original).Definition as SrResultDataDef;
            // Fresh dictionaries are built so adding or changing keys on the copy leaves the
            // original untouched.
            streamline.compositeBandwidths = new System.Collections.Generic.Dictionary<int, double>(srResultDataDef.compositeBandwidths);
            streamline.compositeCenters = new System.Collections.Generic.Dictionary<int, double>(srResultDataDef.compositeCenters);
            streamline.isovalues = new System.Collections.Generic.Dictionary<int, double>(srResultDataDef.isovalues);

            // Each legend entry goes through StoredLegendSettings.Copy rather than being shared by
            // reference.
            streamline.legendSettings = new System.Collections.Generic.Dictionary<int, StoredLegendSettings>();
            foreach (var item in srResultDataDef.legendSettings)
            {
                streamline.legendSettings.Add(item.Key, StoredLegendSettings.Copy(item.Value));
            }
            // Scalar fallbacks are copied too, so result types not yet in the dictionaries resolve
            // to the same values as in the original.
            streamline.compositeBandwidth = srResultDataDef.compositeBandwidth;
            streamline.compositeCenter = srResultDataDef.compositeCenter;
            streamline.isovalue = srResultDataDef.isovalue;

            return streamline;
        }

        /// <summary>
        /// Only option values are taken; the dictionaries start empty and the scalars start at the
        /// SrResultsDataOptions defaults through their field initializers.
        /// </summary>
        public SrResultDataDef(ISpecialResultsSolutionDef parent, OblaLio.Geometry.IFrame initialFrame, SrResultsDataOptions options)
            : base(parent, initialFrame)
        {
            this.resultType = options.ResultType;
            this.cutPlaneOn = options.CutPlaneOn;
            this.renderMethod = options.RenderMethod;
            this.component = options.Component;
            this.showMaxMin = options.ShowMaxMin;
            this.modalSet = options.ModalSet;
        }

        /// <summary>
        /// Field initializers run before this body, so legendSettings is already an empty
        /// dictionary that the loop below can fill.
        /// </summary>
        protected SrResultDataDef(SrResultDataDef other)
            : base(other)
        {
            if (other == null)
                throw new ArgumentNullException("other");

            this.resultType = other.resultType;
            this.cutPlaneOn = other.cutPlaneOn;
            this.renderMethod = other.renderMethod;
            this.component = other.component;
            this.showMaxMin = other.showMaxMin;
            this.compositeBandwidths = new System.Collections.Generic.Dictionary<int, double>(other.compositeBandwidths);
            this.compositeCenters = new System.Collections.Generic.Dictionary<int, double>(other.compositeCenters);
            this.isovalues = new System.Collections.Generic.Dictionary<int, double>(other.isovalues);
            // Legend entries are copied one by one through StoredLegendSettings.Copy, matching the
            // static Copy.
            foreach (var item in other.legendSettings)
            {
                this.legendSettings.Add(item.Key, StoredLegendSettings.Copy(item.Value));
            }
            this.compositeBandwidth = other.compositeBandwidth;
            this.compositeCenter = other.compositeCenter;
            this.isovalue = other.isovalue;
            this.modalSet = other.ModalSet;
        }

        private int resultType;
        private bool cutPlaneOn;
        /// <summary>
        /// Render method and component are kept as ExtensibleEnum wrappers, which is also the form
        /// written by GetObjectData.
        /// </summary>
        private ExtensibleEnum<VisualizationTool.ResultsRenderMethod> renderMethod;
        private ExtensibleEnum<VisualizationTool.ScComponentType> component;
        private bool showMaxMin;
        private int modalSet;

        public IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SrResultData(context, this);
        }

        public new IDefinition Clone()
        {
            return new SrResultDataDef(this);
        }

        public int ResultType
        {
            get { return resultType; }
            set
            {
                if (resultType == value)
                    return;

                resultType = value;
            }
        }

        public bool CutPlaneOn
        {
            get { return cutPlaneOn; }
            set
            {
                if (cutPlaneOn == value)
                    return;

                cutPlaneOn = value;
            }
        }
        public ExtensibleEnum<VisualizationTool.ResultsRenderMethod> RenderMethod
        {
            get { return renderMethod; }
            set
            {
                if (renderMethod == value)
                    return;

                renderMethod = value;
            }
        }
        public ExtensibleEnum<VisualizationTool.ScComponentType> Component
        {
            get { return component; }
            set
            {
                if (component == value)
                    return;

                component = value;
            }
        }

        public bool ShowMaxMin
        {
            get { return showMaxMin; }
            set
            {
                if (showMaxMin == value)
                    return;

                showMaxMin = value;
            }
        }

        /// <summary>
        /// Per-result-type storage keyed by resultType; a type missing from a dictionary is filled
        /// from the matching scalar below on first read.
        /// </summary>
        private System.Collections.Generic.IDictionary<int, StoredLegendSettings> legendSettings = new System.Collections.Generic.Dictionary<int, StoredLegendSettings>();
        private System.Collections.Generic.IDictionary<int, double> compositeBandwidths = new System.Collections.Generic.Dictionary<int, double>();
        private System.Collections.Generic.IDictionary<int, double> compositeCenters = new System.Collections.Generic.Dictionary<int, double>();
        private System.Collections.Generic.IDictionary<int, double> isovalues = new System.Collections.Generic.Dictionary<int, double>();

        /// <summary>
        /// Scalar fallbacks used for a result type with no entry yet; once copied into a
        /// dictionary, later changes to a scalar do not reach that entry.
        /// </summary>
        private double compositeBandwidth = SrResultsDataOptions.DefaultCompositeBandwidth;
        private double compositeCenter = SrResultsDataOptions.DefaultCompositeCenter;
        private double isovalue = SrResultsDataOptions.DefaultIsovalue;

        /// <summary>
        /// Reading has a side effect: a missing entry is added with the fallback. Example:
        /// resultType 3 and no entry adds 3 -&gt; 0.5 and returns 0.5.
        /// </summary>
        public double CompositeBandwidth
        {
            get
            {
                if (compositeBandwidths.TryGetValue(resultType, out double value))
                {
                    return value;
                }
                else
                {
                    compositeBandwidths.Add(resultType, compositeBandwidth);
                    return compositeBandwidth;
                }
            }
            // Overwrites an existing entry only when the value differs, otherwise adds one; either
            // way the dictionary holds value for the current resultType afterwards.
            set
            {
                if (compositeBandwidths.TryGetValue(resultType, out double cValue))
                {
                    if (cValue != value)
                    {
                        compositeBandwidths[resultType] = value;
                    }
                }
                else
                {
                    compositeBandwidths.Add(resultType, value);
                }
            }
        }

        /// <summary>
        /// Same lazy per-type lookup as CompositeBandwidth, using compositeCenters and the
        /// compositeCenter fallback.
        /// </summary>
        public double CompositeCenter
        {
            get
            {
                if (compositeCenters.TryGetValue(resultType, out double value))
                {
                    return value;
                }
                else
                {
                    compositeCenters.Add(resultType, compositeCenter);
                    return compositeCenter;
                }
            }
            set
            {
                if (compositeCenters.TryGetValue(resultType, out double cValue))
                {
                    if (cValue != value)
                    {
                        compositeCenters[resultType] = value;
                    }
                }
                else
                {
                    compositeCenters.Add(resultType, value);
                }
            }
        }

        /// <summary>
        /// Same lazy per-type lookup as CompositeBandwidth, using isovalues and the isovalue
        /// fallback.
        /// </summary>
        public double Isovalue
        {
            get
            {
                if (isovalues.TryGetValue(resultType, out double value))
                {
                    return value;
                }
                else
                {
                    isovalues.Add(resultType, isovalue);
                    return isovalue;
                }
            }
            set
            {
                if (isovalues.TryGetValue(resultType, out double cValue))
                {
                    if (cValue != value)
                    {
                        isovalues[resultType] = value;
                    }
                }
                else
                {
                    isovalues.Add(resultType, value);
                }
            }
        }

        /// <summary>
        ///  The number that corresponds to the result data from the associated modal set i.e. 1.1, 1.2, etc,
        ///  By default the value is set to 1 after Start Solving
        /// </summary>
        public int ModalSet
        {
            get { return modalSet; }
            set
            {
                if (modalSet == value)
                    return;

                modalSet = value;
            }
        }

        /// <summary>
        /// Keyed like the other per-type maps by an int, but with no fallback: a missing key is not
        /// added on read.
        /// </summary>
        public System.Collections.Generic.IDictionary<int, StoredLegendSettings> LegendSettings
        {
            get { return legendSettings; }
        }

        //---------------------------------------------------------------------
        // serialization
        //---------------------------------------------------------------------

        protected internal SrResultDataDef(IDeserializationProxy proxy)
          : base(proxy)
        {

        }

        /// <summary>
        /// Written through ISerializable as with the streamline definition; the base data goes
        /// first, then the result fields.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("resultType", resultType);
            info.AddValue("cutPlaneOn", cutPlaneOn);
            info.AddValue("renderMethod", this.renderMethod);
            info.AddValue("component", this.component);
            info.AddValue("showMaxMin", showMaxMin);
            // Dictionaries are stored as arrays built by CollectionHelper.ToArray; the scalar
            // fallbacks are not written, so after loading they take the defaults chosen in
            // SetObjectData.
            info.AddValue("compositeBandwidths", OblaLio.Collections.CollectionHelper.ToArray(this.compositeBandwidths));
            info.AddValue("compositeCenters", OblaLio.Collections.CollectionHelper.ToArray(this.compositeCenters));
            info.AddValue("isovalues", OblaLio.Collections.CollectionHelper.ToArray(this.isovalues));
            info.AddValue("modalSet", modalSet);
            info.AddValue("legendSettings", OblaLio.Collections.CollectionHelper.ToArray(this.legendSettings));

            // Names the _v1 proxy as the type to read back, which then hands its data to
            // SetObjectData.
            Serialization.DeserializationProxy.SetType(info, typeof(SrResultDataDef_v1));
        }

        /// <summary>
        /// Rebuilds every dictionary from the proxy arrays, treating a null array as empty; a
        /// duplicate key in the stored data makes the dictionary Add throw.
        /// </summary>
        internal void SetObjectData(SrResultDataDef_v1 data)
        {
            this.resultType = data.resultType;
            this.cutPlaneOn = data.cutPlaneOn;
            this.renderMethod = data.renderMethod;
            this.component = data.component;
            this.showMaxMin = data.showMaxMin;
            this.modalSet = data.modalSet;
            this.legendSettings = new System.Collections.Generic.Dictionary<int, StoredLegendSettings>();
            if (data.legendSettings != null)
            {
                foreach (var item in data.legendSettings)
                {
                    this.legendSettings.Add(item);
                }
            }
            this.compositeBandwidths = new System.Collections.Generic.Dictionary<int, double>();
            if (data.compositeBandwidths != null)
            {
                foreach (var item in data.compositeBandwidths)
                {
                    this.compositeBandwidths.Add(item);
                }
            }
            this.compositeCenters = new System.Collections.Generic.Dictionary<int, double>();
            if (data.compositeCenters != null)
            {
                foreach (var item in data.compositeCenters)
                {
                    this.compositeCenters.Add(item);
                }
            }
            this.isovalues = new System.Collections.Generic.Dictionary<int, double>();
            if (data.isovalues != null)
            {
                foreach (var item in data.isovalues)
                {
                    this.isovalues.Add(item);
                }
            }
            // Stored data without a dictionary keeps its single stored scalar as the fallback;
            // data with one uses the default. Example: isovalues null and isovalue 0.8 leaves
            // isovalues empty, so reading Isovalue for resultType 2 adds 2 -> 0.8.
            this.compositeBandwidth = (data.compositeBandwidths == null) ? data.compositeBandwidth : SrResultsDataOptions.DefaultCompositeBandwidth;
            this.compositeCenter = (data.compositeCenters == null) ? data.compositeCenter : SrResultsDataOptions.DefaultCompositeCenter;
            this.isovalue = (data.isovalues == null) ? data.isovalue : SrResultsDataOptions.DefaultIsovalue;
        }
    }
}
