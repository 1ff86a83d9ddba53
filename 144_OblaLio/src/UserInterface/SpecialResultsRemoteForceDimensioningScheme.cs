/*
 * Builds a single callout dimension for a remote force vector and its origin, and turns field
 * edits into ValueChanged events. Update derives the default vector, origin, start point and
 * magnitude, then places the dimension beside the start point. SetValue applies either a magnitude
 * edit or per-component edits and raises the event only on a posted, real change.
 * FocusDimensionField picks the field to focus, using the static valueChangedIndex that SetValue
 * records.
 */
#region 

using System;
using OblaLio.Geometry;
using static OblaLio.UserInterface.SpecialResultsBCTool;

#endregion




namespace OblaLio.UserInterface
{
#region  _classes_

internal class SpecialResultsRemoteForceDimensioningScheme : SrMultiFieldDimensioningScheme
{
	/// <summary>
	/// This origin is reapplied on every Update, so origin edits made in SetValue last only until
	/// the next rebuild.
	/// </summary>
	private Point3D? selectedOrigin;

	/// <summary>
	/// Subscribers receive old and new (origin, vector) pairs.
	/// </summary>
	public EventHandler<ValueChangedEventArgs<Tuple<Point3D, Vector>>> ValueChanged;

	public SpecialResultsRemoteForceDimensioningScheme(RootUIObject rootObject, Point3D? startPoint, Point3D? selectedOrigin, Vector? currentVector, double? magnitudeIn, Vector lastNoneZeroVector) : base(rootObject, BoundaryConditionType.RemoteForce, startPoint, currentVector, magnitudeIn, lastNoneZeroVector)
	{
		this.selectedOrigin = selectedOrigin;
	}

	private IRemoteForceCondition Bc =>  ((IRemoteForceCondition) this.bc);

	public override bool Update(bool expand)
	{
		return this.Update(null, Bc, this.distance, expand);
	}

	public override bool Update(IEvaluation evalIn, INominalBoundaryCondition bcIn, double distanceIn, bool expand)
	{
		this.bc = bcIn;
		this.distance = distanceIn;
		this.expanded = expand;
		CurrentPartHelper.GetCurrentPart((IHostWindow) InteractionWindow.ActiveWindow);
		_ = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
	

		// A zero or missing current vector falls back to lastNoneZeroVector, so the default always
		// has a direction.
		if (this.currentVector.HasValue && !currentVector.Value.Direction.IsZero)
		{
			
			defaultVector = currentVector.Value;
		}
		else
		{
			defaultVector = this.lastNoneZeroVector;
		}

		
		// The start point falls back to the origin, which itself falls back to the world origin.
		this.origin = this.selectedOrigin?? Point3D.Origin;
		this.startPoint = this.startPoint ?? this.origin;

		this.vector = currentVector ?? defaultVector;

		// Magnitude is the vector's length; for example, (3,4,0) gives 5.
		this.magnitude = this.vector.Magnitude;

		RemoveAllDimensions();
		if (!this.startPoint.HasValue)
		{
			return false;
		}

		
		Direction? normal = ((IHostWindow) InteractionWindow.ActiveWindow).ActiveView.ScreenDirZ;
		Direction value = normal.Value.ArbitraryPerpendicular;
		dimension = SpecialResultsRemoteForceDimension.Create(this, rootObject, new ShortestDistanceUIDimensionGeometry(this.startPoint.Value), expand);
		dimension.IsInformational = false;
		// The label is offset 95 pixels, converted to model units by PixelSize, along a direction
		// perpendicular to the screen normal, so it stays in the view plane.
		dimension.TargetPoint = this.startPoint.Value + (((IHostWindow) InteractionWindow.ActiveWindow).ActiveView.PixelSize * 95.0 * value);
		dimension.DrawRuler = false;
		dimension.IsCalloutDimension = true;
		
		AddDimension(dimension);

		return true;
	}

