/*
 * Builds the solid bodies that show GD&T tolerance zones on a picked feature, and sets the tooltip
 * title (and in places the tooltip text) for the tolerance-frame element found in the active
 * window's current hit list. Most nested classes serve one characteristic through
 * IGDTDecodingToleranceZone. CreateToleranceZone gathers the feature's live master faces, builds
 * zone geometry while a Masters SetPartition scope is open, moves it by the occurrence's
 * TransformFromMaster, wraps it in BodyDisplayTmp and appends it to per-colour lists.
 * GetToleranceZoneBodies hands those lists to the caller, and ResetCache disposes and empties
 * them. CreateToleranceZone only appends, so the caller must call ResetCache before a rebuild or
 * old bodies stay in the lists. The private static helpers at the end do the shared work: face
 * gathering, thickening, cylinder extrusion, reading tolerances and classifying features by name.
 */
using OblaLio;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Container for the zone classes and the static helpers they share. The helpers are private to
	/// this class, so only the nested types below can call them.
	/// </summary>
	internal class GDTDecodingToleranceZoneTypes
	{
		/// <summary>
		/// Coarse feature classes returned by GetFeatureType from the feature's localized name.
		/// Angularity and Perpendicularity switch on this value to choose the shape wording of the
		/// tooltip. Spherical and CompoundCurvedSurfaces have no case of their own there, so both
		/// take the default, ribbon-like branch.
		/// </summary>
		private enum DatumFeatureType
		{
			Planar,
			CylindricalConical,
			SlabSlotLike,
			CompoundCurvedSurfaces,
			Spherical
		}

		/// <summary>
		/// Tells DoesFCFHaveFollowingModifier which modifier the tooltip is describing. That method
		/// then reports whether a modifier further along the frame is also set, which decides
		/// between "no constraints" text and a trailing ellipsis.
		/// </summary>
		private enum FCFModifierType
		{
			MaterialCondition,
			FreeState,
			TangentPlane,
			StatisicalTolerance
		}

		/// <summary>
		/// Position zones. Slabs and slots get a thickened median-plane sheet, and other features
		/// get one cylinder per cylindrical face, extruded along its axis. Material-condition
		/// modifier zones go into a separate list.
		/// </summary>
		public class GDTDecodingToleranceTypePosition : IGDTDecodingToleranceZone
		{
			/// <summary>
			/// Main zone bodies. The constructor passes this list second to
			/// GDTToleranceZoneDisplayBodies.
			/// </summary>
			private readonly List<BodyDisplayTmp> bodyDisplayList;

			/// <summary>
			/// Bodies for the LMC modifier zone built by
			/// CreateMaterialConditionModifierZonesforBores. This list is passed first to the
			/// display container.
			/// </summary>
			private readonly List<BodyDisplayTmp> modifierDisplayList;

			private readonly IInteractionContext currentContext;

			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			/// <summary>
			/// Chooses a builder by comparing the feature's name with the localized "Slot", "Slab"
			/// and "AllAround" resource strings; any other name goes to the cylindrical builder. It
			/// returns false when the feature is not alive or when its faces cannot be gathered,
			/// and in both cases nothing is added to the lists.
			/// </summary>
			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				if (!NominalHelper.IsAlive(feature))
				{
					return false;
				}
				ITransformOcc transformOcc = feature as ITransformOcc;
				// Zone geometry is built in master coordinates and moved into place only at the
				// end. A feature that is not an ITransformOcc uses the identity matrix, so its
				// geometry stays where it was built.
				Matrix transformFromMaster = ((transformOcc != null) ? transformOcc.TransformFromMaster : Matrix.Identity);
				if (!GetNominalFaces(feature, out var nominalFaces))
				{
					return false;
				}
				Feature.TryGetResourceString("Slot", out var slotName);
				Feature.TryGetResourceString("Slab", out var slabName);
				Feature.TryGetResourceString("AllAround", out var allAroundName);
				// Slab and slot are tested before all-around. The same flag tells the slab/slot
				// builder which offset sign to use.
				if (((IHasName)feature).Name == slotName || ((IHasName)feature).Name == slabName)
				{
					return CreateSlabOrSlotToleranceZone(nominalFaces, scale, transformFromMaster, ((IHasName)feature).Name == slabName);
				}
				if (((IHasName)feature).Name == allAroundName)
				{
					// CreateAllAroundToleranceZone returns false without building anything, so for
					// an all-around feature this method reports failure.
					return CreateAllAroundToleranceZone(nominalFaces, scale, transformFromMaster);
				}
				return CreateCylindricalToleranceZone(nominalFaces, scale, transformFromMaster);
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies(modifierDisplayList, bodyDisplayList);
			}

			public void ResetCache()
			{
				foreach (BodyDisplayTmp bodyDisplay in bodyDisplayList)
				{
					bodyDisplay.Dispose();
				}
				bodyDisplayList.Clear();
				foreach (BodyDisplayTmp modifierDisplay in modifierDisplayList)
				{
					modifierDisplay.Dispose();
				}
				modifierDisplayList.Clear();
			}

			/// <summary>
			/// Loops over the faces, and for each cylinder takes its axial extent from the extreme
			/// points, extrudes a cylinder of radius tolerance times scale from the minimum end,
			/// and merges it into one body. Inside that loop it also scans the hit list to build
			/// the tooltip, so the tooltip is rebuilt for every cylinder and the last cylinder's
			/// text is the one kept. It returns true only when at least one cylinder body was
			/// built.
			/// </summary>
			private bool CreateCylindricalToleranceZone(List<INominalFace> nominalFaces, double scale, Matrix transformFromMaster)
			{
				// Size from the feature's dimension tolerance, via FindMmcSize. It feeds the
				// zero-tolerance text and the modifier zone radius.
				double mmcSize = FindMmcSize(FCF);
				// Chooses the constraint wording of the modifier tooltip when more than one
				// cylinder is involved.
				bool isFullyConstrained = FCF.DatumSystem.DatumReferenceFrame.IsFullyConstrained;
				// Counts the cylinders met so far. The value passed to the modifier builder is
				// this running count, so the first cylinder passes 1, the second 2, and so on.
				int cylinderCount = 0;
				string.Format(Properties.Resources.GDTSymbolCFCPositionCylinderConeText, Properties.Resources.Axis);
				double value = FCF.ToleranceValue.Value;
				string tooltip = string.Empty;
				// Disposing the SetPartition scope ends it, and that also happens on every early
				// return inside the block.
				using (new SetPartition(Partition.Masters))
				{
					ISolidBody solidBody = null;
					foreach (INominalFace nominalFace in nominalFaces)
					{
						IGeometry owner;
						// A single face without geometry ends the whole build with false, even if
						// earlier cylinders were already merged.
						if (!nominalFace.TryGetGeometry(out owner))
						{
							return false;
						}
						// Faces whose geometry is not an ICylinder are skipped without any zone or
						// tooltip change.
						ICylinder cylinder = owner as ICylinder;
						if (cylinder != null)
						{
							cylinderCount++;
							IFrame frame = cylinder.Frame;
							ILine axis = cylinder.Axis;
							// Gives the smallest and largest axis parameters of the face's extreme
							// points along the cylinder's Z direction. Both are tested again below
							// because the helper returns true as soon as at least one point was
							// found.
							if (!DetermineExtremePointsForCylindricalFaces(nominalFace, frame, axis, out var minValue, out var maxValue))
							{
								return false;
							}
							if (!maxValue.HasValue || !minValue.HasValue)
							{
								return false;
							}
							// Axial length of the zone, for example parameters 2 and 12 give 10.
							// When only one extreme point was found, min and max are equal and the
							// length is 0.
							double zoneLength = Math.Abs(maxValue.Value - minValue.Value);
							// The cylinder starts at the axis point with the smallest parameter,
							// and its sketch plane is spanned by the frame's X and Y directions.
							Point3D point3D = axis.Evaluate(minValue.Value).Point;
							Plane plane = new Plane(point3D, frame.DirX, frame.DirY);
							// A zero tolerance builds no body. If every cylinder has zero
							// tolerance, solidBody stays null and the method returns false,
							// although the tooltip is still set.
							if (FCF.ToleranceValue.Value != 0.0)
							{
								ISolidBody cylinderBody = ExtrudeCylinder(plane, new Circle(point3D, frame.DirZ, FCF.ToleranceValue.Value * scale), zoneLength);
								if (cylinderBody == null)
								{
									return false;
								}
								if (solidBody == null)
								{
									solidBody = cylinderBody;
								}
								else
								{
									// Later cylinders are merged into the first body as disjoint
									// pieces, so one display body holds every bore.
									solidBody.CombineDisjoint(CollectionHelper.Collection(cylinderBody));
								}
							}
							// Only IToleranceValueElementHandle hits count. Other hits in the list
							// are ignored.
							foreach (SelectionHit item in ((IHostWindow)InteractionWindow.ActiveWindow).CurrentHitList)
							{
								if (!(item.Target is IToleranceValueElementHandle toleranceValueElementHandle))
								{
									continue;
								}
								ToleranceValueElementType type = toleranceValueElementHandle.Type;
								Units units = ((IHasUnits)currentContext).Units.CreateLocalCopy();
								string unitsLabel = Properties.Resources.GDTUnitsMillimeters;
								// Metric display multiplies the stored value by 1000 and uses the
								// millimetre label, for example 0.0002 shows as 0.2. English
								// display shows the stored value as it is, with the inch label.
								double shownMmcSize = mmcSize * 1000.0;
								double shownTolerance = FCF.ToleranceValue.Value * 1000.0;
								if (units.UnitsType == UnitsType.English)
								{
									shownTolerance = FCF.ToleranceValue.Value;
									unitsLabel = Properties.Resources.GDTUnitsInches;
									shownMmcSize = mmcSize;
								}
								switch (type)
								{
								case ToleranceValueElementType.ToleranceValueType:
									// With a nonzero tolerance the zone shape and value are
									// described. With zero tolerance the text gives the MMC size
									// from FindMmcSize instead.
									if (value != 0.0)
									{
										tooltip = string.Format(Properties.Resources.GDTToleranceValueTemplate, Properties.Resources.GDTToleranceValueShapeCylindricalText, shownTolerance, unitsLabel);
										// " ... " is appended when DoesFCFHaveModifier finds any
										// modifier on the value; otherwise the "no following
										// modifier" text is appended.
										tooltip = ((!DoesFCFHaveModifier(FCF.ToleranceValue)) ? (tooltip + Properties.Resources.GDTToleranceValueNoFollowingModifierText) : (tooltip + " ... "));
									}
									else
									{
										tooltip = string.Format(Properties.Resources.GDTToleranceValueZeroToleranceWithMMCModifier, shownMmcSize, unitsLabel);
									}
									TooltipTitle = Properties.Resources.GDTToleranceZoneTitle;
									break;
								case ToleranceValueElementType.Modifier:
								{
									if (value != 0.0)
									{
										// Runs only for a nonzero tolerance. It passes the zone
										// start point, axis frame and axial length so the LMC zone
										// lines up with the position cylinder. It adds a modifier
										// body each time it runs, once per cylinder for every
										// modifier hit.
										CreateMaterialConditionModifierZonesforBores(toleranceValueElementHandle, point3D, scale, frame, zoneLength, mmcSize, cylinderCount, isFullyConstrained, out tooltip);
									}
									else
									{
										tooltip = string.Format(Properties.Resources.GDTToleranceValueZeroToleranceWithMMCModifier, shownMmcSize, unitsLabel);
									}
									break;
								}
								case ToleranceValueElementType.TangentPlaneType:
									tooltip = Properties.Resources.GDTTangentPlaneSymbolText;
									TooltipTitle = Properties.Resources.GDTTangentPlaneSymbolTitle;
									break;
								case ToleranceValueElementType.StatisticalToleranceType:
									tooltip = Properties.Resources.GDTStatisticalToleranceText;
									TooltipTitle = Properties.Resources.GDTStatisticalToleranceTitle;
									break;
								// Leaves tooltip and title as they are for this element type.
								case ToleranceValueElementType.PositionalModifierType:
									string.Format(Properties.Resources.GDTSymbolCFCPositionCylinderConePText, Properties.Resources.Axis);
									break;
								}
							}
						}
					}
					// With no matching hit, the tooltip falls back to a fixed sentence. Both
					// branches start with the Position help-topic tag.
					if (tooltip == string.Empty)
					{
						TooltipText = "<topic Topics/Position.htm>The position of this feature shall be within...";
					}
					else
					{
						TooltipText = "<topic Topics/Position.htm>" + tooltip;
					}
					if (solidBody != null)
					{
						// The merged body is moved from master to occurrence space once, after all
						// cylinders were combined.
						solidBody.Transform(transformFromMaster);
						BodyDisplayTmp bodyDisplayTmp = new BodyDisplayTmp(solidBody, createBodyCopy: true);
						bodyDisplayTmp.EnsureGraphics();
						bodyDisplayList.Add(bodyDisplayTmp);
						return true;
					}
					return false;
				}
			}

			/// <summary>
			/// Expects the faces in opposing pairs at adjacent indices (0 with 1, 2 with 3). It
			/// keeps the face holding the shortest edge seen so far, pairs it with its neighbour,
			/// offsets a copy of it by its distance to the pair's median plane, and thickens that
			/// copy by half the tolerance. A list with a single face makes nominalFaces[faceIndex +
			/// 1] out of range.
			/// </summary>
			private bool CreateSlabOrSlotToleranceZone(List<INominalFace> nominalFaces, double scale, Matrix transformFromMaster, bool isSlab)
			{
				// Size from FindMmcSize. The modifier cases below round and rescale it for
				// display.
				double value = FindMmcSize(FCF);
				INominalFace faceWithShortestEdge = null;
				INominalFace oppositeFace = null;
				INominalEdge nominalEdge = null;
				int faceIndex = 0;
				bool result = false;
				string tooltip = string.Empty;
				foreach (INominalFace candidateFace in nominalFaces)
				{
					// nominalEdge is not reset between faces, so the shortest edge is tracked over
					// every face visited so far, not per face.
					foreach (INominalEdge edge in candidateFace.Edges)
					{
						if (nominalEdge == null)
						{
							nominalEdge = edge;
							faceWithShortestEdge = candidateFace;
							// On the first edge, faceIndex is 0, so the opposite face is index 1.
							oppositeFace = nominalFaces[faceIndex + 1];
						}
						else if (((ITrimmedCurve)((IDesignEdge)nominalEdge).ModelerEdge).Length > ((ITrimmedCurve)((IDesignEdge)edge).ModelerEdge).Length)
						{
							nominalEdge = edge;
							faceWithShortestEdge = candidateFace;
							// An odd index pairs with the face before it and an even index with
							// the face after it. For example index 3 pairs with 2 and index 4 with
							// 5.
							if (faceIndex % 2 != 0)
							{
								oppositeFace = nominalFaces[faceIndex - 1];
							}
							else
							{
								oppositeFace = nominalFaces[faceIndex + 1];
							}
						}
					}
					if (faceWithShortestEdge == null)
					{
						return false;
					}
					// Runs on every pass of the outer loop, each time for the face that currently
					// holds the shortest edge. If no median plane is found for that pair, nothing
					// is added on this pass.
					if (faceWithShortestEdge.TryGetMedianPlane(oppositeFace, out var median))
					{
						using (new SetPartition(Partition.Masters))
						{
							// Distance from the face's centre of mass to its projection on the
							// median plane, which is half the gap when the pair is parallel. For
							// example, faces 10 apart give 5.
							double medianDistance = (median.ProjectPoint(((IDesignFace)faceWithShortestEdge).ModelerFace.GetCenterOfMass()).Point - ((IDesignFace)faceWithShortestEdge).ModelerFace.GetCenterOfMass()).Magnitude;
							// Copies only the chosen face out of its parent body, so the offset
							// and thicken below act on a single sheet and not on the part.
							ISolidBody solidBody = ((IBodyForm)faceWithShortestEdge.GetParent<INominalBody>().Form).Body.CopyFaces(new Collection<IFace> { ((IDesignFace)faceWithShortestEdge).ModelerFace });
							// Slab and slot move the copy by the same median distance with
							// opposite signs.
							if (isSlab)
							{
								solidBody.Offset(0.0 - medianDistance, true);
							}
							else
							{
								solidBody.Offset(medianDistance, true);
							}
							// Thickens by half the tolerance times scale, for example a tolerance
							// of 0.1 at scale 10 gives 0.5.
							solidBody.Thicken(FCF.ToleranceValue.Value / 2.0 * scale, true);
							solidBody.Transform(transformFromMaster);
							BodyDisplayTmp bodyDisplayTmp = new BodyDisplayTmp(solidBody);
							bodyDisplayTmp.EnsureGraphics();
							bodyDisplayList.Add(bodyDisplayTmp);
							result = true;
						}
					}
					// After the loop faceIndex equals the number of faces, and the modifier text
					// below reads it as a face count.
					faceIndex++;
				}
				_ = Properties.Resources.GDTSymbolCFCOrientationTypesSlabsSlotsText;
				foreach (SelectionHit item in ((IHostWindow)InteractionWindow.ActiveWindow).CurrentHitList)
				{
					if (!(item.Target is IToleranceValueElementHandle toleranceValueElementHandle))
					{
						continue;
					}
					ToleranceValueElementType type = toleranceValueElementHandle.Type;
					Units units = ((IHasUnits)currentContext).Units.CreateLocalCopy();
					switch (type)
					{
					case ToleranceValueElementType.PositionalModifierType:
						continue;
					case ToleranceValueElementType.Modifier:
					{
						TooltipTitle = Properties.Resources.GDTToleranceZoneSizeModifierTitle;
						string arg = Properties.Resources.GDTModifierConstraintLocationSingleFeatureDatumReferencesText;
						// One face keeps the single-feature wording. Several faces switch to
						// wording that depends on whether the datum reference frame is fully
						// constrained.
						if (faceIndex > 1)
						{
							arg = ((!FCF.DatumSystem.DatumReferenceFrame.IsFullyConstrained) ? Properties.Resources.GDTModifierConstraintLocationFeaturesDRFFailToConstrainText : Properties.Resources.GDTModifierConstraintLocationFeaturesDRFFullyConstrainedText);
						}
						switch (toleranceValueElementHandle.Parent.ToleranceValue.Modifier)
						{
						case MaterialConditionModifier.MMC:
						{
							// Rounds to five decimal places, then scales for metric display, for
							// example 0.0123456 becomes 0.01235 and then 12.35.
							value = Math.Round(value, 5);
							if (units.UnitsType == UnitsType.Metric)
							{
								value *= 1000.0;
							}
							string modifierText = string.Format(Properties.Resources.GDTModifierModLMCText, value);
							tooltip = string.Format(Properties.Resources.GDTModifierFieldTemplateText, modifierText, arg);
							break;
						}
						case MaterialConditionModifier.LMC:
						{
							value = Math.Round(value, 5);
							if (units.UnitsType == UnitsType.Metric)
							{
								value *= 1000.0;
							}
							string modifierText = string.Format(Properties.Resources.GDTModifierModMMCText, value);
							tooltip = string.Format(Properties.Resources.GDTModifierFieldTemplateText, modifierText, arg);
							break;
						}
						}
						break;
					}
					// Same unit handling as the cylindrical case, with the slab-like shape
					// wording.
					case ToleranceValueElementType.ToleranceValueType:
					{
						double shownTolerance = FCF.ToleranceValue.Value * 1000.0;
						string unitsLabel = Properties.Resources.GDTUnitsMillimeters;
						if (units.UnitsType == UnitsType.English)
						{
							shownTolerance = FCF.ToleranceValue.Value;
							unitsLabel = Properties.Resources.GDTUnitsInches;
						}
						tooltip = string.Format(Properties.Resources.GDTToleranceValueTemplate, Properties.Resources.GDTToleranceValueShapeSlabLikeText, shownTolerance, unitsLabel);
						tooltip = ((!DoesFCFHaveModifier(FCF.ToleranceValue)) ? (tooltip + Properties.Resources.GDTToleranceValueNoFollowingModifierText) : (tooltip + " ... "));
						TooltipTitle = Properties.Resources.GDTToleranceZoneTitle;
						break;
					}
					case ToleranceValueElementType.TangentPlaneType:
						tooltip = Properties.Resources.GDTTangentPlaneSymbolText;
						TooltipTitle = Properties.Resources.GDTTangentPlaneSymbolTitle;
						break;
					case ToleranceValueElementType.StatisticalToleranceType:
						tooltip = Properties.Resources.GDTStatisticalToleranceText;
						TooltipTitle = Properties.Resources.GDTStatisticalToleranceTitle;
						break;
					}
				}
				// True when at least one median-plane zone body was added.
				return result;
			}

			/// <summary>
			/// Always returns false and adds nothing.
			/// </summary>
			private bool CreateAllAroundToleranceZone(List<INominalFace> nominalFaces, double scale, Matrix transformFromMaster)
			{
				return false;
			}

			/// <summary>
			/// Sets the modifier title and builds modifier text from the size rounded to five
			/// places, using the same metric/English rule as elsewhere. For LMC it also extrudes a
			/// circle of radius mmcSize plus tolerance times scalar along the bore axis, for
			/// nominalDistance, into modifierDisplayList. MMC produces text only.
			/// </summary>
			private void CreateMaterialConditionModifierZonesforBores(IToleranceValueElementHandle toleranceValueElementHandle, Point3D center, double scalar, IFrame cylFrame, double nominalDistance, double mmcSize, int numCylinders, bool fullyConstrained, out string tooltip)
			{
				IToleranceValue toleranceValue = toleranceValueElementHandle.Parent.ToleranceValue;
				MaterialConditionModifier modifier = toleranceValue.Modifier;
				double value = toleranceValue.Value;
				tooltip = string.Empty;
				TooltipTitle = Properties.Resources.GDTToleranceZoneSizeModifierTitle;
				double radius = mmcSize;
				// Radius of the modifier circle, for example mmcSize 0.002 with tolerance 0.0005
				// and scalar 10 gives 0.007.
				Circle circle = new Circle(center, cylFrame.DirZ, radius + value * scalar);
				// Metric rounds to five places and then multiplies by 1000. English takes the
				// radius as it is, without rounding.
				double shownRadius = Math.Round(radius, 5) * 1000.0;
				if (((IHasUnits)currentContext).Units.CreateLocalCopy().UnitsType == UnitsType.English)
				{
					shownRadius = radius;
				}
				string arg = Properties.Resources.GDTModifierConstraintLocationSingleFeatureDatumReferencesText;
				// Several cylinders switch the constraint wording by whether the datum reference
				// frame is fully constrained, as in the slab and slot builder.
				if (numCylinders > 1)
				{
					arg = ((!fullyConstrained) ? Properties.Resources.GDTModifierConstraintLocationFeaturesDRFFailToConstrainText : Properties.Resources.GDTModifierConstraintLocationFeaturesDRFFullyConstrainedText);
				}
				switch (modifier)
				{
				case MaterialConditionModifier.MMC:
				{
					string modifierText = string.Format(Properties.Resources.GDTModifierModLMCText, shownRadius);
					tooltip = string.Format(Properties.Resources.GDTModifierFieldTemplateText, modifierText, arg);
					break;
				}
				case MaterialConditionModifier.LMC:
				{
					string modifierText = string.Format(Properties.Resources.GDTModifierModMMCText, shownRadius);
					tooltip = string.Format(Properties.Resources.GDTModifierFieldTemplateText, modifierText, arg);
					Direction direction = circle.Axis.Direction;
					// The extrusion path runs from the circle centre along its axis direction for
					// the position zone's length, so the modifier zone spans the same axial range.
					ITrimmedCurve path = new LineSegment(circle.Origin, circle.Origin + nominalDistance * direction);
					IModel model = DefaultModeler.Modeler.CreateModel();
					ITrimmedCurve trimmedCurve = TrimmedCurve.Create(circle);
					// The circle is the profile and the segment is the path. BodyDisplayTmp is
					// asked to make its own copy of the body.
					BodyDisplayTmp bodyDisplayTmp = new BodyDisplayTmp(model.ExtrudeSketch(CollectionHelper.Collection(path), CollectionHelper.Collection(trimmedCurve)), createBodyCopy: true);
					bodyDisplayTmp.EnsureGraphics();
					modifierDisplayList.Add(bodyDisplayTmp);
					break;
				}
				}
			}
		}

		/// <summary>
		/// Surface profile zones. A yellow outer band and a red inner band come from thickening the
		/// feature's faces by the outer and inner tolerance values, or from one sewn sheet for
		/// all-around features.
		/// </summary>
		public class GDTDecodingToleranceTypeSurfaceProfile : IGDTDecodingToleranceZone
		{
			private readonly IInteractionContext currentContext;

			private readonly List<BodyDisplayTmp> displayListRed;

			private readonly List<BodyDisplayTmp> displayListYellow;

			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			/// <summary>
			/// Sets the title from the hit list first, then builds the bands. It returns true only
			/// when both bands exist and the frame has no feature-relating tolerance-zone
			/// frameworks. With frameworks, the bands are still added to the lists but the result
			/// is false.
			/// </summary>
			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				bool relatesToFrameworks = FCF.FeatureRelatingToleranceZoneFrameworksCount != 0;
				_ = string.Empty;
				if (feature == null)
				{
					return false;
				}
				// An unequally disposed profile value, when present, replaces the tolerance as the
				// inner thickness, and the full tolerance is still used for the outer side.
				double? unequallyDisposedProfileValue = FCF.ToleranceValue.UnequallyDisposedProfileValue;
				double innerValue = FCF.ToleranceValue.Value;
				if (unequallyDisposedProfileValue.HasValue)
				{
					innerValue = unequallyDisposedProfileValue.Value;
				}
				foreach (SelectionHit item in ((IHostWindow)InteractionWindow.ActiveWindow).CurrentHitList)
				{
					if (!(item.Target is IToleranceValueElementHandle toleranceValueElementHandle))
					{
						continue;
					}
					ToleranceValueElementType type = toleranceValueElementHandle.Type;
					Units units = ((IHasUnits)currentContext).Units.CreateLocalCopy();
					switch (type)
					{
					// Modifier and free-state hits leave the title unchanged.
					case ToleranceValueElementType.Modifier:
						continue;
					case ToleranceValueElementType.FreeStateType:
						continue;
					case ToleranceValueElementType.ToleranceValueType:
					case ToleranceValueElementType.DatumBasedToleranceValue:
					{
						string unitsLabel = Properties.Resources.GDTUnitsMillimeters;
						double shownTolerance = FCF.ToleranceValue.Value * 1000.0;
						// Both values use the same unit rule: multiplied by 1000 for millimetres,
						// unchanged for inches.
						double shownInnerValue = innerValue * 1000.0;
						if (units.UnitsType == UnitsType.English)
						{
							shownTolerance = FCF.ToleranceValue.Value;
							shownInnerValue = innerValue;
							unitsLabel = Properties.Resources.GDTUnitsInches;
						}
						_ = string.Format(Properties.Resources.GDTToleranceValueTemplate, Properties.Resources.GDTToleranceValueShapeSurfaceProfileText, string.Format(Properties.Resources.GDTToleranceValueValueSkinLikeText, shownTolerance * 2.0, unitsLabel), string.Empty);
						if (unequallyDisposedProfileValue.HasValue)
						{
							_ = string.Format(Properties.Resources.GDTToleranceValueTemplate, string.Empty, string.Format(Properties.Resources.GDTToleranceValueShapeSurfaceProfileUnequalText, shownTolerance, shownInnerValue, unitsLabel), string.Empty);
						}
						TooltipTitle = Properties.Resources.GDTToleranceZoneTitle;
						break;
					}
					case ToleranceValueElementType.TangentPlaneType:
						_ = Properties.Resources.GDTTangentPlaneSymbolText;
						TooltipTitle = Properties.Resources.GDTTangentPlaneSymbolTitle;
						break;
					case ToleranceValueElementType.StatisticalToleranceType:
						_ = Properties.Resources.GDTStatisticalToleranceText;
						TooltipTitle = Properties.Resources.GDTStatisticalToleranceTitle;
						break;
					}
				}
				Feature.TryGetResourceString("AllAround", out var allAroundName);
				ISolidBody innerBody = null;
				ISolidBody outerBody = null;
				int bodyCount = 0;
				bool allAroundCreated = false;
				if (((IHasName)feature).Name == allAroundName)
				{
					// All-around features first try one sewn sheet covering every face. If that
					// fails or the feature is not all-around, DoThicken builds the bands face by
					// face.
					allAroundCreated = CreateAllAroundZone(feature, innerValue, FCF.ToleranceValue.Value, scale, out bodyCount, out innerBody, out outerBody);
				}
				if (!allAroundCreated)
				{
					// DoThicken returns null when either value is zero, which makes this method
					// return false.
					outerBody = DoThicken(feature, innerValue, FCF.ToleranceValue.Value, scale, simpleThicken: false, out innerBody, out bodyCount);
				}
				if (outerBody != null && innerBody != null)
				{
					// The outer body goes to the yellow list and the inner body to the red list,
					// each as its own copy.
					BodyDisplayTmp yellowDisplay = new BodyDisplayTmp(outerBody, createBodyCopy: true);
					BodyDisplayTmp redDisplay = new BodyDisplayTmp(innerBody, createBodyCopy: true);
					yellowDisplay.EnsureGraphics();
					redDisplay.EnsureGraphics();
					displayListYellow.Add(yellowDisplay);
					displayListRed.Add(redDisplay);
					if (!relatesToFrameworks)
					{
						return true;
					}
				}
				else
				{
					return false;
				}
				return false;
			}

			/// <summary>
			/// Copies the first face, sews a copy of each further face onto it, then makes two
			/// copies of the sewn sheet and thickens them in opposite directions: outer by plus/2
			/// times scale, inner by minus/2 times scale. It returns false when both values are
			/// zero or the feature is not alive. bodyCount is always 2.
			/// </summary>
			private bool CreateAllAroundZone(IFeature feature, double minus, double plus, double scale, out int bodyCount, out ISolidBody innerBody, out ISolidBody outerBody)
			{
				bodyCount = 2;
				innerBody = null;
				outerBody = null;
				using (new SetPartition(Partition.Masters))
				{
					if (plus == 0.0 && minus == 0.0)
					{
						return false;
					}
					if (!NominalHelper.IsAlive(feature))
					{
						return false;
					}
					ITransformOcc transformOcc = feature as ITransformOcc;
					Matrix transform = ((transformOcc != null) ? transformOcc.TransformFromMaster : Matrix.Identity);
					// For example minus 0.2, plus 0.4 and scale 5 give 0.5 and 1.0.
					double innerThickness = minus / 2.0 * scale;
					double outerThickness = plus / 2.0 * scale;
					GetNominalFaces(feature, out var nominalFaces);
					Collection<IFace> targets = new Collection<IFace>();
					foreach (INominalFace item in nominalFaces)
					{
						targets.Add(item.ModelerFace);
					}
					ISolidBody solidBody = nominalFaces.GetFirstMember().GetParent<INominalBody>().Form.Body.CopyFaces(new Collection<IFace> { nominalFaces.GetFirstMember().ModelerFace });
					int faceIndex = 0;
					foreach (INominalFace nominalFace in nominalFaces)
					{
						INominalBody parent = nominalFace.GetParent<INominalBody>();
						Collection<IFace> target = new Collection<IFace> { nominalFace.ModelerFace };
						Collection<ISolidBody> collection = new Collection<ISolidBody> { parent.Form.Body.CopyFaces(target) };
						// Index 0 is skipped because its face is already the sewn body.
						if (faceIndex != 0)
						{
							solidBody.Sew(collection, -1.0);
						}
						faceIndex++;
					}
					outerBody = solidBody.Copy();
					innerBody = solidBody.Copy();
					bool outerThickened = false;
					bool innerThickened = false;
					bool bothThickened = false;
					// Equal values, or values of equal magnitude such as 0.1 and -0.1, thicken
					// both sides by the outer half-thickness.
					if (Math.Abs(plus - minus) < 1E-10 || Math.Abs(Math.Abs(plus) - Math.Abs(minus)) < 1E-10)
					{
						bothThickened = outerBody.Thicken(outerThickness, false);
						bothThickened = innerBody.Thicken(0.0 - outerThickness, false);
					}
					else
					{
						outerThickened = outerBody.Thicken(outerThickness, false);
						// The inner thickness is forced negative so the inner copy grows to the
						// opposite side of the outer one, whatever sign minus had.
						if (innerThickness > 0.0)
						{
							innerThickness *= -1.0;
						}
						innerThickened = innerBody.Thicken(innerThickness, false);
					}
					// Both bodies are moved from master to occurrence space before they are
					// returned.
					outerBody.Transform(transform);
					innerBody.Transform(transform);
					return bothThickened || (outerThickened && innerThickened);
				}
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies(null, displayListRed, displayListYellow);
			}

			public void ResetCache()
			{
				foreach (BodyDisplayTmp item in displayListRed)
				{
					item.Dispose();
				}
				displayListRed.Clear();
				foreach (BodyDisplayTmp bodyDisplay in displayListYellow)
				{
					bodyDisplay.Dispose();
				}
				displayListYellow.Clear();
			}
		}

		/// <summary>
		/// Diameter-dimension explorer for cylinders. A slider walks through the zone in phases:
		/// the first band grows over 0–25, the face band over 26–50, and the envelope band over
		/// 51–100, coloured red, yellow and orange depending on bore or shaft. The polylines of the
		/// unmodified face edges are kept for the display.
		/// </summary>
		public class GDTDecodingToleranceTypeCylinderDiameterDimension : IGDTDecodingToleranceZone
		{
			private readonly GDTDecodingOptionsPanel optionsPanel;

			private IInteractionContext currentContext;

			private readonly IDimension dimension;

			private readonly List<BodyDisplayTmp> displayListRed;

			private readonly List<BodyDisplayTmp> displayListYellow;

			private readonly List<BodyDisplayTmp> displayListOrange;

			/// <summary>
			/// Polylines of every edge of each copied cylinder face, taken before any thickening.
			/// ResetCache clears them together with the bodies.
			/// </summary>
			private readonly List<Point3D[]> originalBodyEdges;

			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				if (!NominalHelper.IsAlive(feature))
				{
					return false;
				}
				ITransformOcc transformOcc = feature as ITransformOcc;
				Matrix matrix = ((transformOcc != null) ? transformOcc.TransformFromMaster : Matrix.Identity);
				if (!feature.TryGetGeometry(out var geom))
				{
					return false;
				}
				// Splits the dimension tolerance into minus and plus values plus the
				// envelope-suspension flag (see GetMinMaxDimensionThickness).
				GDTDecodingToleranceZoneTypes.GetMinMaxDimensionThickness(dimension, out var minus, out var plus, out var max, out var minValue, out var maxValue, out var suspendEnvelopeRule);
				bool isUnequalBilateralTolerance = GDTDecodingToleranceZoneTypes.IsUnequalBilateralTolerance(plus, minus);
				// No tolerance on either side means no zone. Dead features and features without
				// geometry were rejected above.
				if (plus == 0.0 && minus == 0.0)
				{
					return false;
				}
				bool envelopeRuleChecked = optionsPanel.IsEnvelopeRuleBoxChecked();
				GDTDecodingOptionsPanel.ToleranceExplorerPanelGroup toleranceExplorerGroup = optionsPanel.ToleranceExplorerGroup;
				toleranceExplorerGroup.Visible = true;
				bool isConvexRevolution = GDTExtensions.IsConvexFeatureOfRevolution(feature);
				// The explorer gets the dimension value, the plus tolerance and the minus
				// tolerance as a negative magnitude, whatever its stored sign.
				toleranceExplorerGroup.UpdateValues(dimension.Value, plus, 0.0 - Math.Abs(minus), isConvexRevolution);
				// The slider position is read once, after the explorer was updated, and every face
				// below uses that same value.
				int value = toleranceExplorerGroup.SliderActualSize.Value;
				optionsPanel.Refresh();
				TooltipTitle = Properties.Resources.GDTDimensionTitle;
				GetNominalFaces(feature, out var nominalFaces);
				foreach (INominalFace item in nominalFaces)
				{
					// The face's UV box is reused so the new cylinder sheets cover the same
					// parameter range as the face.
					BoxUV boxUV = ((ITrimmedSurface)((IDesignFace)item).ModelerFace).BoxUV;
					using (new SetPartition(Partition.Masters))
					{
						ISolidBody solidBody = ((IBodyForm)item.GetParent<INominalBody>().Form).Body.CopyFaces(new Collection<IFace> { ((IDesignFace)item).ModelerFace });
						if (!item.TryGetGeometry(out geom))
						{
							return false;
						}
						// Non-cylindrical faces are skipped; a face without geometry ends the
						// build with false.
						if (!(geom is ICylinder cylinder))
						{
							continue;
						}
						foreach (IEdge edge in ((IBodyWithEdgesInternal)solidBody).Edges)
						{
							originalBodyEdges.Add(((ITrimmedCurve)edge).GetPolyline(PolylineAccuracy.FinerForEndUserRepresentation));
						}
						int sliderPosition = value;
						// isBore is true for a bore, meaning the face normal points toward the
						// axis. Bores and shafts swap which band is red and which is yellow.
						bool isBore = !GDTDecodingToleranceZoneTypes.DetermineIfCylindricalFaceIsAShaft(item, cylinder);
						double nominalDiameter = cylinder.Radius * 2.0;
						double minusWidth;
						double plusWidth;
						if (isUnequalBilateralTolerance)
						{
							// Unequal case, for example radius 5, minus -0.1, plus 0.2 and scale
							// 10: minusWidth 1, plusWidth 2, totalWidth 3, inner radius 4.5 and
							// outer radius 6.
							minusWidth = Math.Abs(minus) * scale;
							plusWidth = plus * scale;
							double totalWidth = (Math.Abs(minus) + plus) * scale;
							double innerRadius = cylinder.Radius - minusWidth / 2.0;
							double outerRadius = cylinder.Radius + plusWidth / 2.0;
							// For a bore, an inner radius below 5% of the diameter is replaced by
							// 0.5% of the diameter and minusWidth is recomputed. For example
							// diameter 10 sets the inner radius to 0.05 and minusWidth to 9.9.
							if (isBore && innerRadius < nominalDiameter * 0.05)
							{
								innerRadius = nominalDiameter * 0.005;
								minusWidth = (cylinder.Radius - innerRadius) * 2.0;
							}
							Cylinder innerCylinder = new Cylinder(cylinder.Origin, cylinder.DirX, cylinder.DirY, innerRadius);
							Cylinder outerCylinder = new Cylinder(cylinder.Origin, cylinder.DirX, cylinder.DirY, outerRadius);
							ISolidBody innerSheet = DefaultModeler.Modeler.CreateModel().CreateSheet(innerCylinder, boxUV);
							ISolidBody outerSheet = DefaultModeler.Modeler.CreateModel().CreateSheet(outerCylinder, boxUV);
							double innerSheetGrowth = 0.0;
							double faceGrowth = 0.0;
							double outerSheetGrowth = 0.0;
							if (isBore)
							{
								// Bore phases: up to 25 the inner sheet grows toward minusWidth,
								// from 26 to 50 the face grows toward plusWidth, and above 50 the
								// outer sheet grows toward totalWidth, reaching it at 100. For
								// example slider 40 gives a full inner sheet and a face at 15/25
								// of plusWidth.
								if (sliderPosition <= 25)
								{
									innerSheetGrowth = minusWidth * ((double)sliderPosition / 25.0);
								}
								else if (sliderPosition > 25 && sliderPosition <= 50)
								{
									innerSheetGrowth = minusWidth;
									faceGrowth = plusWidth * ((double)(sliderPosition - 25) / 25.0);
								}
								else
								{
									innerSheetGrowth = minusWidth;
									faceGrowth = plusWidth;
									outerSheetGrowth = totalWidth * ((double)(sliderPosition - 50) / 50.0);
								}
								// Each body is thickened by half its growth, and a zero growth is
								// skipped.
								if (innerSheetGrowth != 0.0)
								{
									innerSheet.Thicken(innerSheetGrowth / 2.0, false);
								}
								if (faceGrowth != 0.0)
								{
									solidBody.Thicken((0.0 - faceGrowth) / 2.0, false);
								}
								if (outerSheetGrowth != 0.0)
								{
									outerSheet.Thicken(outerSheetGrowth / 2.0, false);
								}
								// All three bodies are moved from master space before wrapping,
								// including ones that were not thickened.
								innerSheet.Transform(matrix);
								solidBody.Transform(matrix);
								outerSheet.Transform(matrix);
								// Bore colours: the inner sheet is always yellow, the face turns
								// red after 25, and the outer sheet turns orange after 50, but
								// only when the envelope box is checked and the tolerance does not
								// suspend the envelope rule.
								BodyDisplayTmp yellowDisplay = new BodyDisplayTmp(innerSheet, createBodyCopy: true);
								yellowDisplay.EnsureGraphics();
								displayListYellow.Add(yellowDisplay);
								if (sliderPosition > 25)
								{
									BodyDisplayTmp redDisplay = new BodyDisplayTmp(solidBody, createBodyCopy: true);
									redDisplay.EnsureGraphics();
									displayListRed.Add(redDisplay);
									if (sliderPosition > 50 && envelopeRuleChecked && !suspendEnvelopeRule)
									{
										BodyDisplayTmp orangeDisplay = new BodyDisplayTmp(outerSheet, createBodyCopy: true);
										orangeDisplay.EnsureGraphics();
										displayListOrange.Add(orangeDisplay);
									}
								}
							}
							else
							{
								// Shaft phases mirror the bore: the outer sheet grows first by
								// plusWidth, then the face by minusWidth, then the inner sheet
								// toward totalWidth. Every shaft thicken uses a negative
								// half-growth.
								if (sliderPosition <= 25)
								{
									outerSheetGrowth = plusWidth * ((double)sliderPosition / 25.0);
								}
								else if (sliderPosition > 25 && sliderPosition <= 50)
								{
									outerSheetGrowth = plusWidth;
									faceGrowth = minusWidth * ((double)(sliderPosition - 25) / 25.0);
								}
								else
								{
									outerSheetGrowth = plusWidth;
									faceGrowth = minusWidth;
									innerSheetGrowth = totalWidth * ((double)(sliderPosition - 50) / 50.0);
								}
								if (innerSheetGrowth != 0.0)
								{
									innerSheet.Thicken((0.0 - innerSheetGrowth) / 2.0, false);
								}
								if (faceGrowth != 0.0)
								{
									solidBody.Thicken((0.0 - faceGrowth) / 2.0, false);
								}
								if (outerSheetGrowth != 0.0)
								{
									outerSheet.Thicken((0.0 - outerSheetGrowth) / 2.0, false);
								}
								innerSheet.Transform(matrix);
								solidBody.Transform(matrix);
								outerSheet.Transform(matrix);
								// Shaft colours: the outer sheet is red, the face turns yellow
								// after 25, and the inner sheet turns orange under the same
								// envelope conditions.
								BodyDisplayTmp redDisplay = new BodyDisplayTmp(outerSheet, createBodyCopy: true);
								redDisplay.EnsureGraphics();
								displayListRed.Add(redDisplay);
								if (sliderPosition > 25)
								{
									BodyDisplayTmp yellowDisplay = new BodyDisplayTmp(solidBody, createBodyCopy: true);
									yellowDisplay.EnsureGraphics();
									displayListYellow.Add(yellowDisplay);
									if (sliderPosition > 50 && envelopeRuleChecked && !suspendEnvelopeRule)
									{
										BodyDisplayTmp orangeDisplay = new BodyDisplayTmp(innerSheet, createBodyCopy: true);
										orangeDisplay.EnsureGraphics();
										displayListOrange.Add(orangeDisplay);
									}
								}
							}
							// Skips the symmetric code for this face.
							continue;
						}
						// Symmetric case: limitRadius is the radius at the limit. For example, D = 10 with plus
						// = 0.1 gives deviation = |10.1 - 10| = 0.1 before scaling.
						double limitRadius = (cylinder.Radius * 2.0 + plus) / 2.0;
						// thickenSign sets the thicken direction: +1 for a bore and -1 for a shaft.
						int thickenSign = -1;
						if (isBore)
						{
							limitRadius = (cylinder.Radius * 2.0 - plus) / 2.0;
							thickenSign = 1;
						}
						double deviation = Math.Abs(limitRadius * 2.0 - cylinder.Radius * 2.0);
						// Width of the zone band on screen, for example a deviation of 0.1 at
						// scale 20 gives 2.
						double zoneWidth = deviation * scale;
						// For a shaft the first sheet lies outside the face and the second inside;
						// a bore swaps them. For example radius 5 and width 2 give 6 and 4 for a
						// shaft.
						double firstSheetRadius = cylinder.Radius * 2.0 / 2.0 + zoneWidth / 2.0;
						double secondSheetRadius = cylinder.Radius * 2.0 / 2.0 - zoneWidth / 2.0;
						if (isBore)
						{
							firstSheetRadius = cylinder.Radius * 2.0 / 2.0 - zoneWidth / 2.0;
							secondSheetRadius = cylinder.Radius * 2.0 / 2.0 + zoneWidth / 2.0;
							// A bore's first sheet may not fall below 5% of the diameter. For
							// example radius 1 with width 2 would give 0, so it becomes 0.1 and
							// zoneWidth becomes 1.8.
							if (firstSheetRadius < cylinder.Radius * 2.0 * 0.05)
							{
								firstSheetRadius = cylinder.Radius * 2.0 * 0.05;
								zoneWidth = (cylinder.Radius * 2.0 / 2.0 - firstSheetRadius) * 2.0;
							}
						}
						Cylinder firstCylinder = new Cylinder(cylinder.Origin, cylinder.DirX, cylinder.DirY, firstSheetRadius);
						ISolidBody firstSheet = DefaultModeler.Modeler.CreateModel().CreateSheet(firstCylinder, boxUV);
						Cylinder secondCylinder = new Cylinder(cylinder.Origin, cylinder.DirX, cylinder.DirY, secondSheetRadius);
						ISolidBody secondSheet = DefaultModeler.Modeler.CreateModel().CreateSheet(secondCylinder, boxUV);
						double firstSheetGrowth = 0.0;
						double faceThickness = 0.0;
						double secondSheetGrowth = 0.0;
						// Same three phases as the unequal case, with zoneWidth as the target of
						// the first two.
						if (sliderPosition <= 25)
						{
							firstSheetGrowth = zoneWidth * ((double)sliderPosition / 25.0);
						}
						else if (sliderPosition > 25 && sliderPosition <= 50)
						{
							firstSheetGrowth = zoneWidth;
							faceThickness = zoneWidth * ((double)(sliderPosition - 25) / 25.0);
							// For a shaft, a face thickness above the diameter is capped at 95% of
							// the diameter, for example diameter 2 and thickness 3 give 1.9.
							if (faceThickness > cylinder.Radius * 2.0 && !isBore)
							{
								faceThickness = cylinder.Radius * 2.0 - cylinder.Radius * 2.0 * 0.05;
							}
						}
						else
						{
							firstSheetGrowth = zoneWidth;
							faceThickness = zoneWidth;
							if (faceThickness > cylinder.Radius * 2.0 && !isBore)
							{
								faceThickness = cylinder.Radius * 2.0 - cylinder.Radius * 2.0 * 0.05;
							}
							// Grows toward twice the unscaled deviation times scale, reached at
							// 100. For example deviation 0.1, scale 20 and slider 75 give 2.0.
							secondSheetGrowth = deviation * 2.0 * (double)(sliderPosition - 50) / 50.0 * scale;
						}
						if (firstSheetGrowth != 0.0)
						{
							firstSheet.Thicken((double)thickenSign * (firstSheetGrowth / 2.0), false);
						}
						if (faceThickness != 0.0)
						{
							// The face band of a bore is thickened with the sign opposite to its
							// sheets.
							int faceThickenSign = thickenSign;
							if (isBore)
							{
								faceThickenSign *= -1;
							}
							solidBody.Thicken((double)faceThickenSign * (faceThickness / 2.0), false);
						}
						if (secondSheetGrowth != 0.0)
						{
							secondSheet.Thicken((double)thickenSign * (secondSheetGrowth / 2.0), false);
						}
						firstSheet.Transform(matrix);
						solidBody.Transform(matrix);
						secondSheet.Transform(matrix);
						// Bores show the first sheet yellow and the face red. Shafts show the
						// first sheet red and the face yellow. In both, the second sheet is orange
						// above 50 when the envelope rule applies.
						if (isBore)
						{
							BodyDisplayTmp yellowDisplay = new BodyDisplayTmp(firstSheet, createBodyCopy: true);
							yellowDisplay.EnsureGraphics();
							displayListYellow.Add(yellowDisplay);
							if (sliderPosition > 25)
							{
								BodyDisplayTmp redDisplay = new BodyDisplayTmp(solidBody, createBodyCopy: true);
								redDisplay.EnsureGraphics();
								displayListRed.Add(redDisplay);
								if (sliderPosition > 50 && envelopeRuleChecked && !suspendEnvelopeRule)
								{
									BodyDisplayTmp orangeDisplay = new BodyDisplayTmp(secondSheet, createBodyCopy: true);
									orangeDisplay.EnsureGraphics();
									displayListOrange.Add(orangeDisplay);
								}
							}
						}
						else
						{
							BodyDisplayTmp redDisplay = new BodyDisplayTmp(firstSheet, createBodyCopy: true);
							redDisplay.EnsureGraphics();
							displayListRed.Add(redDisplay);
							if (sliderPosition > 25)
							{
								BodyDisplayTmp yellowDisplay = new BodyDisplayTmp(solidBody, createBodyCopy: true);
								yellowDisplay.EnsureGraphics();
								displayListYellow.Add(yellowDisplay);
								if (sliderPosition > 50 && envelopeRuleChecked && !suspendEnvelopeRule)
								{
									BodyDisplayTmp orangeDisplay = new BodyDisplayTmp(secondSheet, createBodyCopy: true);
									orangeDisplay.EnsureGraphics();
									displayListOrange.Add(orangeDisplay);
								}
							}
						}
					}
				}
				// Returns true once the dimension has a tolerance, even when every face was
				// skipped as non-cylindrical.
				return true;
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies(null, displayListRed, displayListYellow, displayListOrange, originalBodyEdges);
			}

			public void ResetCache()
			{
				foreach (BodyDisplayTmp item in displayListRed)
				{
					item.Dispose();
				}
				displayListRed.Clear();
				foreach (BodyDisplayTmp bodyDisplay in displayListYellow)
				{
					bodyDisplay.Dispose();
				}
				displayListYellow.Clear();
				foreach (BodyDisplayTmp bodyDisplay in displayListOrange)
				{
					bodyDisplay.Dispose();
				}
				displayListOrange.Clear();
				originalBodyEdges.Clear();
			}
		}

		/// <summary>
		/// Angularity zones. Each cylindrical face gives a cylinder of radius tolerance times scale
		/// along its axis, and each other face gives a thickened copy. All pieces are merged into
		/// one red body, and the tooltip title and text are chosen from the feature type and the
		/// hovered element.
		/// </summary>
		public class GDTDecodingToleranceTypeAngularity : IGDTDecodingToleranceZone
		{
			private GDTDecodingOptionsPanel optionsPanel;

			private readonly IInteractionContext currentContext;

			private readonly List<BodyDisplayTmp> displayListRed;

			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				if (!NominalHelper.IsAlive(feature))
				{
					return false;
				}
				ITransformOcc transformOcc = feature as ITransformOcc;
				Matrix matrix = ((transformOcc != null) ? transformOcc.TransformFromMaster : Matrix.Identity);
				ISolidBody solidBody = null;
				double value = FCF.ToleranceValue.Value;
				int faceCount = 0;
				if (!GDTDecodingToleranceZoneTypes.GetNominalFaces(feature, out var nominalFaces))
				{
					return false;
				}
				// The feature class decides the shape wording passed into the tolerance-value
				// tooltip.
				GDTDecodingToleranceZoneTypes.DatumFeatureType featureType = GDTDecodingToleranceZoneTypes.GetFeatureType(((IHasName)feature).Name);
				Feature.TryGetResourceString("Slot", out var slotName);
				_ = slotName == ((IHasName)feature).Name;
				using (new SetPartition(Partition.Masters))
				{
					foreach (INominalFace item in nominalFaces)
					{
						if (!item.TryGetGeometry(out var owner))
						{
							return false;
						}
						// Only the concrete Cylinder type takes the axis-cylinder path. Any other
						// geometry, including other ICylinder implementations, is thickened as a
						// face.
						if (owner is Cylinder cylinder)
						{
							IFrame frame = cylinder.Frame;
							ILine axis = cylinder.Axis;
							double? minValue = null;
							double? maxValue = null;
							// Any stops at the first face whose extreme points cannot be found.
							// Each call resets and overwrites the captured min and max, so after a
							// full pass they hold the extent of the last face in the list, not of
							// the current one.
							if (nominalFaces.Any((INominalFace face) => !DetermineExtremePointsForCylindricalFaces(face, frame, axis, out minValue, out maxValue)))
							{
								return false;
							}
							if (!maxValue.HasValue || !minValue.HasValue)
							{
								return false;
							}
							double length = Math.Abs(maxValue.Value - minValue.Value);
							Point3D startPoint = axis.Evaluate(minValue.Value).Point;
							ISolidBody cylinderBody = ExtrudeCylinder(new Plane(startPoint, frame.DirX, frame.DirY), new Circle(startPoint, frame.DirZ, value * scale), length);
							if (cylinderBody == null)
							{
								return false;
							}
							if (solidBody == null)
							{
								solidBody = cylinderBody;
							}
							else
							{
								solidBody.CombineDisjoint(CollectionHelper.Collection(cylinderBody));
							}
						}
						else
						{
							ISolidBody faceBody = ((IBodyForm)item.GetParent<INominalBody>().Form).Body.CopyFaces(new Collection<IFace> { ((IDesignFace)item).ModelerFace });
							// The face copy is thickened by the tolerance value as stored.
							faceBody.Thicken(value, true);
							if (solidBody == null)
							{
								solidBody = faceBody;
							}
							else
							{
								solidBody.CombineDisjoint(CollectionHelper.Collection(faceBody));
							}
						}
						faceCount++;
					}
					string tooltipDisplaySize;
					// tooltipDisplaySize is the shape wording used only in the tolerance-value
					// case below.
					switch (featureType)
					{
					case GDTDecodingToleranceZoneTypes.DatumFeatureType.Planar:
						_ = Properties.Resources.GDTAllPointsOn;
						tooltipDisplaySize = Properties.Resources.GDTToleranceValueShapeSlabLikeText;
						break;
					case GDTDecodingToleranceZoneTypes.DatumFeatureType.CylindricalConical:
						if (faceCount > 1)
						{
							string.Format(Properties.Resources.GDTSymbolCFCOrientationBoreShaftText, Properties.Resources.GDTAxes);
						}
						else
						{
							string.Format(Properties.Resources.GDTSymbolCFCOrientationBoreShaftText, Properties.Resources.GDTAxis);
						}
						tooltipDisplaySize = Properties.Resources.GDTToleranceValueShapeCylindricalText;
						break;
					case GDTDecodingToleranceZoneTypes.DatumFeatureType.SlabSlotLike:
						_ = Properties.Resources.GDTSymbolCFCOrientationSlabSlotText;
						tooltipDisplaySize = Properties.Resources.GDTToleranceValueShapeSlabLikeText;
						break;
					default:
						_ = Properties.Resources.GDTSymbolCFCOrientationStraightSurfaceLines;
						tooltipDisplaySize = Properties.Resources.GDTToleranceValueShapeStraightRibbonLikeText;
						break;
					}
					IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
					string tooltip = string.Empty;
					// FindMmcSize result. The modifier cases round and rescale it in place, so the
					// value reaching the tooltip is the one after the last matching hit.
					double mmcSize = GDTDecodingToleranceZoneTypes.FindMmcSize(FCF);
					foreach (SelectionHit hit in ((IHostWindow)activeWindow).CurrentHitList)
					{
						if (!(hit.Target is IToleranceValueElementHandle toleranceValueElementHandle))
						{
							continue;
						}
						ToleranceValueElementType type = toleranceValueElementHandle.Type;
						Units units = ((IHasUnits)currentContext).Units.CreateLocalCopy();
						switch (type)
						{
						// Free-state hits are skipped without changing title or text.
						case ToleranceValueElementType.FreeStateType:
							continue;
						case ToleranceValueElementType.ToleranceValueType:
						{
							double shownTolerance = FCF.ToleranceValue.Value * 1000.0;
							string unitsLabel = Properties.Resources.GDTUnitsMillimeters;
							if (units.UnitsType == UnitsType.English)
							{
								shownTolerance = FCF.ToleranceValue.Value;
								unitsLabel = Properties.Resources.GDTUnitsInches;
							}
							tooltip = string.Format(Properties.Resources.GDTToleranceValueTemplate, tooltipDisplaySize, shownTolerance, unitsLabel);
							tooltip = ((!DoesFCFHaveModifier(FCF.ToleranceValue)) ? (tooltip + Properties.Resources.GDTToleranceValueNoFollowingModifierText) : (tooltip + " ... "));
							TooltipTitle = Properties.Resources.GDTToleranceZoneTitle;
							break;
						}
						case ToleranceValueElementType.Modifier:
						{
							TooltipTitle = Properties.Resources.GDTToleranceZoneSizeModifierTitle;
							switch (toleranceValueElementHandle.Parent.ToleranceValue.Modifier)
							{
							case MaterialConditionModifier.MMC:
							{
								string arg = Properties.Resources.GDTModifierConstraintLocationFeaturesDRFFullyConstrainedText;
								mmcSize = Math.Round(mmcSize, 5);
								if (units.UnitsType == UnitsType.Metric)
								{
									mmcSize *= 1000.0;
								}
								tooltip = string.Format(Properties.Resources.GDTModifierFieldTemplateText, string.Format(Properties.Resources.GDTModifierModLMCText, mmcSize), arg);
								break;
							}
							case MaterialConditionModifier.LMC:
							{
								string arg = Properties.Resources.GDTModifierConstraintLocationFeaturesDRFFullyConstrainedText;
								mmcSize = Math.Round(mmcSize, 5);
								if (units.UnitsType == UnitsType.Metric)
								{
									mmcSize *= 1000.0;
								}
								tooltip = string.Format(Properties.Resources.GDTModifierFieldTemplateText, string.Format(Properties.Resources.GDTModifierModMMCText, mmcSize), arg);
								break;
							}
							}
							break;
						}
						case ToleranceValueElementType.TangentPlaneType:
							tooltip = Properties.Resources.GDTTangentPlaneSymbolText;
							TooltipTitle = Properties.Resources.GDTTangentPlaneSymbolTitle;
							break;
						case ToleranceValueElementType.StatisticalToleranceType:
							tooltip = Properties.Resources.GDTStatisticalToleranceText;
							TooltipTitle = Properties.Resources.GDTStatisticalToleranceTitle;
							break;
						}
					}
					// A single red body holds all pieces. It returns false when no face produced
					// one.
					if (solidBody != null)
					{
						solidBody.Transform(matrix);
						BodyDisplayTmp bodyDisplayTmp = new BodyDisplayTmp(solidBody);
						bodyDisplayTmp.EnsureGraphics();
						displayListRed.Add(bodyDisplayTmp);
						return true;
					}
					return false;
				}
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies(null, displayListRed);
			}

			public void ResetCache()
			{
				foreach (BodyDisplayTmp item in displayListRed)
				{
					item.Dispose();
				}
				displayListRed.Clear();
			}
		}

		/// <summary>
		/// Parallelism checks only that the feature is alive and has geometry, then reports success
		/// without adding bodies.
		/// </summary>
		public class GDTDecodingToleranceTypeParallelism : IGDTDecodingToleranceZone
		{
			private GDTDecodingOptionsPanel optionsPanel;

			private IInteractionContext currentContext;

			private readonly List<BodyDisplayTmp> displayListRed;

			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				if (!NominalHelper.IsAlive(feature))
				{
					return false;
				}
				if (!feature.TryGetGeometry(out var owner))
				{
					return false;
				}
				return true;
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies(null, displayListRed);
			}

			public void ResetCache()
			{
				foreach (BodyDisplayTmp item in displayListRed)
				{
					item.Dispose();
				}
				displayListRed.Clear();
			}
		}

		/// <summary>
		/// Perpendicularity sets the tooltip title from the hovered element but builds no bodies,
		/// so GetToleranceZoneBodies returns an empty container.
		/// </summary>
		public class GDTDecodingToleranceTypePerpendicularity : IGDTDecodingToleranceZone
		{
			private readonly IInteractionContext currentContext;

			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			/// <summary>
			/// Empty strings keep the tooltip properties non-null before any zone is created.
			/// </summary>
			public GDTDecodingToleranceTypePerpendicularity(IInteractionContext context)
			{
				TooltipText = string.Empty;
				TooltipTitle = string.Empty;
				currentContext = context;
			}

			/// <summary>
			/// Returns false only when the feature's faces cannot be gathered.
			/// </summary>
			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				if (!GDTDecodingToleranceZoneTypes.GetNominalFaces(feature, out var nominalFaces))
				{
					return false;
				}
				int faceCount = 0;
				using (new SetPartition(Partition.Masters))
				{
					// Counts the faces so the bore/shaft text can tell one axis from several.
					foreach (INominalFace item in nominalFaces)
					{
						faceCount++;
					}
					GDTDecodingToleranceZoneTypes.DatumFeatureType featureType = GDTDecodingToleranceZoneTypes.GetFeatureType(((IHasName)feature).Name);
					string tooltipDisplaySize;
					switch (featureType)
					{
					case GDTDecodingToleranceZoneTypes.DatumFeatureType.Planar:
						_ = Properties.Resources.GDTAllPointsOn;
						tooltipDisplaySize = Properties.Resources.GDTToleranceValueShapeSlabLikeText;
						break;
					case GDTDecodingToleranceZoneTypes.DatumFeatureType.CylindricalConical:
						if (faceCount > 1)
						{
							string.Format(Properties.Resources.GDTSymbolCFCOrientationBoreShaftText, Properties.Resources.GDTAxes);
						}
						else
						{
							string.Format(Properties.Resources.GDTSymbolCFCOrientationBoreShaftText, Properties.Resources.GDTAxis);
						}
						tooltipDisplaySize = Properties.Resources.GDTToleranceValueShapeCylindricalText;
						break;
					case GDTDecodingToleranceZoneTypes.DatumFeatureType.SlabSlotLike:
						_ = Properties.Resources.GDTSymbolCFCOrientationSlabSlotText;
						tooltipDisplaySize = Properties.Resources.GDTToleranceValueShapeSlabLikeText;
						break;
					default:
						_ = Properties.Resources.GDTSymbolCFCOrientationStraightSurfaceLines;
						tooltipDisplaySize = Properties.Resources.GDTToleranceValueShapeStraightRibbonLikeText;
						break;
					}
					IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
					string arg = string.Empty;
					double mmcSize = GDTDecodingToleranceZoneTypes.FindMmcSize(FCF);
					foreach (SelectionHit hit in ((IHostWindow)activeWindow).CurrentHitList)
					{
						if (!(hit.Target is IToleranceValueElementHandle toleranceValueElementHandle))
						{
							continue;
						}
						ToleranceValueElementType type = toleranceValueElementHandle.Type;
						Units units = ((IHasUnits)currentContext).Units.CreateLocalCopy();
						switch (type)
						{
						case ToleranceValueElementType.FreeStateType:
							continue;
						case ToleranceValueElementType.ToleranceValueType:
						{
							double shownTolerance = FCF.ToleranceValue.Value * 1000.0;
							string unitsText = Properties.Resources.GDTUnitsMillimeters;
							if (units.UnitsType == UnitsType.English)
							{
								shownTolerance = FCF.ToleranceValue.Value;
								unitsText = Properties.Resources.GDTUnitsInches;
							}
							arg = string.Format(Properties.Resources.GDTToleranceValueTemplate, tooltipDisplaySize, shownTolerance, unitsText);
							arg = ((!DoesFCFHaveModifier(FCF.ToleranceValue)) ? (arg + Properties.Resources.GDTModifierConstraintNoConstraintsText) : (arg + " ... "));
							TooltipTitle = Properties.Resources.GDTToleranceZoneTitle;
							break;
						}
						case ToleranceValueElementType.Modifier:
						{
							TooltipTitle = Properties.Resources.GDTToleranceZoneSizeModifierTitle;
							switch (toleranceValueElementHandle.Parent.ToleranceValue.Modifier)
							{
							case MaterialConditionModifier.MMC:
							{
								string constraintText = Properties.Resources.GDTModifierConstraintLocationFeaturesDRFFullyConstrainedText;
								mmcSize = Math.Round(mmcSize, 5);
								if (units.UnitsType == UnitsType.Metric)
								{
									mmcSize *= 1000.0;
								}
								arg = string.Format(Properties.Resources.GDTModifierFieldTemplateText, string.Format(Properties.Resources.GDTModifierModLMCText, mmcSize), constraintText);
								break;
							}
							case MaterialConditionModifier.LMC:
							{
								string constraintText = Properties.Resources.GDTModifierConstraintLocationFeaturesDRFFullyConstrainedText;
								mmcSize = Math.Round(mmcSize, 5);
								if (units.UnitsType == UnitsType.Metric)
								{
									mmcSize *= 1000.0;
								}
								arg = string.Format(Properties.Resources.GDTModifierFieldTemplateText, string.Format(Properties.Resources.GDTModifierModMMCText, mmcSize), constraintText);
								break;
							}
							}
							break;
						}
						case ToleranceValueElementType.TangentPlaneType:
							arg = Properties.Resources.GDTTangentPlaneSymbolText;
							TooltipTitle = Properties.Resources.GDTTangentPlaneSymbolTitle;
							break;
						case ToleranceValueElementType.StatisticalToleranceType:
							arg = Properties.Resources.GDTStatisticalToleranceText;
							TooltipTitle = Properties.Resources.GDTStatisticalToleranceTitle;
							break;
						}
					}
				}
				// Returns true once the faces were gathered, whatever the hit list held.
				return true;
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies();
			}

			public void ResetCache()
			{
			}
		}

		/// <summary>
		/// Circularity zones for cylinders, cones and spheres: DoThicken gives red outer and yellow
		/// inner bands of the tolerance value, and for cylinders the scale is limited first so the
		/// inner band cannot approach the axis.
		/// </summary>
		public class GDTDecodingToleranceTypeCircularity : IGDTDecodingToleranceZone
		{
			private GDTDecodingOptionsPanel optionsPanel;

			private IInteractionContext currentContext;

			private readonly List<BodyDisplayTmp> displayListRed;

			private readonly List<BodyDisplayTmp> displayListYellow;

			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				if (feature == null)
				{
					return false;
				}
				if (!feature.TryGetGeometry(out var geom))
				{
					return false;
				}
				ISolidBody solidBody;
				ISolidBody innerBody;
				Cylinder cylinder = geom as Cylinder;
				bool isCylinder = cylinder != null;
				bool isCone = geom is Cone;
				bool isSphere = geom is Sphere;
				double value = FCF.ToleranceValue.Value;
				// The text is fixed to the Circularity help topic. The hit-list loop below sets
				// only the title.
				TooltipText = "<topic Topics/Circularity.htm>";
				bool zoneBuilt = false;
				int bodyCount = 0;
				if (isCylinder)
				{
					// When the scaled tolerance would leave less than half of (radius −
					// tolerance), scale is lowered to hit that limit exactly. For example radius
					// 5, tolerance 0.1 and scale 40 give a margin of 4.9; since 5 − 4 = 1 < 2.45,
					// scale becomes 25.5. The change stays inside this method.
					double radiusMargin = cylinder.Radius - value;
					double scaledTolerance = value * scale;
					if (cylinder.Radius - scaledTolerance < 0.5 * radiusMargin)
					{
						scale = (cylinder.Radius - 0.5 * radiusMargin) / value;
					}
					solidBody = GDTDecodingToleranceZoneTypes.DoThicken(feature, value, value, scale, simpleThicken: false, out innerBody, out bodyCount);
					if (solidBody != null && innerBody != null)
					{
						BodyDisplayTmp redDisplay = new BodyDisplayTmp(solidBody, createBodyCopy: true);
						BodyDisplayTmp yellowDisplay = new BodyDisplayTmp(innerBody, createBodyCopy: true);
						redDisplay.EnsureGraphics();
						yellowDisplay.EnsureGraphics();
						displayListRed.Add(redDisplay);
						displayListYellow.Add(yellowDisplay);
						zoneBuilt = true;
					}
				}
				// Cones and spheres use the scale as passed, without the limit.
				if (isCone)
				{
					solidBody = GDTDecodingToleranceZoneTypes.DoThicken(feature, value, value, scale, simpleThicken: false, out innerBody, out bodyCount);
					if (solidBody != null && innerBody != null)
					{
						BodyDisplayTmp redDisplay = new BodyDisplayTmp(solidBody, createBodyCopy: true);
						BodyDisplayTmp yellowDisplay = new BodyDisplayTmp(innerBody, createBodyCopy: true);
						redDisplay.EnsureGraphics();
						yellowDisplay.EnsureGraphics();
						displayListRed.Add(redDisplay);
						displayListYellow.Add(yellowDisplay);
						zoneBuilt = true;
					}
				}
				if (isSphere)
				{
					solidBody = GDTDecodingToleranceZoneTypes.DoThicken(feature, value, value, scale, simpleThicken: false, out innerBody, out bodyCount);
					if (solidBody != null && innerBody != null)
					{
						BodyDisplayTmp redDisplay = new BodyDisplayTmp(solidBody, createBodyCopy: true);
						BodyDisplayTmp yellowDisplay = new BodyDisplayTmp(innerBody, createBodyCopy: true);
						redDisplay.EnsureGraphics();
						yellowDisplay.EnsureGraphics();
						displayListRed.Add(redDisplay);
						displayListYellow.Add(yellowDisplay);
						zoneBuilt = true;
					}
				}
				// The tooltip is built only after a zone was made; otherwise the method returns
				// false.
				if (zoneBuilt)
				{
					IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
					string arg = string.Empty;
					foreach (SelectionHit item in ((IHostWindow)activeWindow).CurrentHitList)
					{
						if (!(item.Target is IToleranceValueElementHandle toleranceValueElementHandle))
						{
							continue;
						}
						ToleranceValueElementType type = toleranceValueElementHandle.Type;
						Units units = ((IHasUnits)currentContext).Units.CreateLocalCopy();
						switch (type)
						{
						case ToleranceValueElementType.ToleranceValueType:
						{
							double shownTolerance = FCF.ToleranceValue.Value * 1000.0;
							string unitsText = Properties.Resources.GDTUnitsMillimeters;
							if (units.UnitsType == UnitsType.English)
							{
								shownTolerance = FCF.ToleranceValue.Value;
								unitsText = Properties.Resources.GDTUnitsInches;
							}
							string valueText = string.Format(Properties.Resources.GDTToleranceValueValueCylindricalText, shownTolerance);
							arg = string.Format(Properties.Resources.GDTToleranceValueTemplate, Properties.Resources.GDTToleranceValueShapeRadiusText, valueText, unitsText);
							arg = ((!DoesFCFHaveModifier(FCF.ToleranceValue)) ? (arg + Properties.Resources.GDTModifierConstraintNoConstraintsText) : (arg + " ... "));
							TooltipTitle = Properties.Resources.GDTToleranceZoneTitle;
							break;
						}
						case ToleranceValueElementType.TangentPlaneType:
							arg = Properties.Resources.GDTTangentPlaneSymbolText;
							TooltipTitle = Properties.Resources.GDTTangentPlaneSymbolTitle;
							// Without a later modifier the no-constraints text is appended with a
							// space; otherwise "..." is appended.
							if (!DoesFCFHaveFollowingModifier(GDTDecodingToleranceZoneTypes.FCFModifierType.FreeState, FCF.ToleranceValue))
							{
								arg = arg + " " + Properties.Resources.GDTModifierConstraintNoConstraintsText;
							}
							else
							{
								arg += "...";
							}
							break;
						case ToleranceValueElementType.StatisticalToleranceType:
							arg = Properties.Resources.GDTStatisticalToleranceText;
							TooltipTitle = Properties.Resources.GDTStatisticalToleranceTitle;
							if (!DoesFCFHaveFollowingModifier(GDTDecodingToleranceZoneTypes.FCFModifierType.StatisicalTolerance, FCF.ToleranceValue))
							{
								arg = arg + " " + Properties.Resources.GDTModifierConstraintNoConstraintsText;
							}
							break;
						}
					}
					return true;
				}
				return false;
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies(null, displayListRed, displayListYellow);
			}

			public void ResetCache()
			{
				foreach (BodyDisplayTmp item in displayListRed)
				{
					item.Dispose();
				}
				displayListRed.Clear();
				foreach (BodyDisplayTmp bodyDisplay in displayListYellow)
				{
					bodyDisplay.Dispose();
				}
				displayListYellow.Clear();
			}
		}

		/// <summary>
		/// Cylindricity: a tube zone from DoThicken, red outer and yellow inner, allowed only when
		/// the feature's own geometry is an ICylinder.
		/// </summary>
		public class GDTDecodingToleranceTypeCylindricity : IGDTDecodingToleranceZone
		{
			private GDTDecodingOptionsPanel optionsPanel;

			private readonly IInteractionContext currentContext;

			private readonly List<BodyDisplayTmp> displayListRed;

			private readonly List<BodyDisplayTmp> displayListYellow;

			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				if (feature == null)
				{
					return false;
				}
				if (!feature.TryGetGeometry(out var owner))
				{
					return false;
				}
				GDTDecodingToleranceZoneTypes.GetNominalFaces(feature, out var _);
				if (!(owner is ICylinder))
				{
					return false;
				}
				double value = FCF.ToleranceValue.Value;
				// Both sides use the tolerance value, so DoThicken takes its symmetric branch.
				ISolidBody solidBody = GDTDecodingToleranceZoneTypes.DoThicken(feature, value, value, scale, simpleThicken: false, out var innerBody, out var _);
				IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
				string arg = string.Empty;
				foreach (SelectionHit item in ((IHostWindow)activeWindow).CurrentHitList)
				{
					if (!(item.Target is IToleranceValueElementHandle toleranceValueElementHandle))
					{
						continue;
					}
					ToleranceValueElementType type = toleranceValueElementHandle.Type;
					Units units = ((IHasUnits)currentContext).Units.CreateLocalCopy();
					switch (type)
					{
					case ToleranceValueElementType.ToleranceValueType:
					{
						double shownTolerance = FCF.ToleranceValue.Value * 1000.0;
						string unitsText = Properties.Resources.GDTUnitsMillimeters;
						if (units.UnitsType == UnitsType.English)
						{
							shownTolerance = FCF.ToleranceValue.Value;
							unitsText = Properties.Resources.GDTUnitsInches;
						}
						string valueText = string.Format(Properties.Resources.GDTToleranceValueValueTubeLikeCylindricityText, shownTolerance);
						arg = string.Format(Properties.Resources.GDTToleranceValueTemplate, Properties.Resources.GDTToleranceValueShapeTubeLikeText, valueText, unitsText);
						arg = ((!DoesFCFHaveModifier(FCF.ToleranceValue)) ? (arg + Properties.Resources.GDTModifierConstraintNoConstraintsText) : (arg + " ... "));
						TooltipTitle = Properties.Resources.GDTToleranceZoneTitle;
						break;
					}
					case ToleranceValueElementType.FreeStateType:
						arg = Properties.Resources.GDTModifierModFreeStateText;
						TooltipTitle = Properties.Resources.GDTFreeStateSymbolTitle;
						if (!DoesFCFHaveFollowingModifier(GDTDecodingToleranceZoneTypes.FCFModifierType.FreeState, FCF.ToleranceValue))
						{
							arg = arg + " " + Properties.Resources.GDTModifierConstraintNoConstraintsText;
						}
						else
						{
							arg += "...";
						}
						break;
					case ToleranceValueElementType.StatisticalToleranceType:
						arg = Properties.Resources.GDTStatisticalToleranceText;
						TooltipTitle = Properties.Resources.GDTStatisticalToleranceTitle;
						if (!DoesFCFHaveFollowingModifier(GDTDecodingToleranceZoneTypes.FCFModifierType.StatisicalTolerance, FCF.ToleranceValue))
						{
							arg = arg + " " + Properties.Resources.GDTModifierConstraintNoConstraintsText;
						}
						break;
					}
				}
				// The bodies are added after the tooltip pass, and only when both exist.
				if (solidBody != null && innerBody != null)
				{
					BodyDisplayTmp redDisplay = new BodyDisplayTmp(solidBody, createBodyCopy: true);
					BodyDisplayTmp yellowDisplay = new BodyDisplayTmp(innerBody, createBodyCopy: true);
					redDisplay.EnsureGraphics();
					yellowDisplay.EnsureGraphics();
					displayListRed.Add(redDisplay);
					displayListYellow.Add(yellowDisplay);
					return true;
				}
				return false;
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies(null, displayListRed, displayListYellow);
			}

			public void ResetCache()
			{
				foreach (BodyDisplayTmp item in displayListRed)
				{
					item.Dispose();
				}
				displayListRed.Clear();
				foreach (BodyDisplayTmp bodyDisplay in displayListYellow)
				{
					bodyDisplay.Dispose();
				}
				displayListYellow.Clear();
			}
		}

		/// <summary>
		/// Flatness: red and yellow bands from DoThicken on a planar feature, plus tooltip handling
		/// for value, modifier, free-state and statistical elements.
		/// </summary>
		public class GDTDecodingToleranceTypeFlatness : IGDTDecodingToleranceZone
		{
			private readonly IInteractionContext currentContext;

			private readonly List<BodyDisplayTmp> displayListRed = new List<BodyDisplayTmp>();

			private readonly List<BodyDisplayTmp> displayListYellow = new List<BodyDisplayTmp>();

			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			public GDTDecodingToleranceTypeFlatness(IInteractionContext context)
			{
				TooltipText = string.Empty;
				TooltipTitle = string.Empty;
				currentContext = context;
			}

			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
				if (feature == null)
				{
					return false;
				}
				if (!feature.TryGetGeometry(out var geom))
				{
					return false;
				}
				// Only features whose geometry is an IPlane are accepted.
				if (!(geom is IPlane))
				{
					return false;
				}
				double value = FCF.ToleranceValue.Value;
				ISolidBody solidBody = GDTDecodingToleranceZoneTypes.DoThicken(feature, value, value, scale, simpleThicken: false, out var innerBody, out var _);
				// Missing bands are not treated as failure. The method goes on to the tooltip and
				// still returns true.
				if (solidBody != null && innerBody != null)
				{
					BodyDisplayTmp redDisplay = new BodyDisplayTmp(solidBody, createBodyCopy: true);
					BodyDisplayTmp yellowDisplay = new BodyDisplayTmp(innerBody, createBodyCopy: true);
					redDisplay.EnsureGraphics();
					yellowDisplay.EnsureGraphics();
					displayListRed.Add(redDisplay);
					displayListYellow.Add(yellowDisplay);
				}
				double mmcSize = GDTDecodingToleranceZoneTypes.FindMmcSize(FCF);
				string tooltip = string.Empty;
				foreach (SelectionHit item in ((IHostWindow)activeWindow).CurrentHitList)
				{
					if (!(item.Target is IToleranceValueElementHandle toleranceValueElementHandle))
					{
						continue;
					}
					ToleranceValueElementType type = toleranceValueElementHandle.Type;
					Units units = ((IHasUnits)currentContext).Units.CreateLocalCopy();
					switch (type)
					{
					case ToleranceValueElementType.TangentPlaneType:
						continue;
					case ToleranceValueElementType.ToleranceValueType:
					{
						double shownTolerance = FCF.ToleranceValue.Value * 1000.0;
						string arg = Properties.Resources.GDTUnitsMillimeters;
						if (units.UnitsType == UnitsType.English)
						{
							shownTolerance = FCF.ToleranceValue.Value;
							arg = Properties.Resources.GDTUnitsInches;
						}
						string valueText = string.Format(Properties.Resources.GDTToleranceValueValueSlabLikeText, shownTolerance);
						tooltip = string.Format(Properties.Resources.GDTToleranceValueTemplate, Properties.Resources.GDTToleranceValueShapeSlabLikeText, valueText, arg);
						tooltip = ((!DoesFCFHaveModifier(FCF.ToleranceValue)) ? (tooltip + Properties.Resources.GDTModifierConstraintNoConstraintsText) : (tooltip + " ... "));
						TooltipTitle = Properties.Resources.GDTToleranceZoneTitle;
						break;
					}
					case ToleranceValueElementType.Modifier:
					{
						TooltipTitle = Properties.Resources.GDTToleranceZoneSizeModifierTitle;
						// Material-condition text ends in "... " when free state, statistical
						// tolerance or tangent plane follows; otherwise it ends in the
						// no-constraints text.
						string constraintText = ((!DoesFCFHaveFollowingModifier(GDTDecodingToleranceZoneTypes.FCFModifierType.MaterialCondition, FCF.ToleranceValue)) ? Properties.Resources.GDTModifierConstraintNoConstraintsText : "... ");
						switch (toleranceValueElementHandle.Parent.ToleranceValue.Modifier)
						{
						case MaterialConditionModifier.MMC:
						{
							mmcSize = Math.Round(mmcSize, 5);
							if (units.UnitsType == UnitsType.Metric)
							{
								mmcSize *= 1000.0;
							}
							tooltip = string.Format(Properties.Resources.GDTModifierFieldTemplateText, string.Format(Properties.Resources.GDTModifierModLMCText, mmcSize), constraintText);
							break;
						}
						case MaterialConditionModifier.LMC:
						{
							mmcSize = Math.Round(mmcSize, 5);
							if (units.UnitsType == UnitsType.Metric)
							{
								mmcSize *= 1000.0;
							}
							tooltip = string.Format(Properties.Resources.GDTModifierFieldTemplateText, string.Format(Properties.Resources.GDTModifierModMMCText, mmcSize), constraintText);
							break;
						}
						}
						break;
					}
					case ToleranceValueElementType.FreeStateType:
						tooltip = Properties.Resources.GDTModifierModFreeStateText;
						TooltipTitle = Properties.Resources.GDTFreeStateSymbolTitle;
						if (!DoesFCFHaveFollowingModifier(GDTDecodingToleranceZoneTypes.FCFModifierType.FreeState, FCF.ToleranceValue))
						{
							tooltip = tooltip + " " + Properties.Resources.GDTModifierConstraintNoConstraintsText;
						}
						else
						{
							tooltip += "...";
						}
						break;
					case ToleranceValueElementType.StatisticalToleranceType:
						tooltip = Properties.Resources.GDTStatisticalToleranceText;
						TooltipTitle = Properties.Resources.GDTStatisticalToleranceTitle;
						if (!DoesFCFHaveFollowingModifier(GDTDecodingToleranceZoneTypes.FCFModifierType.StatisicalTolerance, FCF.ToleranceValue))
						{
							tooltip = tooltip + " " + Properties.Resources.GDTModifierConstraintNoConstraintsText;
						}
						break;
					}
				}
				return true;
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies(null, displayListRed, displayListYellow);
			}

			public void ResetCache()
			{
				foreach (BodyDisplayTmp item in displayListRed)
				{
					item.Dispose();
				}
				displayListRed.Clear();
				foreach (BodyDisplayTmp bodyDisplay in displayListYellow)
				{
					bodyDisplay.Dispose();
				}
				displayListYellow.Clear();
			}
		}

		/// <summary>
		/// Straightness. In median-line mode each cylindrical face gets an axis cylinder. Otherwise
		/// each face is cut by the datum plane, or its first and last edges are used, to get two
		/// surface lines, and each line gets a ribbon as wide as the scaled tolerance.
		/// </summary>
		public class GDTDecodingToleranceTypeStraightness : IGDTDecodingToleranceZone
		{
			/// <summary>
			/// Chooses between the axis-cylinder zone and the surface-line ribbons.
			/// </summary>
			private readonly bool isMedianLine;

			/// <summary>
			/// Slicing plane for the surface-line ribbons. A null plane makes CreateToleranceZone
			/// fail in both modes.
			/// </summary>
			private readonly IPlane plane;

			private readonly List<BodyDisplayTmp> displayListRed = new List<BodyDisplayTmp>();

			private readonly IInteractionContext currentContext;

			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			public GDTDecodingToleranceTypeStraightness(IInteractionContext context, bool isMedLine, IPlane datumPlane)
			{
				currentContext = context;
				isMedianLine = isMedLine;
				plane = datumPlane;
			}

			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				ISolidBody solidBody = null;
				if (!NominalHelper.IsAlive(feature))
				{
					return false;
				}
				if (plane == null)
				{
					return false;
				}
				double value = FCF.ToleranceValue.Value;
				if (!feature.TryGetGeometry(out var owner))
				{
					return false;
				}
				Cylinder cylinder = owner as Cylinder;
				if (!GDTDecodingToleranceZoneTypes.GetNominalFaces(feature, out var nominalFaces))
				{
					return false;
				}
				foreach (INominalFace item in nominalFaces)
				{
					// A feature whose own geometry is not a Cylinder adds nothing in either mode,
					// and the method still returns true after the tooltip pass.
					if (cylinder != null)
					{
						if (isMedianLine)
						{
							if (!item.TryGetGeometry(out owner))
							{
								return false;
							}
							if (owner is Cylinder faceCylinder)
							{
								IFrame frame = faceCylinder.Frame;
								ILine axis = faceCylinder.Axis;
								using (new SetPartition(Partition.Masters))
								{
									double? minValue = null;
									double? maxValue = null;
									// Same extent search as Angularity: on success min and max
									// describe the last face in the list.
									if (nominalFaces.Any((INominalFace face) => !DetermineExtremePointsForCylindricalFaces(face, frame, axis, out minValue, out maxValue)))
									{
										return false;
									}
									if (!maxValue.HasValue || !minValue.HasValue)
									{
										return false;
									}
									double zoneLength = Math.Abs(maxValue.Value - minValue.Value);
									Point3D zoneStart = axis.Evaluate(minValue.Value).Point;
									ISolidBody cylinderBody = GDTDecodingToleranceZoneTypes.ExtrudeCylinder(new Plane(zoneStart, frame.DirX, frame.DirY), new Circle(zoneStart, frame.DirZ, value * scale), zoneLength);
									// The first result is taken even if it is null, and a later
									// face then takes its place. After that, only non-null
									// cylinders are merged.
									if (solidBody == null)
									{
										solidBody = cylinderBody;
										continue;
									}
									if (cylinderBody != null)
									{
										solidBody.CombineDisjoint(CollectionHelper.Collection(cylinderBody));
									}
									continue;
								}
							}
						}
						else
						{
							List<Point3D> linePoints = new List<Point3D>();
							// Every face is copied from the body that owns the master of the
							// feature's first nominal face.
							INominalBody parent = Occurrence.GetMaster(feature.NominalFaces.GetFirstMember()).GetParent<INominalBody>();
							using (new SetPartition(Partition.Masters))
							{
								ISolidBody faceCopy = parent.Form.Body.CopyFaces(new Collection<IFace> { item.ModelerFace });
								ICollection<IEdge> edges = ((IBodyWithEdgesInternal)faceCopy).Edges;
								IFace firstMember = ((IBodyWithFacesInternal)faceCopy).Faces.GetFirstMember();
								((IBodyWithFacesInternal)faceCopy).GetSliceIntersections(plane, out var intersection);
								if (intersection != null)
								{
									ICollection<IVertex> vertices = intersection.Section.Vertices;
									linePoints.AddRange(vertices.Select((IVertex vertex) => vertex.Position));
								}
								else
								{
									IEdge firstEdge = null;
									IEdge secondEdge = null;
									bool firstTaken = false;
									// firstEdge is the first edge listed and secondEdge ends up as
									// the last one, since every later edge overwrites it.
									foreach (IEdge edge in edges)
									{
										if (!firstTaken)
										{
											firstEdge = edge;
											firstTaken = true;
										}
										else
										{
											secondEdge = edge;
										}
									}
									if (firstEdge != null)
									{
										linePoints.Add(firstEdge.StartVertexPoint);
										linePoints.Add(firstEdge.EndVertexPoint);
										// A closed edge has equal start and end points, so its end
										// point is replaced by the curve midpoint to keep two
										// distinct points.
										if (linePoints[linePoints.Count - 2] == linePoints[linePoints.Count - 1])
										{
											linePoints[linePoints.Count - 1] = ((ITrimmedCurve)firstEdge).MidPoint;
										}
									}
									if (secondEdge != null)
									{
										linePoints.Add(secondEdge.StartVertexPoint);
										linePoints.Add(secondEdge.EndVertexPoint);
										if (linePoints[linePoints.Count - 2] == linePoints[linePoints.Count - 1])
										{
											linePoints[linePoints.Count - 1] = ((ITrimmedCurve)secondEdge).MidPoint;
										}
									}
								}
								// Exactly four points, two per line, are needed. Any other count
								// fails the whole build.
								if (linePoints.Count != 4)
								{
									return false;
								}
								// Two points count as lying on a line along a coordinate axis when
								// at least two of their coordinates agree within 1e-5. For example
								// (0,0,0) and (0,0,5) agree in X and Y.
								bool sameX = Math.Abs(linePoints[0].X - linePoints[2].X) < 1E-05;
								bool sameY = Math.Abs(linePoints[0].Y - linePoints[2].Y) < 1E-05;
								bool sameZ = Math.Abs(linePoints[0].Z - linePoints[2].Z) < 1E-05;
								bool pairsFirstWithThird = (sameX && sameY) || (sameX && sameZ) || (sameY && sameZ);
								sameX = Math.Abs(linePoints[0].X - linePoints[1].X) < 1E-05;
								sameY = Math.Abs(linePoints[0].Y - linePoints[1].Y) < 1E-05;
								sameZ = Math.Abs(linePoints[0].Z - linePoints[1].Z) < 1E-05;
								bool pairsFirstWithSecond = (sameX && sameY) || (sameX && sameZ) || (sameY && sameZ);
								Point3D firstLineStart;
								Point3D firstLineEnd;
								Point3D secondLineStart;
								Point3D secondLineEnd;
								// Point pairs are tried as 0–2 with 1–3, then 0–1 with 2–3, and
								// otherwise 0–3 with 1–2.
								if (pairsFirstWithThird)
								{
									firstLineStart = linePoints[0];
									firstLineEnd = linePoints[2];
									secondLineStart = linePoints[1];
									secondLineEnd = linePoints[3];
								}
								else if (pairsFirstWithSecond)
								{
									firstLineStart = linePoints[0];
									firstLineEnd = linePoints[1];
									secondLineStart = linePoints[2];
									secondLineEnd = linePoints[3];
								}
								else
								{
									firstLineStart = linePoints[0];
									firstLineEnd = linePoints[3];
									secondLineStart = linePoints[1];
									secondLineEnd = linePoints[2];
								}
								double firstMidX = (firstLineStart.X + firstLineEnd.X) / 2.0;
								double firstMidY = (firstLineStart.Y + firstLineEnd.Y) / 2.0;
								double firstMidZ = (firstLineStart.Z + firstLineEnd.Z) / 2.0;
								double secondMidX = (secondLineStart.X + secondLineEnd.X) / 2.0;
								double secondMidY = (secondLineStart.Y + secondLineEnd.Y) / 2.0;
								double secondMidZ = (secondLineStart.Z + secondLineEnd.Z) / 2.0;
								Point3D firstMidpoint = new Point3D(firstMidX, firstMidY, firstMidZ);
								Point3D secondMidpoint = new Point3D(secondMidX, secondMidY, secondMidZ);
								// Normals are taken on the copied face at each line's midpoint, so
								// each ribbon stands normal to the surface there.
								Direction firstNormal = FaceGeometry.Normal(firstMember, firstMidpoint);
								Direction secondNormal = FaceGeometry.Normal(firstMember, secondMidpoint);
								// Each profile is centred on its midpoint and is tolerance times
								// scale long, for example 0.01 at scale 50 spans ±0.25.
								Point3D firstProfileStart = firstMidpoint - 0.5 * value * scale * firstNormal;
								Point3D firstProfileEnd = firstMidpoint + 0.5 * value * scale * firstNormal;
								Point3D secondProfileStart = secondMidpoint - 0.5 * value * scale * secondNormal;
								Point3D secondProfileEnd = secondMidpoint + 0.5 * value * scale * secondNormal;
								ITrimmedCurve firstLine = new LineSegment(firstLineStart, firstLineEnd);
								ITrimmedCurve secondLine = new LineSegment(secondLineStart, secondLineEnd);
								ITrimmedCurve firstProfile = new LineSegment(firstProfileStart, firstProfileEnd);
								ITrimmedCurve secondProfile = new LineSegment(secondProfileStart, secondProfileEnd);
								IModel model = DefaultModeler.Modeler.CreateModel();
								// Sweeping each short profile along its line gives a thin ribbon.
								// The second ribbon is merged into the first.
								ISolidBody firstRibbon = model.ExtrudeSketch(CollectionHelper.Collection(firstProfile), CollectionHelper.Collection(firstLine));
								ISolidBody secondRibbon = model.ExtrudeSketch(CollectionHelper.Collection(secondProfile), CollectionHelper.Collection(secondLine));
								if (secondRibbon != null)
								{
									firstRibbon.CombineDisjoint(CollectionHelper.Collection(secondRibbon));
								}
								if (solidBody == null)
								{
									solidBody = firstRibbon;
									continue;
								}
								if (firstRibbon != null)
								{
									solidBody.CombineDisjoint(CollectionHelper.Collection(firstRibbon));
								}
								continue;
							}
						}
					}
				}
				if (solidBody != null)
				{
					ITransformOcc transformOcc = feature as ITransformOcc;
					// Geometry was built in master space and is moved once at the end.
					solidBody.Transform((transformOcc != null) ? transformOcc.TransformFromMaster : Matrix.Identity);
					BodyDisplayTmp bodyDisplayTmp = new BodyDisplayTmp(solidBody);
					bodyDisplayTmp.EnsureGraphics();
					displayListRed.Add(bodyDisplayTmp);
				}
				IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
				string tooltip = string.Empty;
				double mmcSize = GDTDecodingToleranceZoneTypes.FindMmcSize(FCF);
				foreach (SelectionHit hit in ((IHostWindow)activeWindow).CurrentHitList)
				{
					if (!(hit.Target is IToleranceValueElementHandle toleranceValueElementHandle))
					{
						continue;
					}
					ToleranceValueElementType type = toleranceValueElementHandle.Type;
					Units units = ((IHasUnits)currentContext).Units.CreateLocalCopy();
					switch (type)
					{
					case ToleranceValueElementType.TangentPlaneType:
						continue;
					case ToleranceValueElementType.ToleranceValueType:
					{
						double shownTolerance = FCF.ToleranceValue.Value * 1000.0;
						string arg = Properties.Resources.GDTUnitsMillimeters;
						if (units.UnitsType == UnitsType.English)
						{
							shownTolerance = FCF.ToleranceValue.Value;
							arg = Properties.Resources.GDTUnitsInches;
						}
						// The median-line mode describes a cylindrical zone and the surface mode a
						// straight ribbon.
						if (isMedianLine)
						{
							tooltip = string.Format(Properties.Resources.GDTToleranceValueTemplate, Properties.Resources.GDTToleranceValueShapeCylindricalText, shownTolerance, arg);
						}
						else
						{
							tooltip = string.Format(Properties.Resources.GDTToleranceValueTemplate, Properties.Resources.GDTToleranceValueShapeStraightRibbonLikeText, shownTolerance, arg);
						}
						tooltip = ((!DoesFCFHaveModifier(FCF.ToleranceValue)) ? (tooltip + Properties.Resources.GDTModifierConstraintNoConstraintsText) : (tooltip + " ... "));
						TooltipTitle = Properties.Resources.GDTToleranceZoneTitle;
						break;
					}
					case ToleranceValueElementType.Modifier:
					{
						TooltipTitle = Properties.Resources.GDTToleranceZoneSizeModifierTitle;
						string constraintText = ((!DoesFCFHaveFollowingModifier(GDTDecodingToleranceZoneTypes.FCFModifierType.MaterialCondition, FCF.ToleranceValue)) ? Properties.Resources.GDTModifierConstraintNoConstraintsText : "... ");
						switch (toleranceValueElementHandle.Parent.ToleranceValue.Modifier)
						{
						case MaterialConditionModifier.MMC:
						{
							mmcSize = Math.Round(mmcSize, 5);
							if (units.UnitsType == UnitsType.Metric)
							{
								mmcSize *= 1000.0;
							}
							tooltip = string.Format(Properties.Resources.GDTModifierFieldTemplateText, string.Format(Properties.Resources.GDTModifierModLMCText, mmcSize), constraintText);
							break;
						}
						case MaterialConditionModifier.LMC:
						{
							mmcSize = Math.Round(mmcSize, 5);
							if (units.UnitsType == UnitsType.Metric)
							{
								mmcSize *= 1000.0;
							}
							tooltip = string.Format(Properties.Resources.GDTModifierFieldTemplateText, string.Format(Properties.Resources.GDTModifierModMMCText, mmcSize), constraintText);
							break;
						}
						}
						break;
					}
					case ToleranceValueElementType.FreeStateType:
						tooltip = Properties.Resources.GDTModifierModFreeStateText;
						TooltipTitle = Properties.Resources.GDTFreeStateSymbolTitle;
						if (!DoesFCFHaveFollowingModifier(GDTDecodingToleranceZoneTypes.FCFModifierType.FreeState, FCF.ToleranceValue))
						{
							tooltip = tooltip + " " + Properties.Resources.GDTModifierConstraintNoConstraintsText;
						}
						else
						{
							tooltip += "...";
						}
						break;
					case ToleranceValueElementType.StatisticalToleranceType:
						tooltip = Properties.Resources.GDTStatisticalToleranceText;
						TooltipTitle = Properties.Resources.GDTStatisticalToleranceTitle;
						if (!DoesFCFHaveFollowingModifier(GDTDecodingToleranceZoneTypes.FCFModifierType.StatisicalTolerance, FCF.ToleranceValue))
						{
							tooltip = tooltip + " " + Properties.Resources.GDTModifierConstraintNoConstraintsText;
						}
						break;
					}
				}
				return true;
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies(null, displayListRed);
			}

			public void ResetCache()
			{
				foreach (BodyDisplayTmp item in displayListRed)
				{
					item.Dispose();
				}
				displayListRed.Clear();
			}
		}

		/// <summary>
		/// Sphere diameter explorer: a sheet at radius (diameter + plus)/2 is thickened inward by a
		/// share of the tolerance band set by the envelope slider, and all spheres are merged into
		/// one red body.
		/// </summary>
		public class GDTDecodingToleranceTypeSphereDiameterDimension : IGDTDecodingToleranceZone
		{
			private readonly GDTDecodingOptionsPanel optionsPanel;

			private IInteractionContext currentContext;

			private readonly IDimension dimension;

			private readonly List<BodyDisplayTmp> displayListRed;

			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				ISolidBody solidBody = null;
				if (!NominalHelper.IsAlive(feature))
				{
					return false;
				}
				ITransformOcc transformOcc = feature as ITransformOcc;
				Matrix matrix = ((transformOcc != null) ? transformOcc.TransformFromMaster : Matrix.Identity);
				if (!feature.TryGetGeometry(out var geom))
				{
					return false;
				}
				if (!(geom is Sphere sphere))
				{
					return false;
				}
				// Both Limit/Fit and Asymmetric tolerances give nonzero values here, and other
				// types give zeros and end the build.
				GDTDecodingToleranceZoneTypes.GetNominalFaces(feature, out var nominalFaces);
				GDTDecodingToleranceZoneTypes.GetMinMaxDimensionThickness(dimension, out var minus, out var plus, out var _, out var _, out var _, out var _);
				if (plus == 0.0 && minus == 0.0)
				{
					return false;
				}
				optionsPanel.EnvelopeRuleVisible = true;
				// The slider value is read after the envelope control is shown, and is treated as
				// a percentage below.
				int value = optionsPanel.EnvelopeRuleSliderItem.Value;
				using (new SetPartition(Partition.Masters))
				{
					foreach (INominalFace item in nominalFaces)
					{
						BoxUV boxUV = ((ITrimmedSurface)((IDesignFace)item).ModelerFace).BoxUV;
						if (!item.TryGetGeometry(out geom))
						{
							continue;
						}
						sphere = geom as Sphere;
						if (sphere != null)
						{
							double nominalDiameter = sphere.Radius * 2.0;
							// The band is twice the sum of the two magnitudes, for example plus
							// 0.1 and minus -0.1 give 0.4.
							double toleranceBand = (Math.Abs(plus) + Math.Abs(minus)) * 2.0;
							double lowerDiameter = nominalDiameter + plus - toleranceBand;
							double radius = (nominalDiameter + plus) / 2.0;
							Sphere surface = new Sphere(sphere.Origin, sphere.DirX, sphere.DirY, radius);
							ISolidBody sphereSheet = DefaultModeler.Modeler.CreateModel().CreateSheet(surface, boxUV);
							// This equals band × slider/100 × scale, for example 0.4 × 0.5 × 10 =
							// 2.
							double growth = (nominalDiameter + plus - lowerDiameter) * ((double)value / 100.0) * scale;
							if (value != 0)
							{
								// At slider 0 the sheet is left unthickened.
								sphereSheet.Thicken(0.0 - growth, false);
							}
							if (solidBody == null)
							{
								solidBody = sphereSheet;
							}
							else
							{
								solidBody.CombineDisjoint(CollectionHelper.Collection(sphereSheet));
							}
						}
					}
				}
				if (solidBody != null)
				{
					solidBody.Transform(matrix);
					BodyDisplayTmp bodyDisplayTmp = new BodyDisplayTmp(solidBody);
					bodyDisplayTmp.EnsureGraphics();
					displayListRed.Add(bodyDisplayTmp);
				}
				// Returns true even when no spherical face produced a body.
				return true;
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies(null, displayListRed);
			}

			public void ResetCache()
			{
				foreach (BodyDisplayTmp item in displayListRed)
				{
					item.Dispose();
				}
				displayListRed.Clear();
			}
		}

		/// <summary>
		/// Two-pick dimension explorer: three copies of each face, offset and thickened in the same
		/// slider phases as the cylinder explorer, shown yellow (minus side), red (plus side) and
		/// orange (envelope).
		/// </summary>
		public class GDTDecodingToleranceTypeTwoPickDimension : IGDTDecodingToleranceZone
		{
			private readonly GDTDecodingOptionsPanel optionsPanel;

			private IInteractionContext currentContext;

			private readonly IDimension dimension;

			private readonly List<BodyDisplayTmp> displayListRed;

			private readonly List<BodyDisplayTmp> displayListYellow;

			private readonly List<BodyDisplayTmp> displayListOrange;

			private readonly List<Point3D[]> originalBodyEdges;

			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				bool envelopeRuleChecked = optionsPanel.IsEnvelopeRuleBoxChecked();
				GDTDecodingToleranceZoneTypes.GetMinMaxDimensionThickness(dimension, out var minus, out var plus, out var max, out var minValue, out var maxValue, out var suspendEnvelopeRule);
				// Unlike the cylinder explorer, a zero on either side already ends the build.
				if (minus == 0.0 || plus == 0.0)
				{
					return false;
				}
				ITransformOcc transformOcc = feature as ITransformOcc;
				Matrix matrix = ((transformOcc != null) ? transformOcc.TransformFromMaster : Matrix.Identity);
				GDTDecodingToleranceZoneTypes.GetNominalFaces(feature, out var nominalFaces);
				GDTDecodingOptionsPanel.ToleranceExplorerPanelGroup toleranceExplorerGroup = optionsPanel.ToleranceExplorerGroup;
				toleranceExplorerGroup.Visible = true;
				// Always described to the explorer as a non-shaft.
				toleranceExplorerGroup.UpdateValues(dimension.Value, plus, 0.0 - Math.Abs(minus), isShaft: false);
				int value = toleranceExplorerGroup.SliderActualSize.Value;
				optionsPanel.Refresh();
				foreach (INominalFace item in nominalFaces)
				{
					using (new SetPartition(Partition.Masters))
					{
						INominalBody parent = item.GetParent<INominalBody>();
						ISolidBody minusBody = parent.Form.Body.CopyFaces(new Collection<IFace> { item.ModelerFace });
						ISolidBody plusBody = parent.Form.Body.CopyFaces(new Collection<IFace> { item.ModelerFace });
						ISolidBody envelopeBody = parent.Form.Body.CopyFaces(new Collection<IFace> { item.ModelerFace });
						// Edges are captured from the unmodified copy before offsets are applied.
						foreach (IEdge edge in ((IBodyWithEdgesInternal)plusBody).Edges)
						{
							originalBodyEdges.Add(((ITrimmedCurve)edge).GetPolyline(PolylineAccuracy.FinerForEndUserRepresentation));
						}
						// For example minus -0.05, plus 0.1 and scale 20 give offsets 1 and 2 and
						// an envelope band of 3.
						double minusOffset = Math.Abs(minus) * scale;
						double plusOffset = plus * scale;
						double envelopeBand = (Math.Abs(minus) + plus) * scale;
						// The minus copy and the envelope copy are offset to opposite sides of the
						// face, and the plus copy stays on it.
						minusBody.Offset(minusOffset, true);
						envelopeBody.Offset(0.0 - plusOffset, true);
						double plusGrowth = 0.0;
						double envelopeGrowth = 0.0;
						double minusGrowth;
						// Phases: up to 25 the minus band grows, from 26 to 50 the plus band,
						// above 50 the envelope band, for example slider 75 gives an envelope
						// growth of 1.5 in the example above.
						if (value <= 25)
						{
							minusGrowth = minusOffset * ((double)value / 25.0);
						}
						else if (value > 25 && value <= 50)
						{
							minusGrowth = minusOffset;
							plusGrowth = plusOffset * ((double)(value - 25) / 25.0);
						}
						else
						{
							minusGrowth = minusOffset;
							plusGrowth = plusOffset;
							envelopeGrowth = envelopeBand * ((double)(value - 50) / 50.0);
						}
						// All three bodies are thickened with negative values.
						if (minusGrowth != 0.0)
						{
							minusBody.Thicken(0.0 - minusGrowth, false);
						}
						if (plusGrowth != 0.0)
						{
							plusBody.Thicken(0.0 - plusGrowth, false);
						}
						if (envelopeGrowth != 0.0)
						{
							envelopeBody.Thicken(0.0 - envelopeGrowth, false);
						}
						minusBody.Transform(matrix);
						plusBody.Transform(matrix);
						envelopeBody.Transform(matrix);
						BodyDisplayTmp yellowDisplay = new BodyDisplayTmp(minusBody, createBodyCopy: true);
						yellowDisplay.EnsureGraphics();
						displayListYellow.Add(yellowDisplay);
						if (value > 25)
						{
							BodyDisplayTmp redDisplay = new BodyDisplayTmp(plusBody, createBodyCopy: true);
							redDisplay.EnsureGraphics();
							displayListRed.Add(redDisplay);
							// The envelope band is shown only when the box is checked and the
							// tolerance does not suspend the envelope rule.
							if (value > 50 && envelopeRuleChecked && !suspendEnvelopeRule)
							{
								BodyDisplayTmp orangeDisplay = new BodyDisplayTmp(envelopeBody, createBodyCopy: true);
								orangeDisplay.EnsureGraphics();
								displayListOrange.Add(orangeDisplay);
							}
						}
					}
				}
				return true;
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies(null, displayListRed, displayListYellow, displayListOrange, originalBodyEdges);
			}

			public void ResetCache()
			{
				foreach (BodyDisplayTmp item in displayListRed)
				{
					item.Dispose();
				}
				displayListRed.Clear();
				foreach (BodyDisplayTmp bodyDisplay in displayListYellow)
				{
					bodyDisplay.Dispose();
				}
				displayListYellow.Clear();
				foreach (BodyDisplayTmp bodyDisplay in displayListOrange)
				{
					bodyDisplay.Dispose();
				}
				displayListOrange.Clear();
				originalBodyEdges.Clear();
			}
		}

		/// <summary>
		/// Total runout: red and yellow bands from DoThicken with the tolerance on both sides. Here
		/// the outer body goes to yellow and the inner to red.
		/// </summary>
		public class GDTDecodingToleranceTypeTotalRunout : IGDTDecodingToleranceZone
		{
			private readonly IInteractionContext currentContext;

			private readonly List<BodyDisplayTmp> displayListRed;

			private readonly List<BodyDisplayTmp> displayListYellow;

			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				if (feature == null)
				{
					return false;
				}
				ISolidBody innerBody = null;
				double value = FCF.ToleranceValue.Value;
				IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
				string arg = string.Empty;
				double mmcSize = GDTDecodingToleranceZoneTypes.FindMmcSize(FCF);
				// The bands are built before the hit-list loop and added after it, only when both
				// exist.
				ISolidBody solidBody = GDTDecodingToleranceZoneTypes.DoThicken(feature, value, value, scale, simpleThicken: false, out innerBody, out var _);
				foreach (SelectionHit item in ((IHostWindow)activeWindow).CurrentHitList)
				{
					if (!(item.Target is IToleranceValueElementHandle toleranceValueElementHandle))
					{
						continue;
					}
					ToleranceValueElementType type = toleranceValueElementHandle.Type;
					Units units = ((IHasUnits)currentContext).Units.CreateLocalCopy();
					switch (type)
					{
					case ToleranceValueElementType.FreeStateType:
						continue;
					case ToleranceValueElementType.ToleranceValueType:
					{
						double shownTolerance = FCF.ToleranceValue.Value * 1000.0;
						string unitsText = Properties.Resources.GDTUnitsMillimeters;
						if (units.UnitsType == UnitsType.English)
						{
							shownTolerance = FCF.ToleranceValue.Value;
							unitsText = Properties.Resources.GDTUnitsInches;
						}
						arg = string.Format(Properties.Resources.GDTToleranceValueTemplate, Properties.Resources.GDTToleranceValueShapeTotalRunoutText, shownTolerance, unitsText);
						arg = ((!DoesFCFHaveModifier(FCF.ToleranceValue)) ? (arg + Properties.Resources.GDTToleranceValueNoFollowingModifierText) : (arg + " ... "));
						TooltipTitle = Properties.Resources.GDTToleranceZoneTitle;
						break;
					}
					case ToleranceValueElementType.Modifier:
					{
						TooltipTitle = Properties.Resources.GDTToleranceZoneSizeModifierTitle;
						switch (toleranceValueElementHandle.Parent.ToleranceValue.Modifier)
						{
						case MaterialConditionModifier.MMC:
						{
							string constraintText = Properties.Resources.GDTModifierConstraintLocationFeaturesDRFFullyConstrainedText;
							mmcSize = Math.Round(mmcSize, 5);
							if (units.UnitsType == UnitsType.Metric)
							{
								mmcSize *= 1000.0;
							}
							arg = string.Format(Properties.Resources.GDTModifierFieldTemplateText, string.Format(Properties.Resources.GDTModifierModLMCText, mmcSize), constraintText);
							break;
						}
						case MaterialConditionModifier.LMC:
						{
							string constraintText = Properties.Resources.GDTModifierConstraintLocationFeaturesDRFFullyConstrainedText;
							mmcSize = Math.Round(mmcSize, 5);
							if (units.UnitsType == UnitsType.Metric)
							{
								mmcSize *= 1000.0;
							}
							arg = string.Format(Properties.Resources.GDTModifierFieldTemplateText, string.Format(Properties.Resources.GDTModifierModMMCText, mmcSize), constraintText);
							break;
						}
						}
						break;
					}
					case ToleranceValueElementType.TangentPlaneType:
						arg = Properties.Resources.GDTTangentPlaneSymbolText;
						TooltipTitle = Properties.Resources.GDTTangentPlaneSymbolTitle;
						break;
					case ToleranceValueElementType.StatisticalToleranceType:
						arg = Properties.Resources.GDTStatisticalToleranceText;
						TooltipTitle = Properties.Resources.GDTStatisticalToleranceTitle;
						break;
					}
				}
				if (solidBody != null && innerBody != null)
				{
					BodyDisplayTmp yellowDisplay = new BodyDisplayTmp(solidBody, createBodyCopy: true);
					BodyDisplayTmp redDisplay = new BodyDisplayTmp(innerBody, createBodyCopy: true);
					yellowDisplay.EnsureGraphics();
					redDisplay.EnsureGraphics();
					displayListYellow.Add(yellowDisplay);
					displayListRed.Add(redDisplay);
					return true;
				}
				return false;
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies(null, displayListRed, displayListYellow);
			}

			public void ResetCache()
			{
				foreach (BodyDisplayTmp item in displayListRed)
				{
					item.Dispose();
				}
				displayListRed.Clear();
				foreach (BodyDisplayTmp bodyDisplay in displayListYellow)
				{
					bodyDisplay.Dispose();
				}
				displayListYellow.Clear();
			}
		}

		/// <summary>
		/// Circular runout. At a slider-chosen cross-section of each face it builds inner and outer
		/// rings: scaled edges for cylinders, discs for planes, and segments swept around the axis
		/// for cones and revolved surfaces. Inner pieces go to red and outer pieces to yellow.
		/// </summary>
		public class GDTDecodingToleranceTypeCircularRunout : IGDTDecodingToleranceZone
		{
			private readonly IInteractionContext currentContext;

			private readonly GDTDecodingOptionsPanel optionsPanel;

			private readonly List<BodyDisplayTmp> displayListRed;

			private readonly List<BodyDisplayTmp> displayListYellow;

			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				if (!NominalHelper.IsAlive(feature))
				{
					return false;
				}
				ITransformOcc transformOcc = feature as ITransformOcc;
				Matrix matrix = ((transformOcc != null) ? transformOcc.TransformFromMaster : Matrix.Identity);
				if (!feature.TryGetGeometry(out var geom))
				{
					return false;
				}
				optionsPanel.CircularRunoutVisible = true;
				ISolidBody innerBody = null;
				ISolidBody outerBody = null;
				double value = FCF.ToleranceValue.Value;
				Cylinder cylinder = geom as Cylinder;
				Plane plane = geom as Plane;
				Cone cone = geom as Cone;
				RevolvedSurface revolvedSurface = geom as RevolvedSurface;
				bool isCylinder = cylinder != null;
				bool isPlane = plane != null;
				bool isCone = cone != null;
				bool isRevolved = revolvedSurface != null;
				int sliderPercent = ((IValueOption<int>)optionsPanel.CircularRunoutSliderItem).Value;
				// Slider 0 uses the start of the parameter range.
				bool atStart = sliderPercent == 0;
				string shapeText = string.Empty;
				if (!GDTDecodingToleranceZoneTypes.GetNominalFaces(feature, out var nominalFaces))
				{
					return false;
				}
				foreach (INominalFace current in nominalFaces)
				{
					using (new SetPartition(Partition.Masters))
					{
						INominalBody parent = current.GetParent<INominalBody>();
						BoxUV boxUV = ((ITrimmedSurface)((IDesignFace)current).ModelerFace).BoxUV;
						double start = boxUV.IntervalV.Start;
						double end = boxUV.IntervalV.End;
						double startU = boxUV.IntervalU.Start;
						double endU = boxUV.IntervalU.End;
						ISolidBody faceCopy = parent.Form.Body.CopyFaces(new Collection<IFace> { ((IDesignFace)current).ModelerFace });
						if (isCylinder)
						{
							shapeText = Properties.Resources.GDTToleranceValueShapeCircularText;
							ILine axis = cylinder.Axis;
							Direction direction = cylinder.Direction;
							// For example a V range of 0 to 10 at slider 30 slices at 3.
							double sliceV = start;
							if (!atStart)
							{
								double sliceVOffset = (end - start) * (double)sliderPercent / 100.0;
								sliceV = start + sliceVOffset;
							}
							ISurfaceEvaluation evaluation = ((IHasSurface)((IBodyWithFacesInternal)faceCopy).Faces.GetFirstMember()).Evaluate(new ParamUV(start, sliceV));
							// The slice plane passes through the axis point below the evaluated
							// surface point and has the axis direction as normal, so it cuts the
							// cylinder in a circle.
							IPlane slicePlane = new Plane(axis.ProjectPoint(evaluation.Point).Point, direction);
							((IBodyWithFacesInternal)faceCopy).GetSliceIntersections(slicePlane, out var intersection);
							// The section is used without a null check, so the slice must hit the
							// face.
							ICollection<IEdge> edges = ((IBodyWithEdgesInternal)intersection.Section).Edges;
							Point3D center = default(Point3D);
							foreach (IEdge item in edges)
							{
								if (item.Curve is Circle circle)
								{
									// The ring centre comes from a circular section edge. If none
									// is circular, the default Point3D is used.
									center = ((FrameBase)circle).Origin;
								}
								double radius = cylinder.Radius;
								Point3D startVertexPoint = item.StartVertexPoint;
								double exaggeration = value * scale;
								// The exaggerated width may not exceed the radius. When clamped,
								// the panel's exaggeration box is set to the clamped length times
								// 10000.
								if (exaggeration > radius)
								{
									exaggeration = radius;
									optionsPanel.ExaggerationGroup.TextBox.SetValue(exaggeration * 10000.0);
								}
								// The start vertex is scaled about the centre by 1 − ratio and 1 +
								// ratio. For example radius 5 and width 1 move a vertex at
								// distance 5 to 4 and to 6.
								double exaggerationRatio = exaggeration / radius;
								double innerScale = 1.0 - exaggerationRatio;
								double outerScale = 1.0 + exaggerationRatio;
								double pointX = (startVertexPoint.X - center.X) * innerScale + center.X;
								double pointY = (startVertexPoint.Y - center.Y) * innerScale + center.Y;
								double pointZ = (startVertexPoint.Z - center.Z) * innerScale + center.Z;
								Point3D innerPoint = new Point3D(pointX, pointY, pointZ);
								pointX = (startVertexPoint.X - center.X) * outerScale + center.X;
								pointY = (startVertexPoint.Y - center.Y) * outerScale + center.Y;
								pointZ = (startVertexPoint.Z - center.Z) * outerScale + center.Z;
								Point3D endPoint = new Point3D(pointX, pointY, pointZ);
								ITrimmedCurve innerSegment = new LineSegment(innerPoint, startVertexPoint);
								ITrimmedCurve outerSegment = new LineSegment(startVertexPoint, endPoint);
								ITrimmedCurve trimmedCurve = TrimmedCurve.Copy((ITrimmedCurve)item);
								IModel model = DefaultModeler.Modeler.CreateModel();
								// Extruding the section edge along each radial segment gives the
								// inner and outer rings.
								ISolidBody innerRing = model.ExtrudeSketch(CollectionHelper.Collection(trimmedCurve), CollectionHelper.Collection(innerSegment));
								ISolidBody outerRing = model.ExtrudeSketch(CollectionHelper.Collection(trimmedCurve), CollectionHelper.Collection(outerSegment));
								// The first pair is taken even if null. Later pairs are merged
								// only when both are non-null.
								if (innerBody == null && outerBody == null)
								{
									innerBody = innerRing;
									outerBody = outerRing;
								}
								else if (innerRing != null && outerRing != null)
								{
									if (innerBody != null)
									{
										innerBody.CombineDisjoint(CollectionHelper.Collection(innerRing));
									}
									outerBody.CombineDisjoint(CollectionHelper.Collection(outerRing));
								}
							}
						}
						if (isPlane)
						{
							shapeText = Properties.Resources.GDTToleranceValueShapeCylindricalText;
							// A plane face must have a circular first edge; otherwise the build
							// fails.
							Circle boundaryCircle = ((IBodyWithEdgesInternal)faceCopy).Edges.GetFirstMember().Curve as Circle;
							if (boundaryCircle == null)
							{
								return false;
							}
							Point3D origin = ((FrameBase)boundaryCircle).Origin;
							Direction normal = FaceGeometry.Normal(((IBodyWithFacesInternal)faceCopy).Faces.GetFirstMember(), origin);
							// The disc radius is 1% of the boundary at slider 0, otherwise the
							// slider share, for example boundary 20 at slider 40 gives 8.
							double ringRadius = boundaryCircle.Radius * 0.01;
							if (!atStart)
							{
								ringRadius = boundaryCircle.Radius * (double)sliderPercent / 100.0;
							}
							ICurve profileCircle = new Circle(origin, ((FrameBase)boundaryCircle).DirX, ((FrameBase)boundaryCircle).DirY, ringRadius);
							// Half the scaled tolerance on each side of the face, limited to the
							// boundary radius and written back to the panel when limited.
							double halfHeight = 0.5 * value * scale;
							if (halfHeight > boundaryCircle.Radius)
							{
								halfHeight = boundaryCircle.Radius;
								optionsPanel.ExaggerationGroup.TextBox.SetValue(halfHeight * 10000.0);
							}
							Point3D lowerPoint = origin - halfHeight * normal;
							Point3D upperPoint = origin + halfHeight * normal;
							ITrimmedCurve lowerPath = new LineSegment(lowerPoint, origin);
							ITrimmedCurve upperPath = new LineSegment(origin, upperPoint);
							IModel discModel = DefaultModeler.Modeler.CreateModel();
							ITrimmedCurve profile = TrimmedCurve.Create(profileCircle);
							ISolidBody lowerDisc = discModel.ExtrudeSketch(CollectionHelper.Collection(lowerPath), CollectionHelper.Collection(profile));
							ISolidBody upperDisc = discModel.ExtrudeSketch(CollectionHelper.Collection(upperPath), CollectionHelper.Collection(profile));
							if (innerBody == null && outerBody == null)
							{
								innerBody = lowerDisc;
								outerBody = upperDisc;
							}
							else if (lowerDisc != null && upperDisc != null)
							{
								if (innerBody != null)
								{
									innerBody.CombineDisjoint(CollectionHelper.Collection(lowerDisc));
								}
								outerBody.CombineDisjoint(CollectionHelper.Collection(upperDisc));
							}
						}
						if (isCone)
						{
							shapeText = Properties.Resources.GDTToleranceValueShapeConicalText;
							ILine coneAxis = cone.Axis;
							Direction coneDirection = cone.Direction;
							double coneSliceV = start;
							if (!atStart)
							{
								double coneSliceVOffset = (end - start) * (double)sliderPercent / 100.0;
								coneSliceV = start + coneSliceVOffset;
							}
							// Cones pick the slice by V, the same way as cylinders.
							ISurfaceEvaluation coneEvaluation = ((IHasSurface)((IBodyWithFacesInternal)faceCopy).Faces.GetFirstMember()).Evaluate(new ParamUV(start, coneSliceV));
							IPlane conePlane = new Plane(coneAxis.ProjectPoint(coneEvaluation.Point).Point, coneDirection);
							ICollection<ISolidBody> innerBodies = SweepSegmentAroundAxis(faceCopy, coneAxis, value, scale, conePlane, out var outerBodies);
							if (innerBody == null && outerBody == null)
							{
								innerBody = CollectionHelper.GetFirstMember(innerBodies);
								outerBody = CollectionHelper.GetFirstMember(outerBodies);
							}
							else if (CollectionHelper.GetFirstMember(outerBodies) != null && CollectionHelper.GetFirstMember(innerBodies) != null)
							{
								if (innerBody != null)
								{
									innerBody.CombineDisjoint(innerBodies);
								}
								outerBody.CombineDisjoint(outerBodies);
							}
						}
						if (isRevolved)
						{
							shapeText = Properties.Resources.GDTToleranceValueShapeConicalText;
							ILine revolvedAxis = revolvedSurface.Axis;
							Direction revolvedDirection = revolvedSurface.Direction;
							double sliceU = startU;
							if (!atStart)
							{
								double sliceUOffset = (endU - startU) * (double)sliderPercent / 100.0;
								sliceU = startU + sliceUOffset;
							}
							// Revolved surfaces pick the slice by U and evaluate at the end of V.
							ISurfaceEvaluation revolvedEvaluation = ((IHasSurface)((IBodyWithFacesInternal)faceCopy).Faces.GetFirstMember()).Evaluate(new ParamUV(sliceU, end));
							IPlane revolvedPlane = new Plane(revolvedAxis.ProjectPoint(revolvedEvaluation.Point).Point, revolvedDirection);
							ICollection<ISolidBody> revolvedInnerBodies = SweepSegmentAroundAxis(faceCopy, revolvedAxis, value, scale, revolvedPlane, out var revolvedOuterBodies);
							if (innerBody == null && outerBody == null)
							{
								innerBody = CollectionHelper.GetFirstMember(revolvedInnerBodies);
								outerBody = CollectionHelper.GetFirstMember(revolvedOuterBodies);
								continue;
							}
							if (CollectionHelper.GetFirstMember(revolvedInnerBodies) != null && CollectionHelper.GetFirstMember(revolvedOuterBodies) != null)
							{
								if (innerBody != null)
								{
									innerBody.CombineDisjoint(revolvedInnerBodies);
								}
								outerBody.CombineDisjoint(revolvedOuterBodies);
							}
						}
					}
				}
				IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
				string tooltip = string.Empty;
				foreach (SelectionHit hit in ((IHostWindow)activeWindow).CurrentHitList)
				{
					if (!(hit.Target is IToleranceValueElementHandle toleranceValueElementHandle))
					{
						continue;
					}
					ToleranceValueElementType type = toleranceValueElementHandle.Type;
					Units units = ((IHasUnits)currentContext).Units.CreateLocalCopy();
					switch (type)
					{
					case ToleranceValueElementType.ToleranceValueType:
					{
						double shownTolerance = FCF.ToleranceValue.Value * 1000.0;
						string unitsText = Properties.Resources.GDTUnitsMillimeters;
						if (units.UnitsType == UnitsType.English)
						{
							shownTolerance = FCF.ToleranceValue.Value;
							unitsText = Properties.Resources.GDTUnitsInches;
						}
						tooltip = string.Format(Properties.Resources.GDTToleranceValueTemplate, string.Format(Properties.Resources.GDTToleranceValueShapeCircularRunoutText, shapeText), shownTolerance, unitsText);
						tooltip = ((!DoesFCFHaveModifier(FCF.ToleranceValue)) ? (tooltip + Properties.Resources.GDTToleranceValueNoFollowingModifierText) : (tooltip + " ... "));
						TooltipTitle = Properties.Resources.GDTToleranceZoneTitle;
						break;
					}
					case ToleranceValueElementType.TangentPlaneType:
						tooltip = Properties.Resources.GDTTangentPlaneSymbolText;
						TooltipTitle = Properties.Resources.GDTTangentPlaneSymbolTitle;
						break;
					case ToleranceValueElementType.StatisticalToleranceType:
						tooltip = Properties.Resources.GDTStatisticalToleranceText;
						TooltipTitle = Properties.Resources.GDTStatisticalToleranceTitle;
						break;
					}
				}
				// Not copied on wrapping, unlike most other zones in this file.
				if (innerBody != null && outerBody != null)
				{
					innerBody.Transform(matrix);
					outerBody.Transform(matrix);
					BodyDisplayTmp redDisplay = new BodyDisplayTmp(innerBody);
					BodyDisplayTmp yellowDisplay = new BodyDisplayTmp(outerBody);
					redDisplay.EnsureGraphics();
					yellowDisplay.EnsureGraphics();
					displayListRed.Add(redDisplay);
					displayListYellow.Add(yellowDisplay);
					return true;
				}
				return false;
			}

			/// <summary>
			/// For each edge of the section with the given plane, makes a segment of tolerance
			/// times scale centred on the edge start along the face normal. Each half of that
			/// segment is swept a full turn around the axis, giving inner and outer sweep
			/// collections. Returns null when the section has no edges.
			/// </summary>
			private ICollection<ISolidBody> SweepSegmentAroundAxis(ISolidBody bodyCopy, ILine axis, double tolerance, double scale, IPlane intersectionPlane, out ICollection<ISolidBody> outerBody)
			{
				ICollection<ISolidBody> result = null;
				outerBody = null;
				IFace firstFace = ((IBodyWithFacesInternal)bodyCopy).Faces.GetFirstMember();
				// Tolerances of 0.0001 or less are replaced by 0.00022 so the swept band keeps a
				// visible size.
				if (tolerance <= 0.0001)
				{
					tolerance = 0.00022;
				}
				((IBodyWithFacesInternal)bodyCopy).GetSliceIntersections(intersectionPlane, out var intersection);
				ICollection<IEdge> edges = ((IBodyWithEdgesInternal)intersection.Section).Edges;
				foreach (IEdge edge in edges)
				{
					Point3D startVertexPoint = edge.StartVertexPoint;
					double sliceRadius = 0.0;
					// Only circular edges give a radius. Any other edge leaves 0, which limits the
					// half-length to 0 below.
					if (edge.Curve is Circle circle)
					{
						sliceRadius = circle.Radius;
					}
					Direction faceNormal = FaceGeometry.Normal(firstFace, startVertexPoint);
					ILine line = new Line(startVertexPoint, faceNormal);
					_ = ((ICurve)axis).TryIntersectLine(default(Interval), line, 1000.0, out var _);
					Direction lineDirection = ((IHasDirection)line).Direction;
					double halfLength = tolerance / 2.0 * scale;
					// The half-length may not exceed the slice radius, and when limited the panel
					// box is set to the radius times 10000.
					if (halfLength > sliceRadius)
					{
						halfLength = sliceRadius;
						optionsPanel.ExaggerationGroup.TextBox.SetValue(sliceRadius * 10000.0);
					}
					Vector vector = lineDirection.UnitVector * halfLength;
					Point3D outerEnd = startVertexPoint + vector;
					Point3D innerEnd = startVertexPoint - vector;
					ITrimmedCurve segment = new LineSegment(outerEnd, innerEnd);
					// The segment's midpoint is the edge start vertex, so the outer and inner
					// halves meet on the surface.
					ITrimmedCurve outerSegment = new LineSegment(outerEnd, segment.MidPoint);
					ITrimmedCurve innerSegment = new LineSegment(segment.MidPoint, innerEnd);
					// A full 2π circular path around the axis through that midpoint.
					ITrimmedCurve trajectory = ModelerPullHelper.GetCircularTrajectory(segment.MidPoint, axis, 2.0 * Math.PI, true);
					List<IEdge> profileEdges = new List<IEdge>();
					ICollection<ISolidBody> innerSweep = ModelerPullHelper.SweepCurves(CollectionHelper.Create(innerSegment), CollectionHelper.Create(trajectory), profileEdges, true);
					ICollection<ISolidBody> outerSweep = ModelerPullHelper.SweepCurves(CollectionHelper.Create(outerSegment), CollectionHelper.Create(trajectory), profileEdges, true);
					if (result == null && outerBody == null)
					{
						result = innerSweep;
						outerBody = outerSweep;
					}
					else
					{
						// Later sweeps are merged into the first body of each collection.
						CollectionHelper.GetFirstMember(result).CombineDisjoint(innerSweep);
						CollectionHelper.GetFirstMember(outerBody).CombineDisjoint(outerSweep);
					}
				}
				return result;
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies(null, displayListRed, displayListYellow);
			}

			public void ResetCache()
			{
				foreach (BodyDisplayTmp item in displayListRed)
				{
					item.Dispose();
				}
				displayListRed.Clear();
				foreach (BodyDisplayTmp bodyDisplay in displayListYellow)
				{
					bodyDisplay.Dispose();
				}
				displayListYellow.Clear();
			}
		}

		/// <summary>
		/// Line profile: reports success and yields an empty display container.
		/// </summary>
		public class GDTDecodingToleranceTypeLineProfile : IGDTDecodingToleranceZone
		{
			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			public GDTDecodingToleranceTypeLineProfile()
			{
				TooltipText = string.Empty;
				TooltipTitle = string.Empty;
			}

			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				return true;
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies();
			}

			public void ResetCache()
			{
			}
		}

		/// <summary>
		/// Concentricity: reports success and yields an empty display container.
		/// </summary>
		public class GDTDecodingToleranceTypeConcentricity : IGDTDecodingToleranceZone
		{
			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			public GDTDecodingToleranceTypeConcentricity()
			{
				TooltipTitle = string.Empty;
				TooltipText = string.Empty;
			}

			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				return true;
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies();
			}

			public void ResetCache()
			{
			}
		}

		/// <summary>
		/// Symmetry: reports success and yields an empty display container.
		/// </summary>
		public class GDTDecodingToleranceTypeSymmetry : IGDTDecodingToleranceZone
		{
			public IFeatureControlFrame FCF { get; set; }

			public string TooltipText { get; private set; }

			public string TooltipTitle { get; private set; }

			public bool CreateToleranceZone(IFeature feature, double scale)
			{
				return true;
			}

			public void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies)
			{
				displayBodies = new GDTToleranceZoneDisplayBodies();
			}

			public void ResetCache()
			{
			}
		}

		/// <summary>
		/// For a patterned feature, takes the alive faces of every pattern member; otherwise takes
		/// the feature's own alive faces. Both are mapped to their masters. Returns false only for
		/// a dead feature; a live feature with no alive faces gives true and an empty list.
		/// </summary>
		private static bool GetNominalFaces(IFeature feature, out List<INominalFace> nominalFaces)
		{
			nominalFaces = new List<INominalFace>();
			if (NominalHelper.IsAlive(feature))
			{
				if (feature.TryGetPattern(out var pattern))
				{
					nominalFaces.AddRange((from member in pattern.Members
						from nominalFace in member.Faces.GetAliveNomFaces()
						where NominalHelper.IsAlive(nominalFace)
						select nominalFace).GetMasters().Cast<INominalFace>());
				}
				else
				{
					nominalFaces.AddRange(feature.NominalFaces.Where((INominalFace nominalFace) => NominalHelper.IsAlive(nominalFace)).GetMasters().Cast<INominalFace>());
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Takes the size from the feature's dimension representations. The first asymmetric
		/// tolerance returns twice its plus value, for example plus 0.02 gives 0.04. Otherwise the
		/// last child's |plus − minus| wins, for example 0.1 and -0.05 give 0.15. It returns 0 when
		/// there are no children.
		/// </summary>
		private static double FindMmcSize(IFeatureControlFrame fcf)
		{
			double mmcSize = 0.0;
			foreach (IDimensionRepresentation child in ((IEvaluation)fcf.Feature).GetChildren<IDimensionRepresentation>())
			{
				DimensionTolerance tolerance = child.Tolerance;
				double plus = tolerance.Plus;
				double minus = tolerance.Minus;
				mmcSize = Math.Abs(plus - minus);
				if (tolerance.Type == DimensionToleranceType.Asymmetric)
				{
					return plus * 2.0;
				}
			}
			return mmcSize;
		}

		/// <summary>
		/// Asks the face for its extreme points in +Z and −Z of the frame, projects each onto the
		/// axis, and keeps the smallest and largest parameters. Returns true when at least one
		/// point was found, in which case both outputs are set.
		/// </summary>
		private static bool DetermineExtremePointsForCylindricalFaces(INominalFace face, IFrame frame, ILine axis, out double? minValue, out double? maxValue)
		{
			minValue = null;
			maxValue = null;
			foreach (Direction item in Walk.Over(frame.DirZ, -frame.DirZ))
			{
				if (!face.TryGetExtremePoint(item, frame.DirX, frame.DirY, out var point))
				{
					continue;
				}
				double param = axis.ProjectPoint(point).Param;
				if (!minValue.HasValue || param < minValue)
				{
					minValue = param;
				}
				if (!maxValue.HasValue || param > maxValue)
				{
					maxValue = param;
				}
			}
			return minValue.HasValue;
		}

		/// <summary>
		/// Makes a flat sheet bounded by the full circle, turns it into a clipping volume along the
		/// circle's Z direction for the given length, and disposes the sheet. Returns null when the
		/// sheet cannot be made.
		/// </summary>
		private static ISolidBody ExtrudeCylinder(IPlane extrusionPlane, ICircle circle, double extrusionAmount)
		{
			ISolidBody result = null;
			using (new SetPartition(Partition.Masters))
			{
				ISolidBody sheetBody = ClippingHelper.CreateTrimmedSheet(extrusionPlane, new ITrimmedCurve[1]
				{
					TrimmedCurve.Create(circle, Circle.CircleParameterization.Range)
				});
				if (sheetBody != null)
				{
					result = BodySection.CreateClippingVolume(sheetBody, new LineSegment(((IHasOrigin)circle).Origin, ((IHasOrigin)circle).Origin + ((IHasFrame)circle).DirZ * extrusionAmount), extrusionPlane, Matrix.Identity);
					sheetBody.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// True when a material-condition modifier other than the zero enum value is set, or a
		/// non-uniform zone, statistical tolerance, tangent plane or unequally disposed profile
		/// value is present.
		/// </summary>
		private static bool DoesFCFHaveModifier(IToleranceValue value)
		{
			if (value.Modifier != 0)
			{
				return true;
			}
			if (value.NonUniformZone)
			{
				return true;
			}
			if (value.StatisticalTolerance)
			{
				return true;
			}
			if (value.TangentPlane)
			{
				return true;
			}
			if (value.UnequallyDisposedProfileValue.HasValue)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Treats the modifiers in this order: material condition, free state, tangent plane,
		/// statistical tolerance, median feature. Reports whether any modifier after the given one
		/// is set.
		/// </summary>
		private static bool DoesFCFHaveFollowingModifier(FCFModifierType modifier, IToleranceValue value)
		{
			switch (modifier)
			{
			case FCFModifierType.MaterialCondition:
				if (value.FreeState || value.StatisticalTolerance || value.TangentPlane)
				{
					return true;
				}
				return false;
			case FCFModifierType.FreeState:
				if (value.StatisticalTolerance || value.TangentPlane)
				{
					return true;
				}
				return false;
			case FCFModifierType.TangentPlane:
				if (value.StatisticalTolerance)
				{
					return true;
				}
				return false;
			case FCFModifierType.StatisicalTolerance:
				return value.MedianFeature;
			default:
				return false;
			}
		}

		/// <summary>
		/// Returns null when either value is zero or the feature is dead. For each face it thickens
		/// a copy outward by plus/2 × scale and an inner copy by minus/2 × scale, forced negative,
		/// for example minus 0.1, plus 0.3 and scale 10 give -0.5 and 1.5. The pieces are merged
		/// and moved from master space. bodyCount is the number of faces.
		/// </summary>
		private static ISolidBody DoThicken(IFeature feature, double minus, double plus, double scale, bool simpleThicken, out ISolidBody combinedInnerBody, out int bodyCount)
		{
			bodyCount = 0;
			using (new SetPartition(Partition.Masters))
			{
				ISolidBody combinedOuterBody = null;
				bool isFirstFace = true;
				combinedInnerBody = null;
				if (minus == 0.0 || plus == 0.0)
				{
					return null;
				}
				if (!NominalHelper.IsAlive(feature))
				{
					return null;
				}
				ITransformOcc transformOcc = feature as ITransformOcc;
				Matrix transformFromMaster = ((transformOcc != null) ? transformOcc.TransformFromMaster : Matrix.Identity);
				GetNominalFaces(feature, out var nominalFaces);
				foreach (INominalFace item in nominalFaces)
				{
					INominalBody parent = item.GetParent<INominalBody>();
					double innerThickness = minus / 2.0 * scale;
					double outerThickness = plus / 2.0 * scale;
					ISolidBody outerBody = parent.Form.Body.CopyFaces(new Collection<IFace> { item.ModelerFace });
					ISolidBody innerBody = outerBody.Copy();
					// Values that are equal or of equal magnitude use the outer half-thickness on
					// both sides.
					if (Math.Abs(plus - minus) < 1E-10 || Math.Abs(Math.Abs(plus) - Math.Abs(minus)) < 1E-10)
					{
						if (simpleThicken)
						{
							// simpleThicken thickens only the outer copy, and combinedInnerBody
							// stays null.
							outerBody.Thicken(outerThickness, true);
						}
						else
						{
							outerBody.Thicken(outerThickness, false);
							innerBody.Thicken(0.0 - outerThickness, false);
						}
					}
					else
					{
						outerBody.Thicken(outerThickness, false);
						if (innerThickness > 0.0)
						{
							innerThickness *= -1.0;
						}
						innerBody.Thicken(innerThickness, false);
						if (simpleThicken)
						{
							// In simple mode the inner band is merged into the outer body by a
							// union without disjoint pieces.
							BooleanOptions options = new BooleanOptions
							{
								AllowDisjoint = false,
								MergeImprintedEdges = true
							};
							outerBody.Boolean(innerBody, BooleanOperation.Union, options);
						}
					}
					if (isFirstFace)
					{
						combinedOuterBody = outerBody;
						if (!simpleThicken)
						{
							combinedInnerBody = innerBody;
						}
						isFirstFace = false;
					}
					else
					{
						combinedOuterBody.CombineDisjoint(CollectionHelper.Collection(outerBody));
						if (!simpleThicken)
						{
							combinedInnerBody.CombineDisjoint(CollectionHelper.Collection(innerBody));
						}
					}
					bodyCount++;
				}
				if (combinedOuterBody != null)
				{
					combinedOuterBody.Transform(transformFromMaster);
				}
				if (combinedInnerBody != null)
				{
					combinedInnerBody.Transform(transformFromMaster);
				}
				return combinedOuterBody;
			}
		}

		/// <summary>
		/// Maps the localized feature-type names to tooltip wording, checked in a fixed order, with
		/// generic wording for unknown names.
		/// </summary>
		private static string GetFeatureTooltipString(string nameFromFeature)
		{
			Feature.TryGetResourceString("Bore", out var featureTypeName);
			if (nameFromFeature == featureTypeName)
			{
				return Properties.Resources.GDTSymbolFeatureBoreText;
			}
			Feature.TryGetResourceString("Shaft", out featureTypeName);
			if (nameFromFeature == featureTypeName)
			{
				return Properties.Resources.GDTSymbolFeatureShaftText;
			}
			Feature.TryGetResourceString("CylindricalSurface", out featureTypeName);
			if (nameFromFeature == featureTypeName)
			{
				return Properties.Resources.GDTSymbolFeatureCylindricalSurfaceText;
			}
			Feature.TryGetResourceString("ConicalSurface", out featureTypeName);
			if (nameFromFeature == featureTypeName)
			{
				return Properties.Resources.GDTSymbolFeatureConicalSurfaceText;
			}
			Feature.TryGetResourceString("SphericalSurface", out featureTypeName);
			if (nameFromFeature == featureTypeName)
			{
				return Properties.Resources.GDTSymbolFeatureSphericalSurfaceText;
			}
			Feature.TryGetResourceString("PlanarSurface", out featureTypeName);
			if (nameFromFeature == featureTypeName)
			{
				return Properties.Resources.GDTSymbolFeaturePlanarSurfaceText;
			}
			Feature.TryGetResourceString("Slab", out featureTypeName);
			if (nameFromFeature == featureTypeName)
			{
				return Properties.Resources.GDTSymbolFeatureSlabText;
			}
			Feature.TryGetResourceString("Slot", out featureTypeName);
			if (nameFromFeature == featureTypeName)
			{
				return Properties.Resources.GDTSymbolFeatureSlotText;
			}
			return Properties.Resources.GDTSymbolFeatureFeaturesText;
		}

		/// <summary>
		/// Limit and Fit tolerances keep their signed values, for example value 10, plus 0.1 and
		/// minus -0.05 give max 0.15, minValue 9.95 and maxValue 10.1. Asymmetric tolerances set
		/// both minus and plus to the positive Plus. Other types leave the tolerances at 0 and
		/// minValue and maxValue at the value.
		/// </summary>
		private static void GetMinMaxDimensionThickness(IDimension dim, out double minus, out double plus, out double max, out double minValue, out double maxValue, out bool suspendEnvelopeRule)
		{
			max = 0.0;
			minus = (plus = 0.0);
			DimensionTolerance tolerance = dim.Tolerance;
			double value = dim.Value;
			minValue = value;
			maxValue = value;
			suspendEnvelopeRule = tolerance.SpecialEnvelopeRequirement;
			if (tolerance.Type == DimensionToleranceType.Limit || tolerance.Type == DimensionToleranceType.Fit)
			{
				max = tolerance.Plus - tolerance.Minus;
				minus = tolerance.Minus;
				plus = tolerance.Plus;
				minValue = value + tolerance.Minus;
				maxValue = value + tolerance.Plus;
			}
			else if (tolerance.Type == DimensionToleranceType.Asymmetric)
			{
				max = tolerance.Plus * 2.0;
				minus = (plus = tolerance.Plus);
				minValue = value - tolerance.Plus;
				maxValue = value + tolerance.Plus;
			}
		}

		/// <summary>
		/// True only when the values differ by at least 1e-7 and their magnitudes differ by at
		/// least 1e-10. For example 0.1 and -0.1 give false, and 0.2 and -0.1 give true.
		/// </summary>
		private static bool IsUnequalBilateralTolerance(double plus, double minus)
		{
			bool result = Math.Abs(plus - minus) >= 0.0000001;
			if (Math.Abs(Math.Abs(plus) - Math.Abs(minus)) < 1E-10)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Steps one radius from the face midpoint along the face normal. On a bore the normal
		/// points at the axis and the point lands on it, so it equals its projection and the result
		/// is false. On a shaft the point is two radii out and the result is true.
		/// </summary>
		private static bool DetermineIfCylindricalFaceIsAShaft(INominalFace nominalFace, ICylinder cylinder)
		{
			IFace modelerFace = ((IDesignFace)nominalFace).ModelerFace;
			Direction normal = FaceGeometry.Normal(modelerFace);
			Point3D offsetPoint = FaceGeometry.MidPoint((ITrimmedSurface)modelerFace) + cylinder.Radius * normal;
			Point3D projectedPoint = cylinder.Axis.ProjectPoint(offsetPoint).Point;
			return offsetPoint != projectedPoint;
		}

		/// <summary>
		/// Classifies the localized feature name: bore, shaft, cylindrical and conical give
		/// CylindricalConical, and the last fallback is CompoundCurvedSurfaces.
		/// </summary>
		private static DatumFeatureType GetFeatureType(string featureName)
		{
			Feature.TryGetResourceString("Bore", out var featureTypeName);
			if (featureName == featureTypeName)
			{
				return DatumFeatureType.CylindricalConical;
			}
			Feature.TryGetResourceString("Shaft", out featureTypeName);
			if (featureName == featureTypeName)
			{
				return DatumFeatureType.CylindricalConical;
			}
			Feature.TryGetResourceString("CylindricalSurface", out featureTypeName);
			if (featureName == featureTypeName)
			{
				return DatumFeatureType.CylindricalConical;
			}
			Feature.TryGetResourceString("ConicalSurface", out featureTypeName);
			if (featureName == featureTypeName)
			{
				return DatumFeatureType.CylindricalConical;
			}
			Feature.TryGetResourceString("SphericalSurface", out featureTypeName);
			if (featureName == featureTypeName)
			{
				return DatumFeatureType.Spherical;
			}
			Feature.TryGetResourceString("PlanarSurface", out featureTypeName);
			if (featureName == featureTypeName)
			{
				return DatumFeatureType.Planar;
			}
			Feature.TryGetResourceString("Slab", out featureTypeName);
			if (featureName == featureTypeName)
			{
				return DatumFeatureType.SlabSlotLike;
			}
			Feature.TryGetResourceString("Slot", out featureTypeName);
			if (featureName == featureTypeName)
			{
				return DatumFeatureType.SlabSlotLike;
			}
			return DatumFeatureType.CompoundCurvedSurfaces;
		}
	}
}
