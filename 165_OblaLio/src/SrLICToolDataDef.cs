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
public class SrLICToolData : SrVisualizationToolData, ISrLICToolData
{
    ///<inheritdoc/>
    public LICToolOrientationMode OrientationMode
    {
        // The definition stores an ExtensibleEnum, so the value is cast to the plain enum here.
        get => (LICToolOrientationMode)Definition.OrientationMode;
        set => Definition.OrientationMode = value;
    }

    ///<inheritdoc/>
    public LICToolTracingMode TracingMode
    {
        get => (LICToolTracingMode)Definition.TracingMode;
        set => Definition.TracingMode = value;
    }

    ///<inheritdoc/>
    public double Scale
    {
        get => Definition.Scale;
        set => Definition.Scale = value;
    }

    ///<inheritdoc/>
    public double ScaleX
    {
        get => Definition.ScaleX;
        set => Definition.ScaleX = value;
    }

    ///<inheritdoc/>
    public double ScaleY
    {
        get => Definition.ScaleY;
        set => Definition.ScaleY = value;
    }

    /// <summary>
    /// Creates a new "evaluation" with the given options.
    /// </summary>
    /// <param name="parent">The "parent" solution in which the evaluation will be placed.</param>
    /// <param name="frame">The frame in which to place the box, must be the same as the frame of the clipping evaluation where the arrows should go.</param>
    /// <param name="modelBoundingBox">The model bounding box, used to initialize the scale to a reasonable, well-proportioned value.</param>
    /// <returns>The new evaluation.</returns>
    public static ISrVisualizationToolData Create(ISpecialResultsSolution parent, IFrame frame, Box modelBoundingBox)
    {
        // The null check comes before parent.Definition is read, so a null parent fails with the
        // argument name.
        Argument.IsNotNull(nameof(parent), parent);

        var def = new SrLICToolDataDef(parent.Definition, frame);
        // Returns null for an empty or insane box. In that case ScaleX and ScaleY keep their
        // default of zero.
        var toolScale = SrLICToolHelper.GetScaleFromBoundingBox(frame, modelBoundingBox);
        if(toolScale != null)
        {
            def.ScaleX = toolScale.Item1;
            def.ScaleY = toolScale.Item2;
        }
        
        return def.GetEvaluation(((IEvaluation)parent).Context);
    }

    public override ISrVisualizationToolData Copy(ISpecialResultsSolution parentSolution)
    {
        var copyDef = SrLICToolDataDef.Copy(parentSolution, this);
        return copyDef.GetEvaluation(this.Context) as ISrLICToolData;
    }

    protected internal SrLICToolData(IEvalContext context, SrLICToolDataDef def)
        : base(context, def)
    {}

    ///<inheritdoc/>
    public new ISrLICToolDataDef Definition => (ISrLICToolDataDef)base.Definition;
}

/// <summary>
/// Serializable type used to store options in result importing.
/// </summary>
[Serializable]
public class SrLICToolDataDef : SrVisualizationToolDataDef, ISrLICToolDataDef
{
    private ExtensibleEnum<LICToolOrientationMode> orientationMode;
    private ExtensibleEnum<LICToolTracingMode> tracingMode;
    private double scale;
    private double scaleX;
    private double scaleY;

    /// <inheritdoc />
    public ExtensibleEnum<LICToolOrientationMode> OrientationMode
    {
        get => orientationMode;
        set
        {
            if(orientationMode == value)
            {
                return;
            }

            orientationMode = value;
        }
    }

    /// <inheritdoc />
    public ExtensibleEnum<LICToolTracingMode> TracingMode
    {
        get => tracingMode;
        set
        {
            if(tracingMode == value)
            {
                return;
            }

            tracingMode = value;
        }
    }

    /// <inheritdoc />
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

    /// <inheritdoc />
    public double ScaleX
    {
        get => scaleX;
        set
        {
            if(scaleX == value)
            {
                return;
            }

            scaleX = value;
        }
    }

    /// <inheritdoc />
    public double ScaleY
    {
        get => scaleY;
        set
        {
            if(scaleY == value)
            {
                return;
            }

            scaleY = value;
        }
    }

    /// <summary>
    /// Copy the given original into a new definition.
    /// </summary>
    /// <param name="parentSolution">The parent solution in which to place the definition.</param>
    /// <param name="original">The data to copy.</param>
    public static SrLICToolDataDef Copy(ISpecialResultsSolution parentSolution, ISrLICToolData original)
    {
        // The initializer runs after the constructor, so these values replace the fields it left
        // at their defaults. The frame is taken from the original.
        return new SrLICToolDataDef(parentSolution.Definition, original.Frame)
        {
            scale = original.Scale,
            scaleX = original.ScaleX,
            scaleY = original.ScaleY,
            tracingMode = original.TracingMode,
            orientationMode = original.OrientationMode,
        };
    }

