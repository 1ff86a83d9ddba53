using System;
using System.Runtime.Serialization;

using OblaLio.Serialization;
using OblaLio.VisualizationTool;
using OblaLio.Geometry;
using UnitsNet.Units;

namespace OblaLio
{

/// <summary>
/// Runtime (non-serializable) type used to store options in result importing.
/// </summary>
    public class SrParticleToolData : SrVisualizationToolData, ISrParticleToolData
    {
        ///<inheritdoc/>
        public bool IsEmitter
        {
            // Every property here forwards to the definition, and this wrapper keeps no state, so
            // edits go straight into the saved settings.
            get => Definition.IsEmitter;
            set => Definition.IsEmitter = value;
        }

        ///<inheritdoc/>
        public double EmitterRadius
        {
            get => Definition.EmitterRadius;
            set => Definition.EmitterRadius = value;
        }

        ///<inheritdoc/>
        public int EmissionRate
        {
            get => Definition.EmissionRate;
            set => Definition.EmissionRate = value;
        }

        ///<inheritdoc/>
        public double DeltaT
        {
            get => Definition.DeltaT;
            set => Definition.DeltaT = value;
        }

        ///<inheritdoc/>
        public double MinGate
        {
            get => Definition.MinGate;
            set => Definition.MinGate = value;
        }

        ///<inheritdoc/>
        public double MaxGate
        {
            get => Definition.MaxGate;
            set => Definition.MaxGate = value;
        }

        ///<inheritdoc/>
        public bool ColorOn
        {
            get => Definition.ColorOn;
            set => Definition.ColorOn = value;
        }

        ///<inheritdoc/>
        public double PlaneThickeness
        {
            get => Definition.PlaneThickeness;
            set => Definition.PlaneThickeness = value;
        }

        ///<inheritdoc/>
        public int Size
        {
            get => Definition.Size;
            set => Definition.Size = value;
        }

        ///<inheritdoc/>
        public double Transparency
        {
            get => Definition.Transparency;
            set => Definition.Transparency = value;
        }

        ///<inheritdoc/>
        public ITrimmedCurve TrimmedCurve => Definition.TrimmedCurve;

        /// <summary>
        /// Creates a new "evaluation" with the given options.
        /// </summary>
        /// <param name="parent">The "parent" solution in which the evaluation will be placed.</param>
        /// <param name="frame">The frame in which to place the box, must be the same as the frame of the clipping evaluation where the arrows should go.</param>
        /// <param name="options">The options controlling the evaluation.</param>
        /// <returns>The new evaluation.</returns>
        public static ISrVisualizationToolData Create(ISpecialResultsSolution parent, IFrame frame, SrParticleToolDataOptions options)
        {
            // The null check comes before parent.Definition is read, so a null parent fails with
            // the argument name.
            Argument.IsNotNull("parent", (object)parent);

            var def = new SrParticleToolDataDef(parent.Definition, frame, options);
            return def.GetEvaluation(((IEvaluation)parent).Context);
        }

        public override ISrVisualizationToolData Copy(ISpecialResultsSolution parentSolution)
        {
            var copyDef = SrParticleToolDataDef.Copy(parentSolution, this);
            // The copy is a new definition under the given parent, but its evaluation is built in
            // this tool's own context.
            return copyDef.GetEvaluation(this.Context);
        }

        protected internal SrParticleToolData(IEvalContext context, SrParticleToolDataDef def)
            : base(context, def)
        {}

        ///<inheritdoc/>
        public new ISrParticleToolDataDef Definition => (ISrParticleToolDataDef)base.Definition;
    }

/// <summary>
/// Serializable type used to store options in result importing.
/// </summary>
[Serializable]
public class SrParticleToolDataDef : SrVisualizationToolDataDef, ISrParticleToolDataDef
{
    private bool isEmitter;
    private double emitterRadius;
    private int emissionRate;
    private double deltaT;
    private double minGate;
    private double maxGate;
    private bool colorOn;
    private double planeThickeness;
    private int size;
    private double transparency;

    /// <summary>
    /// Cached emitter circle. It is rebuilt when the radius or the frame changes, and built on
    /// first read when null.
    /// </summary>
    ITrimmedCurve trimmedCurve;

