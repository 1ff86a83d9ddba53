/*
 * Presents a rotational velocity condition as a single callout dimension holding a vector and an
 * origin. Update takes the values from a live condition of matching type, or else from the current
 * or last non-zero vector, then recreates the dimension. SetValue applies one edited field to the
 * vector components, the origin coordinates or the magnitude. On an Ok or CheckMark result, if
 * anything changed, it raises ValueChanged with the old and new (origin, vector).
 * FocusDimensionField decides which text field receives focus.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
namespace OblaLio.UserInterface
{
	internal class SpecialResultsRotationalVelocityDimensioningScheme : SrMultiFieldDimensioningScheme
	{
		/// <summary>
		/// Origin given at construction; used whenever no condition supplies its own origin.
		/// </summary>
		private Point3D? selectedOrigin;
		public event EventHandler<ValueChangedEventArgs<Tuple<Point3D, Vector>>> ValueChanged;
		public SpecialResultsRotationalVelocityDimensioningScheme(RootUIObject rootObject, Point3D? startPoint, Point3D? selectedOrigin, Vector? currentVector, double? magnitudeIn, Vector lastNoneZeroVector) : base(rootObject, BoundaryConditionType.RotationalVelocity, startPoint, currentVector, magnitudeIn, lastNoneZeroVector)
		{
			this.selectedOrigin = selectedOrigin;
		}

		public Vector RotationalVelocity
		{
			get
			{
				return this.vector;
			}
		}

		private IRotationalVelocityCondition Bc
		{
			get
			{
				return (IRotationalVelocityCondition)this.bc;
			}
		}

		/// <summary>
		/// Reuses the stored condition and distance, with no evaluation.
		/// </summary>
		public override bool Update(bool expand)
		{
			return this.Update(null, this.Bc, this.distance, expand);
		}

		public override bool Update(IEvaluation evalIn, INominalBoundaryCondition bcIn, double distanceIn, bool expand)
		{
			this.bc = bcIn;
			this.distance = distanceIn;
			this.expanded = expand;
			IPart currentPart = CurrentPartHelper.GetCurrentPart(InteractionWindow.ActiveWindow);
			var currentSolution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
			// Default vector: the current vector if its direction is non-zero, otherwise the last
			// non-zero vector.
			if (this.currentVector.HasValue && !this.currentVector.Value.Direction.IsZero)
			{
				this.defaultVector = this.currentVector.Value;
			}
			else
			{
				this.defaultVector = this.lastNoneZeroVector;
			}
			this.origin = (this.selectedOrigin ?? Point3D.Origin);
			this.startPoint = new Point3D?(this.startPoint ?? this.origin);
			IRotationalVelocityCondition bc = this.Bc;
			// A NaN X component is treated as a condition without a vector value, so the current
			// or default vector is used instead.
			if (bc != null && !double.IsNaN(bc.VectorValue.X))
			{
				// These type checks return false before the old dimensions are removed, so
				// existing dimensions stay in place.
				if (this.dimensionSchemeType != BoundaryConditionType.RotationalVelocity)
				{
					return false;
				}
				if (bc.Type != this.dimensionSchemeType)
				{
					return false;
				}
				this.magnitude = bc.VectorValue.Magnitude;
				this.vector = bc.VectorValue;
				this.origin = bc.Origin;
				if (!this.vector.Direction.IsZero)
				{
					this.defaultVector = this.vector;
				}
			}
			else
			{
				this.vector = this.currentVector.GetValueOrDefault(this.defaultVector);
				this.magnitude = this.vector.Magnitude;
			}
			this.RemoveAllDimensions();
			if (!this.startPoint.HasValue)
			{
				return false;
			}

			this.dimension = SpecialResultsRotationalVelocityDimension.Create(this, this.rootObject, new ShortestDistanceUIDimensionGeometry(this.startPoint.Value), expand);
			this.dimension.IsInformational = false;
			Direction screenDirZ = InteractionWindow.ActiveWindow.ActiveView.ScreenDirZ;
			Direction direction = screenDirZ.ArbitraryPerpendicular;
			// The callout sits 95 pixels from the start point along a direction perpendicular to
			// the view's Z axis; with a pixel size of 0.01, that is 0.95 model units away.
			this.dimension.TargetPoint = this.startPoint.Value + InteractionWindow.ActiveWindow.ActiveView.PixelSize * 95.0 * direction;
			this.dimension.DrawRuler = false;
			this.dimension.IsCalloutDimension = true;
			this.AddDimension(this.dimension);
			return true;
		}

		/// <summary>
		/// In vector mode, fields 0–2 set vector X/Y/Z and fields 3–5 set origin X/Y/Z; other
		/// indices change nothing. In magnitude mode, field 0 sets the magnitude and the direction
		/// is kept. For example, a vector of (0,0,2) with a new magnitude of 5 becomes (0,0,5). A
		/// zero vector instead takes the condition's direction or the default direction.
		/// </summary>
		protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
		{
			SpecialResultsRotationalVelocityDimension specialResultsRotationalVelocityDimension = sender as SpecialResultsRotationalVelocityDimension;
			if (specialResultsRotationalVelocityDimension == null)
			{
				return;
			}
			double magnitude = this.magnitude;
			Vector vector = this.vector;
			Point3D point3D = this.origin;
			double newMagnitude = this.magnitude;
			double newX = this.vector.X;
			double newY = this.vector.Y;
			double newZ = this.vector.Z;
			double newX2 = this.origin.X;
			double newY2 = this.origin.Y;
			double newZ2 = this.origin.Z;
			if (specialResultsRotationalVelocityDimension.ShowVector)
			{
				if (e.FieldIndex == 0)
				{
					newX = e.NewValue;
					this.vector = new Vector(newX, vector.Y, vector.Z);
				}
				else if (e.FieldIndex == 1)
				{
					newY = e.NewValue;
					this.vector = new Vector(vector.X, newY, vector.Z);
				}
				else if (e.FieldIndex == 2)
				{
					newZ = e.NewValue;
					this.vector = new Vector(vector.X, vector.Y, newZ);
				}
				else if (e.FieldIndex == 3)
				{
					newX2 = e.NewValue;
					this.origin = new Point3D(newX2, point3D.Y, point3D.Z);
				}
				else if (e.FieldIndex == 4)
				{
					newY2 = e.NewValue;
					this.origin = new Point3D(point3D.X, newY2, point3D.Z);
				}
				else if (e.FieldIndex == 5)
				{
					newZ2 = e.NewValue;
					this.origin = new Point3D(point3D.X, point3D.Y, newZ2);
				}
			}
			else
			{
				if (e.FieldIndex == 0)
				{
					newMagnitude = e.NewValue;
				}
				if (this.vector.Direction.IsZero)
				{
					if (NominalHelper.IsAlive(this.bc) && this.bc.VectorDirection.HasValue)
					{
						this.vector = newMagnitude * this.bc.VectorDirection.Value;
					}
					else
					{
						this.vector = newMagnitude * this.defaultVector.Direction;
					}
				}
				else
				{
					this.vector = newMagnitude * vector.Direction;
				}
			}
			// The vector and origin fields are already updated at this point; only raising the
			// event depends on the result.
			this.EditResult = e.Result;
			if (e.Result != SnapEditFormResult.Ok && e.Result != SnapEditFormResult.CheckMark)
			{
				return;
			}
			// Compares against the values captured on entry. The edited field index is stored in a
			// static field so that later focus can return to it.
			if (!(this.vector == vector) || !(this.origin == point3D))
			{
				ValueChangedEventArgs<Tuple<Point3D, Vector>> e2 = new ValueChangedEventArgs<Tuple<Point3D, Vector>>(new Tuple<Point3D, Vector>(point3D, vector), new Tuple<Point3D, Vector>(this.origin, this.vector));
				SrMultiFieldDimensioningScheme.valueChangedIndex = e.FieldIndex;
				if (this.ValueChanged != null)
				{
					this.ValueChanged(this, e2);
				}
			}
		}

		/// <summary>
		/// Focuses the window control first. With several fields, it focuses either the field with
		/// the largest absolute value among the first three (the vector components) or the last
		/// edited field. The last edited index falls back to 0 when out of range.
		/// </summary>
		protected override void FocusDimensionField(UIDimension dimension)
		{
			using (new SetFlag(SpecialResultsBCTool.IsDimTextBoxFocusChange, true, true))
			{
				if (!this.rootObject.Window.Control.Focused)
				{
					this.rootObject.Window.Control.Focus();
				}
				IList<UITextField> childFields = (dimension.DimensionText as UITextBoxObject).ChildFields;
				if (childFields.Count > 1)
				{
					if (SrMultiFieldDimensioningScheme.SetFocusToMaxValueField)
					{
						int largestIndex = -1;
						double value = 0.0;
						// Ties keep the earlier index, and indices of 3 and above are skipped. For
						// example, values 1, -4, 3, 10 focus index 1.
						for (int i = 0; i < childFields.Count; i++)
						{
							double fieldValue = Convert.ToDouble(childFields[i].Value);
							if (i == 0)
							{
								largestIndex = i;
								value = fieldValue;
							}
							else if (i < 3 && Math.Abs(fieldValue) > Math.Abs(value))
							{
								largestIndex = i;
								value = fieldValue;
							}
						}
						this.rootObject.SetFocus(childFields[largestIndex]);
					}
					else
					{
						int fieldIndex = (SrMultiFieldDimensioningScheme.valueChangedIndex < childFields.Count) ? SrMultiFieldDimensioningScheme.valueChangedIndex : 0;
						this.rootObject.SetFocus(childFields[fieldIndex]);
					}
				}
				else
				{
					this.rootObject.SetFocus(childFields[0]);
				}
			}
		}
	}
}
