/*
 * Holds the settings for a vector tool in two layers: a serializable definition that owns seven
 * values, and a runtime evaluation whose properties read and write that definition. Create copies
 * an options value into a new definition under the parent solution's definition and gets an
 * evaluation in the parent's context; Copy rebuilds the options from an existing evaluation and
 * follows the same path under another solution. The two mode settings are stored as ExtensibleEnum
 * wrappers and cast back to plain enums when read. Serialization writes each value under a string
 * key and names a versioned data type whose fields SetObjectData copies back.
 */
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
public class SrVectorToolData : SrVisualizationToolData, ISrVectorToolData
{
    /// <summary>
    /// These are compile-time constants, so code that reads them has the value built in, for
    /// example 0.15 for the radius and 1600 symbols.
    /// </summary>
    public const double DefaultRadius = 0.15;
    public const double DefaultMaxCulling = 1.0;
    public const double DefaultMinCulling = 0.0;
    public const int DefaultSymbolCount = 1600;
    public const int DefaultMaxSteps = 15;

    /// <summary>
    /// Creates a new "evaluation" with the given options.
    /// </summary>
    /// <param name="parent">The "parent" solution in which the evaluation will be placed.</param>
    /// <param name="options">The options controlling the evaluation.</param>
    /// <returns>The new evaluation.</returns>
    public static ISrVisualizationToolData Create(ISpecialResultsSolution parent, SrVectorToolDataOptions options)
    {
        // Checked first because the next line dereferences parent.Definition.
        Argument.IsNotNull("parent", (object)parent);

        // Every option value is copied into the definition's fields, and the definition gets no
        // frame.
        var def = new SrVectorToolDataDef(parent.Definition, options);
        return def.GetEvaluation(((IEvaluation)parent).Context);
    }

    public override ISrVisualizationToolData Copy(ISpecialResultsSolution parentSolution)
    {
        // Only the seven settings move, through a new options value, to a definition parented
        // under parentSolution.
        var copyDef = SrVectorToolDataDef.Copy(parentSolution, this);
        // The as cast returns null, rather than throwing, when the evaluation is of another type.
        return copyDef.GetEvaluation(this.Context) as ISrVectorToolData;
    }

    /// <summary>
    /// Holds the definition it is given and nothing else, so the base stores the definition that
    /// every property below reaches.
    /// </summary>
    protected internal SrVectorToolData(IEvalContext context, SrVectorToolDataDef def)
        : base(context, def)
    {}

    ///<inheritdoc/>
    public new ISrVectorToolDataDef Definition => (ISrVectorToolDataDef)base.Definition;

    ///<inheritdoc/>
    public VectorToolSizingMode SizingMode
    {
        // Each property forwards to Definition, so the definition is the only holder of these
        // values.
        get => Definition.SizingMode;
        set => Definition.SizingMode = value;
    }

    ///<inheritdoc/>
    public double Radius
    {
        get => Definition.Radius;
        set => Definition.Radius = value;
    }

    ///<inheritdoc/>
    public VectorToolCullingMode CullingMode
    {
        get => Definition.CullingMode;
        set => Definition.CullingMode = value;
    }

    ///<inheritdoc/>
    public double MaxCulling
    {
        get => Definition.MaxCulling;
        set => Definition.MaxCulling = value;
    }

    ///<inheritdoc/>
    public double MinCulling
    {
        get => Definition.MinCulling;
        set => Definition.MinCulling = value;
    }

    ///<inheritdoc/>
    public int SymbolCount
    {
        get => Definition.SymbolCount;
        set => Definition.SymbolCount = value;
    }

    ///<inheritdoc/>
    public int MaxSteps
    {
        get => Definition.MaxSteps;
        set => Definition.MaxSteps = value;
    }
}

/// <summary>
/// Serializable type used to store options in result importing.
/// </summary>
[Serializable]
public class SrVectorToolDataDef : SrVisualizationToolDataDef, ISrVectorToolDataDef
{
    /// <summary>
    /// The two modes are stored as ExtensibleEnum wrappers. Copying and serialization move the
    /// wrapped values, while the public properties expose the plain enums.
    /// </summary>
    private ExtensibleEnum<VectorToolSizingMode> sizingMode;
    private double radius;
    private ExtensibleEnum<VectorToolCullingMode> cullingMode;
    private double maxCulling;
    private double minCulling;
    private int symbolCount;
    private int maxSteps;

    /// <summary>
    /// Builds a fresh definition from the evaluation's public values, so its parent is
    /// parentSolution's definition and its frame is null.
    /// </summary>
    public static SrVectorToolDataDef Copy(ISpecialResultsSolution parentSolution, ISrVectorToolData original)
    {
        return new SrVectorToolDataDef(parentSolution.Definition,
                                        new SrVectorToolDataOptions()
                                        {
                                            SizingMode = original.SizingMode,
                                            Radius = original.Radius,
                                            CullingMode = original.CullingMode,
                                            MaxCulling = original.MaxCulling,
                                            MinCulling = original.MinCulling,
                                            SymbolCount = original.SymbolCount,
                                            MaxSteps = original.MaxSteps,
                                        });
    }

