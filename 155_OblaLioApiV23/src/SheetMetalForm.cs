namespace OblaLio.Api.V23
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using OblaLio;
  using OblaLio.Api.V23.Extensibility;
  using OblaLio.Api.V23.Geometry;
  using OblaLio.Api.V23.Modeler;
  using OblaLio.Collections;
  using V1 = OblaLio.SheetMetal;
  using V2 = OblaLio.Geometry;
  using V3 = OblaLio.Commands.SheetMetal;

  /// <summary>
  /// A Form feature in sheet metal.
  /// </summary>
  public class SheetMetalForm : SheetMetalFeature, ISheetMetalForm
  {
    internal SheetMetalForm(V1.ISheetMetalForm subject) : base(subject) { }

    V1.ISheetMetalForm Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static new SheetMetalForm Wrap(V1.ISheetMetalForm subject)
    {
      return (SheetMetalForm)SheetMetalFeature.Wrap(subject);
    }

    internal static new ICollection<SheetMetalForm> Wrap(ICollection<V1.ISheetMetalForm> subjects)
    {
      return CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new IList<SheetMetalForm> Wrap(IList<V1.ISheetMetalForm> subjects)
    {
      return CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new V1.ISheetMetalForm Unwrap(string argName, SheetMetalForm wrapper)
    {
      return (V1.ISheetMetalForm)SheetMetalFeature.Unwrap(argName, wrapper);
    }

    private static readonly WrapperCreator<IEvaluation, IDocObject> cupFormCreator = new CupForm.Creator();
    private static readonly WrapperCreator<IEvaluation, IDocObject> cutoutFormCreator = new CutoutForm.Creator();
    private static readonly WrapperCreator<IEvaluation, IDocObject> extrusionFormCreator = new ExtrusionForm.Creator();
    private static readonly WrapperCreator<IEvaluation, IDocObject> knockoutFormCreator = new KnockoutForm.Creator();
    private static readonly WrapperCreator<IEvaluation, IDocObject> countersinkFormCreator = new CountersinkForm.Creator();
    private static readonly WrapperCreator<IEvaluation, IDocObject> raisedCountersinkFormCreator = new RaisedCountersinkForm.Creator();
    private static readonly WrapperCreator<IEvaluation, IDocObject> threadPunchFormCreator = new ThreadPunchForm.Creator();
    private static readonly WrapperCreator<IEvaluation, IDocObject> bridgeFormCreator = new BridgeForm.Creator();
    private static readonly WrapperCreator<IEvaluation, IDocObject> cardGuideFormCreator = new CardGuideForm.Creator();
    private static readonly WrapperCreator<IEvaluation, IDocObject> louverFormCreator = new LouverForm.Creator();
    private static readonly WrapperCreator<IEvaluation, IDocObject> roundedLouverFormCreator = new RoundedLouverForm.Creator();
    private static readonly WrapperCreator<IEvaluation, IDocObject> bossFormCreator = new BossForm.Creator();
    private static readonly WrapperCreator<IEvaluation, IDocObject> dimpleFormCreator = new DimpleForm.Creator();
    private static readonly WrapperCreator<IEvaluation, IDocObject> customFormCreator = new CustomForm.Creator();

    [Extension(typeof(V1.ISheetMetalForm))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        // Subjects that are not sheet-metal forms skip the switch and reach the direct cast below,
        // where the cast throws an InvalidCastException.
        var form = subject as V1.ISheetMetalForm;
        if (form != null)
          switch (form.Type)
          {
            // Cup and Cup_Single both map to CupForm.
            case V1.SheetMetalFormType.Cup:
              return cupFormCreator.CreateWrapper(form);

            // Standard and Custom forms are both wrapped as CutoutForm. The separate CustomForm
            // wrapper is used only for CustomStandalone.
            case V1.SheetMetalFormType.Standard:
            case V1.SheetMetalFormType.Custom:
              return cutoutFormCreator.CreateWrapper(form);

            case V1.SheetMetalFormType.Countersink:
              return countersinkFormCreator.CreateWrapper(form);

            case V1.SheetMetalFormType.Knockout:
              return knockoutFormCreator.CreateWrapper(form);

            case V1.SheetMetalFormType.Extrusion:
              return extrusionFormCreator.CreateWrapper(form);

            case V1.SheetMetalFormType.Cup_Single:
              return cupFormCreator.CreateWrapper(form);

            case V1.SheetMetalFormType.RaisedCountersink:
              return raisedCountersinkFormCreator.CreateWrapper(form);

            case V1.SheetMetalFormType.ThreadPunch:
              return threadPunchFormCreator.CreateWrapper(form);

            case V1.SheetMetalFormType.Bridge:
              return bridgeFormCreator.CreateWrapper(form);

            case V1.SheetMetalFormType.CardGuide:
              return cardGuideFormCreator.CreateWrapper(form);

            case V1.SheetMetalFormType.Louver:
              return louverFormCreator.CreateWrapper(form);

            case V1.SheetMetalFormType.RoundedLouver:
              return roundedLouverFormCreator.CreateWrapper(form);

            case V1.SheetMetalFormType.Boss:
              return bossFormCreator.CreateWrapper(form);

            case V1.SheetMetalFormType.Dimple:
              return dimpleFormCreator.CreateWrapper(form);

            case V1.SheetMetalFormType.CustomStandalone:
              return customFormCreator.CreateWrapper(form);
          }

        // This is the fallback for any type not listed: a plain SheetMetalForm with no
        // specialised wrapper.
        return new SheetMetalForm((V1.ISheetMetalForm)subject);
      }
    }

    /// <summary>
    /// Gets a moniker for the sheet metal form.
    /// </summary>
    public new Moniker<SheetMetalForm> Moniker
    {
      get { return Moniker<SheetMetalForm>.GetMoniker(Subject); }
    }

    Moniker<ISheetMetalForm> ISheetMetalForm.Moniker
    {
      get { return Moniker<ISheetMetalForm>.GetMoniker(Subject); }
    }

    SheetMetalForm ISheetMetalForm.Master
    {
      get { return this; }
    }

    /// <summary>
    /// A master form has no original, so this always returns null, and Master always returns this
    /// object itself.
    /// </summary>
    ISheetMetalForm ISheetMetalForm.Original
    {
      get { return null; }
    }

    /// <summary>
    /// Gets the occurrence of this sheet metal form within the given instance path.
    /// </summary>
    /// <param name="instancePath">An instance path reference.</param>
    public new ISheetMetalForm GetOccurrence(IList<Instance> instancePath)
    {
      return (ISheetMetalForm)base.GetOccurrence(instancePath);
    }

    /// <summary>
    /// Gets the occurrence of this sheet metal form within the given instance.
    /// </summary>
    /// <param name="instance">An instance reference.</param>
    public new ISheetMetalForm GetOccurrence(Instance instance)
    {
      return (ISheetMetalForm)base.GetOccurrence(instance);
    }

    /// <summary>
    /// Gets the occurrence of this sheet metal form within a companion design object's instance path.
    /// </summary>
    /// <param name="companionOcc">A companion design object.</param>
    public new ISheetMetalForm GetOccurrence(IDocObject companionOcc)
    {
      return (ISheetMetalForm)base.GetOccurrence(companionOcc);
    }

    ISheetMetalForm ISheetMetalForm.Copy(IDesignFace substrate, Frame frame)
    {
      return Copy((DesignFace)substrate, frame);
    }

    /// <summary>
    /// Copies the form to a new design face.
    /// </summary>
    /// <param name="substrate">Target design face.</param>
    /// <param name="frame">Local frame.</param>
    public SheetMetalForm Copy(DesignFace substrate, Frame frame)
    {
      return DoCopy(substrate, frame);
    }

    /// <summary>Used for creating the transformation between the copied item and the target</summary>
    protected Matrix GetTransToFrame(Frame frame)
    {
      var oldTransform = Matrix.CreateMapping(Frame.Wrap(Subject.Frame));
      // The form's current frame mapping is inverted first, then the requested frame mapping is
      // applied. Geometry therefore moves from the old frame into world space and then into the
      // new frame. Reversing the product would place the copy wrongly.
      return Matrix.CreateMapping(frame) * oldTransform.Inverse;
    }

    /// <summary>
    /// Sheet metal forms have a unique paste method
    /// </summary>
    /// <param name="substrate">Target design face.</param>
    /// <param name="frame">Local frame.</param>
    protected virtual SheetMetalForm DoCopy(DesignFace substrate, Frame frame)
    {
      // The whole copy runs as a single write access, so the validation, the geometry edits and
      // the creation of the new form all happen under one access.
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        var part = substrate.GetAncestor<Part>();
        var target = part.SheetMetal;
        if (target == null)
          throw new ArgumentException("Substrate face is not in a sheet metal part.", "substrate");
        // Copying requires equal sheet thickness between source and target parts; the comparison
        // is exact, so thicknesses that differ only by rounding are still rejected.
        if (target.Thickness != Parent.SheetMetal.Thickness)
          throw new ArgumentException("Target part has a different thickness.", "substrate");

        var newFace = DesignFace.Unwrap("substrate", substrate);
        var localFrame = Frame.Unwrap("frame", frame);

        // find the location of this instance that would put it on the target
        FormHelper.GetFormLocation(newFace, localFrame);

        // Copy form - need to get faces first and then create shell
        var sourceFaces = Faces.Select(desFace => desFace.Shape).ToArray();
        // All source faces must belong to one body, because the copy is made from the body of the
        // first face. An empty Faces collection throws here when index 0 is read.
        var copiedBody = sourceFaces[0].Body.CopyFaces(sourceFaces);

        // Transform to correct location
        copiedBody.Transform(GetTransToFrame(frame));

        #region Cut copied body to remove the excess around the plate form
        // Cut from front face
        var topFace = substrate;
        // try  to find the face on the opposite side
        var bottomFace = target.GetOppositeFace(topFace);

        Face topShapeFace = topFace.Shape;
        Face bottomShapeFace = bottomFace.Shape;

        // The first edge of each face is used only as a marker for recognising the faces that must
        // be kept.
        Edge topEdge = topShapeFace.Edges.First();  // just get first edge that shows up
        Edge bottomEdge = bottomShapeFace.Edges.First();

        Body targetShape = topShapeFace.Body;

        // Imprinting edges with a count of 1 should have the effect of limiting the body to the substrate so problem is fixed
        Edge[] formEdges = copiedBody.Edges.Where(edge => edge.Fins.Count == 1).ToArray();

        // The open edges are imprinted only onto the substrate face and its opposite face. Each
        // open edge must produce exactly one imprint, or the trim below would be partial.
        IDictionary<Edge, ITrimmedCurve> imprintedEdges = targetShape.ImprintCurves(formEdges, new Face[] { topShapeFace, bottomShapeFace });

        if (imprintedEdges.Count != formEdges.Length)
          throw Error.OperationFailed;

        // Faces bounded by the imprinted edges are removed from the target, except the faces that
        // still hold the first edge of the top or bottom face. This keeps the surrounding plate
        // and removes the material where the copied form will be united.
        Face[] facesToRemove = imprintedEdges.Keys.SelectMany(edge => edge.Faces)
                                                                    .Distinct()
                                                                    .Where(face => !face.Edges.Contains(topEdge) && !face.Edges.Contains(bottomEdge))
                                                                    .ToArray();
        // Faces are deleted without repair, so the gap left behind must be closed by the copied
        // pieces in the later unite.
        targetShape.DeleteFaces(facesToRemove, RepairAction.None);
        #endregion

        ICollection<Body> pieces = copiedBody.SeparatePieces();
        var newFaces = new List<DesignFace>();

        // A design body is created for each piece before the unite so that its faces can be
        // collected for the new form object. The faces are read at this point, not from the united
        // result.
        foreach (Body piece in pieces)
        {
          DesignBody designBody = DesignBody.Create(part, "Piece", piece);
          newFaces.AddRange(designBody.Faces);
        }

        targetShape.Unite(pieces);
        // After the unite the target must still be one piece. More than one piece means the copied
        // form did not join cleanly to the plate.
        if (targetShape.PieceCount > 1)
          throw Error.OperationFailed;

        // Whatever the source type, the copy is always recorded as a standalone custom form with a
        // custom shape and no parameters. Its geometry comes only from the collected faces and the
        // local frame.
        return Wrap(V1.SheetMetalFormHelper.CreateTypedFormObject(V1.SheetMetalFormType.CustomStandalone,
                                                                  V1.SheetMetalFormShape.Custom,
                                                                  EmptyDictionary<V1.SheetMetalFormParameterType, V1.ISheetMetalObjectParameterValue>.Default,
                                                                  localFrame,
                                                                  DesignFace.Unwrap("", newFaces)));
      });
    }

    IDesignFace ISheetMetalForm.Substrate
    {
      get { return Substrate; }
    }

    /// <summary>
    /// Gets the target face of the form.
    /// </summary>
    public DesignFace Substrate
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          var face = V1.SheetMetalFormHelper.GetSubstrateFace(Subject);
          // A form whose substrate face cannot be found makes the read fail instead of returning
          // null.
          if (face == null)
            throw Error.OperationFailed;
          return DesignFace.Wrap(face);
        });
      }
    }

    /// <summary>
    /// Gets the profile of the form.
    /// </summary>
    public Profile Profile
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          var form = Subject;
          var plane = Plane.Create(Frame.Wrap(form.Frame));
          // Louver, rounded louver and thread punch forms are matched by type before shape. Their
          // outline does not follow the generic shape parameters.
          switch (form.Type)
          {
            case V1.SheetMetalFormType.Louver:
              {
                var trans = V2.Matrix.CreateTransformToFrame(form.Frame);
                var louverProfile = CollectionHelper.ConvertAll(V3.FormShapeFactory.CreateIsoscelesTrapezoidPointsForLouver(form.Parameters, 1.0),
                                        point => trans * point);
                // The trapezoid points are built in the form's local frame with scale 1.0 and then
                // mapped into the form frame.
                return new PolygonProfile(plane, Point.Wrap(CollectionHelper.ToArray(louverProfile)));
              }

            case V1.SheetMetalFormType.RoundedLouver:
              {
                var trans = V2.Matrix.CreateTransformToFrame(form.Frame);
                double width, length;
                if (!V3.FormShapeFactory.TryGetRectangleDimensions(form.Parameters, out width, out length))
                  throw Error.UnexpectedCase("Could not get rounded louver dimensions.");

                var profile = V3.FormShapeFactory.CreateRoundedLouver(width, length, 1.0)
                    .Select(trimmedCurve => V2.TrimmedCurve.Create(trimmedCurve, trans))
                    .ToList();
                return new Profile(plane, TrimmedCurve.Wrap(profile));
              }

            case V1.SheetMetalFormType.ThreadPunch:
              {
                var outline = V1.SheetMetalFormHelper.GetOutline(form);
                return new Profile(plane, TrimmedCurve.Wrap(CollectionHelper.ToArray(outline)));
              }
          }

          switch (form.Shape)
          {
            case V1.SheetMetalFormShape.Circle:
              {
                double diameter;
                if (!V3.FormShapeFactory.TryGetCircleDimensions(form.Parameters, out diameter))
                  throw Error.UnexpectedCase("Could not get circle dimensions.");

                // The profile is centred on the origin of the form plane. For example, a diameter
                // of 10 gives a radius of 5.
                return new CircleProfile(plane, diameter / 2, new PointUV(), 0.0);
              }

            case V1.SheetMetalFormShape.Square:
              {
                double side;
                if (!V3.FormShapeFactory.TryGetSquareDimensions(form.Parameters, out side))
                  throw Error.UnexpectedCase("Could not get square dimensions.");

                return new SquareProfile(plane, side, new PointUV(), 0.0);
              }

            case V1.SheetMetalFormShape.Rectangle:
              {
                double width, length;
                if (!V3.FormShapeFactory.TryGetRectangleDimensions(form.Parameters, out width, out length))
                  throw Error.UnexpectedCase("Could not get rectangle dimensions.");

                return new RectangleProfile(plane, width, length, new PointUV(), 0.0);
              }

            case V1.SheetMetalFormShape.Oblong:
              {
                double width, length;
                if (!V3.FormShapeFactory.TryGetOblongDimensions(form.Parameters, out width, out length))
                  throw Error.UnexpectedCase("Could not get oblong dimensions.");

                return new OblongProfile(plane, width, length, new PointUV(), 0.0);
              }

            case V1.SheetMetalFormShape.DoubleRectangle:
              {
                double outerWidth, innerLength, bendRadius;
                if (!V3.FormShapeFactory.TryGetDoubleRectangleDimensions(form.Parameters, out outerWidth, out innerLength, out bendRadius))
                  throw Error.UnexpectedCase("Could not get double-rectangle dimensions.");

                // The profile length is twice the inner length plus the bend radius. For example,
                // an inner length of 4 with a bend radius of 1 gives a length of 9.
                return new RectangleProfile(plane, outerWidth, innerLength * 2 + bendRadius, new PointUV(), 0.0);
              }

            case V1.SheetMetalFormShape.Custom:
              {
                var outline = V1.SheetMetalFormHelper.GetOutline(form);
                return new Profile(plane, TrimmedCurve.Wrap(CollectionHelper.ToArray(outline)));
              }
          }

          // Shapes not handled above produce a null profile instead of an error.
          return null;
        });
      }
    }
  }
}