    /// <inheritdoc />
    public bool IsEmitter
    {
        get => isEmitter;
        set
        {
            if(isEmitter == value)
            {
                return;
            }

            isEmitter = value;
            // Whether a curve applies depends on the emitter flag, so the cached curve is rebuilt here.
            trimmedCurve = GetTrimmedCurve();
        }
    }

    /// <inheritdoc />
    public double EmitterRadius
    {
        get => emitterRadius;
        set
        {
            if(emitterRadius == value)
            {
                return;
            }

            emitterRadius = value;
            // The circle's size depends on the radius, so the cached curve is rebuilt here.
            trimmedCurve = GetTrimmedCurve();
        }
    }

    /// <inheritdoc />
    public int EmissionRate
    {
        get => emissionRate;
        set
        {
            if(emissionRate == value)
            {
                return;
            }

            emissionRate = value;
        }
    }

    /// <inheritdoc />
    public double DeltaT
    {
        get => deltaT;
        set
        {
            if(deltaT == value)
            {
                return;
            }

            deltaT = value;
        }
    }

    /// <inheritdoc />
    public double MinGate
    {
        get => minGate;
        set
        {
            if(minGate == value)
            {
                return;
            }

            minGate = value;
        }
    }

    /// <inheritdoc />
    public double MaxGate
    {
        get => maxGate;
        set
        {
            if(maxGate == value)
            {
                return;
            }

            maxGate = value;
        }
    }

    /// <inheritdoc />
    public bool ColorOn
    {
        get => colorOn;
        set
        {
            if(colorOn == value)
            {
                return;
            }

            colorOn = value;
        }
    }

    /// <inheritdoc />
    public double PlaneThickeness
    {
        get => planeThickeness;
        set
        {
            if(planeThickeness == value)
            {
                return;
            }

            planeThickeness = value;
        }
    }

    /// <inheritdoc />
    public int Size
    {
        get => size;
        set
        {
            if(size == value)
            {
                return;
            }

            size = value;
        }
    }

    /// <inheritdoc />
    public double Transparency
    {
        get => transparency;
        set
        {
            if(transparency == value)
            {
                return;
            }

            transparency = value;
        }
    }

    /// <summary>
    /// Is called after the frame in this definition is
    /// modified. This is a convenience method to assist
    /// any calculated values which may need to be updated
    /// when there is a simple relationship to the new frame.
    /// </summary>
    protected override void OnFrameChanged()
    {
        // The circle lies in the frame's plane around its origin, so a frame change must rebuild
        // it.
        trimmedCurve = GetTrimmedCurve();
    }

    private ITrimmedCurve GetTrimmedCurve()
    {
        // A tool that is not an emitter, or has a zero radius, has no curve.
        if(IsEmitter == false || EmitterRadius == 0.0)
        {
            return null;
        }

        // The circle is centred on the frame origin, in the plane spanned by DirX and DirY.
        var curve = OblaLio.Geometry.TrimmedCurve.Create(new Circle(Frame.Origin, Frame.DirX, Frame.DirY, EmitterRadius));
        return curve;
    }


    ///<inheritdoc />
    public ITrimmedCurve TrimmedCurve
    {
        get
        {
            // Null can also mean no curve applies. In that case GetTrimmedCurve is called again on
            // each read and keeps returning null.
            if(trimmedCurve == null)
            {
                trimmedCurve = GetTrimmedCurve();
            }

            return trimmedCurve;
        }
    }


    /// <summary>
    /// Copy the given original into a new definition in the
    /// given parent.
    /// </summary>
    /// <param name="parentSolution">The solution or group into which to place the definition.</param>
    /// <param name="original">The definition to copy.</param>
    public static SrParticleToolDataDef Copy(ISpecialResultsSolution parentSolution, ISrParticleToolData original)
    {
        // Because this is the callers responsibility, there is no guarantee that the new definition is added to the group's children.
        // If necessary, however, the def will handle the ordinal on parent AddChild.
        return new SrParticleToolDataDef(parentSolution.Definition, original.Frame, new SrParticleToolDataOptions()
        {
            IsEmitter = original.IsEmitter,
            EmitterRadius = original.EmitterRadius,
            EmissionRate = original.EmissionRate,
            DeltaT = original.DeltaT,
            MinGate = original.MinGate,
            MaxGate = original.MaxGate,
            ColorOn = original.ColorOn,
            PlaneThickeness = original.PlaneThickeness,
            Size = original.Size,
            Transparency = original.Transparency,
        });
    }

