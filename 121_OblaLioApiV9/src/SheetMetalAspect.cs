/*
 * Exposes a folded sheet metal part through the public API, reading its properties and features
 * and creating bends, forms, beads, joggles, markers and hems on it. Every public member runs its
 * work through RemoteObject.Result or RemoteObject.Execute, declaring read or write access and
 * whether any thread or only the main thread may run it. Property setters validate the value first
 * and then execute a ModifySheetMetalPropertiesCommand against the active window. Creation methods
 * unwrap the public Design objects into internal nominal objects, call a sheet metal command
 * helper, and wrap the internal result back into a public type. Failures of those helpers surface
 * as Error.OperationFailed.
 */
using System;
using System.Collections.Generic;

using OblaLio;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using OblaLio.Api.V9.Geometry;

using InternalSheetMetalForm = OblaLio.SheetMetal.ISheetMetalForm;
using InternalSheetMetalBead = OblaLio.SheetMetal.ISheetMetalBead;
using InternalSheetMetalGusset = OblaLio.SheetMetal.ISheetMetalGusset;
using InternalSheetMetalHem = OblaLio.SheetMetal.ISheetMetalHem;
using InternalSheetMetalBase = OblaLio.SheetMetal.ISheetMetalBase;
using InternalSheetMetalHemType = OblaLio.SheetMetal.SheetMetalHemType;
using InternalSheetMetalJunction = OblaLio.SheetMetal.ISheetMetalJunction;
using InternalJoggleBend = OblaLio.SheetMetal.ISheetMetalJoggle;
using InternalJunctionType = OblaLio.SheetMetal.SheetMetalJunctionType;
using InternalMarker = OblaLio.SheetMetal.ISheetMetalMarker;

namespace OblaLio.Api.V9
{
  #region Sheet Metal

  /// <summary>
  /// Aspect of a part that is only constructed by GetAspect, so each instance refers to a part that
  /// was a folded sheet metal part when it was created.
  /// </summary>
  public class SheetMetalAspect : PartAspect, ISheetMetalAspect
  {
    #region Internal

    /// <summary>
    /// Factory used in place of the private constructor; returns null for any part that is not
    /// folded sheet metal, so callers must check for null before using the aspect.
    /// </summary>
    internal static SheetMetalAspect GetAspect(OblaLio.IPart subject)
    {
      if (!SheetMetalHelper.IsFoldedSheetMetalPart(subject))
        return null;
      return new SheetMetalAspect(subject);
    }

    private SheetMetalAspect(OblaLio.IPart subject)
      : base(subject)
    {
    }

    /// <summary>
    /// Looked up again on every access rather than cached, so it reflects the part's current state;
    /// if the part no longer has sheet metal behavior, the caller gets an InvalidOperationException
    /// instead of a null reference.
    /// </summary>
    private ISheetMetalBehavior Behavior
    {
      get
      {
        ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(Subject);
        if (behavior == null)
          throw new InvalidOperationException("The part is not a sheet metal part.");
        return behavior;
      }
    }

    #endregion

    #region ISheetMetalAspect

