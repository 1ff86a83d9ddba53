/*
 * Provides a dimension that belongs to a TrackTransformHandle and sends its edits to that handle
 * through the SetValue event. GetDimension builds a linear directed-distance geometry from a line
 * ruler curve, or an angle geometry from a circle. A both-sides dimension shows the full span
 * while the handle works with half of it: the Value getter halves the base value, and
 * BothSidesValueInfo doubles values when formatting and converting and halves them when parsing.
 * The Value getter also adjusts the value while a linked chamfer handle is being dragged.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// This UIDimension lives in a TrackTransformHandle
	/// </summary>
	class HandleUIDimension : UIDimension
	{
		public TrackTransformHandle Parent
		{
			get { return (TrackTransformHandle) base.Parent; }
		}

		public bool HasFocusedObject
		{
			get
			{
				// Walks every child UI object and returns true as soon as one of them has focus.
				foreach (UIObject inputUiObj in WalkObjects())
				{
					if (inputUiObj.HasFocus)
						return true;
				}
				return false;
			}
		}

		public static HandleUIDimension GetDimension(TrackTransformHandle handle, bool ruler, bool bothSides)
		{
			// A line gives a linear dimension from its origin and a circle gives an angle measured
			// from DirX about DirZ. Any other curve makes the method return null.
			ICurve c = handle.GetCurveForRuler();
			HandleUIDimension d = null;
			Point3D targetPoint = Point3D.Origin;

			// Symmetric thickening forces both sides, except for rulers.
			bothSides |= (handle.ThickenSymmetric && !ruler);

			ILine line = c as ILine;
			if (line != null)
			{
				IUIDimensionGeometry geometry = new DirectedDistanceUIDimensionGeometry(line.Origin, line.Direction, false, bothSides, true);
				d = new HandleUIDimension(handle, ruler, geometry);
				targetPoint = line.Origin;
			}

			ICircle circle = c as ICircle;
			if (circle != null)
			{
				IUIDimensionGeometry geometry;
				if (bothSides)
					geometry = new AngleUIDimensionGeometry(circle.Origin, circle.DirX, true, false, circle.DirZ);
				else
					geometry = new AngleUIDimensionGeometry(circle.Origin, circle.DirX, false, false, true, circle.DirZ);
				// Circle dimensions always pass false as the constructor's noOffset argument,
				// whereas line dimensions pass the ruler flag.
				d = new HandleUIDimension(handle, false, geometry);
				// The target is the circle's point at parameter 0; for a line it is the line's
				// origin.
				targetPoint = circle.Evaluate(0).Point;
			}

			if (d != null)
			{
				d.TargetPoint = targetPoint;
				d.DrawRuler = (line != null);
			}

			return d;
		}

		public static HandleUIDimension GetDimension(TrackTransformHandle handle, IUIDimensionGeometry geometry, Point3D targetPoint)
		{
			return new HandleUIDimension(handle, false, geometry) { TargetPoint = targetPoint };
		}

		protected HandleUIDimension(UIObject parent, IUIDimensionGeometry geometry, ValueInfo specialValueInfo, bool isCallout)
			: base(parent, geometry, specialValueInfo, true)
		{
			// Geometry is already set by the base constructor, so IsBothSides can be read here.
			// The current ValueInfo is then wrapped so that it displays doubled values.
			if (IsBothSides)
				SpecialValueInfo = new BothSidesValueInfo((ValueInfo<double>)ValueInfo);
			IsCalloutDimension = isCallout;
			base.SetValue += DimensionSetValue;
		}

		protected HandleUIDimension(UIObject parent, bool noOffset, IUIDimensionGeometry geometry)
			: base(parent, noOffset, geometry, true)
		{
			if (IsBothSides)
				SpecialValueInfo = new BothSidesValueInfo((ValueInfo<double>)ValueInfo);
			base.SetValue += DimensionSetValue;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				base.SetValue -= DimensionSetValue;
			}
			base.Dispose(disposing);
		}

		public override bool AllowReanchoring
		{
			get
			{
				// Dimensions on rotate handles cannot be reanchored.
				return (Parent is RotateHandle) ? false : true;
			}
		}

		//Is dimension both side?
		public bool IsBothSides
		{
			get
			{
				// Only these two geometry types can be both-sided; any other geometry reads as
				// false.
				DirectedDistanceUIDimensionGeometry a = Geometry as DirectedDistanceUIDimensionGeometry;
				if (a != null)
					return a.DoubleValue;
				AngleUIDimensionGeometry b = Geometry as AngleUIDimensionGeometry;
				return (b != null && b.DoubleValue);
			}
		}

		public bool IsFlipped
		{
			get;
			set;
		}

		protected virtual void DimensionSetValue(object sender, DimensionChangedEventArgs e)
		{
			Parent.HandleUIDimensionSetValue(this, e);
		}

		public override double Value
		{
			get
			{
				double value = base.Value;

				// Special case for setback dragging while using asymmetric chamfer
				var pullChamferHandle = Parent as PullChamferSetbackEdgeHandle;
				if ( pullChamferHandle != null )
				{
					// The adjustment applies only while the linked fillet handle is dragging and a
					// twin handle exists; otherwise the base value stands.
					var pullFilletHandle = pullChamferHandle.BigBrother;
					var otherHandle = pullChamferHandle.TwinBrother;

					if ( pullFilletHandle != null && otherHandle != null && pullFilletHandle.IsDragging )
					{
						var offset = pullFilletHandle.DragValue;
						var isLeftHandle = pullChamferHandle.IsOnLeftSetbackEdge;

						double offsetA;
						double offsetB;
						// When the legacy check passes and per-edge offsets can be derived from
						// the normal drag offset, the left handle adds offsetA and the right
						// handle adds offsetB.
						if ( LegacyBehavior.IsCurrent( 1.301 ) && Chamfer3DHelper.TryGetChamferEdgeOffsetsAccordingToNormalOffset( pullFilletHandle.HandleFace, offset, out offsetA, out offsetB ) )
						{
							value = isLeftHandle ? pullChamferHandle.ThisSetback + offsetA : pullChamferHandle.ThisSetback + offsetB;
						}
						else if ( isLeftHandle )
						{
							value = pullChamferHandle.ThisSetback + offset;
						}
						else
						{
							var otherSetback = otherHandle.ThisSetback;
							var thisSetback = pullChamferHandle.ThisSetback;

							// The right handle scales the offset by the ratio of its setback to
							// the other handle's. Example: this setback 2, other setback 4, offset
							// 1 gives 2 + 1 × 0.5 = 2.5. A zero setback on this side, or a
							// near-zero setback on the other, leaves the base value.
							if ( thisSetback != 0.0 && !OblaLio.Geometry.Accuracy.LengthIsZero( otherSetback ) )
							{
								var setbackProportion = thisSetback / otherSetback;
								value = thisSetback + offset * setbackProportion;
							}
						}
					}
				}

				// Example: a both-sides base value of 10 returns 5, which BothSidesValueInfo
				// formats back as 10.
				return IsBothSides ? value / 2.0 : value;
			}
		}

		/// <summary>
		/// Names, Compare and IsValid pass straight through to the inner info, so they see the
		/// halved system value unchanged.
		/// </summary>
		private class BothSidesValueInfo : ValueInfo<double>
		{
			public BothSidesValueInfo(ValueInfo<double> innerInfo)
			{
				this.innerInfo = innerInfo;
			}
			public override string LongName
			{
				get
				{
					return innerInfo.LongName;
				}
			}
			public override string ShortName
			{
				get
				{
					return innerInfo.ShortName;
				}
			}
			public override string Format(double value, IUnits units)
			{
				// Example: a stored half value of 5 formats as 10, and the text "10" parses back
				// to 5.
				return innerInfo.Format(2 * value, units);
			}
			public override bool TryParse(string valueString, IUnits units, out double value)
			{
				bool ret = innerInfo.TryParse(valueString, units, out value);
				if (ret)
					value = value / 2;
				return ret;
			}
			public override int Compare(double valueA, double valueB)
			{
				return innerInfo.Compare(valueA, valueB);
			}
			public override bool IsValid(double value)
			{
				return innerInfo.IsValid(value);
			}
			public override double ConvertTo(double systemValue, IUnits units)
			{
				// Unit conversion doubles going to user units and halves coming back, matching
				// Format and TryParse.
				return innerInfo.ConvertTo(2 * systemValue, units);
			}
			public override double ConvertFrom(double userValue, IUnits units)
			{
				return innerInfo.ConvertFrom(userValue, units) / 2;
			}

			readonly ValueInfo<double> innerInfo;
		}
	} //Class HandleUIDimension ends
}
