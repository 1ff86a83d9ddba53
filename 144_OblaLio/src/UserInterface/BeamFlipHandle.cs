/*
 * Provides the beam-orientation handles and the on-screen dimension they raise. BeamFlipHandle
 * never moves on drag. When it is released on the Z axis, it runs one undoable command that
 * toggles path reversal on each selected beam. Unless BeamAxisHandle is read-only, releasing it
 * creates a BeamUIDimension for its axis. Committing a new value on that dimension calls
 * ChangeBeamsAnchorLocation, which sets the dimensioned beam's anchor and shifts the other
 * selected beams by the same delta. The dimension recomputes itself on session updates and removes
 * itself when the selection changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
  internal class BeamFlipHandle : TranslateHandle
  {
    /// <summary>
    /// Shrink factor for secondary handles, used by BeamFlipHandle and by read-only BeamAxisHandle;
    /// a base scale of 1.5 becomes 1.0.
    /// </summary>
    public static readonly double SecondaryHandleShrinkRatio = 2.0 / 3.0;

    public BeamFlipHandle(IInteractionWindow interactionWindow, IPlane snapPlane, Point3D center, ILine linearTrack,
      double length, HandleAxis handleAxis)
      : base(interactionWindow, snapPlane, center, linearTrack, length, handleAxis)
    {
    }

    public override Matrix DraggingTransformation
    {
      // An identity transformation means dragging never moves this handle; it acts only on
      // mouse-up.
      get { return Matrix.Identity; }
    }

    protected override double DefaultLineChainScale
    {
      get { return base.DefaultLineChainScale*SecondaryHandleShrinkRatio; }
    }

    /// <summary>
    /// Empty on purpose, so no offset dimension is shown for this handle.
    /// </summary>
    public override void CreateOffsetDimension()
    {
    }

    public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
      base.OnMouseUp(eventArgs, cursorRay);
      // The flip is skipped when NextSelectionAlt is set or when the handle is not highlighted at
      // release.
      if (Window.NextSelectionAlt)
      {
        return;
      }
      if (!IsHighlighted)
      {
        return;
      }

      // The selection is read once at release, and the command's lambda then works on this
      // captured collection.
      ICollection<IBeam> beams = OrientBeamTool.GetSelectedBeams(CurrentContext);

      // Only the Z handle flips; releases on other axes do nothing beyond the base behavior.
      if (HandleAxis == HandleAxis.Z)
      {
        // Execute command modifying selected beams
        Window.Session.ExecuteCommand(
          new ModifyAnnotationCommand(Window,
            cmd =>
            {
              // With an empty selection the command still executes but changes nothing; its name
              // is built from both name forms and a count of 0.
              if (beams.Count == 0)
              {
                return;
              }

              //Invert beam's path
              foreach (IBeam b in beams)
              {
                // This toggles rather than sets the flag, so flipping twice restores the original
                // path direction.
                b.IsPathReversed = !b.IsPathReversed;
              }
            },
            GeometryContextCommand.BuildCommandName(CreateBeamsCommand.OrientBeamProfileCommandName,
              CreateBeamsCommand.OrientBeamProfilesCommandName, beams.Count))
          );
      }
    }
  }



  /// <summary>
  /// Translate handle tied to one beam. In read-only mode it is locked, drawn smaller, does not
  /// move while dragged and creates no dimensions.
  /// </summary>
  internal class BeamAxisHandle : TranslateHandle
  {
    private readonly bool makeReadOnly;
    private readonly IBeam beam;

    public IBeam Beam
    {
      get { return beam; }
    }

    protected override double DefaultLineChainScale
    {
      get
      {
        double defaultLineChainScale = base.DefaultLineChainScale;
        // A read-only handle is drawn at 2/3 of the base scale, the same size as BeamFlipHandle.
        return makeReadOnly ? defaultLineChainScale*BeamFlipHandle.SecondaryHandleShrinkRatio : defaultLineChainScale;
      }
    }

    public BeamAxisHandle(IInteractionWindow interactionWindow, IPlane snapPlane, Point3D center, ILine linearTrack,
      double length, HandleAxis handleAxis, bool makeReadOnly, IBeam beam)
      : base(interactionWindow, snapPlane, center, linearTrack, length, handleAxis)
    {
      this.makeReadOnly = makeReadOnly;
      this.beam = beam;

      // The lock is applied through ILockableHandle at construction, and UnlockOnControlKey
      // returns false in read-only mode, so the Control key cannot release it.
      if (makeReadOnly)
      {
        (this as ILockableHandle).IsLocked = true;
      }
    }

    public bool MakeReadOnly
    {
      get { return makeReadOnly; }
    }

    protected override bool UnlockOnControlKey
    {
      get
      {
        if (makeReadOnly)
        {
          return false;
        }

        return base.UnlockOnControlKey;
      }
    }

    public override Matrix DraggingTransformation
    {
      get
      {
        if (makeReadOnly)
        {
          return Matrix.Identity;
        }

        return base.DraggingTransformation;
      }
    }

    public override void CreateOffsetDimension()
    {
      if (makeReadOnly)
      {
        return;
      }

      base.CreateOffsetDimension();
    }

    /// <summary>
    /// Returning null means this handle offers no ruler dimension.
    /// </summary>
    public override HandleUIDimension RulerDimension
    {
      get { return null; }
    }

    public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
      base.OnMouseUp(eventArgs, cursorRay);

      // Create dimensions
      if (Beam != null && !makeReadOnly)
      {
        // Both setters are passed, but TryCreateAndActivate builds only one dimension: vertical
        // for the Y axis and horizontal for any other axis.
        BeamUIDimension.TryCreateAndActivate(Window, Beam, HandleAxis, dimHorizontalSetValue, dimVerticalSetValue);
      }
    }

    /// <summary>
    /// Both setters re-read the selection when a value is committed, so the beams selected at edit
    /// time are moved, not those selected when the dimension was made.
    /// </summary>
    private void dimVerticalSetValue(object sender, UIDimension.DimensionChangedEventArgs e)
    {
      BeamUIDimension.ChangeBeamsAnchorLocation(false, sender, e, OrientBeamTool.GetSelectedBeams(CurrentContext));
    }

    private void dimHorizontalSetValue(object sender, UIDimension.DimensionChangedEventArgs e)
    {
      BeamUIDimension.ChangeBeamsAnchorLocation(true, sender, e, OrientBeamTool.GetSelectedBeams(CurrentContext));
    }
  }



  internal partial class BeamUIDimension : EvaluationUIDimension<IBeam>
  {
    private readonly DimensionAppearance appearance;
    /// <summary>
    /// Multiplier on the base PixelLineOffset; TryCreateAndActivate always passes 1, which keeps
    /// the base offset.
    /// </summary>
    private readonly int offset;
    /// <summary>
    /// Selects the anchor coordinate the dimension shows and edits: U for Horizontal, V for
    /// Vertical.
    /// </summary>
    private readonly BeamDimensionType dimType;

    /// <summary>
    /// A length dimension of the beam's anchor offset along one section axis, made as
    /// SpotWeldDimension is: it follows session updates and goes away when the selection changes
    /// (Dispose unhooks both).
    /// </summary>
    public BeamUIDimension(IBeam beam, UIObject parent, IUIDimensionGeometry geometry, int offset, BeamDimensionType dimType)
      : base(beam, parent, geometry)
    {
      // The value label is picked from dimType before the event subscriptions are made.
      SpecialValueInfo = GetValueInfoByType(dimType);
      this.appearance = DimensionAppearance.Length;
      this.offset = offset;
      this.dimType = dimType;
      Window.Session.Updated += Updated;
      Window.SelectionChanged += OnSelectionChanged;
    }

    public override bool DrawDimensionLine
    {
      get { return base.DrawDimensionLine; }
    }

    public enum BeamDimensionType
    {
      Horizontal,
      Vertical
    }

    /// <summary>
    /// Returns null for a null or deleted beam or a missing section frame. For Z it returns the
    /// frame origin; otherwise it offsets the origin by the negated anchor. With origin (0,0,0),
    /// DirX (1,0,0), DirY (0,1,0) and anchor U=2, V=3 the result is (-2,-3,0).
    /// </summary>
    public static Point3D? GetBeamCenterPoint(IBeam beam, HandleAxis axis)
    {
      if (beam == null || beam.IsDeleted)
      {
        return null;
      }

      IFrame frame = beam.SectionFrame;
      if (frame == null)
      {
        return null;
      }

      if (axis == HandleAxis.Z)
      {
        return frame.Origin;
      }

      ParamUV vector = BeamHelper.GetCurrentAnchorLocation(beam);
      return frame.Origin - frame.DirX*vector.U - frame.DirY*vector.V;
    }

    /// <summary>
    /// Offsets the section origin along only one frame axis. With the same anchor U=2, V=3,
    /// Horizontal gives (-2,0,0) and Vertical gives (0,-3,0).
    /// </summary>
    public static Point3D? GetTargetPoint(IBeam beam, BeamDimensionType dimType)
    {
      if (beam == null || beam.IsDeleted)
      {
        return null;
      }

      ParamUV vector = BeamHelper.GetCurrentAnchorLocation(beam);

      switch (dimType)
      {
        case BeamDimensionType.Horizontal:
          return beam.SectionFrame.Origin - beam.SectionFrame.DirX*vector.U;
        case BeamDimensionType.Vertical:
          return beam.SectionFrame.Origin - beam.SectionFrame.DirY*vector.V;
        default:
          return null;
      }
    }

    /// <summary>
    /// The geometry starts at the section origin and points along the negated plane DirX. It is
    /// null when the beam or plane is null or the beam is deleted.
    /// </summary>
    public static DirectedDistanceUIDimensionGeometry GetGeometry(IPlane plane, IBeam beam, BeamDimensionType dimType)
    {
      if ((beam == null) || (plane == null) || beam.IsDeleted)
      {
        return null;
      }

      switch (dimType)
      {
        case BeamDimensionType.Horizontal:
          return new DirectedDistanceUIDimensionGeometry(beam.SectionFrame.Origin, -plane.DirX);
        case BeamDimensionType.Vertical:
          return new DirectedDistanceUIDimensionGeometry(beam.SectionFrame.Origin, -plane.DirX);
        default:
          return null;
      }
    }

    public static IPlane GetPlane(IInteractionWindow window, IBeam beam, BeamDimensionType dimType, bool force)
    {
      // A null window passes a null context to the overload below.
      return GetPlane(window == null ? null : window.RootContext, beam, dimType, force);
    }

    public static IPlane GetPlane(IInteractionContext context, IBeam beam, BeamDimensionType dimType, bool force)
    {
      if (beam == null || beam.IsDeleted)
      {
        return null;
      }

      // The plane comes from SpotWeldRubberbandDimension, using the origin, the same target point
      // as GetTargetPoint and the matching frame axis. force is passed through: false from
      // TryCreateAndActivate and true from Update.
      ParamUV vector = BeamHelper.GetCurrentAnchorLocation(beam);

      switch (dimType)
      {
        case BeamDimensionType.Horizontal:
          return SpotWeldRubberbandDimension.GetPlane(context, beam.SectionFrame.Origin,
            beam.SectionFrame.Origin - beam.SectionFrame.DirX*vector.U, beam.SectionFrame.DirX, force);
        case BeamDimensionType.Vertical:
          return SpotWeldRubberbandDimension.GetPlane(context, beam.SectionFrame.Origin,
            beam.SectionFrame.Origin - beam.SectionFrame.DirY*vector.V, beam.SectionFrame.DirY, force);
        default:
          return null;
      }
    }

    /// <summary>
    /// Supplies the translated X or Y label, or the error resource for any other value.
    /// </summary>
    private static SpotWeldValueInfo GetValueInfoByType(BeamDimensionType dimType)
    {
      switch (dimType)
      {
        case BeamDimensionType.Horizontal:
          return new SpotWeldValueInfo(BeamPropertiesProxy.Translated_X);
        case BeamDimensionType.Vertical:
          return new SpotWeldValueInfo(BeamPropertiesProxy.Translated_Y);
        default:
          return new SpotWeldValueInfo(Resources.Error);
      }
    }

    public static bool TryCreateAndActivate(IInteractionWindow window, IBeam beam, HandleAxis axisType,
      EventHandler<DimensionChangedEventArgs> horizontalSetter, EventHandler<DimensionChangedEventArgs> verticalSetter)
    {
      try
      {
        if (beam == null)
        {
          return false;
        }

        // Existing BeamUIDimension objects under the root are cleared before anything is built, so
        // an early return false leaves none on screen.
        new UIObjectCollection<BeamUIDimension>(window.RootUIObject).Clear();


        // A Y handle edits the V offset; every other axis edits the U offset.
        if (axisType == HandleAxis.Y)
        {
          IPlane plane = GetPlane(window, beam, BeamDimensionType.Vertical, false);
          if (plane == null)
          {
            return false;
          }
          DirectedDistanceUIDimensionGeometry verticalGeom = GetGeometry(plane, beam, BeamDimensionType.Vertical);
          if (verticalGeom == null)
          {
            return false;
          }
          BeamUIDimension dimVertical = new BeamUIDimension(beam, window.RootUIObject, verticalGeom, 1,
            BeamDimensionType.Vertical);

          dimVertical.SetValue += verticalSetter;
          // Removes the caller's setter when the dimension is disposed, so the event subscription
          // is dropped along with it.
          dimVertical.Disposed += delegate { dimVertical.SetValue -= verticalSetter; };
          window.RootUIObject.Add(dimVertical);
          // Computes geometry and target point right away instead of waiting for the next session
          // update.
          dimVertical.Updated();
        }
        else
        {
          IPlane plane = GetPlane(window, beam, BeamDimensionType.Horizontal, false);
          if (plane == null)
          {
            return false;
          }

          DirectedDistanceUIDimensionGeometry horizontalGeom = GetGeometry(plane, beam,
            BeamDimensionType.Horizontal);
          if (horizontalGeom == null)
          {
            return false;
          }
          BeamUIDimension dimHorizontal = new BeamUIDimension(beam, window.RootUIObject, horizontalGeom, 1,
            BeamDimensionType.Horizontal);

          dimHorizontal.SetValue += horizontalSetter;
          dimHorizontal.Disposed += delegate { dimHorizontal.SetValue -= horizontalSetter; };
          window.RootUIObject.Add(dimHorizontal);
          dimHorizontal.Updated();
        }
      }
      catch (Exception)
      {
        // Any failure while building clears BeamUIDimension objects again, and an exception from
        // that cleanup is swallowed.
        try
        {
          new UIObjectCollection<BeamUIDimension>(window.RootUIObject).Clear();
        }
        catch (Exception)
        {
          // ignored
        }
      }

      return true;
    }

    /// <summary>
    /// A cancelled edit does nothing. Otherwise the dimensioned beam is switched to the Centroid
    /// anchor and given the negated value on one axis, and the other selected beams are shifted by
    /// the resulting change. Example: old U=2, entered value 5 gives U=-5; if the beam then reports
    /// -5, delta=-7 and each other beam shifts U by -7.
    /// </summary>
    public static void ChangeBeamsAnchorLocation(bool horizontal, object sender, UIDimension.DimensionChangedEventArgs e,
      ICollection<IBeam> allBeams)
    {
      if (e.Result == SnapEditFormResult.Cancel)
      {
        return;
      }
      double value = e.NewValue;
      // sender must be a BeamUIDimension, otherwise this cast throws InvalidCastException.
      BeamUIDimension beamDimension = (BeamUIDimension) sender;

      // Create command for changing dimension's values
      ModifySpotWeldCommand.Execute(InteractionWindow.ActiveWindow, cmd =>
      {
        // Read before the anchor mode is switched, so the delta measures from the location the
        // beam had before the edit.
        ParamUV initLocation = BeamHelper.GetCurrentAnchorLocation(beamDimension.NativeEvaluation);
        if (beamDimension.NativeEvaluation.SectionAnchor != SectionAnchor.Centroid)
        {
          beamDimension.NativeEvaluation.SectionAnchor = SectionAnchor.Centroid;
        }

        if (horizontal)
        {
          // The negation mirrors Value, which shows -U, so entering the displayed number leaves U
          // unchanged.
          beamDimension.NativeEvaluation.AnchorLocation = new ParamUV(-value, initLocation.V);
        }
        else
        {
          beamDimension.NativeEvaluation.AnchorLocation = new ParamUV(initLocation.U, -value);
        }

        // Re-read after the assignment instead of reusing -value, so the delta reflects the
        // location the beam actually reports.
        ParamUV lastAnchorLocation = BeamHelper.GetCurrentAnchorLocation(beamDimension.NativeEvaluation);
        double deltaValue = horizontal
          ? lastAnchorLocation.U - initLocation.U
          : lastAnchorLocation.V - initLocation.V;

        // The dimensioned beam is skipped because it is already set; each other beam moves by the
        // delta on one axis and by 0 on the other.
        foreach (IBeam selectedBeam in allBeams.Where(selectedBeam => selectedBeam != beamDimension.NativeEvaluation))
        {
          if (horizontal)
          {
            BeamHelper.ChangeAnchorLocation(selectedBeam, deltaValue, 0.0);
          }
          else
          {
            BeamHelper.ChangeAnchorLocation(selectedBeam, 0.0, deltaValue);
          }
        }
      }, BeamPropertiesProxy.Translated_ChangeBeamSectionAnchor);
    }

    public override DimensionAppearance DimensionAppearance
    {
      get { return appearance; }
    }

    public override double PixelLineOffset
    {
      // Offset 1 keeps the base pixel offset, and 2 would double it.
      get { return offset*base.PixelLineOffset; }
    }

    /// <summary>
    /// Shows the negated anchor coordinate, so an anchor U of 2 displays -2 on a horizontal
    /// dimension. It falls back to base.Value when there is no beam or dimType is unrecognized.
    /// </summary>
    public override double Value
    {
      get
      {
        double result = base.Value;
        IBeam beam = NativeEvaluation;
        if (beam == null)
        {
          return result;
        }

        ParamUV vector = BeamHelper.GetCurrentAnchorLocation(beam);

        switch (dimType)
        {
          case BeamDimensionType.Horizontal:
            return -vector.U;
          case BeamDimensionType.Vertical:
            return -vector.V;
          default:
            return result;
        }
      }
    }

    /// <summary>
    /// Adapter with the Session.Updated event signature that forwards to the parameterless
    /// Updated().
    /// </summary>
    private void Updated(object sender, EventArgs e)
    {
      Updated();
    }

    /// <summary>
    /// Once the base accepts the beam, geometry is rebuilt with a forced plane and the target point
    /// recomputed. Null results keep the previous values, and any exception reports false.
    /// </summary>
    protected override bool Update(IBeam nativeEval)
    {
      if (!base.Update(nativeEval))
      {
        return false;
      }

      try
      {
        DirectedDistanceUIDimensionGeometry geometry = GetGeometry(GetPlane(CurrentContext, nativeEval, dimType, true),
          nativeEval, dimType);

        if (geometry != null)
        {
          Geometry = geometry;
        }

        Point3D? targetPoint = GetTargetPoint(nativeEval, dimType);
        if (targetPoint != null)
        {
          TargetPoint = targetPoint.Value;
        }
      }
      catch (Exception)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Removing the dimension from its parent, or disposing it directly when it has none, ends it
    /// on any selection change; errors here are ignored.
    /// </summary>
    private void OnSelectionChanged(object sender, SelectionEventArgs e)
    {
      try
      {
        if (Parent == null)
        {
          Dispose();
        }
        else
        {
          Parent.Remove(this);
        }
      }
      catch (Exception)
      {
        // ignored
      }
    }

    /// <summary>
    /// Unhooking runs inside try so that base.Dispose in finally runs even if unhooking throws; a
    /// null Window skips the unhooking.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        IInteractionWindow window = Window;
        if (window != null)
        {
          window.Session.Updated -= Updated;
          window.SelectionChanged -= OnSelectionChanged;
        }
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// The reference direction and anchor are fixed, so the user can edit only the value.
    /// </summary>
    public override bool AllowChangingReferenceDirection
    {
      get { return false; }
    }

    public override bool AllowReanchoring
    {
      get { return false; }
    }
  }
}