    public double Thickness
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Behavior.Thickness); }
      set
      {
        // Validated before the write is dispatched, so a non-positive thickness throws without
        // running any command.
        Argument.LengthIsPositive("value", value);
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
        {
          // Only Thickness is set in the parameters, so the command is given just this one
          // property to change.
          ExecuteCommand(new ModifySheetMetalPropertiesCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, Subject, new ModifySheetMetalPropertiesCommand.Parameters {Thickness = value }));
        });
      }
    }

    /// <summary>
    /// The getter wraps the internal definition in a new ValueDefinition on each read; the setter
    /// sends the wrapped internal definition (value.Subject) to the command after checking that its
    /// numeric value is a positive length.
    /// </summary>
    public ValueDefinition InnerRadiusDefinition
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => new ValueDefinition(Behavior.InnerRadiusDefinition)); }
      set
      {
        Argument.LengthIsPositive("value", value.Value);
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
        {
          ExecuteCommand(new ModifySheetMetalPropertiesCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, Subject, new ModifySheetMetalPropertiesCommand.Parameters { InnerRadius = value.Subject }));
        });
      }
    }

    /// <summary>
    /// Read-only evaluated radius, as opposed to InnerRadiusDefinition, which is the settable
    /// definition.
    /// </summary>
    public double InnerRadius
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Behavior.InnerRadius);
      }
    }

    public double KFactor
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Behavior.KFactor);
      }
      set
      {
        // Both bounds are inclusive: 0.25 and 0.5 are accepted, 0.3 passes, while 0.2 or 0.51
        // throw ArgumentOutOfRangeException before any command runs.
        if (!(0.25 <= (double)value && (double)value <= 0.5))
          throw new ArgumentOutOfRangeException("value", "KFactor must be between 0.25 and 0.5.");

        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
        {
          ExecuteCommand(new ModifySheetMetalPropertiesCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, Subject, new ModifySheetMetalPropertiesCommand.Parameters { KFactor = value }));
        });
      }
    }

    /// <summary>
    /// ICollection&lt;T&gt; is invariant, so a collection of Bend cannot be returned as
    /// ICollection&lt;IBend&gt; directly; ToArray produces an array that the interface type
    /// accepts. The other explicit interface collections below follow the same pattern.
    /// </summary>
    ICollection<IBend> ISheetMetalAspect.Bends
    {
      get { return Bends.ToArray(); }
    }

    /// <summary>
    /// Collects three kinds of internal objects into one list: junctions of type Bend, then
    /// joggles, then hems, in that order. Hems therefore appear both here and in Hems.
    /// </summary>
    public ICollection<Bend> Bends
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          LazyList<Bend> bends = new LazyList<Bend>();
          OblaLio.IPart part = this.Subject;

          // Junctions of any type other than Bend are skipped here.
          foreach (InternalSheetMetalJunction internalBend in part.GetChildren<InternalSheetMetalJunction>())
          {
            if (internalBend.Type == InternalJunctionType.Bend)
              bends.Add(Bend.Wrap((InternalSheetMetalBase)internalBend));
          }

          foreach (InternalJoggleBend internalBend in part.GetChildren<InternalJoggleBend>())
            bends.Add(Bend.Wrap((InternalSheetMetalBase)internalBend));

          foreach (InternalSheetMetalHem internalBend in part.GetChildren<InternalSheetMetalHem>())
            bends.Add(Bend.Wrap((InternalSheetMetalBase)internalBend));

          return bends.List;
        });
      }
    }

    ICollection<ISheetMetalForm> ISheetMetalAspect.Forms
    {
      get { return Forms.ToArray(); }
    }

    /// <summary>
    /// Unlike Bends, this and the following feature collections are read only on the main thread.
    /// </summary>
    public ICollection<SheetMetalForm> Forms
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          return SheetMetalForm.Wrap(Subject.GetChildren<InternalSheetMetalForm>());
        }); // Forms feature is main thread only for now
      }
    }

    ICollection<IBead> ISheetMetalAspect.Beads
    {
      get { return Beads.ToArray(); }
    }

    public ICollection<Bead> Beads
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          return Bead.Wrap(Subject.GetChildren<InternalSheetMetalBead>());
        }); // Bead feature is main thread only for now
      }
    }

    ICollection<IGusset> ISheetMetalAspect.Gussets
    {
      get { return Gussets.ToArray(); }
    }

    public ICollection<Gusset> Gussets
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          return Gusset.Wrap(Subject.GetChildren<InternalSheetMetalGusset>());
        }); // Gusset feature is main thread only for now
      }
    }

    ICollection<IHemBend> ISheetMetalAspect.Hems
    {
      get { return Hems.ToArray(); }
    }

    public ICollection<HemBend> Hems
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          return HemBend.Wrap(Subject.GetChildren<InternalSheetMetalHem>());
        }); // Hem feature is main thread only for now
      }
    }

    ICollection<IMarker> ISheetMetalAspect.Markers
    {
      get { return Markers.ToArray(); }
    }

    public ICollection<Marker> Markers
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          return Marker.Wrap(Subject.GetChildren<InternalMarker>());
        }); // Marker feature is main thread only for now
      }
    }

    /// <summary>
    /// Casts the interface argument to the concrete DesignFace; an argument of another IDesignFace
    /// implementation fails the cast.
    /// </summary>
    ISheetMetalFeature ISheetMetalAspect.GetFeature(IDesignFace desFace)
    {
      return GetFeature((DesignFace)desFace);
    }

    /// <summary>
    /// Tries each feature kind in turn and returns the first match: a bend junction, then a joggle,
    /// then a hem, then a form; a face that belongs to none of them yields null rather than an
    /// exception.
    /// </summary>
    public SheetMetalFeature GetFeature(DesignFace desFace)
    {
      Argument.ObjectIsNotNull("desFace", desFace);

      return RemoteObject.Result<SheetMetalFeature>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
      {
        // UnwrapChild is given the argument name so that errors in unwrapping can report which
        // argument was at fault.
        INominalFace face = (INominalFace)UnwrapChild<DesignFace>("desFace", desFace);

        InternalSheetMetalJunction nominalJunction;
        // A junction found on the face only counts if its type is Bend; other junction types fall
        // through to the joggle, hem and form checks.
        if (SheetMetalHelper.TryGetJunction(face, out nominalJunction, true)
          && nominalJunction.Type == InternalJunctionType.Bend)
          return Bend.Wrap((InternalSheetMetalBase)nominalJunction);

        InternalJoggleBend joggle = SheetMetalJoggle.GetJoggle(face);
        if (joggle != null)
          return JoggleBend.Wrap(joggle);

        InternalSheetMetalHem hem;
        if (SheetMetalObject.TryGetSheetMetalObject(face, out hem))
          return HemBend.Wrap(hem);

        InternalSheetMetalForm formObj;
        if (SheetMetalObject.TryGetSheetMetalObject(face, out formObj))
          return SheetMetalForm.Wrap(formObj);

        return null;

      });
    }

    /// <summary>
    /// Returns the behavior's bend table string as stored; reading it on a part without sheet metal
    /// behavior throws through Behavior.
    /// </summary>
    public string BendTable
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Behavior.BendTable);
      }
    }

    /// <summary>
    /// Runs the unfold command, which produces a new unfolded part, then maps the anchor face to
    /// its counterpart in that part.
    /// </summary>
    public DesignFace Unfold(DesignFace anchorFace)
    {
      Argument.ObjectIsNotNull("anchorFace", anchorFace);
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        CreateSheetMetalUnfoldedPartCommand command = new CreateSheetMetalUnfoldedPartCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, Subject, (INominalFace)UnwrapChild<DesignFace>("anchorFace", anchorFace));
        ExecuteCommand(command);
        // The unfold info is read from command.NewPart, so it must be fetched after ExecuteCommand
        // has run.
        ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(command.NewPart);
        INominalFace outFace;
        // Only the first unfolded face for the anchor is returned; if the anchor has no unfolded
        // faces the result is null.
        if (unfoldInfo.GetUnfoldedNominalFaces(unfoldInfo.UnfoldAnchorFace).TryGetFirstMember(out outFace))
          return DesignFace.Wrap(outFace);
        return null;
      });
    }

    /// <summary>
    /// Creates cylindrical bends on a face and returns them keyed by the caller's own
    /// BendSpecification objects.
    /// </summary>
    public IDictionary<BendSpecification, CylindricalBend> CreateBends(DesignFace face, OblaLio.Api.V9.Geometry.Point anchorPoint, ICollection<BendSpecification> bendSpecs)
    {
      Argument.ObjectIsNotNull("face", face);
      Argument.ObjectIsNotNull("bendSpecs", bendSpecs);

      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        INominalFace internalFace = DesignFace.Unwrap("face", face);
        Point3D internalPoint = OblaLio.Api.V9.Geometry.Point.Unwrap("anchorPoint", anchorPoint);
        // Maps each internal specification back to the public one it came from, because the
        // command reports its results keyed by internal specifications. If two public specs unwrap
        // to the same internal spec, the later one replaces the earlier.
        Dictionary<OblaLio.Commands.SheetMetal.BendSpecification, BendSpecification> reverseDict
            = new Dictionary<OblaLio.Commands.SheetMetal.BendSpecification, BendSpecification>(bendSpecs.Count);
        foreach (BendSpecification bendSpec in bendSpecs)
          reverseDict[bendSpec.Unwrap("bendSpecs")] = (BendSpecification)bendSpec;
        // Passes only the internal specifications from reverseDict.Keys, with an empty sketch
        // curve list.
        IDictionary<OblaLio.Commands.SheetMetal.BendSpecification, InternalSheetMetalJunction> bends
            = BendUpSheetMetalCommand.CreateBends(internalFace, internalPoint, reverseDict.Keys, EmptyList<OblaLio.Sketch.ISketchCurve>.Default, false);
        // A null result from the command means the operation failed; the method throws rather than
        // returning an empty dictionary.
        if (bends == null)
          throw Error.OperationFailed;
        Dictionary<BendSpecification, CylindricalBend> forwardDict = new Dictionary<BendSpecification, CylindricalBend>(bendSpecs.Count);
        // Every returned key came from reverseDict, so this lookup translates each result back to
        // the caller's spec. For example, two specs in yield at most two entries here.
        foreach (KeyValuePair<OblaLio.Commands.SheetMetal.BendSpecification, InternalSheetMetalJunction> item in bends)
          forwardDict[reverseDict[item.Key]] = CylindricalBend.Wrap(item.Value);

        return forwardDict;
      });
    }

    /// <summary>
    /// Returns the hard edges of one body in this part.
    /// </summary>
    public ICollection<DesignEdge> GetCreaseEdges(DesignBody desBody)
    {
      Argument.ObjectIsNotNull("desBody", desBody);
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
      {
        INominalBody internalBody = (INominalBody)UnwrapChild<DesignBody>("desBody", desBody);
        // Rejects a body whose parent is another part, so edges are only reported for bodies owned
        // by this aspect's part.
        if (internalBody.Parent != Subject)
          throw new ArgumentException("The design body does not belong to this sheet metal part.", "desBody");

        return DesignEdge.Wrap(SheetMetalHelper.GetHardEdges(internalBody));
      });
    }

    /// <summary>
    /// Punches a profile through the substrate face and records the resulting faces as a
    /// user-defined form.
    /// </summary>
    public SheetMetalForm CreatePunchedForm(DesignFace substrate, ICollection<OblaLio.Api.V9.Geometry.ITrimmedCurve> profile)
    {
      Argument.ObjectIsNotNull("substrate", substrate);
      Argument.ObjectIsNotNull("profile", profile);

      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
      {
        INominalFace internalFace = (INominalFace)UnwrapChild<DesignFace>("substrate", substrate);
        ICollection<OblaLio.Geometry.ITrimmedCurve> internalProfile = OblaLio.Api.V9.Geometry.TrimmedCurve.Unwrap("profile", profile);

        // The form frame is computed from the first profile curve and the substrate's modeler face
        // before the punch call, so it reflects the face as it was passed in.
        IFrame formFrame = SheetMetalFormHelper.ComputeFrame(internalProfile.GetFirstMember(), internalFace.ModelerFace);

        ICollection<INominalFace> outFaces;
        // This overload passes no depth and no draft angle, unlike the overload that takes them.
        if (!PunchSheetMetalCommand.Punch(internalFace, internalProfile, true, 0, null, null, out outFaces))
          throw Error.OperationFailed;
        // A punch that reports success but yields no faces is also treated as failure, since a
        // form needs at least one face.
        if (outFaces.Count == 0)
          throw Error.OperationFailed;

        return SheetMetalForm.Wrap(SheetMetalFormHelper.CreateUserDefinedFormObject(formFrame, outFaces));
      }); // Punch Using EntityBody.RayTest need ModelerFace on main thread
    }

    /// <summary>
    /// Same steps as the overload above, but passes the validated depth and draft angle to the
    /// punch.
    /// </summary>
    public SheetMetalForm CreatePunchedForm(DesignFace substrate, ICollection<OblaLio.Api.V9.Geometry.ITrimmedCurve> profile, double depth, double draftAngle)
    {
      Argument.ObjectIsNotNull("substrate", substrate);
      Argument.ObjectIsNotNull("profile", profile);
      Argument.LengthIsPositive("depth", depth);
      Argument.AngleIsNotNegative("draftAngle", draftAngle);

      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
      {
        INominalFace internalFace = (INominalFace)UnwrapChild<DesignFace>("substrate", substrate);
        ICollection<OblaLio.Geometry.ITrimmedCurve> internalProfile = OblaLio.Api.V9.Geometry.TrimmedCurve.Unwrap("profile", profile);

        IFrame formFrame = SheetMetalFormHelper.ComputeFrame(internalProfile.GetFirstMember(), internalFace.ModelerFace);

        ICollection<INominalFace> outFaces;
        if (!PunchSheetMetalCommand.Punch(internalFace, internalProfile, false, depth, draftAngle, null, out outFaces))
          throw Error.OperationFailed;
        if (outFaces.Count == 0)
          throw Error.OperationFailed;

        return SheetMetalForm.Wrap(SheetMetalFormHelper.CreateUserDefinedFormObject(formFrame, outFaces));
      }); // Punch Using EntityBody.RayTest need ModelerFace on main thread
    }

    /// <summary>
    /// Embosses a region bounded by boundary segments, optionally with vent segments, and records
    /// the result as a user-defined form; ventSegments may be null.
    /// </summary>
    public SheetMetalForm CreateEmbossedForm(DesignFace substrate, ICollection<OblaLio.Api.V9.Geometry.ITrimmedCurve> boundarySegments, ICollection<OblaLio.Api.V9.Geometry.ITrimmedCurve> ventSegments, double height, EmbossOptions options)
    {
      Argument.ObjectIsNotNull("substrate", substrate);
      Argument.ObjectIsNotNull("boundarySegments", boundarySegments);
      Argument.LengthIsPositive("height", height);

      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
      {
        INominalFace internalFace = (INominalFace)UnwrapChild<DesignFace>("substrate", substrate);

        // Capacity is the boundary count plus the vent count, or just the boundary count when
        // there are no vents.
        Dictionary<OblaLio.Geometry.ITrimmedCurve, EmbossSheetMetalCommand.TrimmedCurveType> profileAndVents
          = new Dictionary<OblaLio.Geometry.ITrimmedCurve, EmbossSheetMetalCommand.TrimmedCurveType>(boundarySegments.Count + (ventSegments == null ? 0 : ventSegments.Count));
        ICollection<OblaLio.Geometry.ITrimmedCurve> internalBoundarySegments = OblaLio.Api.V9.Geometry.TrimmedCurve.Unwrap("boundarySegments", boundarySegments);
        foreach (OblaLio.Geometry.ITrimmedCurve tc in internalBoundarySegments)
          profileAndVents[tc] = EmbossSheetMetalCommand.TrimmedCurveType.Profile;

        // Vents are written after the profile curves, so a curve given in both collections ends up
        // marked as a vent.
        if (ventSegments != null)
        {
          foreach (OblaLio.Geometry.ITrimmedCurve tc in OblaLio.Api.V9.Geometry.TrimmedCurve.Unwrap("ventSegments", ventSegments))
            profileAndVents[tc] = EmbossSheetMetalCommand.TrimmedCurveType.Vent;
        }

        // The height argument overrides whatever height the converted options carried.
        EmbossSheetMetalCommand.EmbossOptions internalOptions = options.ToInternal();
        internalOptions.Height = height;

        OblaLio.UserInterface.IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
        OblaLio.UserInterface.IDesignContext context = window.GetActiveContext<OblaLio.UserInterface.IDesignContext>();
        // The frame comes from the first boundary segment, before the emboss call runs.
        IFrame formFrame = SheetMetalFormHelper.ComputeFrame(internalBoundarySegments.GetFirstMember(), internalFace.ModelerFace);

        ICollection<INominalFace> outFaces;
        // The command needs the active window and its design context.
        if (!EmbossSheetMetalCommand.Emboss(window, context, internalFace, profileAndVents, internalOptions, out outFaces))
          throw Error.OperationFailed;

        return SheetMetalForm.Wrap(SheetMetalFormHelper.CreateUserDefinedFormObject(formFrame, outFaces));
      }); // Emboss Using EntityBody.RayTest need ModelerFace on main thread
    }

    #region Bead create methods
    /// <summary>
    /// Create an internal bead using a trimmed curve path.
    /// </summary>
    /// <param name="substrate">The face on which the bead is created.</param>
    /// <param name="path">The bead path on the face.</param>
    /// <param name="beadRadius">The radius of the created bead.</param>
    /// <param name="edgeRadius">The radius on the bead edges.</param>
    /// <exception cref="ArgumentNullException">Thrown when there is a null argument being passed to a method.</exception>
    /// <exception cref="InvalidOperationException">Thrown when the command execution fails.</exception>
    /// <returns>The created bead.</returns>
    public Bead CreateInternalBead(DesignFace substrate, ICollection<OblaLio.Api.V9.Geometry.ITrimmedCurve> path, double beadRadius, double edgeRadius)
    {
      Argument.ObjectIsNotNull("substrate", substrate);
      Argument.ObjectIsNotNull("path", path);
      Argument.LengthIsPositive("beadRadius", beadRadius);
      Argument.LengthIsPositive("edgeRadius", edgeRadius);

      // The substrate must be a sheet face; UnwrapSubstrateFace rejects any other face with an
      // ArgumentException.
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
      {
        INominalFace nominalSubstrate = UnwrapSubstrateFace("substrate", substrate);

        // Every path curve is attached to the same substrate face and runs in the forward
        // direction.
        MultiValueDictionary<INominalFace, BeadCurve> faceToCurve = new MultiValueDictionary<INominalFace, BeadCurve>();
        foreach (OblaLio.Geometry.ITrimmedCurve tc in OblaLio.Api.V9.Geometry.TrimmedCurve.Unwrap("path", path))
          faceToCurve.Add(nominalSubstrate, new BeadCurve { Direction = BeadDirection.Forward, Path = tc });

        InternalSheetMetalBead bead;
        // beadRadius is passed for both radius parameters of the command. Anything other than
        // exactly one created bead is treated as failure.
        if (!CreateSheetMetalBeadCommand.CreatePartialBeads(nominalSubstrate.GetParent<OblaLio.Part>(), faceToCurve, beadRadius, beadRadius, edgeRadius).TryGetSingleMember(out bead))
          throw Error.OperationFailed;

        return Bead.Wrap(bead);

      }); // Use main thread for the time being, since geometry check fails on add-in thread
    }

    /// <summary>
    /// Create a partition bead through a point on a face in a given direction.
    /// </summary>
    /// <param name="substrate">The face on which the bead is created.</param>
    /// <param name="pointInFace">A 3D point on the face.</param>
    /// <param name="dir">The direction of the bead.</param>
    /// <param name="beadRadius">The radius of the created bead.</param>
    /// <param name="edgeRadius">The radius on the bead edges.</param>
    /// <exception cref="ArgumentNullException">Thrown when there is a null argument being passed to a method.</exception>
    /// <exception cref="InvalidOperationException">Thrown when the command execution fails.</exception>
    /// <returns>The created bead.</returns>
    public Bead CreatePartitionBead(DesignFace substrate, OblaLio.Api.V9.Geometry.Point pointInFace, OblaLio.Api.V9.Geometry.Direction dir, double beadRadius, double edgeRadius)
    {
      Argument.ObjectIsNotNull("substrate", substrate);
      Argument.LengthIsPositive("beadRadius", beadRadius);
      Argument.LengthIsPositive("edgeRadius", edgeRadius);
      Argument.DirectionIsNotZero("dir", dir);

      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
      {
        INominalFace nominalSubstrate = UnwrapSubstrateFace("substrate", substrate);
        Point3D internalPointInFace = OblaLio.Api.V9.Geometry.Point.Unwrap("pointInFace", pointInFace);
        OblaLio.Geometry.Direction internalDir = OblaLio.Api.V9.Geometry.Direction.Unwrap("dir", dir);

        // Builds a tiny segment through the point along dir: with length accuracy a, the endpoints
        // are the point minus 2a·dir and plus 2a·dir, giving a segment 4a long centred on the
        // point.
        OblaLio.Geometry.Vector v = 2 * OblaLio.Geometry.Accuracy.LengthAccuracy * internalDir;
        OblaLio.Geometry.ITrimmedCurve path = new OblaLio.Geometry.LineSegment(internalPointInFace - v, internalPointInFace + v);

        MultiValueDictionary<INominalFace, BeadCurve> faceToCurve = new MultiValueDictionary<INominalFace, BeadCurve>();
        faceToCurve.Add(nominalSubstrate, new BeadCurve { Direction = BeadDirection.Forward, Path = path });

        InternalSheetMetalBead bead;
        // Uses CreateFullBeads, unlike CreateInternalBead, which uses CreatePartialBeads; again
        // exactly one bead must result.
        if (!CreateSheetMetalBeadCommand.CreateFullBeads(nominalSubstrate.GetParent<OblaLio.Part>(), faceToCurve, beadRadius, beadRadius, edgeRadius).TryGetSingleMember(out bead))
          throw Error.OperationFailed;

        return Bead.Wrap(bead);

      }); // Use main thread for the time being, since geometry check fails on add-in thread
    }

    /// <summary>
    /// Shared by both bead methods, so every bead substrate passes the same sheet face check.
    /// </summary>
    private INominalFace UnwrapSubstrateFace(string argName, DesignFace substrate)
    {
      INominalFace substrateFace = (INominalFace)UnwrapChild<DesignFace>(argName, substrate);
      if (substrateFace.IsSheetFace())
        return substrateFace;

      throw new ArgumentException("Unsuitable substract face.", argName);
    }

    #endregion Bead create methods

    #region Joggle create methods

    /// <summary>
    /// Create a joggle bend between two bends.
    /// </summary>
    /// <param name="bendA">The first bend for the joggle.</param>
    /// <param name="bendB">The second bend for the joggle.</param>
    /// <exception cref="ArgumentNullException">Thrown when there is a null argument being passed to a method.</exception>
    /// <exception cref="ArgumentException">Thrown when the the two bends are the same</exception>
    /// <exception cref="InvalidOperationException">Thrown when the command execution fails.</exception>
    /// <returns>The created joggle</returns>
    public JoggleBend CreateJoggle(CylindricalBend bendA, CylindricalBend bendB)
    {
      Argument.ObjectIsNotNull("bendA", bendA);
      Argument.ObjectIsNotNull("bendB", bendB);
      // Compares the two public wrapper references; the check runs before any work is dispatched.
      if (bendA == bendB)
        throw new ArgumentException("The two bends are the same.");

      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
      {
        InternalSheetMetalJunction internalBendA = CylindricalBend.Unwrap("bendA", bendA);
        InternalSheetMetalJunction internalBendB = CylindricalBend.Unwrap("bendB", bendB);

        // The command returns null when no joggle can be made between the two bends, which is
        // reported as OperationFailed.
        InternalJoggleBend internalJoggle
            = CreateSheetMetalJoggleFromJunctionsCommand.CreateJoggle(internalBendA, internalBendB);
        if (internalJoggle == null)
          throw Error.OperationFailed;

        return JoggleBend.Wrap(internalJoggle);
      });
    }

    #endregion Joggle create methods

    /// <summary>
    /// Places a marker at a UV location on a face; the face must be a sheet face whose geometry is
    /// a plane.
    /// </summary>
    public Marker CreateMarker(DesignFace face, OblaLio.Api.V9.Geometry.PointUV location)
    {
      Argument.ObjectIsNotNull("face", face);

      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        INominalFace nominalFace = (INominalFace)UnwrapChild<DesignFace>("face", face);

        // Either failing condition, a non-sheet face or a non-planar face, gives the same
        // ArgumentException.
        if (!nominalFace.IsSheetFace() || !((OblaLio.IDesignFace)nominalFace).ModelerFace.IsGeometry<IPlane>())
          throw new ArgumentException("The face must be planar and not a side face.", "face");

        return Marker.Wrap(SheetMetalMarker.Create(nominalFace.GetParent<OblaLio.IPart>(), nominalFace, OblaLio.Api.V9.Geometry.PointUV.Unwrap("location", location)));
      });
    }

    /// <summary>
    /// Creates a hem along the whole edge by passing null start and end points to the shared
    /// private method.
    /// </summary>
    public HemBend CreateHem(DesignEdge edge, HemStyle style)
    {
      Argument.ObjectIsNotNull("edge", edge);

      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        return CreateHem(edge, style, null, null);
      });
    }

    /// <summary>
    /// The bounds are parameters on the edge's curve, turned into 3D points that limit the hem.
    /// </summary>
    public HemBend CreateHem(DesignEdge edge, HemStyle style, OblaLio.Api.V9.Geometry.Interval bounds)
    {
      Argument.ObjectIsNotNull("edge", edge);

      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        // The curve comes from the edge's shape geometry, so the bounds are interpreted in that
        // curve's parameterisation.
        OblaLio.Geometry.ICurve curve = OblaLio.Api.V9.Geometry.Curve.Unwrap("edge", edge.Shape.Geometry);
        Point3D start = curve.Evaluate(bounds.Start).Point;
        Point3D end = curve.Evaluate(bounds.End).Point;

        return CreateHem(edge, style, start, end);
      });
    }

    /// <summary>
    /// Shared by both public CreateHem overloads. It runs inside their RemoteObject.Result call,
    /// and a null start or end means the hem is not limited at that end.
    /// </summary>
    private HemBend CreateHem(DesignEdge edge, HemStyle style, Point3D? start, Point3D? end)
    {
      Argument.ObjectIsNotNull("edge", edge);

      INominalEdge nominalEdge = (INominalEdge)UnwrapChild<DesignEdge>("edge", edge);
      INominalEdge[] hemEdges = new INominalEdge[] { nominalEdge };
      // The edge is checked as a one-edge selection with the same validity check the command uses;
      // an unsuitable edge throws ArgumentException before any hem is created.
      if (!CreateSheetMetalHemCommand.IsValidSelection(hemEdges))
        throw new ArgumentException("The edge is not suitable for creating a hem.", "edge");

      IDictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> hemParameters;
      // The hem type and its numeric parameters are derived from the style and the part's current
      // Thickness.
      InternalSheetMetalHemType hemType = HemBend.GetTypeAndParameters(style, "style", Thickness, out hemParameters);

      // One hem along the whole edge (the single-edge creation option), with no bend relief.
      return HemBend.Wrap(CreateSheetMetalHemCommand.CreateHem(hemEdges, start, end, hemType, hemParameters, HemCreationOption.SingleEdge, SheetMetalBendReliefType.None));
    }

    #endregion
  }

  #endregion Sheet Metal

}
