/*
 * Holds the settings for a surface animation tool in two layers: a serializable definition that
 * owns six values, and a runtime evaluation whose properties read and write that definition.
 * Create packs an options struct into a new definition under the parent solution's definition and
 * gets an evaluation in the parent's context; Copy rebuilds the options from an existing
 * evaluation and follows the same path under another solution. The definition is built with no
 * frame. Serialization writes the values under string keys and names a versioned data type whose
 * fields SetObjectData copies back.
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
    /// Surface animation options
    /// </summary>
    public struct SrSurfaceAnimationToolDataOptions
    {
        /// <summary>
        /// These are plain auto-properties, so default(SrSurfaceAnimationToolDataOptions) has every
        /// flag false and both numbers zero. The structural and modal presets below differ only in
        /// AnimateForwardBack. Because this is a struct, each read of a preset gives a copy, and
        /// changing that copy leaves the preset as it was.
        /// </summary>
        public bool TrueScale { get; set; }
        public bool AnimateForwardBack { get; set; }
        public double Frequency { get; set; }
        public double Scale { get; set; }
        public bool ColorsOn { get; set; }
        public bool AnimateColors { get; set; }
        /// <summary>
        /// The default structural animation options
        /// </summary>
        public static SrSurfaceAnimationToolDataOptions StructuralDefault = new SrSurfaceAnimationToolDataOptions()
        {
            TrueScale = false,
            AnimateForwardBack = false,
            Frequency = 10,
            Scale = 0.2,
            ColorsOn = true,
            AnimateColors = false
        };

        /// <summary>
        /// The default modal animation options
        /// </summary>
        public static SrSurfaceAnimationToolDataOptions ModalDefault = new SrSurfaceAnimationToolDataOptions()
        {
            TrueScale = false,
            AnimateForwardBack = true,
            Frequency = 10,
            Scale = 0.2,
            ColorsOn = true,
            AnimateColors = false
        };
    }

    /// <summary>
    /// Runtime (non-serializable) type used to store options in result importing.
    /// </summary>
    public class SrSurfaceAnimationToolData : SrVisualizationToolData, ISrSurfaceAnimationToolData
    {
        /// <summary>
        /// Creates a new "evaluation" with the given options.
        /// </summary>
        /// <param name="parent">The "parent" solution in which the evaluation will be placed.</param>
        /// <param name="options">The options controlling the evaluation.</param>
        /// <returns>The new evaluation.</returns>
        public static ISrVisualizationToolData Create(ISpecialResultsSolution parent, SrSurfaceAnimationToolDataOptions options)
        {
            // Checked first because the next line dereferences parent.Definition.
            Argument.IsNotNull("parent", (object)parent);

            // The struct's values are copied into the definition's fields, so later changes to the
            // caller's options do not reach the definition.
            var def = new SrSurfaceAnimationToolDataDef(parent.Definition, options);
            // The cast to IEvaluation reaches the parent's context, and the new evaluation is
            // obtained in that same context.
            return def.GetEvaluation(((IEvaluation)parent).Context);
        }

        public override ISrVisualizationToolData Copy(ISpecialResultsSolution parentSolution)
        {
            // Copying goes through the options struct, so only the six animation settings move to
            // a new definition parented under parentSolution, and that definition has no frame.
            var copyDef = SrSurfaceAnimationToolDataDef.Copy(parentSolution, this);
            // The as cast returns null, rather than throwing, if the evaluation is not an
            // ISrSurfaceAnimationToolData.
            return copyDef.GetEvaluation(this.Context) as ISrSurfaceAnimationToolData;
        }

        protected internal SrSurfaceAnimationToolData(IEvalContext context, SrSurfaceAnimationToolDataDef def)
            : base(context, def)
        {}

        /// <summary>
        /// Hides the base Definition with the typed interface; the hard cast throws if the base
        /// definition is of another type. Every property below reads and writes through it, so the
        /// values live only in the definition.
        /// </summary>
        public new ISrSurfaceAnimationToolDataDef Definition => (ISrSurfaceAnimationToolDataDef)base.Definition;

        ///<inheritdoc/>
        public bool TrueScale
        {
            // Forwarded to the definition, whose setter skips a value equal to the stored one.
            get => Definition.TrueScale;
            set => Definition.TrueScale = value;
        }

        ///<inheritdoc/>
        public bool AnimateForwardBack
        {
            get => Definition.AnimateForwardBack;
            set => Definition.AnimateForwardBack = value;
        }

        ///<inheritdoc/>
        public double Frequency
        {
            get => Definition.Frequency;
            set => Definition.Frequency = value;
        }

        ///<inheritdoc/>
        public double Scale
        {
            get => Definition.Scale;
            set => Definition.Scale = value;
        }

        ///<inheritdoc/>
        public bool ColorsOn
        {
            get => Definition.ColorsOn;
            set => Definition.ColorsOn = value;
        }

        ///<inheritdoc/>
        public bool AnimateColors
        {
            get => Definition.AnimateColors;
            set => Definition.AnimateColors = value;
        }
    }

/// <summary>
/// Serializable type used to store results visualization options.
/// </summary>
/// <remarks>
/// Although this is a result visualization object instead of a general result,
/// we need to make it part of the results interface so meshing can get this information.
/// This is a change of habit, as none of the other visual object settings are saved in SPR files.
/// </remarks>
[Serializable]
public class SrSurfaceAnimationToolDataDef : SrVisualizationToolDataDef, ISrSurfaceAnimationToolDataDef
{
    /// <summary>
    /// Five of the six stored settings. animateForwardBack is declared further down with its own
    /// initializer.
    /// </summary>
    private bool trueScale;
    private double frequency;
    private double scale;
    private bool colorsOn;
    private bool animateColors;

    /// <summary>
    /// Builds a fresh definition from the evaluation's public values instead of cloning its
    /// definition. The parent becomes parentSolution's definition, and the frame stays null as in
    /// the options constructor.
    /// </summary>
    public static SrSurfaceAnimationToolDataDef Copy(ISpecialResultsSolution parentSolution, ISrSurfaceAnimationToolData original)
    {

        return new SrSurfaceAnimationToolDataDef(parentSolution.Definition,
                                                        new SrSurfaceAnimationToolDataOptions()
                                                        {
                                                            TrueScale = original.TrueScale,
                                                            AnimateForwardBack = original.AnimateForwardBack,
                                                            Frequency = original.Frequency,
                                                            Scale = original.Scale,
                                                            ColorsOn = original.ColorsOn,
                                                            AnimateColors = original.AnimateColors,
                                                        });
    }

    /// <summary>
    /// The initializer runs before every constructor body. The options and copy constructors
    /// overwrite it, but the proxy constructor leaves it true until SetObjectData assigns the
    /// stored value.
    /// </summary>
    private bool animateForwardBack = true;

    /// <summary>
    /// Passes null as the frame to the base, so this definition has no frame of its own.
    /// </summary>
    public SrSurfaceAnimationToolDataDef(ISpecialResultsSolutionDef parent, SrSurfaceAnimationToolDataOptions options)
        : base(parent, null)
    {
        trueScale = options.TrueScale;
        animateForwardBack = options.AnimateForwardBack;
        frequency = options.Frequency;
        scale = options.Scale;
        colorsOn = options.ColorsOn;
        animateColors = options.AnimateColors;
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">Definition to copy from.</param>
    protected SrSurfaceAnimationToolDataDef(SrSurfaceAnimationToolDataDef other)
        : base(other)
    {
        if(other == null)
        {
            throw new ArgumentNullException(nameof(other));
        }

        // Copies all six settings field by field. A new setting must be added here, in Copy, in
        // the options struct, and in both serialization methods.
        this.trueScale = other.trueScale;
        this.animateForwardBack = other.animateForwardBack;
        this.frequency = other.frequency;
        this.scale = other.scale;
        this.colorsOn = other.colorsOn;
        this.animateColors = other.animateColors;
    }

    /// <inheritdoc />
    public IEvaluation CreateEvaluation(IEvalContext context)
    {
        // Each call builds a new evaluation over this same definition object, so every evaluation
        // made from it shows the same values.
        return new SrSurfaceAnimationToolData(context, this);
    }

    /// <inheritdoc />
    public IDefinition Clone()
    {
        // Unlike the static Copy, which reads an evaluation and takes a new parent, Clone copies
        // straight from this definition through the copy constructor.
        return new SrSurfaceAnimationToolDataDef(this);
    }

///<inheritdoc/>
public bool TrueScale
{
    get => trueScale;
    set
    {
        // Returning early on an equal value makes a repeated assignment do nothing. The other
        // setters follow the same pattern.
        if(trueScale == value)
        {
            return;
        }

        trueScale = value;
    }
}

///<inheritdoc/>
public bool AnimateForwardBack
{
    get => animateForwardBack;
    set
    {
        if(animateForwardBack == value)
        {
            return;
        }

        animateForwardBack = value;
    }
}

///<inheritdoc/>
public double Frequency
{
    get => frequency;
    set
    {
        // The double comparison is exact: 10 and 10.0 match and return early, but NaN never equals
        // itself, so assigning NaN always stores it.
        if(frequency == value)
        {
            return;
        }

        frequency = value;
    }
}

///<inheritdoc/>
public double Scale
{
    get => scale;
    set
    {
        if(scale == value)
        {
            return;
        }

        scale = value;
    }
}

///<inheritdoc/>
public bool ColorsOn
{
    get => colorsOn;
    set
    {
        if(colorsOn == value)
        {
            return;
        }

        colorsOn = value;
    }
}

///<inheritdoc/>
public bool AnimateColors
{
    get => animateColors;
    set
    {
        if(animateColors == value)
        {
            return;
        }

        animateColors = value;
    }
}
    #region Serialization

    /// <summary>
    /// Constructor used for serialization, see "On Deserialization" in serialization reference.
    /// </summary>
    /// <param name="proxy">Serialization data to deserialize from.</param>
    protected internal SrSurfaceAnimationToolDataDef(IDeserializationProxy proxy)
        : base(proxy)
    {}

    /// <inheritdoc />
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // The base writes its own entries first, and the six keys here are this type's additions.
        base.GetObjectData(info, context);
        info.AddValue("trueScale", trueScale);
        info.AddValue("animateForwardBack", animateForwardBack);
        info.AddValue("frequency", frequency);
        info.AddValue("scale", scale);
        info.AddValue("colorsOn", colorsOn);
        info.AddValue("animateColors", animateColors);

        // Records SrSurfaceAnimationToolDataDef_v1 as the type the data is read back through.
        // SetObjectData then copies that type's six fields into this definition.
        DeserializationProxy.SetType(info, typeof(SrSurfaceAnimationToolDataDef_v1));
    }

    internal void SetObjectData(SrSurfaceAnimationToolDataDef_v1 data)
    {
        // Assigns the fields directly, bypassing the setters' equality checks.
        trueScale = data.trueScale;
        animateForwardBack = data.animateForwardBack;
        frequency = data.frequency;
        scale = data.scale;
        colorsOn = data.colorsOn;
        animateColors = data.animateColors;
    }
    #endregion
}
}
