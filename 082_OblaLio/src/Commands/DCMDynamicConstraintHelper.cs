using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Snap;

namespace OblaLio.Commands
{
	public class DCMDynamicConstraintHelper
	{
		//this method should be called from both Curve Creation commands and Curve Editing commands so that proper constraints are
		//created for both new curves and modified curves.
		public static void CreateDynamicConstraints(IList<ISketchCurve> newCurves, IList<ISketchCurve> modifiedCurves, IRootContext rootContext, IInteractionContext currentContext)
		{
			if (newCurves.Count == 0)
			{
				return;
			}

			if (!UserSettings.Default.CreateDynamicConstraints)
			{
				return;
			}

			var snapInstances = rootContext.SnapManager?.SnapInstances;
			if (snapInstances != null)
			{
				foreach (var instance in snapInstances)
				{
					// One square constraint attempt is made for each Square snap instance, so
					// duplicate square snaps are left to the existence check inside
					// CreateSquareConstraints.
					if (instance.DcmConstraint == DCMSnapConstraint.Square)
					{
						CreateSquareConstraints(newCurves, rootContext, currentContext);
					}
				}
			}

			// This runs even when a square was created, and it also clears the pending DCM snaps.
			CreateDynamicDCMConstraints(newCurves, modifiedCurves, rootContext);
		}

		public static bool CreateSquareConstraints(IList<ISketchCurve> sketchCurves, IRootContext rootContext, IInteractionContext currentContext)
		{
			//check to see if curve can create a square and if so create a square
			if (sketchCurves.Count != 4)
			{
				return false;
			}

			if (!sketchCurves.First().Parent.IsDCubedSketch)
			{
				return false;
			}

			if (!(sketchCurves.First().Parent is IDCMSketchCurveContainer container))
			{
				return false;
			}

			var xLines = new List<ISketchCurve>();
			var yLines = new List<ISketchCurve>();
			double length = sketchCurves.First().TrimmedCurve.Length;

			foreach (var c in sketchCurves)
			{
				if (!(c.TrimmedCurve.Geometry is ILine line))
				{
					return false;
				}

				// Directions are moved into the solver plane so they can be compared with the
				// fixed XY axes. A line lying along both X and Y is not possible, so each line
				// goes into at most one list.
				var axis = container.TransformToDCMPlane * line.Direction;
				if (axis.IsParallelTo(Plane.PlaneXY.DirX))
				{
					xLines.Add(c);
				}
				if (axis.IsParallelTo(Plane.PlaneXY.DirY))
				{
					yLines.Add(c);
				}

				// Every side must match the first side's length within LengthAccuracy. For
				// example, sides 10, 10, 10 and 10.0001 pass only if 0.0001 is within that
				// tolerance.
				if (Math.Abs(c.TrimmedCurve.Length - length) > Accuracy.LengthAccuracy)
				{
					return false;
				}
			}

			// The axis-aligned path runs only if both lists hold two lines. When just one list
			// does, e.g. two lines along X and two at 45°, the non-axis-aligned path is used.
			if (xLines.Count !=2 || yLines.Count != 2)
			{
				return CreateNonAxisAlignedSquareConstraints(sketchCurves, rootContext, currentContext);
			}

			//create DCM square constraint
			var sels = new List<SketchSelection>
			{
				new SketchSelection((IDatum)container.Parent, xLines[0]),
				new SketchSelection((IDatum)container.Parent, xLines[1]),
				new SketchSelection((IDatum)container.Parent, yLines[0]),
				new SketchSelection((IDatum)container.Parent, yLines[1]),
			};
			
			// If the square constraint already exists, it is not added again and the method
			// reports false.
			if (DCMConstraintHelper.DoesConstraintExist(sels, ConstraintType.Square2Curve))
			{
				return false;
			}
			// The first selection is the reference, and the remaining three are the other curves
			// of the square.
			var cSquare = DCMConstraintCreationData.CreateConstraintCreationData(sels[0], new List<SketchSelection>
			{
				sels[1], sels[2], sels[3]
			}, ConstraintType.Square2Curve,null, true);

			return CreateDCMConstraintsCommand.Execute(rootContext, currentContext, cSquare);
		}

