/*
 * Provides a callout editing a mass value and, when the vector is shown, its origin's X, Y and Z.
 * Update places the callout at the selected origin, or at the first evaluation's point of the
 * condition. It sets the callout 50 pixels to the side on screen. SetValue applies one field edit
 * and raises ValueChanged with old and new (origin, mass) pairs. FocusDimensionField then returns
 * focus to the field that changed.
 */
using OblaLio.Geometry;
using System;
using OblaLio.Commands;
using System.Linq;

namespace OblaLio.UserInterface
{
  class SpecialResultsMassDimensioningScheme:SrMultiFieldDimensioningScheme
  {
    protected double mass;
    /// <summary>
    /// Origin chosen by the tool; when null, Update derives the start point from the condition.
    /// </summary>
    private Point3D? selectedOrigin;

    public EventHandler<ValueChangedEventArgs<Tuple<Point3D, double>>> ValueChanged;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="rootObject">The root object.</param>
    /// <param name="startPoint">Mouse down point.</param>
    public SpecialResultsMassDimensioningScheme(RootUIObject rootObject, Point3D? startPoint, Point3D? selectedOrigin, double mass)
        : base(rootObject, BoundaryConditionType.Mass, startPoint, null, null,Vector.Zero)
    {
        this.mass = mass;
        this.selectedOrigin = selectedOrigin;
    }

    public double Mass
    {
      get { return this.mass; }
    }

    /// <summary>
    /// Rebuilds the callout with the stored evaluation, condition and distance, changing only the
    /// expanded state.
    /// </summary>
    public override bool Update(bool expand)
    {
      return this.Update(this.eval, this.bc, this.distance, expand);
    }
    private IMassCondition Bc
    {
      get { return (IMassCondition)bc; }
    }
    public override bool Update(IEvaluation evalIn, INominalBoundaryCondition bcIn, double distanceIn, bool expand)
    {
      this.bc = bcIn;
      this.distance = distanceIn;
      this.expanded = expand;

      origin = this.selectedOrigin ?? Point3D.UnDefined;

      // With no selected origin, the start point comes from the condition's first evaluation; with
      // neither, the previous start point is kept.
      if (!origin.IsSet)
      {
        if (this.bc!=null)
        {
          IEvaluation selection = this.bc.Evals.FirstOrDefault();
          if (selection != null)
            this.startPoint = NominalBoundaryCondition.GetPointFromEval(selection);
        }
      }
      else
      {
        this.startPoint = origin;
      }

        this.RemoveAllDimensions();

      if (!this.startPoint.HasValue)
        return false;

      this.dimension = SpecialResultsMassDimension.Create(this, rootObject, new ShortestDistanceUIDimensionGeometry(this.startPoint.Value), expand);
      this.dimension.IsInformational = false;

      // Offsets the target 50 pixels along a direction perpendicular to the view axis, so the
      // callout does not sit on its anchor.
      Direction dir = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.ScreenDirZ.ArbitraryPerpendicular;
      this.dimension.TargetPoint = this.startPoint.Value + ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.PixelSize * 50 * dir;
      this.dimension.DrawRuler = false;
      this.dimension.IsCalloutDimension = true;
      this.AddDimension(this.dimension);
      return true;
    }
    protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
    {
      SpecialResultsMassDimension massDim = sender as SpecialResultsMassDimension;

      if (massDim == null)
      {
        return;
      }

      double old_mass = this.mass;
      Point3D oldOrigin = this.origin;

      var tempX = origin.X;
      var tempY = origin.Y;
      var tempZ = origin.Z;

      // With the vector shown, field 0 is mass and fields 1 to 3 replace one origin coordinate;
      // otherwise only field 0 is read.
      if (massDim.ShowVector)
      {
        if (e.FieldIndex == 0 && this.mass != e.NewValue)
        {
          this.mass = e.NewValue;
        }
        else if (e.FieldIndex == 1)
        {
          var xVal = e.NewValue;
          tempX = xVal;
          this.origin = new Point3D(xVal, oldOrigin.Y, oldOrigin.Z);
        }
        else if (e.FieldIndex == 2)
        {
          var yVal = e.NewValue;
          tempY = yVal;
          this.origin = new Point3D(oldOrigin.X, yVal, oldOrigin.Z);
        }
        else if (e.FieldIndex == 3)
        {
          var zVal = e.NewValue;
          tempZ = zVal;
          this.origin = new Point3D(oldOrigin.X, oldOrigin.Y, zVal);
        }
      }
      else if (e.FieldIndex == 0 && this.mass != e.NewValue)
      {
        this.mass = e.NewValue;
      }
        this.EditResult = e.Result;
        if (e.Result != SnapEditFormResult.Updated && e.Result != SnapEditFormResult.Finished)
            return;
        // With mass unchanged, the event is skipped only when both origins are unset or both are
        // set and equal; an origin that became set or unset still counts as a change.
        if (this.mass == old_mass)
        {
            if (!origin.IsSet && !oldOrigin.IsSet)
                return;
            if (origin.IsSet && oldOrigin.IsSet && origin.Equals(oldOrigin))
                return;
        }

        ValueChangedEventArgs<Tuple<Point3D, double>> evt = new ValueChangedEventArgs<Tuple<Point3D, double>>(new Tuple<Point3D, double>(oldOrigin, old_mass), new Tuple<Point3D,double>(origin, mass));
        // The edited field is remembered so FocusDimensionField returns to it after the rebuild.
        valueChangedIndex = e.FieldIndex;
        this.ValueChanged?.Invoke(this, evt);
    }

    protected override void FocusDimensionField(UIDimension dimension)
    {
      using (new OblaLio.SetFlag(OblaLio.UserInterface.SpecialResultsBCTool.IsDimTextBoxFocusChange, true, true))
      {

          if (!((IHostWindow) this.rootObject.Window).Control.Focused)
              ((IHostWindow) this.rootObject.Window).Control.Focus();
        // Falls back to the first child field when the remembered index is out of range; for
        // example, index 3 with only one field focuses field 0.
        UITextField xDim = ((UITextBoxObject)dimension.DimensionText).ChildFields[valueChangedIndex < ((UITextBoxObject)dimension.DimensionText).ChildFields.Count ? valueChangedIndex : 0];
        this.rootObject.SetFocus((UIObject)xDim);
      }
    }
  }
}
