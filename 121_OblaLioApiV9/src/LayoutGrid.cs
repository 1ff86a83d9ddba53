using OblaLio.Api.V9.Geometry;
using OblaLio.Drawing;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// The layout grid on a drawing view.
  /// </summary>
  public class LayoutGrid : DocObject, ILayoutGrid, IKeepAliveObject
  {
    internal LayoutGrid(OblaLio.ICarGridPresentation subject) : 
            base(subject)
    {
    }

    /// <summary>
    /// Every read goes through Unwrap, so the wrapper's validity is checked on each access.
    /// </summary>
    private new OblaLio.ICarGridPresentation Subject
    {
      get
      {
        return Unwrap("this", this);
      }
    }

    internal new static LayoutGrid Wrap(OblaLio.ICarGridPresentation subject)
    {
      return ((LayoutGrid)(DocObject.Wrap(subject)));
    }

    internal static System.Collections.Generic.ICollection<LayoutGrid> Wrap(System.Collections.Generic.ICollection<OblaLio.ICarGridPresentation> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, (OblaLio.ICarGridPresentation subject) =>
      {
        return Wrap(subject);
      });
    }

    internal new static System.Collections.Generic.IList<LayoutGrid> Wrap(System.Collections.Generic.IList<OblaLio.ICarGridPresentation> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.ICarGridPresentation, LayoutGrid>(subjects, (OblaLio.ICarGridPresentation subject) =>
      {
        return Wrap(subject);
      });
    }

    internal new static OblaLio.ICarGridPresentation Unwrap(string argName, LayoutGrid wrapper)
    {
      return ((OblaLio.ICarGridPresentation)(DocObject.Unwrap(argName, wrapper)));
    }

    internal static System.Collections.Generic.ICollection<OblaLio.ICarGridPresentation> Unwrap(string argName, System.Collections.Generic.ICollection<LayoutGrid> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, (LayoutGrid wrapper) =>
      {
        return Unwrap(argName, wrapper);
      });
    }

    internal static System.Collections.Generic.IList<OblaLio.ICarGridPresentation> Unwrap(string argName, System.Collections.Generic.IList<LayoutGrid> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, (LayoutGrid wrapper) =>
      {
        return Unwrap(argName, wrapper);
      });
    }

    /// <summary>
    /// Gets a moniker to this Dim.LayoutGrid object.
    /// </summary>
    /// <value>
    /// A moniker to this object, or null if such a
    /// moniker cannot be constructed.
    /// </value>
    public new Moniker<LayoutGrid> Moniker
    {
      get
      {
        return OblaLio.Api.V9.Moniker<LayoutGrid>.GetMoniker(Subject);
      }
    }

    Moniker<ILayoutGrid> ILayoutGrid.Moniker
    {
      get
      {
        return OblaLio.Api.V9.Moniker<ILayoutGrid>.GetMoniker(Subject);
      }
    }

    /// <summary>
    /// A LayoutGrid is always its own master and has no original; its occurrences are returned
    /// through GetOccurrence.
    /// </summary>
    LayoutGrid ILayoutGrid.Master
    {
      get
      {
        return this;
      }
    }

    ILayoutGrid ILayoutGrid.Original
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// Gets an occurrence of this layout grid that corresponds to
    /// the specified instances of other objects.
    /// </summary>
    /// <param name="instancePath">
    /// <para>The path to this occurrence from the root of the design.</para>
    /// <para>This object occurrence will be crated on demand if it
    /// is not already present in the design.</para>
    /// </param>
    /// <returns>
    /// The layout grid occurrence.
    /// </returns>
    public new ILayoutGrid GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
    {
      return ((ILayoutGrid)(base.GetOccurrence(instancePath)));
    }

    /// <summary>
    /// Gets an occurrence of this layout grid that contains the
    /// specified instance of another object.
    /// </summary>
    /// <param name="instance">
    /// <para>An instance of an object found within this occurrence.</para>
    /// <para>This layout grid occurrence will be crated on demand if it
    /// is not already present in the design.</para>
    /// </param>
    /// <returns>
    /// The layout grid occurrence.
    /// </returns>
    /// <seealso cref="GetOccurrence(List<Instance>)"/>
    public new ILayoutGrid GetOccurrence(Instance instance)
    {
      return ((ILayoutGrid)(base.GetOccurrence(instance)));
    }

    /// <summary>
    /// Gets an occurrence of this layout grid within the same context as the
    /// specified occurrence. This is a helper function for the GetOccurrence
    /// method that takes an entire instance path. 
    /// </summary>
    /// <param name="companionOcc">
    /// <para>An occurrence of another object within the desired 
    /// context.</para>
    /// </param>
    /// <returns>
    /// The layout grid occurrence.
    /// </returns>
    public new ILayoutGrid GetOccurrence(IDocObject companionOcc)
    {
      return ((ILayoutGrid)(base.GetOccurrence(companionOcc)));
    }

    private static LayoutGridStatic Static
    {
      get
      {
        return LayoutGridStatic.Instance;
      }
    }

    /// <summary>
    /// Creates a layout grid on the specified drawing view.
    /// </summary>
    /// <param name="parent">
    /// The drawing view where the layout grid will be created.
    /// The drawing view must not already have a layout grid.
    /// </param>
    /// <param name="display">
    /// The initial display style of the grid.
    /// </param>
    /// <returns>
    /// The created layout grid object.
    /// </returns>
    public static LayoutGrid Create(DrawingView parent, OblaLio.Api.V9.LayoutGridDisplay display)
    {
      return Static.Create(parent, display);
    }

    /// <summary>
    /// The display style of the grid
    /// </summary>
    /// <value>
    /// A value describing that display style of the grid.
    /// </value>
    public OblaLio.Api.V9.LayoutGridDisplay Display
    {
      get
      {
        return Result(Access.Read, UseThread.Any, () =>
        {
          // Maps to a single flag: AllowLinearGrid true means OneAxis, and anything else reads
          // back as TwoAxes.
          return ((Subject.AllowLinearGrid ? 
            OblaLio.Api.V9.LayoutGridDisplay.OneAxis : OblaLio.Api.V9.LayoutGridDisplay.TwoAxes));
        });
      }
      set
      {
        Execute(Access.Write, UseThread.Any, () =>
        {
          // Any value other than OneAxis, including undefined enum values, is stored as TwoAxes.
          Subject.AllowLinearGrid = (value == LayoutGridDisplay.OneAxis);
        });
      }
    }

    /// <summary>
    /// The 2D plane that this object lies within, relative to the owning
    /// Drawing.View.
    /// </summary>
    /// <remarks>
    /// <para>The normal of this plane determines the normal of the drawing
    /// view planar face.</para>
    /// </remarks>
    /// <value>
    /// <para>The plane containing this shape, or null if the
    /// shape has no valid 2D plane.</para>
    /// </value>
    public OblaLio.Api.V9.Geometry.Plane Plane
    {
      get
      {
        return Result(Access.Read, UseThread.Any, () =>
        {
          OblaLio.ICarGridPresentation subject = Subject;
          OblaLio.Geometry.IPlane planeXY = OblaLio.Geometry.Plane.PlaneXY;
          // Returns null when the geometry is missing or invalid, as the documented value states.
          OblaLio.ICarGridGeometry geom = subject.GetGeometry(planeXY);
          if (((geom == null) || (!geom.IsValid)))
          {
            return null;
          }
          // Only the first view transform is used. The display plane is mapped back by its
          // inverse, so the result is relative to the owning drawing view.
          OblaLio.Geometry.Matrix viewTransform = ((OblaLio.IHasDrawingViewReferences)(subject)).ViewTransforms[0];
          return OblaLio.Api.V9.Geometry.Plane.Wrap(geom.DisplayPlane.CreateTransformedCopy(viewTransform.Inverse));
        });
      }
    }

    /// <summary>
    /// The 2D extent of the grid uv.
    /// </summary>
    public OblaLio.Api.V9.Geometry.BoxUV Extent
    {
      get
      {
        return Result(Access.Read, UseThread.Any, () =>
        {
          OblaLio.ICarGridPresentation subject = Subject;
          OblaLio.Geometry.BoxUV displayExtents = subject.DisplayExtents;
          OblaLio.Geometry.Matrix viewTransform = ((OblaLio.IHasDrawingViewReferences)(subject)).ViewTransforms[0];
          // The display extents are divided by the view scale. For example, with a scale of 2,
          // stored extents of 0..10 are reported as 0..5.
          double unscale = viewTransform.Scale;
          return OblaLio.Api.V9.Geometry.BoxUV.Wrap((displayExtents / unscale));
        });
      }
      set
      {
        Execute(Access.Write, UseThread.Any, () =>
        {
          OblaLio.ICarGridPresentation subject = Subject;
          OblaLio.Geometry.BoxUV argInternal = OblaLio.Api.V9.Geometry.BoxUV.Unwrap("value", value);
          OblaLio.Geometry.Matrix viewTransform = ((OblaLio.IHasDrawingViewReferences)(subject)).ViewTransforms[0];
          // The setter multiplies by the same scale the getter divides by, so a set followed by a
          // get returns the value unchanged, apart from floating-point error.
          double scale = viewTransform.Scale;
          OblaLio.Geometry.BoxUV artifactExtent = (argInternal * scale);
          subject.Extents = artifactExtent;
        });
      }
    }

    /// <summary>
    /// Gets self-referential name for axis U.
    /// </summary>
    /// <remarks>
    /// This turns get off for the most part, as currently it is irrelevant 
    /// what the name of an axis is, since they no longer need to be different
    /// and do not tell the user what the direction is.
    /// </remarks>
    /// <value>
    /// Axis name or null.
    /// </value>
    public string AxisNameU
    {
      get
      {
        return Result(Access.Read, UseThread.Any, () =>
        {
          string nameU;
          string nameV;
          if (!TryGetAxisNames(Subject, out nameU, out nameV))
          {
            return null;
          }
          // An empty name is reported as null, so callers only need to check for null.
          if ((!string.IsNullOrEmpty(nameU)))
          {
            return nameU;
          }
          return null;
        });
      }
    }

    /// <summary>
    /// Gets self-referential name for axis V.
    /// </summary>
    /// <remarks>
    /// This turns get off for the most part, as currently it is irrelevant 
    /// what the name of an axis is, since they no longer need to be different
    /// and do not tell the user what the direction is.
    /// </remarks>
    /// <value>
    /// Axis name or null.
    /// </value>
    public string AxisNameV
    {
      get
      {
        return Result(Access.Read, UseThread.Any, () =>
        {
          string nameU;
          string nameV;
          if (!TryGetAxisNames(Subject, out nameU, out nameV))
          {
            return null;
          }
          if ((!string.IsNullOrEmpty(nameV)))
          {
            return nameV;
          }
          return null;
        });
      }
    }

    /// <summary>
    /// Only the two axis names are used; TryGetLabelStrings requires all the other out arguments.
    /// </summary>
    private static bool TryGetAxisNames(OblaLio.ICarGridPresentation subject, out string nameU, out string nameV)
    {
      string valueXStr;
      string valueYStr;
      string lengthStr;
      string coordinateXStr;
      string coordinateYStr;
      string coordinateZStr;
      string radiusXStr;
      string radiusYStr;
      string originStr;
      string rotationStr;
      string nameX;
      string nameY;
      bool showArrows;
      bool markGridLines;
      OblaLio.Geometry.IPlane planeXY = OblaLio.Geometry.Plane.PlaneXY;
      if ((!subject.TryGetLabelStrings(planeXY, out valueXStr, out valueYStr, out lengthStr, 
          out coordinateXStr, out coordinateYStr, out coordinateZStr, out radiusXStr, out radiusYStr, 
          out originStr, out rotationStr, out nameX, out nameY, out showArrows, 
          out markGridLines)))
      {
        return TryGetHelper.Failed(out nameU, out nameV);
      }
      nameU = nameX;
      nameV = nameY;
      return true;
    }

    /// <summary>
    /// Gets or sets the unit spacing in the grid.
    /// </summary>
    /// <value>
    /// The spacing distance between grid lines represented in whatever
    /// units are currently relevant to the context.
    /// </value>
    public double UnitSpacing
    {
      get
      {
        return Result(Access.Read, UseThread.Any, () =>
        {
          return ((Subject.Interval));
        });
      }
      set
      {
        // Values that are not positive are rejected before the write, so Interval never receives
        // them through this setter.
        Argument.LengthIsPositive("value", value);
        Execute(Access.Write, UseThread.Any, () =>
        {
          Subject.Interval = value;
        });
      }
    }

    /// <summary>
    /// Gets or sets the number of units that occur between grid lines.
    /// </summary>
    /// <value>
    /// A value scalar.
    /// </value>
    public int UnitsPerGridLine
    {
      get
      {
        return Result(Access.Read, UseThread.Any, () =>
        {
          return ((Subject.IntervalsPerGridLine));
        });
      }
      set
      {
        // The count must be positive, because it is the number of intervals between grid lines.
        Argument.CountIsPositive("value", value);
        Execute(Access.Write, UseThread.Any, () =>
        {
          Subject.IntervalsPerGridLine = value;
        });
      }
    }

    /// <summary>
    /// The drawing view that owns this object.
    /// </summary>
    public new DrawingView Parent
    {
      get
      {
        return ((DrawingView)(base.Parent));
      }
    }

    OblaLio.Api.V9.IDrawingView ILayoutGrid.Parent
    {
      get
      {
        return Parent;
      }
    }

    /// <summary>
    /// Registers this creator for ICarGridPresentation, so wrapping such a subject produces a
    /// LayoutGrid.
    /// </summary>
    [Extension(typeof(OblaLio.ICarGridPresentation))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new LayoutGrid(((OblaLio.ICarGridPresentation)(subject)));
      }
    }
  }
}