		private static bool CreateNonAxisAlignedSquareConstraints(IList<ISketchCurve> sketchCurves, IRootContext rootContext, IInteractionContext currentContext)
		{
			if (!(sketchCurves.First().Parent is IDCMSketchCurveContainer container))
			{
				return false;
			}

			//create DCM square constraint
			IList<SketchSelection> sels = new List<SketchSelection>
			{
				new SketchSelection((IDatum)container.Parent, sketchCurves[0]),
				new SketchSelection((IDatum)container.Parent, sketchCurves[2]),
				new SketchSelection((IDatum)container.Parent, sketchCurves[1]),
				new SketchSelection((IDatum)container.Parent, sketchCurves[3]),
			};

			// If a square constraint already covers these selections, the method stops and returns
			// false without adding a duplicate.
			if (DCMConstraintHelper.DoesConstraintExist(sels, ConstraintType.Square2Curve))
			{
				return false;
			}
			var cSquare = DCMConstraintCreationData.CreateConstraintCreationData(sels[0], new List<SketchSelection>
			{
				sels[1], sels[2], sels[3]
			}, ConstraintType.Square2Curve, null, true);

			return CreateDCMConstraintsCommand.Execute(rootContext, currentContext, cSquare);
		}

		public static void CreateShapeSpecificDCMConstraints(IList<ISketchCurve> sketchCurves, IRootContext rootContext, IInteractionContext currentContext, SketchCommandType createCommandType)
		{
			if (sketchCurves.Count == 0 || !sketchCurves.First().Parent.IsDCubedSketch)
			{
				return;
			}

			if (!UserSettings.Default.CreateDynamicConstraints)
			{
				return;
			}

			// Only the rectangle command is handled. A curve count that is not a multiple of four
			// cannot be a set of four-sided chains.
			if (createCommandType != SketchCommandType.Rectangle || sketchCurves.Count % 4 != 0)
			{
				return;
			}

			ICollection<IList<ISketchCurve>> sketchChains = new List<IList<ISketchCurve>>();
			SketchHelper.FindSketchChains(new List<ISketchCurve>(sketchCurves),ref sketchChains);
			if (CollectionHelper.IsEmpty(sketchChains))
			{
				return;
			}
			// Only the first chain found is checked, so any further rectangles in the same call
			// get no shape constraints.
			var chain = sketchChains.GetFirstMember();
			if (IsRectangle(chain))
			{
				DCMGeometryCreationConstraintsHelper.CreateRectangleGeometryConstraints(chain, rootContext, currentContext);

				// Passing false skips the rectangle check, since IsRectangle has just succeeded
				// for this chain.
				if (IsSquare(chain, false)) //already know it is rectangle
				{
					CreateSquareConstraints(chain, rootContext, currentContext);
				}
			}
		}

		private static bool IsSquare(IList<ISketchCurve> sketchCurves, bool validateRectangle = true)
		{
			if (validateRectangle)
			{
				if (!IsRectangle(sketchCurves))
				{
					return false;
				}
			}

			var axesList = sketchCurves.Select(sketchCurve => sketchCurve.TrimmedCurve.Curve.Geometry).OfType<ILine>().ToList();

			if (sketchCurves.Count != 4 || axesList.Count != 4)
			{
				return false;
			}

			// Returns false unless the lines form a rectangle (0∥2, 1∥3, 0⊥1), so only four lines
			// in that pattern can reach the equal-length test below.
			if (!axesList[0].Direction.IsParallelTo(axesList[2].Direction)
				|| !axesList[1].Direction.IsParallelTo(axesList[3].Direction)
				|| !axesList[0].Direction.IsPerpendicularTo(axesList[1].Direction))
			{
				return false;
			}

			var length = sketchCurves.GetFirstMember().TrimmedCurve.Length;

			return sketchCurves.All(sketchCurve => (Accuracy.EqualDoubles(sketchCurve.TrimmedCurve.Length, length)));

		}