    /// <summary>
    /// Passes null as the frame to the base, so this definition has no frame of its own.
    /// </summary>
    public SrVectorToolDataDef(ISpecialResultsSolutionDef parent, SrVectorToolDataOptions options)
        : base(parent, null)
    {
        // Storing the plain enum from options in the wrapper field depends on ExtensibleEnum
        // converting from it.
        this.sizingMode = options.SizingMode;
        this.radius = options.Radius;
        this.cullingMode = options.CullingMode;
        this.maxCulling = options.MaxCulling;
        this.minCulling = options.MinCulling;
        this.symbolCount = options.SymbolCount;
        this.maxSteps = options.MaxSteps;
       
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">Definition to copy from.</param>
    protected SrVectorToolDataDef(SrVectorToolDataDef other)
        : base(other)
    {
        if(other == null)
        {
            throw new ArgumentNullException(nameof(other));
        }

        // Copies all seven settings field by field. A new setting must be added here, in Copy, in
        // the options, and in both serialization methods.
        this.sizingMode = other.sizingMode;
        this.radius = other.radius;
        this.cullingMode = other.cullingMode;
        this.maxCulling = other.maxCulling;
        this.minCulling = other.minCulling;
        this.symbolCount = other.symbolCount;
        this.maxSteps = other.maxSteps;
    }

    /// <inheritdoc />
    public IEvaluation CreateEvaluation(IEvalContext context)
    {
        // Each call builds a new evaluation over this same definition object, so all evaluations
        // made from it show the same values.
        return new SrVectorToolData(context, this);
    }

    /// <inheritdoc />
    public IDefinition Clone()
    {
        // Clone copies straight from this definition through the copy constructor, unlike the
        // static Copy, which reads an evaluation and takes a new parent.
        return new SrVectorToolDataDef(this);
    }

    /// <inheritdoc />
    public VectorToolSizingMode SizingMode
    {
        // The cast unwraps the stored ExtensibleEnum to the plain enum. The setter compares and
        // assigns through the wrapper's conversion from the plain value.
        get => (VectorToolSizingMode)sizingMode;
        set
        {
            if(sizingMode == value)
            {
                return;
            }

            sizingMode = value;
        }
    }

    /// <inheritdoc />
    public double Radius
    {
        get => radius;
        set
        {
            // The double comparison is exact, so 0.15 stored and 0.15 assigned return early, while
            // NaN never equals itself and is always stored.
            if(radius == value)
            {
                return;
            }

            radius = value;
        }
    }

    /// <inheritdoc />
    public VectorToolCullingMode CullingMode
    {
        get => (VectorToolCullingMode)cullingMode;
        set
        {
            if(cullingMode == value)
            {
                return;
            }

            cullingMode = value;
        }
    }

    /// <inheritdoc />
    public double MaxCulling
    {
        get => maxCulling;
        set
        {
            // No order is enforced between MaxCulling and MinCulling: each setter stores its own
            // value, so Min may end up above Max.
            if(maxCulling == value)
            {
                return;
            }

            maxCulling = value;
        }
    }

    /// <inheritdoc />
    public double MinCulling
    {
        get => minCulling;
        set
        {
            if(minCulling == value)
            {
                return;
            }

            minCulling = value;
        }
    }

    /// <inheritdoc />
    public int SymbolCount
    {
        get => symbolCount;
        set
        {
            // Any int is accepted, including zero or negative counts; the setter skips only a
            // value equal to the stored one.
            if(symbolCount == value)
            {
                return;
            }

            symbolCount = value;
        }
    }

    /// <inheritdoc />
    public int MaxSteps
    {
        get => maxSteps;
        set
        {
            if(maxSteps == value)
            {
                return;
            }

            maxSteps = value;
        }
    }

    #region Serialization

    /// <summary>
    /// Constructor used for serialization, see "On Deserialization" in serialization reference.
    /// </summary>
    /// <param name="proxy">Serialization data to deserialize from.</param>
    protected internal SrVectorToolDataDef(IDeserializationProxy proxy)
        : base(proxy)
    {}

    /// <inheritdoc />
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // The base writes its own entries first, and the seven keys here are this type's
        // additions.
        base.GetObjectData(info, context);
        // For both mode keys, the ExtensibleEnum wrapper is written, not the plain enum.
        info.AddValue("sizingMode", sizingMode);
        info.AddValue("radius", radius);
        info.AddValue("cullingMode", cullingMode);
        info.AddValue("maxCulling", maxCulling);
        info.AddValue("minCulling", minCulling);
        info.AddValue("symbolCount", symbolCount);
        info.AddValue("maxSteps", maxSteps);

        // Records SrVectorToolDataDef_v1 as the type the data is read back through. SetObjectData
        // then copies that type's seven fields into this definition.
        DeserializationProxy.SetType(info, typeof(SrVectorToolDataDef_v1));
    }

    internal void SetObjectData(SrVectorToolDataDef_v1 data)
    {
        // Assigns the fields directly, bypassing the setters' equality checks.
        sizingMode = data.sizingMode;
        radius = data.radius;
        cullingMode = data.cullingMode;
        maxCulling = data.maxCulling;
        minCulling = data.minCulling;
        symbolCount = data.symbolCount;
        maxSteps = data.maxSteps;
    }
    #endregion
}
}
