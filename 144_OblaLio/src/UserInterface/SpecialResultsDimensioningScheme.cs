/*
 * Shows a single editable value callout for a scalar boundary condition and reports edits through
 * the ValueChanged field. Update resolves an anchor point from the evaluation, a stored selection
 * or a component, and takes the value from a live condition or from the caller's current value. It
 * then replaces any existing dimension with a new one. SetValue forwards real changes, and
 * AddDimension moves keyboard focus to the new text field.
 */
using System;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  class SpecialResultsDimensioningScheme : SpecialResultsDimensioningSchemeBase
  {
    private UIDimension dimension;
    protected double bcValue;
    /// <summary>
    /// Value used when no live condition supplies one; null means 0.
    /// </summary>
    private double? currentValue;

    public EventHandler<ValueChangedEventArgs<double>> ValueChanged;

    public SpecialResultsDimensioningScheme(RootUIObject rootObject, BoundaryConditionType dimensionSchemeType, double? currentValue)
        : base(rootObject, dimensionSchemeType)
    {
      this.dimensionSchemeType = dimensionSchemeType;
      this.currentValue = currentValue;
    }

    public void Reset()
    {
      this.RemoveAllDimensions();
    }
    public double Value
    {
      get { return this.bcValue; }
    }

    /// <summary>
    /// The form without a distance, which the other callers pass as 0.
    /// </summary>
    public bool Update(IEvaluation eval, INominalBoundaryCondition bc)
    {
      return Update(eval, bc, 0);
    }

    /// <summary>
    /// Returns false when no anchor point can be found or when the condition is a vector type,
    /// which this scheme cannot edit.
    /// </summary>
    public bool Update(IEvaluation eval, INominalBoundaryCondition bc, double distance)
    {
      // Without an explicit evaluation, the condition's first evaluation is used.
      if(eval==null && NominalHelper.IsAlive(bc) && bc.Evals.Any())
        eval = bc.Evals.FirstOrDefault();
      OblaLio.Geometry.Point3D? point = null;
      INominalFace selectedFace = eval as INominalFace;
      IMeshPoint meshPoint = eval as IMeshPoint;
      INominalBody nominalBody = eval as INominalBody;
      IMesh mesh = eval as IMesh;
      IComponent component = eval as IComponent;
      IStoredSelection locSelection = eval as IStoredSelection;
            // The value is reset on every call, so a false return from the vector-type check
            // leaves it at 0.
            bcValue = 0;

      if (locSelection != null)
      {
        var selections = locSelection.GetSelection(SelectionBucket.Primary);

        // A stored selection is searched in a fixed order: body, then mesh, then face, then mesh
        // point; only the first kind found is taken.
        if (selections.Any(e => e is INominalBody))
        {
          nominalBody = selections.OfType<INominalBody>().FirstOrDefault();
        }
        else if (selections.Any(e => e is IMesh))
        {
          mesh = selections.OfType<IMesh>().FirstOrDefault();
          
        }
        else if (selections.Any(e => e is INominalFace))
        {
          selectedFace = selections.OfType<INominalFace>().FirstOrDefault();
          
        }
        else if (selections.Any(e => e is IMeshPoint))
        {
          meshPoint = selections.OfType<IMeshPoint>().FirstOrDefault();
          
        }
      }

      // A component overrides every kind with the first child of its source occurrence.
      if (component != null)
      {
        nominalBody = component.SourceOccurrence.GetChildren<INominalBody>().FirstOrDefault();
        mesh = component.SourceOccurrence.GetChildren<IMesh>().FirstOrDefault();
        selectedFace = component.SourceOccurrence.GetChildren<INominalFace>().FirstOrDefault();
        meshPoint = component.SourceOccurrence.GetChildren<IMeshPoint>().FirstOrDefault();
      }
      

      // The anchor is chosen by priority: face midpoint, then the mesh point's facet center or its
      // hit point, then body bounding-box center, then mesh bounding-box center.
      if (selectedFace != null)
      {
        point = OblaLio.Modeler.FaceGeometry.MidPoint(selectedFace.ModelerFace);
      }
      else if (meshPoint != null)
      {
        Point3D selTriCenter;
        Vector selTriNormal;
        if (meshPoint.TryGetFacetsCenter(false, out selTriCenter, out selTriNormal))
        {
          point = selTriCenter;
        }
        else
        {
          point = meshPoint.HitPoint;
        }
      }
      else if (nominalBody != null)
      {
        var bbox = nominalBody.GetBoundingBox(Matrix.Identity);
        point = bbox.Center;
      }
      else if (mesh != null)
      {
        var bbox = GraphicsSceneContext.GetMeshDisplay(mesh).GetBoundingBox(mesh.MasterTransform);
        point = bbox.Center;
      }

      // A NaN value on a live condition counts as no value, and the caller's current value is used
      // instead.
      if (NominalHelper.IsAlive(bc) && !double.IsNaN(bc.Value))
      {
        if (NominalBoundaryCondition.IsVectorBCType(bc.Type))
          return false;
        this.bcValue = bc.Value;
      }
      else
      {
        this.bcValue = this.currentValue.GetValueOrDefault();
      }

      this.RemoveAllDimensions();

      // The last pick point in the active context overrides the computed anchor whenever one
      // exists.
      point = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>().SelectionPoints.LastOrDefault().ApproximatePoint ?? point;

      if (!point.HasValue)
        return false;

      this.dimension = new SpecialResultsDimension(this.rootObject, new ShortestDistanceUIDimensionGeometry(point.Value), this.dimensionSchemeType, this.bcValue);
      this.dimension.IsInformational = false;
      this.dimension.TargetPoint = point.Value;
      this.dimension.DrawRuler = false;
      this.AddDimension(this.dimension);
      return true;
    }

    /// <summary>
    /// Edits that leave the value unchanged are dropped without touching EditResult.
    /// </summary>
    protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
    {
      if (e.OldValue == e.NewValue)
      {
        return;
      }
      this.EditResult = e.Result;
      this.ValueChanged?.Invoke(this, e);
    }
    protected override void AddDimension(UIDimension dimension)
    {
      base.AddDimension(dimension);
      // The flag marks this focus move as coming from the dimension text box while focus is forced
      // to the window control and then the field.
      using (new OblaLio.SetFlag(OblaLio.UserInterface.SpecialResultsBCTool.IsDimTextBoxFocusChange, true, true))
      {
        if (!((IHostWindow) this.rootObject.Window).Control.Focused)
          ((IHostWindow) this.rootObject.Window).Control.Focus();
        this.rootObject.SetFocus((UIObject) dimension.DimensionText);
      }
    }
  }
}