		private static bool IsRectangle(IList<ISketchCurve> sketchCurves)
		{
			if (sketchCurves.Count != 4)
			{
				return false;
			}
			var axesList = new List<ILine>();
			foreach (var sketchCurve in sketchCurves)
			{
				// Both the untrimmed geometry and the trimmed geometry must be lines.
				if (!sketchCurve.TrimmedCurve.Curve.Geometry.IsGeometry<ILine>())
				{
					return false;
				}

				if (!(sketchCurve.TrimmedCurve.Geometry is ILine line))
				{
					return false;
				}

				axesList.Add(line);
			}

			if (axesList.Count == 4)
			{
				// Sides are taken in chain order, so opposite sides are at indexes 0 and 2, and 1
				// and 3. Four lines in any other order fail this test.
				if (axesList[0].Direction.IsParallelTo(axesList[2].Direction))
					if (axesList[1].Direction.IsParallelTo(axesList[3].Direction))
						if (axesList[0].Direction.IsPerpendicularTo(axesList[1].Direction))
						{
							return true;
						}
			}

			return false;
		}

		//create constraints for curves. this should be called after a curve editing command has occurred to add geometric constraints that couldn't be inferred
		//e.g. inferred endpoint to center point coincidence constraints
		private static void CreateDynamicDCMConstraints(IList<ISketchCurve> newCurves, IList<ISketchCurve> modifiedCurves, IRootContext rootContext)
		{
			if (!License.Instance.IsSuperSketcherEnabled)
			{
				return;
			}
			// All new curves are taken to share the first curve's datum, and nothing is done
			// without one.
			var datum = newCurves.FirstOrDefault()?.Parent.Parent as IDatum;
			if (datum == null)
			{
				return;
			}

			var constraintPendingHandler = new ConstraintPropagationHandler(rootContext, datum);

			var cardPtCreated = 0;
			var midpointSnap = false;

			var firstExistingCoincidentCurveReplaced = false;
			Point3D? point3D = null;
			var snaps = rootContext.ActiveContext.SnapManager.GetDCMSnaps();
			foreach (var dcmSnapInstance in snaps)
			{
				if (dcmSnapInstance is DCMSnapInstanceOnCurveCreation instance && instance.ExistingCurve != null && !instance.ExistingCurve.IsDeleted)
				{
					// An implicit axis is replaced by the real datum line of the same axis type in
					// the active sketch. If none is found, the snap is skipped.
					if (instance.ExistingCurve is IImplicitDatumLine implicitAxis)
					{
						var sketch = Session.ApplicationContext.SuperSketchContext.GetActiveSketchContainer();
						if (sketch == null)
							continue;

						var axis = sketch.GetChildren<IDatumLine>().FirstOrDefault(p => p.GetMaster().Definition.AxisType == implicitAxis.AxisType);
						if (axis == null)
							continue;
						instance.ExistingCurve = axis;
					}

					if (instance.ExistingCurve is IImplicitDatumPoint)
					{
						var sketch = Session.ApplicationContext.SuperSketchContext.GetActiveSketchContainer();
						if (sketch == null)
							continue;

						// An implicit datum point is mapped to the first datum point of the active
						// sketch.
						var ptDatum = sketch.GetChildren<IDatumPoint>().FirstOrDefault();
						if (ptDatum == null)
							continue;
						instance.ExistingCurve = ptDatum;
					}

					// When a curve coincidence onto a datum point has already been made, later
					// snaps at the same location, within LengthAccuracy, are skipped so that no
					// second coincidence is added on that point.
					if( firstExistingCoincidentCurveReplaced && point3D.HasValue)
					{
						if( instance.SnapLocation.HasValue)
						{
							if( Point3D.GetDistanceOfTwoPoints( instance.SnapLocation.Value, point3D.Value) <= Accuracy.LengthAccuracy)
							{
								continue;
							}
						}
					}

					var dCreator = new DCMDynamicConstraintCreator(newCurves, modifiedCurves, instance);
					switch (dcmSnapInstance.Constraint)
					{
						case DCMSnapInstanceType.None:
							break;
						case DCMSnapInstanceType.CreateRectangle:
							break;
						case DCMSnapInstanceType.Parallel:
							dCreator.CreateParallelConstraint(ref constraintPendingHandler);
							break;
						case DCMSnapInstanceType.Perpendicular:
							dCreator.CreatePerpendicularConstraint(ref constraintPendingHandler);
							break;
						case DCMSnapInstanceType.EqualRadius:
							dCreator.CreateEqualRadiusConstraint(ref constraintPendingHandler);
							break;
						case DCMSnapInstanceType.Concentric:
							dCreator.CreateConcentricConstraint(ref constraintPendingHandler);
							break;
						case DCMSnapInstanceType.Midpoint:
							// The pending count is compared before and after the call. A midpoint
							// snap counts only if it actually added a constraint, and from then on
							// it stops later Curve coincidences.
							var numberOfPendingConstraints1 = constraintPendingHandler.GetNumberOfPendingConstraints();
							dCreator.CreateMidpointConstraint(ref constraintPendingHandler);
							var numberOfPendingConstraints2 = constraintPendingHandler.GetNumberOfPendingConstraints();
							if (numberOfPendingConstraints1 != numberOfPendingConstraints2)
							{
								midpointSnap = true;
							}
							break;
						case DCMSnapInstanceType.CardinalPoint:
							//we do not want a coincidence constraint if we are performing a concentric constraint as well
							//note that this is based upon the order in which these constraints are created and propagated. As long as the order doesn't change with these constraints, this should be okay
							if (cardPtCreated != 0 && snaps .Any(p => p.Constraint == DCMSnapInstanceType.Concentric))
							{
								break;
							}
							var numberPendingConstraints1 = constraintPendingHandler.GetNumberOfPendingConstraints();
							dCreator.CreateCurveCardinalPointCoincidenceConstraint(ref constraintPendingHandler);
							var numberPendingConstraints2 = constraintPendingHandler.GetNumberOfPendingConstraints();
							if (numberPendingConstraints1 != numberPendingConstraints2)
							{
								cardPtCreated++;
							}
							break;
						case DCMSnapInstanceType.Endpoint:
							dCreator.CreateCurveEndpointCoincidenceConstraint(ref constraintPendingHandler);
							break;
						case DCMSnapInstanceType.Curve:
							// A curve coincidence would duplicate the point-on-curve meaning of a
							// midpoint constraint that has already been queued, so it is skipped.
							// This depends on the midpoint snap coming earlier in the list.
							if (midpointSnap)
							{
								break;
							}
							dCreator.CreateCurveCoincidenceConstraint(ref constraintPendingHandler);
							// keep track of the first coincident curve replaced
							if (Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchSelectionOrderNewFilter)
							{
								if (instance.ExistingCurve is IDatumPoint)
								{
									firstExistingCoincidentCurveReplaced = true;
									point3D = instance.SnapLocation;
								}
							}
							break;
						case DCMSnapInstanceType.Tangent:
							dCreator.CreateTangentConstraint(ref constraintPendingHandler);
							break;
						case DCMSnapInstanceType.Center:
							dCreator.CreateCenterToEndpointCoincidentConstraint(ref constraintPendingHandler);
							break;
						default:
							// Any new snap type must get a case here, or this throws and no
							// constraints are defined.
							throw new ArgumentOutOfRangeException();
					}
				}
			}
			// Constraints are only queued inside the loop and are defined together here. The snaps
			// are then cleared so they are not handled again.
			constraintPendingHandler.DefineConstraints();
			rootContext.ActiveContext.SnapManager.ClearDCMSnaps();
		}