    /// <summary>
    /// Create a new instance.
    /// </summary>
    /// <param name="parent">Parent solution (or group) in which to create this definition.</param>
    /// <param name="frame">Frame defining context of this tool data.</param>
    /// <param name="options">The options controlling the evaluation.</param>
    public SrParticleToolDataDef(ISpecialResultsSolutionDef parent, IFrame frame, SrParticleToolDataOptions options)
        : base(parent, frame)
    {
        // The constructor builds no curve. TrimmedCurve creates it on first read.
        this.isEmitter = options.IsEmitter;
        this.emitterRadius = options.EmitterRadius;
        this.emissionRate = options.EmissionRate;
        this.deltaT = options.DeltaT;
        this.minGate = options.MinGate;
        this.maxGate = options.MaxGate;
        this.colorOn = options.ColorOn;
        this.planeThickeness = options.PlaneThickeness;
        this.size = options.Size;
        this.transparency = options.Transparency;
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">Definition to copy from.</param>
    protected SrParticleToolDataDef(SrParticleToolDataDef other)
        : base(other)
    {
        if(other == null)
        {
            throw new ArgumentNullException(nameof(other));
        }

        // The cached curve is not copied. The copy rebuilds it from its own frame on first read.
        this.isEmitter = other.isEmitter;
        this.emitterRadius = other.emitterRadius;
        this.emissionRate = other.emissionRate;
        this.deltaT = other.deltaT;
        this.minGate = other.minGate;
        this.maxGate = other.maxGate;
        this.colorOn = other.colorOn;
        this.planeThickeness = other.planeThickeness;
        this.size = other.size;
        this.transparency = other.transparency;
    }

    /// <inheritdoc />
    public IEvaluation CreateEvaluation(IEvalContext context)
    {
        return new SrParticleToolData(context, this);
    }

    /// <inheritdoc />
    public IDefinition Clone()
    {
        return new SrParticleToolDataDef(this);
    }

    #region Serialization

    /// <summary>
    /// Constructor used for serialization, see "On Deserialization" in serialization reference.
    /// </summary>
    /// <param name="proxy">Serialization data to deserialize from.</param>
    protected internal SrParticleToolDataDef(IDeserializationProxy proxy)
        : base(proxy)
    {}

    /// <inheritdoc />
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.GetObjectData(info, context);
        // These key names must match the fields that SrParticleToolDataDef_v1 reads back when
        // loading.
        info.AddValue("isEmitter", isEmitter);
        info.AddValue("emitterRadius", emitterRadius);
        info.AddValue("emissionRate", emissionRate);
        info.AddValue("deltaT", deltaT);
        info.AddValue("minGate", minGate);
        info.AddValue("maxGate", maxGate);
        info.AddValue("colorOn", colorOn);
        info.AddValue("size", size);
        info.AddValue("transparency", transparency);

        // Records the v1 type, so loading goes through that proxy, which then hands its data to
        // SetObjectData.
        DeserializationProxy.SetType(info, typeof(SrParticleToolDataDef_v1));

    }

    /// <summary>
    /// Fills the fields from the proxy data after the proxy constructor, which assigns none of
    /// them. The curve cache stays null until TrimmedCurve is read.
    /// </summary>
    internal void SetObjectData(SrParticleToolDataDef_v1 data)
    {
        isEmitter = data.isEmitter;
        emitterRadius = data.emitterRadius;
        emissionRate = data.emissionRate;
        deltaT = data.deltaT;
        minGate = data.minGate;
        maxGate = data.maxGate;
        colorOn = data.colorOn;
        size = data.size;
        transparency = data.transparency;
    }
    #endregion
}
}