	/// <summary>
	/// With components hidden, field 0 is a magnitude that rescales the current direction; for
	/// example, (0,3,4) with magnitude 10 becomes (0,6,8). A zero vector takes its direction from a
	/// live condition, or else from the default vector. With components shown, fields 0–2 set the
	/// vector's X, Y and Z, and fields 3–5 set the origin's.
	/// </summary>
	protected override void SetValue(Object sender, UIDimension.DimensionChangedEventArgs e)
	{
		var dim = sender as SpecialResultsRemoteForceDimension;
		if (dim == null)
		{
			return;
		}

		var newMagnitude = magnitude;
		var lastVector = this.vector;
		var lastOrigin = this.origin;

		if (!dim.ShowVector)
		{
			if (e.FieldIndex  == 0)
			{
				newMagnitude = e.NewValue;
			}
			if (vector.Direction.IsZero)
			{
				if (NominalHelper.IsAlive(bc) && bc.VectorDirection.HasValue)
				{
					this.vector = newMagnitude * bc.VectorDirection.Value;
				}
				else
				{
					this.vector = newMagnitude * defaultVector.Direction;
				}
			}
			else
			{
				this.vector = newMagnitude * lastVector.Direction;
			}
		}
		else
		{
			if (e.FieldIndex == 0)
				this.vector = new Vector(e.NewValue, lastVector.Y, lastVector.Z);
			else if (e.FieldIndex == 1)
				this.vector = new Vector(lastVector.X, e.NewValue, lastVector.Z);
			else if (e.FieldIndex == 2)
				this.vector = new Vector(lastVector.X, lastVector.Y, e.NewValue);
			else if (e.FieldIndex == 3)
				this.origin = new Point3D(e.NewValue, lastOrigin.Y, lastOrigin.Z);
			else if (e.FieldIndex == 4)
				this.origin = new Point3D(lastOrigin.X, e.NewValue, lastOrigin.Z);
			else if (e.FieldIndex == 5)
				this.origin = new Point3D(lastOrigin.X, lastOrigin.Y, e.NewValue);

		}

		// The edit result is stored for every edit, but events fire only on a post and only when
		// the vector or origin actually changed.
		this.EditResult = e.Result;

		if (e.Result != SnapEditFormResult.Post && e.Result != SnapEditFormResult.KeyPost)
		{
			return;
		}

		if (this.vector == lastVector && this.origin == lastOrigin)
		{
			return;
		}
		var lastVal = new Tuple<Point3D, Vector>(lastOrigin, lastVector);
		var newVal = new Tuple<Point3D, Vector>(this.origin, this.vector);
		// This is recorded so that FocusDimensionField can return focus to the same field after a
		// rebuild.
		SrMultiFieldDimensioningScheme.valueChangedIndex = e.FieldIndex;
		ValueChanged?.Invoke(this, new ValueChangedEventArgs<Tuple<Point3D, Vector>>(lastVal, newVal));

	}

	protected override void FocusDimensionField(UIDimension dimension)
	{
		using (new SetFlag(SpecialResultsBCTool.IsDimTextBoxFocusChange, true, true))
		{
			if (!((IHostWindow) rootObject.Window).Control.Focused)
			{
				((IHostWindow) rootObject.Window).Control.Focus();
			}
			var children = ((UITextBoxObject) dimension.DimensionText).ChildFields;
		
			if (children.Count > 1)
			{

				// Only the first three fields (the vector components) compete, and ties keep the
				// earlier field; for example, values 2, -7, 5 focus field 1.
				if (SetFocusToMaxValueField)
				{
					var index = -1;

					var value0 = 0.0;
					for (int i = 0; i < children.Count; i++)
					{
						var value = Convert.ToDouble(children[i].Value);
						if (i == 0)
						{
							index = i;
							value0 = value;
						}
						else if(i < 3 && Math.Abs(value) > Math.Abs(value0))
						{
							index = i;
							value0 = value;
						}
					}

					rootObject.SetFocus(children[index]);
				}
				else
				{
					// An index from a scheme with more fields falls back to field 0.
					var index = valueChangedIndex >= children.Count ? 0 : valueChangedIndex;
					
					rootObject.SetFocus(children[index]);
				}
			}
			else
			{
				rootObject.SetFocus(children[0]);
			}
		}
	}
}
#endregion


}