    /// <summary>
    /// Create a new instance in the given parent with the given frame.
    /// </summary>
    public SrLICToolDataDef(ISpecialResultsSolutionDef parent, IFrame frame)
        : base(parent, frame)
    {}

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">Definition to copy from.</param>
    protected SrLICToolDataDef(SrLICToolDataDef other)
        : base(other)
    {
        if(other == null)
        {
            throw new ArgumentNullException(nameof(other));
        }

        // Fields are copied one by one. A new setting must also be added to Copy and both
        // serialization methods.
        this.scale = other.scale;
        this.scaleX = other.scaleX;
        this.scaleY = other.scaleY;
        this.tracingMode = other.tracingMode;
        this.orientationMode = other.orientationMode;
    }

    /// <inheritdoc />
    public IEvaluation CreateEvaluation(IEvalContext context)
    {
        return new SrLICToolData(context, this);
    }

    /// <inheritdoc />
    public IDefinition Clone()
    {
        return new SrLICToolDataDef(this);
    }

    #region Serialization

    /// <summary>
    /// Constructor used for serialization, see "On Deserialization" in serialization reference.
    /// </summary>
    /// <param name="proxy">Serialization data to deserialize from.</param>
    protected internal SrLICToolDataDef(IDeserializationProxy proxy)
        : base(proxy)
    {}

    /// <inheritdoc />
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.GetObjectData(info, context);
        // These key names must match the fields that SrLICToolDataDef_v1 reads back when loading.
        info.AddValue("scale", scale);
        info.AddValue("scaleX", scaleX);
        info.AddValue("scaleY", scaleY);
        info.AddValue("tracingMode", tracingMode);
        info.AddValue("orientationMode", orientationMode);

        // Records the v1 type, so loading goes through that proxy, which then hands its data to
        // SetObjectData.
        DeserializationProxy.SetType(info, typeof(SrLICToolDataDef_v1));
    }

    /// <summary>
    /// Fills the fields from the proxy data after the proxy constructor, which assigns none of them
    /// itself.
    /// </summary>
    internal void SetObjectData(SrLICToolDataDef_v1 data)
    {
        scale = data.scale;
        scaleX = data.scaleX;
        scaleY = data.scaleY;
        tracingMode = data.tracingMode;
        orientationMode = data.orientationMode;
    }
    #endregion
}

/// <summary>
/// Provides utility functions supporting Line Integral Convolution tools.
/// </summary>
public static class SrLICToolHelper
{
    /// <summary>
    /// Calculate an inital LIC scale from a model bounding box.
    /// </summary>
    /// <param name="frame">Frame in which to calculate the scale in X and Y.</param>
    /// <param name="bbox">Bounding box to calculate scale from.</param>
    /// <returns>Tuple of X and Y scales.</returns>
    public static Tuple<double, double> GetScaleFromBoundingBox(IFrame frame, Box bbox)
    {
        // With no usable box there is nothing to measure, so null tells the caller to keep its
        // current scales.
        if(bbox.IsEmpty || bbox.IsSane == false)
        {
            return null;   
        }

        // Corners are projected onto the frame's XY plane, where U follows DirX and V follows
        // DirY.
        var plane = new Plane(frame.Origin, frame.DirX, frame.DirY);
        // The bounds start empty, so only the projected corners define the measured range. For
        // example, if corner U values run from 2 to 5, scaleX is 3.
        double maxU = double.NegativeInfinity;
        double maxV = double.NegativeInfinity;
        double minU = double.PositiveInfinity;
        double minV = double.PositiveInfinity;
        foreach(var corner in bbox.WalkCorners)
        {
            var projected = plane.ProjectPoint(corner);
            var param = projected.Param;
            if(param.U > maxU)
            {
                maxU = param.U; 
            }
            if(param.U < minU)
            {
                minU = param.U; 
            }
            if(param.V > maxV)
            {
               maxV = param.V;
            }
            if(param.V < minV)
            {
                minV = param.V;
            }
        }

        // The extent of the projected box along each plane direction.
        double scaleX = maxU - minU;
        double scaleY = maxV - minV;
        return new Tuple<double, double>(scaleX, scaleY);
    }
}
}
