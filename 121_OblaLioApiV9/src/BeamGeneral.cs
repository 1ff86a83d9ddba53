using OblaLio.Api.V9.Geometry;
using OblaLio.Api.V9.Modeler;
using OblaLio.Modeler;
using System.Collections.Generic;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Any form of <see cref="DesignBody">design body</see> that does not
  /// have a regular cross-section geometry.
  /// </summary>
  internal class BeamGeneral : DocObjectGeneral, IBeam
  {
    internal BeamGeneral(OblaLio.IBeamOcc subject) : 
            base(subject)
    {
    }

    internal new OblaLio.IBeamOcc RawSubject
    {
      get
      {
        return ((OblaLio.IBeamOcc)(base.RawSubject));
      }
    }

    private new OblaLio.IBeamOcc Subject
    {
      get
      {
        return ((OblaLio.IBeamOcc)(Unwrap("this", this)));
      }
    }

    internal new static IBeam Wrap(OblaLio.IBeam subject)
    {
      return ((IBeam)(DocObjectGeneral.Wrap(subject)));
    }

    internal static System.Collections.Generic.ICollection<IBeam> Wrap(System.Collections.Generic.ICollection<OblaLio.IBeam> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, (OblaLio.IBeam subject) =>
      {
        return Wrap(subject);
      });
    }

    internal new static System.Collections.Generic.IList<IBeam> Wrap(System.Collections.Generic.IList<OblaLio.IBeam> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.IBeam, IBeam>(subjects, (OblaLio.IBeam subject) =>
      {
        return Wrap(subject);
      });
    }

    internal new static OblaLio.IBeam Unwrap(string argName, IBeam wrapper)
    {
      return ((OblaLio.IBeam)(DocObjectGeneral.Unwrap(argName, wrapper)));
    }

    internal static System.Collections.Generic.ICollection<OblaLio.IBeam> Unwrap(string argName, System.Collections.Generic.ICollection<IBeam> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, (IBeam wrapper) =>
      {
        return Unwrap(argName, wrapper);
      });
    }

    internal static System.Collections.Generic.IList<OblaLio.IBeam> Unwrap(string argName, System.Collections.Generic.IList<IBeam> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<IBeam, OblaLio.IBeam>(wrappers, (IBeam wrapper) =>
      {
        return Unwrap(argName, wrapper);
      });
    }

    /// <summary>
    /// Gets a moniker to this object.
    /// </summary>
    /// <value>
    /// A moniker to this object, or null if such a
    /// moniker cannot be constructed.
    /// </value>
    public new Moniker<IBeam> Moniker
    {
      get
      {
        return OblaLio.Api.V9.Moniker<IBeam>.GetMoniker(Subject);
      }
    }

    /// <summary>
    /// Gets a constant reference to the object from which this object was originally
    /// copied, if this object was created with a copy operation.
    /// </summary>
    /// <value>
    /// <para>The object from which this object was originally
    /// copied using a command such as Copy or Duplicate,
    /// or null if this object was not created using a copy operation.</para>
    /// </value>
    public new IBeam Original
    {
      get
      {
        return ((IBeam)(base.Original));
      }
    }

    /// <summary>
    /// Gets the master object for this occurrence.
    /// </summary>
    /// <value>
    /// The master object for this occurrence.
    /// </value>
    public new Beam Master
    {
      get
      {
        return ((Beam)(base.Master));
      }
    }

    /// <summary>
    /// Gets an occurrence of this object that corresponds to the specified instances
    /// of other objects. This is an advanced function, suiteable for building
    /// software that needs to interact with the design as the user maintains
    /// various levels of all occurrences.
    /// </summary>
    /// <param name="instancePath">
    /// <para>The path to this occurrence from the root of the design.</para>
    /// <para>This docobject occurrence will be crated on demand if it
    /// is not already present in the design.</para>
    /// </param>
    /// <returns>
    /// The docobject occurrence, or null
    /// if this docobject does not exist in the specified instance path assembly.
    ///  For example, if it is a master that does not have parent instances in 
    /// the specified instance path.
    /// </returns>
    public new IBeam GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
    {
      return ((IBeam)(base.GetOccurrence(instancePath)));
    }

    /// <summary>
    /// Gets an occurrence of this docobject that contains the
    /// specified instance on the instance path. This is an advanced
    /// function, suitable for building software that needs to interact 
    /// with the design as the user maintains various levels of all occurrences.
    /// </summary>
    /// <param name="instance">
    /// <para>An instance of an object found within this occurrence.</para>
    /// <para>This docobject occurrence will be crated on demand if it
    /// is not already present in the design.</para>
    /// </param>
    /// <returns>
    /// The docobject occurrence, or null
    /// if this docobject does not exist in the specified instance path assembly. 
    /// For example, if it is a master that does not have parent instances in 
    /// the specified instance path.
    /// </returns>
    /// <seealso cref="GetOccurrence(List<Instance>)"/>
    public new IBeam GetOccurrence(Instance instance)
    {
      return ((IBeam)(base.GetOccurrence(instance)));
    }

    /// <summary>
    /// Gets an occurrence of this docobject within the same context as the specified occurrence. 
    /// This is a helper function for the GetOccurrence method that takes an entire instance path. This 
    /// function is Advanced. 
    /// </summary>
    /// <param name="companionOcc">
    /// <para>An occurrence of another object within the desired 
    /// context.</para>
    /// </param>
    /// <returns>
    /// The companion occurrence, or null if this docobject cannot be
    /// occurred in the context specified.
    /// </returns>
    public new IBeam GetOccurrence(IDocObject companionOcc)
    {
      return ((IBeam)(base.GetOccurrence(companionOcc)));
    }

    /// <summary>
    /// Gets the parent object that owns this object, if applicable; for
    /// example, beams belong to a Part.
    /// </summary>
    /// <value>
    /// <para>The parent object.</para>
    /// </value>
    public new IPart Parent
    {
      get
      {
        return ((IPart)(base.Parent));
      }
    }

    /// <summary>
    /// Gets the shape source for this body.
    /// </summary>
    public System.Collections.Generic.ICollection<IDocObject> ShapeSource
    {
      get
      {
        return ((System.Collections.Generic.ICollection<IDocObject>)(Result<System.Collections.Generic.ICollection<IDocObject>>(Access.Read, UseThread.Any, () =>
        {
          // Each source is taken from the master and then mapped into this occurrence's context,
          // so the shapes come back relative to this occurrence.
          return OblaLio.Collections.CollectionHelper.ConvertAll<IDocObject, IDocObject>(Master.ShapeSource, (IDocObject obj) =>
          {
            return obj.GetOccurrence((IDocObject)this);
          });
        })));
      }
    }

    /// <summary>
    /// Gets the section frame.
    /// </summary>
    public OblaLio.Api.V9.Geometry.Frame SectionFrame
    {
      get
      {
        return ((OblaLio.Api.V9.Geometry.Frame)(Result<OblaLio.Api.V9.Geometry.Frame>(Access.Read, UseThread.Any, () =>
        {
          return OblaLio.Api.V9.Geometry.Frame.Wrap(Subject.SectionFrame);
        })));
      }
    }

    /// <summary>
    /// Gets the curve path describing this body.
    /// </summary>
    public OblaLio.Api.V9.Geometry.ITrimmedCurve Shape
    {
      get
      {
        return ((OblaLio.Api.V9.Geometry.ITrimmedCurve)(Result<OblaLio.Api.V9.Geometry.ITrimmedCurve>(Access.Read, UseThread.Any, () =>
        {
          // Returns the path from BeamHelper.GetCorrectedPath, not the raw path stored on the
          // subject.
          return OblaLio.Api.V9.Geometry.TrimmedCurve.Wrap(BeamHelper.GetCorrectedPath(Subject));
        })));
      }
    }

    /// <summary>
    /// The explicit Shape implementations of IHasTrimmedGeometry, IHasShape and IHasCurveShape all
    /// return the same curve, so every interface view sees the same path.
    /// </summary>
    OblaLio.Api.V9.Geometry.ITrimmedGeometry OblaLio.Api.V9.Geometry.IHasTrimmedGeometry.Shape
    {
      get
      {
        return Shape;
      }
    }

    /// <summary>
    /// Visibility lookups on IHasVisibility.Master go to the Beam master, not to this occurrence.
    /// </summary>
    IHasLayer IHasVisibility.Master
    {
      get
      {
        return Master;
      }
    }

    /// <summary>
    /// Gets the visibility.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <returns>
    /// Visibility.
    /// </returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    public bool? GetVisibility(IAppearanceContext context)
    {
      // A null result is passed through as is, so the caller can see that no explicit visibility
      // value was found.
      return ((bool?)(Result<bool?>(Access.Read, UseThread.Any, () =>
      {
        return VisibilityHelper.GetVisible(Subject, context);
      })));
    }

    /// <summary>
    /// Sets the visibility value.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="visible">The visible.</param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    public void SetVisibility(IAppearanceContext context, bool? visible)
    {
      // A null visible value is passed through to SetVisible unchanged.
      Execute(Access.Write, UseThread.Any, () =>
      {
        VisibilityHelper.SetVisible(Subject, context, visible);
      });
    }

    /// <summary>
    /// Return the visibility value for the provided AppearanceContext.
    /// </summary>
    /// <param name="context">The context.</param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    public bool IsVisible(IAppearanceContext context)
    {
      // Unlike GetVisibility, this always returns a definite bool for the given context.
      return ((bool)(Result<bool>(Access.Read, UseThread.Any, () =>
      {
        return VisibilityHelper.IsVisible(Subject, context);
      })));
    }

    OblaLio.Api.V9.Geometry.IShape IHasShape.Shape
    {
      get
      {
        return Shape;
      }
    }

    OblaLio.Api.V9.Geometry.ICurveShape OblaLio.Api.V9.Geometry.IHasCurveShape.Shape
    {
      get
      {
        return Shape;
      }
    }

    /// <summary>
    /// Registers this creator for IBeamOcc subjects, so beam occurrences are wrapped as
    /// BeamGeneral.
    /// </summary>
    [Extension(typeof(OblaLio.IBeamOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new BeamGeneral(((OblaLio.IBeamOcc)(subject)));
      }
    }
  }
}