		/// <summary>
		/// This will generate a DCM snap instances for the selected curve and will try to define DCM constraints using existing geometry
		/// (This method was being called occour when the Super Sketch is ready to create dcm snap constraints. Also it will create DCM Snap instances to be checked when moving existing curve during the drag process.)
		/// </summary>
		/// <param name="draggedCurves"></param>
		/// <param name="instancesToValidate"></param>
		/// <param name="snapManager"></param>
		public static void GenerateDCMSnaps(IList<Pair<ISketchCurve, ICurvePoint>> draggedCurves, IList<SnapInstance> instancesToValidate, ISnapManager snapManager)
		{
			if (!License.Instance.IsSuperSketcherEnabled)
			{
				return;
			}

			IDatum datum = null;
			var curves = new List<Pair<ISketchCurve, ICurvePoint>>();
			foreach (var dragCurve in draggedCurves)
			{
				// Curves that are no longer alive are ignored. All live dragged curves must belong
				// to one datum, or an error is reported and nothing is generated.
				if (NominalHelper.IsAlive(dragCurve.First))
				{
					if (datum == null)
					{
						datum = dragCurve.First.Parent.Parent as IDatum;
					}
					else
					{
						var d = dragCurve.First.Parent.Parent as IDatum;
						if (!datum.Equals(d))
						{
							Session.Current.StatusQueue.ReportStatus("failed to create constraint(s) from snaps", StatusMessageType.Error);
							return;
						}
					}

					if (datum == null)
					{
						Session.Current.StatusQueue.ReportStatus("failed to create constraint(s) from snaps", StatusMessageType.Error);
						return;
					}

					curves.Add(dragCurve);
				}
			}
			
			foreach (var instance in instancesToValidate)
			{
				if (!(instance.SnapObject is IHasCurveProxy curve))
				{
					continue;
				}

				// Planar section curves never produce DCM snaps.
				if (curve.GetParentOrSelf<IPlanarSectionCurve>() != null)
				{
					continue;
				}

				// Snap targets that sit under a different datum are ignored. Targets with no datum
				// parent are kept only if they evaluate below this datum.
				var parent = curve.GetParent<IDatum>();
				if (parent != null && parent != datum)
				{
					continue;
				}

				if (parent == null && !DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(curve, datum, false))
				{
					continue;
				}

				var d = new DCMSnapInstanceCreator(instance, curves, snapManager);
				switch (instance.DcmConstraint)
				{
					case DCMSnapConstraint.Unsupported:
						break;
					case DCMSnapConstraint.Square:
						break;
					case DCMSnapConstraint.Parallel:
						d.CreateParallelSnapInstances();
						break;
					case DCMSnapConstraint.Perpendicular:
						d.CreatePerpendicularSnapInstances();
						break;
					case DCMSnapConstraint.EqualRadius:
						d.CreateEqualRadiusSnapInstances();
						break;
					case DCMSnapConstraint.Concentric:
						d.CreateConcentricSnapInstances();
						break;
					case DCMSnapConstraint.Midpoint:
						d.CreateMidpointSnapInstances();
						break;
					case DCMSnapConstraint.Endpoint:
						d.CreateEndpointCoincidenceSnapInstances();
						break;
					case DCMSnapConstraint.CardinalPoint:
						d.CreateCardinalPointCoincidenceSnapInstances();
						break;
					case DCMSnapConstraint.Curve:
						d.CreateCurveCoincidenceSnapInstances();
						break;
					case DCMSnapConstraint.Tangent:
						var newInstance = instance as SnapCurveToTangentInstance;
						// If the instance carries no tangent direction, a zero direction is passed
						// on.
						var direction = Direction.Zero;
						if (newInstance != null)
						{
							direction = newInstance.TangentDirection;
						}
						d.CreateTangentSnapInstances(direction);
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}


		/// <summary>
		/// This will try to create and define DCM constraints to match up with the SuperSketch present in the current command settings. 
		/// This is created to ensure that DCM constraints created always have a DCM Constraint equivalent of the SuperSketch geometry constraints.
		/// This method does not try to create any extraneous geometry constraints.
		/// </summary>
		/// <param name="rootContext"></param>
		/// <param name="currentContext"></param>
		/// <param name="datum"></param>
		public static void CreateDynamicDCMConstraints(IRootContext rootContext, IInteractionContext currentContext, IDatum datum)
		{
			// Without the license, it returns only when a sheet-metal sketch is being created.
			// Otherwise it continues.
			if (!License.Instance.IsSuperSketcherEnabled)
			{
				if (Session.ApplicationContext.SuperSketchContext.ShouldCreateSheetMetalSketch)
					return;
			}

			if (!UserSettings.Default.CreateDynamicConstraints)
			{
				return;
			}

			//at this point, the DCM solve should have been called. Geometry should have snapped to the proper locations.
			//get all DCMSnapInstances and create constraints between 2 snapped inferred curves such that
			//the the original curve is geometrically snapped to the new curve.

			ICollection<IDCMSnapInstance> snaps = rootContext.ActiveContext.SnapManager.GetDCMSnaps();

			if (CollectionHelper.IsEmpty(snaps))
			{
				return;
			}

			var cardPtCreated = 0;
			var midpointSnap = false;

			var constraintPendingHandler = new ConstraintPropagationHandler(rootContext, datum);

			foreach (var dcmSnapInstance in snaps)
			{
				// Snaps whose existing and modified curves are the same curve are skipped, so a
				// curve is never constrained to itself.
				if (dcmSnapInstance is DCMSnapInstanceOnDrag instance && (!instance.ExistingCurve.Equals(instance.ModifiedCurve)))
				{
					var dCreator = new DCMDynamicConstraintCreator(instance);
					switch (dcmSnapInstance.Constraint)
					{
						case DCMSnapInstanceType.None:
							break;
						case DCMSnapInstanceType.CreateRectangle:
							break;
						case DCMSnapInstanceType.Parallel:
							dCreator.CreateParallelConstraint(ref constraintPendingHandler);
							break;
						case DCMSnapInstanceType.Perpendicular:
							dCreator.CreatePerpendicularConstraint(ref constraintPendingHandler);
							break;
						case DCMSnapInstanceType.EqualRadius:
							dCreator.CreateEqualRadiusConstraint(ref constraintPendingHandler);
							break;
						case DCMSnapInstanceType.Concentric:
							dCreator.CreateConcentricConstraint(ref constraintPendingHandler);
							break;
						case DCMSnapInstanceType.Midpoint:
							var numberOfPendingConstraints1 = constraintPendingHandler.GetNumberOfPendingConstraints();
							dCreator.CreateMidpointConstraint(ref constraintPendingHandler);
							var numberOfPendingConstraints2 = constraintPendingHandler.GetNumberOfPendingConstraints();
							if (numberOfPendingConstraints1 != numberOfPendingConstraints2)
							{
								midpointSnap = true;
							}
							break;
						case DCMSnapInstanceType.CardinalPoint:
							//we do not want a coincidence constraint if we are performing a concentric constraint as well
							//note that this is based upon the order in which these constraints are created and propagated. As long as the order doesn't change with these constraints, this should be okay
							if (cardPtCreated != 0 && snaps.Any(p => p.Constraint == DCMSnapInstanceType.Concentric))
							{
								break;
							}
							var numberPendingConstraints1 = constraintPendingHandler.GetNumberOfPendingConstraints();
							dCreator.CreateCurveCardinalPointCoincidenceConstraint(ref constraintPendingHandler);
							var numberPendingConstraints2 = constraintPendingHandler.GetNumberOfPendingConstraints();
							if (numberPendingConstraints1 != numberPendingConstraints2)
							{
								cardPtCreated++;
							}
							break;
						case DCMSnapInstanceType.Endpoint:
							dCreator.CreateCurveEndpointCoincidenceConstraint(ref constraintPendingHandler);
							break;
						case DCMSnapInstanceType.Curve:
							if (midpointSnap)
							{
								break;
							}
							dCreator.CreateCurveCoincidenceConstraint(ref constraintPendingHandler);
							break;
						case DCMSnapInstanceType.Tangent:
							dCreator.CreateTangentConstraint(ref constraintPendingHandler);
							break;
						case DCMSnapInstanceType.Center:
							dCreator.CreateCenterToEndpointCoincidentConstraint(ref constraintPendingHandler);
							break;
						default:
							throw new ArgumentOutOfRangeException();
					}
				}
			}
			constraintPendingHandler.DefineConstraints();
			rootContext.ActiveContext.SnapManager.ClearDCMSnaps(); //we don't process the second regeneration anyway, as constraints are already in place
		}
	}
}
