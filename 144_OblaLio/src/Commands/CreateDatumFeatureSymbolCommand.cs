/*
 * Creates a datum feature symbol, either for the datum feature of the picked faces or for a given
 * datum feature, and places it at the cursor. Apply first reuses or creates the datum feature. It
 * then picks a parent plane: a planar drawing parent, a suitable preselected datum, a plane
 * inferred by TryGetAnnotationPlane from the feature's simulated datum and the preselection, or
 * the previous annotation plane made into a datum through ShowDatumCommand. On a framed parent the
 * symbol may hang on a new diameter, radial or linear dimension; otherwise placeOnLeaderLine adds
 * a leader to a face point. The properties expose the results after Apply, and Finally clears the
 * static hint plane and records an abort.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio.Commands
{
	/// <summary>
	/// The command that creates a datum feature symbol.
	/// </summary>
	[CommandAttribute(AutoComplete = true, IsDynamic = true, SkipGlobalDefinitionUpdatesOnApply = true)]
	public sealed class CreateDatumFeatureSymbolCommand : ICommand
	{
		private readonly IInteractionWindow window;
		private readonly IEvaluation parent;
		private readonly ICollection<INominalFace> nominalFaces;
		private readonly bool patternMemberOnly;
		private readonly bool placeOnLeaderLine;
		private readonly ICursorRay cursorRay;
		private readonly ICursorRay newDatumSymbolcursorRay;
		private readonly ILayer layer;
		private readonly IPlane previousAnnotationPlane;
		private readonly bool enforcePreviousAnnotationPlane;
		private readonly IEvaluation preselection;
		/// <summary>
		/// Static, so every instance shares it. TryGetAnnotationPlane sets and reads it, and
		/// Finally is the only place that sets it back to null.
		/// </summary>
		private static IPlane hintPlaneFromPreselection;
		/// <summary>
		/// Not readonly because Apply fills it from the faces when the constructor received null.
		/// </summary>
		private IDatumFeature datumFeature;
		private IDatumFeatureSymbol datumFeatureSymbol;
		/// <summary>
		/// Set by Apply before the dimension and leader helpers run, because they all read its
		/// Plane; it is null until then.
		/// </summary>
		private IPlanarEvaluation datumFeatureSymbolParent;
		private bool attachToLeader;
		/// <summary>
		/// Output flag for the caller; Apply resets it to false on every call.
		/// </summary>
		private bool requestDynamicDatumMode;
		private ILeader leader;
		/// <summary>
		/// Cleared at the start of Apply and by a failed Finally, so it is true only after a
		/// complete Apply.
		/// </summary>
		private bool commandResult;
		private bool aborted;

		/// <summary>
		/// A symbol for the datum feature of the picked faces (made when they have none yet), or,
		/// when datumFeature is given, for that existing datum feature. parent is the drawing
		/// sheet to place on, or null in a 3D window where the annotation plane is inferred (or
		/// the previous one used). cursorRay places the symbol; newDatumSymbolcursorRay is the
		/// pick on the face, where the leader ends when the symbol is placed on a leader line.
		/// layer null: the current layer.
		/// </summary>
		public CreateDatumFeatureSymbolCommand(IInteractionWindow window, IEvaluation parent, ICollection<INominalFace> nominalFaces, IDatumFeature datumFeature,
			bool patternMemberOnly, bool placeOnLeaderLine, ICursorRay cursorRay, ICursorRay newDatumSymbolcursorRay, ILayer layer,
			IPlane previousAnnotationPlane, bool enforcePreviousAnnotationPlane, IEvaluation preselection)
		{
			this.window = window;
			this.parent = parent;
			// The faces are copied, so later changes to the caller's collection do not reach
			// Apply; null becomes an empty list, which makes Apply return early without creating a
			// feature.
			this.nominalFaces = nominalFaces != null ? new List<INominalFace>(nominalFaces) : new List<INominalFace>();
			this.datumFeature = datumFeature;
			this.patternMemberOnly = patternMemberOnly;
			this.placeOnLeaderLine = placeOnLeaderLine;
			this.cursorRay = cursorRay;
			this.newDatumSymbolcursorRay = newDatumSymbolcursorRay;
			this.layer = layer;
			this.previousAnnotationPlane = previousAnnotationPlane;
			this.enforcePreviousAnnotationPlane = enforcePreviousAnnotationPlane;
			this.preselection = preselection;
		}

		/// <summary>
		/// The datum feature symbol that was created or edited.
		/// </summary>
		public IDatumFeatureSymbol NewDatumFeatureSymbol
		{
			get { return datumFeatureSymbol; }
		}

		/// <summary>
		/// The datum feature symbol parent.
		/// </summary>
		public IPlanarEvaluation DatumFeatureSymbolParent
		{
			get { return datumFeatureSymbolParent; }
		}

		/// <summary>
		/// True only when Apply found no annotation plane at all and the symbol was to go on a
		/// leader line.
		/// </summary>
		public bool RequestDynamicDatumMode
		{
			get { return requestDynamicDatumMode; }
		}

		/// <summary>
		/// Stays null unless Apply attached a leader to the symbol.
		/// </summary>
		public ILeader Leader
		{
			get { return leader; }
		}

		/// <summary>
		/// Determine if a specific annotation plane orientation is valid for this command.
		/// </summary>
		public bool CanUse(IPlane annotationPlane)
		{
			// Without a datum feature there is no simulated datum to test the plane against.
			if (datumFeature == null)
			{
				return false;
			}
			// The kinds are tested in turn, and the first live match decides. For a planar datum
			// the plane fits when the two normals are perpendicular, so the annotation plane
			// stands at right angles to the datum plane; a datum whose simulated plane is
			// unavailable rejects every plane.
			IPlanarSurfaceDatumFeature planarDatumFeature = datumFeature as IPlanarSurfaceDatumFeature;
			if (NominalHelper.IsAlive(planarDatumFeature))
			{
				IPlane simulatedPlane;
				if (planarDatumFeature.TryGetSimulatedDatum(out simulatedPlane))
				{
					return simulatedPlane.Direction.IsPerpendicularTo(annotationPlane.Direction);
				}
				return false;
			}
			ISphericalSurfaceDatumFeature sphericalDatumFeature = datumFeature as ISphericalSurfaceDatumFeature;
			if (NominalHelper.IsAlive(sphericalDatumFeature))
			{
				ISphere simulatedSphere;
				// Mirroring a point across a plane returns the same point only if the point lies
				// in it. For example, plane z=0 maps (1,2,0) to itself but (1,2,3) to (1,2,-3), so
				// only planes through the sphere centre pass.
				return sphericalDatumFeature.TryGetSimulatedDatum(out simulatedSphere) &&
					annotationPlane.MirrorPoint(simulatedSphere.Origin) == simulatedSphere.Origin;
			}
			ICylindricalSurfaceDatumFeature cylindricalDatum = datumFeature as ICylindricalSurfaceDatumFeature;
			if (NominalHelper.IsAlive(cylindricalDatum))
			{
				ICylinder simulatedCylinder;
				if (cylindricalDatum.TryGetSimulatedDatum(out simulatedCylinder))
				{
					// An axis parallel to the plane normal means the plane cuts straight across
					// the cylinder, showing a circular section.
					return simulatedCylinder.Axis.Direction.IsParallelTo(annotationPlane.Direction);
				}
				return false;
			}
			IWidthDatumFeature widthDatum = datumFeature as IWidthDatumFeature;
			IEvaluation previousPreselection = window.RootContext.Preselection;
			// A width datum is tested like a planar one, against its simulated middle plane.
			if (NominalHelper.IsAlive(widthDatum))
			{
				IPlane simulatedPlane;
				if (widthDatum.TryGetSimulatedDatum(out simulatedPlane))
				{
					return simulatedPlane.Direction.IsPerpendicularTo(annotationPlane.Direction);
				}
				return false;
			}
			IPatternDatumFeature patternDatumFeature = datumFeature as IPatternDatumFeature;
			if (NominalHelper.IsAlive(patternDatumFeature))
			{
				ILine simulatedLine;
				if (patternDatumFeature.TryGetSimulatedDatum(out simulatedLine))
				{
					// For a pattern, the simulated datum is a line, and the plane must lie across
					// it as for a cylinder axis.
					return simulatedLine.Direction.IsParallelTo(annotationPlane.Direction);
				}
				return false;
			}
			IConicalSurfaceDatumFeature conicalDatum = datumFeature as IConicalSurfaceDatumFeature;
			if (NominalHelper.IsAlive(conicalDatum))
			{
				ICone simulatedAxis;
				if (conicalDatum.TryGetSimulatedDatum(out simulatedAxis))
				{
					// The cone is judged by its axis, with the same rule as the cylinder.
					return simulatedAxis.Axis.Direction.IsParallelTo(annotationPlane.Direction);
				}
				return false;
			}
			// Any other datum feature kind, and any kind whose object is not alive, accepts no
			// plane.
			return false;
		}

		public string Name
		{
			// The display name comes from the resource strings.
			get { return OblaLio.Properties.Resources.CreateDatumFeatureSymbolCommandName; }
		}

		public bool Result
		{
			get { return commandResult; }
		}

		public void Prepare()
		{
		}

		/// <summary>
		/// Finds or makes the datum feature, finds the annotation plane (the sheet, a preselected
		/// datum that suits it, the inferred plane or the previous one) and places the symbol at
		/// the cursor in it: on the size dimension of a feature of size, else on its own, and on a
		/// leader to the picked face point when placeOnLeaderLine is set.
		/// </summary>
		public void Apply()
		{
			// Both outputs are reset first, so every early return below reports failure and no
			// leftover dynamic-mode request.
			commandResult = false;
			requestDynamicDatumMode = false;

			// Without a window or a cursor ray there is no place to put the symbol.
			if (window == null || cursorRay == null)
				return;

			IDesign design = Design.GetDesign(window.EvalContext);
			if (!design.IsAlive())
				return;

			if (datumFeature == null)
			{
				// Every picked face must be alive; one dead face, or no face, ends Apply with
				// nothing created.
				if (nominalFaces.Count == 0 || nominalFaces.Any(f => !f.IsAlive()))
					return;

				// The faces' existing datum feature is reused; a new one is made only when they
				// have none.
				if (!DatumFeature.TryGetDatumFeature(nominalFaces, out datumFeature, patternMemberOnly)
					&& !DatumFeature.TryCreate(nominalFaces, out datumFeature, patternMemberOnly))
				{
					// Clears whatever the failed lookup or creation left in the out argument, so
					// the field stays null after a failure.
					datumFeature = null;
					return;
				}

				// When the feature is an occurrence, the layer goes on its master datum feature
				// instead of on the occurrence.
				IDatumFeature masterDatumFeature = datumFeature;
				if (datumFeature is IOccurrence occurrence && occurrence.Master is IDatumFeature occurrenceMaster)
					masterDatumFeature = occurrenceMaster;
				// A null layer argument falls back to the window's current layer.
				AppearanceHelper.SetLayer(masterDatumFeature, layer ?? window.RootContext.CurrentLayer);
			}

			// Also guards a datum feature passed to the constructor that is no longer alive.
			if (!datumFeature.IsAlive())
				return;

			// A live planar parent, such as a drawing sheet, is used as is, and no plane is
			// inferred.
			if (parent is IPlanarEvaluation planarParent && planarParent.IsAlive())
			{
				datumFeatureSymbolParent = planarParent;
			}
			else
			{
				IDatum preselectedDatum = preselection as IDatum;
				// A preselected datum is taken only when the previous plane is not enforced, the
				// datum has a plane, and CanUse accepts that plane for this feature kind.
				if (!enforcePreviousAnnotationPlane && preselectedDatum.IsAlive() && preselectedDatum.Plane != null && CanUse(preselectedDatum.Plane))
				{
					datumFeatureSymbolParent = preselectedDatum;
				}
				else
				{
					IPlane annotationPlane;
					// Enforcing skips inference; otherwise the previous plane serves only when
					// inference finds nothing.
					if (enforcePreviousAnnotationPlane || !TryGetAnnotationPlane(out annotationPlane))
						annotationPlane = previousAnnotationPlane;

					if (annotationPlane == null)
					{
						// A symbol on a leader may lie in any plane: the tool is asked to let the
						// user pick one.
						requestDynamicDatumMode = placeOnLeaderLine;
						return;
					}

					// Turns the chosen plane into a datum labelled with the default
					// annotation-plane name, and uses the datum it returns as the symbol's parent.
					var showDatumOp = new ShowDatumCommand(window, annotationPlane, new[] { new SelectionPoint(datumFeature) }, GenerateOptionalDatumName, true, true);
					showDatumOp.Apply();
					datumFeatureSymbolParent = showDatumOp.PickedDatum;
				}
			}

			if (!datumFeatureSymbolParent.IsAlive())
				return;

			Point3D location;
			// The symbol sits where the cursor ray meets the parent plane; when no such point is
			// found, nothing is created.
			if (!datumFeatureSymbolParent.Plane.TryGetPointInPlane(cursorRay.Ray, out location))
				return;

			var frame = Annotations.AnnotationFrameFactory.CreateFreeFrame(datumFeatureSymbolParent, location);

			// A feature of size carries its symbol on its size dimension, unless the symbol is
			// placed on a leader line.
			IDimensionPresentation dimPresentation = null;
			// Dimensions can only be made on a parent that is also a framed evaluation, and only
			// when no leader line is wanted.
			IFramedEvaluation framedEvaluation = datumFeatureSymbolParent as IFramedEvaluation;
			if (!placeOnLeaderLine && framedEvaluation != null)
			{
				List<INominalFace> determinants = new List<INominalFace>(datumFeature.Determinants);
				IPattern pattern;
				// For a pattern, the first determinant face is dimensioned, or the pattern's first
				// face when there are no determinants. A pattern count text reference is then
				// added to the new dimension.
				if (datumFeature is IPatternDatumFeature && datumFeature.TryGetPattern(out pattern))
				{
					INominalFace singleFace = determinants.Count > 0 ? determinants[0] : null;
					if ((singleFace != null || pattern.TryGetFirstPatternFace(out singleFace))
						&& TryCreateDiameterOrRadialDimension(framedEvaluation, singleFace, location, out dimPresentation))
					{
						SetDiameterCallout(dimPresentation, singleFace);
						PatternCountTextReference patternCountReference;
						BoltCircleHelper.TryCreatePatternCountTextReference(dimPresentation, pattern, out patternCountReference);
					}
				}
				else if ((datumFeature is ICylindricalSurfaceDatumFeature || datumFeature is ISphericalSurfaceDatumFeature) && determinants.Count > 0)
				{
					// Cylinders and spheres get a diameter or radial dimension on their first
					// determinant face.
					if (TryCreateDiameterOrRadialDimension(framedEvaluation, determinants[0], location, out dimPresentation))
					{
						SetDiameterCallout(dimPresentation, determinants[0]);
					}
				}
				else if (datumFeature is IWidthDatumFeature && determinants.Count == 2)
				{
					// A width needs exactly two faces for a two-pick linear dimension. When
					// creation fails, dimPresentation stays null and the symbol stands on its own.
					TryCreateTwoPickLinearDimension(framedEvaluation, determinants[0], determinants[1], location, out dimPresentation);
				}
			}

			// With a null dimPresentation the symbol is created free, in the frame at the cursor
			// location.
			datumFeatureSymbol = Annotations.DatumFeatureSymbol.Create(datumFeatureSymbolParent, datumFeature, dimPresentation, frame);
			AppearanceHelper.SetLayer(datumFeatureSymbol, layer ?? window.RootContext.CurrentLayer);

			// When placeOnLeaderLine is set, dimPresentation is always null here, because
			// dimensions are tried only without it.
			if (placeOnLeaderLine && dimPresentation == null)
			{
				IDerivedPointGeometry leaderEndPointGeometry;
				if (TryGetLeaderEndPointGeometry(out leaderEndPointGeometry))
				{
					// The leader leaves the underline the symbol's triangle stands on (the tag
					// AdjustConnectionTag expects) and ends in an arrow on the face.
					leader = LeaderHelper.AddLeader(datumFeatureSymbol,
						LeftUnderlineBottomLine.StandardTag,
						leaderEndPointGeometry,
						new LeaderTerminatorStyle(LeaderTerminatorShape.ClosedArrow, LeaderTerminatorFillStyle.Filled),
						false);
					// When no leader could be added, the symbol stays without one, and Apply still
					// succeeds.
					if (leader != null)
					{
						attachToLeader = true;
						// The leader uses the window's current layer, not the layer argument given
						// to the symbol.
						AppearanceHelper.SetLayer(leader, window.RootContext.CurrentLayer);
						datumFeatureSymbol.AdjustConnectionTag();
					}
				}
			}

			// Reached only after the symbol exists, whether or not a dimension or leader was
			// added.
			commandResult = true;
		}

		/// <summary>
		/// The diameter dimension sits as a one-arrow callout the symbol is stacked under; a
		/// sphere's value gets its S.
		/// </summary>
		private static void SetDiameterCallout(IDimensionPresentation dimPresentation, INominalFace face)
		{
			// The terminator goes on the dimension line nearer the sketch base plane, with a
			// single arrow and no enforced dimension line.
			dimPresentation.LeaderTerminatorPosition = LeaderTerminatorPosition.OnDimensionLineNearerSketchBasePlane;
			dimPresentation.EnforceDimensionLine = false;
			dimPresentation.OneLeaderTerminator = true;
			// Only a spherical face gets the letter. It is inserted at index 1 of the first note's
			// text, so a note "ab" becomes "aSb"; a dimension without notes is left unchanged.
			if (face.GetGeometry<ISphere>() != null)
			{
				var note = dimPresentation.Notes.FirstOrDefault();
				if (note != null)
				{
					note.NoteText.InsertText(1, "S");
				}
			}
		}

		/// <summary>
		/// The leader ends on the datum feature's face at the face pick (the symbol cursor when
		/// there was no pick), moved onto the face.
		/// </summary>
		private bool TryGetLeaderEndPointGeometry(out IDerivedPointGeometry leaderEndPointGeometry)
		{
			leaderEndPointGeometry = null;
			// Without a separate face pick, the symbol's own cursor ray is used to find the face
			// point.
			ICursorRay faceRay = newDatumSymbolcursorRay ?? cursorRay;
			// Faces are tried in order, and the first face that yields a point geometry wins; dead
			// faces are skipped.
			foreach (INominalFace face in datumFeature.Determinants)
			{
				if (!face.IsAlive())
					continue;

				Point3D? point = null;
				IPlane facePlane = face.GetGeometry<IPlane>();
				Point3D planePoint;
				// A planar face is hit directly by the ray. Any other face takes the ray's point
				// on the symbol's parent plane and projects it onto the face surface.
				if (facePlane != null && facePlane.TryGetPointInPlane(faceRay.Ray, out planePoint))
				{
					point = planePoint;
				}
				else if (datumFeatureSymbolParent.Plane.TryGetPointInPlane(faceRay.Ray, out planePoint))
				{
					point = face.ModelerFace.ProjectPointToSurface(planePoint).Point;
				}

				if (point.HasValue)
				{
					// The factory may return null, in which case the next face is tried.
					leaderEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(face, point);
					if (leaderEndPointGeometry != null)
						return true;
				}
			}
			// No face gave a point, so Apply adds no leader.
			return false;
		}

		public void Complete()
		{
		}

		public void Finally(bool succeeded)
		{
			// Clearing the shared hint here keeps a plane from this command out of the next one.
			hintPlaneFromPreselection = null;
			// A failed run also drops any success that Apply reported.
			aborted = !succeeded;
			if (aborted)
			{
				commandResult = false;
			}
		}

		public bool IsAborted
		{
			get { return aborted; }
		}

		/// <summary>
		/// Each branch handles one datum feature kind, and the first live kind returns whether it
		/// found a plane. Planar and datum-target cases also move the plane to the cursor, and most
		/// other cases need a live preselection with an approximate pick point.
		/// </summary>
		private bool TryGetAnnotationPlane(out IPlane annotationPlane)
		{
			annotationPlane = null;
			IPlanarSurfaceDatumFeature planarSurfaceDatumFeature = datumFeature as IPlanarSurfaceDatumFeature;
			if (NominalHelper.IsAlive(planarSurfaceDatumFeature))
			{
				IPlane planeDatum;
				Point3D cursorPoint;
				// The cursor point is taken on the simulated datum plane; when the ray gives no
				// point there, no plane is produced.
				if (planarSurfaceDatumFeature.TryGetSimulatedDatum(out planeDatum) && planeDatum.TryGetPointInPlane(cursorRay.Ray, out cursorPoint))
				{
					bool foundPreselection = false;
					IDatum preselectedDatum = preselection as IDatum;
					// A preselected datum whose plane is perpendicular to the datum plane becomes
					// the hint, and the cursor point moves onto that hint plane.
					if (NominalHelper.IsAlive(preselectedDatum))
					{
						IPlane preselectionPlane = preselectedDatum.Plane;
						if (preselectionPlane != null)
						{
							if (planeDatum.Direction.IsPerpendicularTo(preselectionPlane.Direction))
							{
								hintPlaneFromPreselection = preselectionPlane;
								foundPreselection = true;

								Point3D projectedCursorPoint;
								if (hintPlaneFromPreselection.TryGetPointInPlane(cursorRay.Ray, out projectedCursorPoint))
								{
									cursorPoint = projectedCursorPoint;
								}
							}
						}
					}
					if (!foundPreselection)
					{
						// A preselected face counts only through its planar surface, under the
						// same perpendicular rule.
						INominalFace preselectedFace = preselection as INominalFace;
						if (NominalHelper.IsAlive(preselectedFace))
						{
							IPlane preselectionPlane = preselectedFace.ModelerFace.GetSurface<IPlane>();
							if (preselectionPlane != null)
							{
								if (planeDatum.Direction.IsPerpendicularTo(preselectionPlane.Direction))
								{
									hintPlaneFromPreselection = preselectionPlane;
									foundPreselection = true;
								}
							}
						}
						else
						{
							// The edge is tried only when the preselection is not a live face.
							INominalEdge preselectedEdge = preselection as INominalEdge;
							if (NominalHelper.IsAlive(preselectedEdge))
							{
								ILine preselectionLine = preselectedEdge.GetGeometry<ILine>();
								if (preselectionLine != null && !planeDatum.Direction.IsParallelTo(preselectionLine.Direction))
								{
									// The normal is the cross product of the datum normal and the
									// edge direction, so the hint contains both. For example,
									// normal (0,0,1) and edge (1,0,0) give normal (0,1,0), an XZ
									// plane through the edge origin.
									hintPlaneFromPreselection = new Plane(preselectionLine.Origin, Vector.Cross(planeDatum.Direction, preselectionLine.Direction).Direction);
									foundPreselection = true;
								}
							}
						}
					}

					if (hintPlaneFromPreselection != null)
					{
						// The hint's orientation is kept, but the plane is moved to pass through
						// the cursor point.
						annotationPlane = new Plane(cursorPoint, hintPlaneFromPreselection.Direction);
					}
					else
					{
						// Without a hint, any plane containing the line along the datum normal
						// through the cursor is perpendicular to the datum plane.
						// TryGetOrientedPlane then orients it to the view projection and may
						// return null.
						IPlane arbitaryPlane = ToolPlaneFactory.GetArbitraryPlaneThroughAxis(new Line(cursorPoint, planeDatum.Direction));
						annotationPlane = Annotation.TryGetOrientedPlane(arbitaryPlane, window.ActiveView.Projection, true);
					}
				}
				return annotationPlane != null;
			}

			ISphericalSurfaceDatumFeature sphericalSurfaceDatumFeature = datumFeature as ISphericalSurfaceDatumFeature;
			if (NominalHelper.IsAlive(sphericalSurfaceDatumFeature))
			{
				ISphere sphere;
				// The sphere needs a live preselection and an approximate pick point; the plane
				// contains the line from the centre toward that point, so it passes through the
				// centre as CanUse requires.
				if (sphericalSurfaceDatumFeature.TryGetSimulatedDatum(out sphere) && NominalHelper.IsAlive(preselection))
				{
					SelectionPoint preselectionPoint = window.RootContext.PreselectionPoint;
					if (preselectionPoint.ApproximatePoint.HasValue)
					{
						Point3D point = preselectionPoint.ApproximatePoint.Value;
						IPlane arbitaryPlane = ToolPlaneFactory.GetArbitraryPlaneThroughAxis(new Line(sphere.Origin, (point - sphere.Origin).Direction));
						annotationPlane = Annotation.TryGetOrientedPlane(arbitaryPlane, window.ActiveView.Projection, true);
					}
				}
				return annotationPlane != null;
			}

			ICylindricalSurfaceDatumFeature cylindricalSurfaceDatumFeature = datumFeature as ICylindricalSurfaceDatumFeature;
			if (NominalHelper.IsAlive(cylindricalSurfaceDatumFeature))
			{
				ICylinder cylinder;
				if (cylindricalSurfaceDatumFeature.TryGetSimulatedDatum(out cylinder) && NominalHelper.IsAlive(preselection))
				{
					SelectionPoint preselectionPoint = window.RootContext.PreselectionPoint;
					if (preselectionPoint.ApproximatePoint.HasValue)
					{
						Point3D point = preselectionPoint.ApproximatePoint.Value;
						// The plane's normal is the cylinder axis and it passes through the pick
						// point's projection on the axis, giving a cross-section that CanUse
						// accepts.
						Plane planeDatum = new Plane(cylinder.Axis.ProjectPoint(point).Point, cylinder.Axis.Direction);
						annotationPlane = Annotation.TryGetOrientedPlane(planeDatum, window.ActiveView.Projection, true);
					}
				}
				return annotationPlane != null;
			}

			IWidthDatumFeature widthDatumFeature = datumFeature as IWidthDatumFeature;
			if (NominalHelper.IsAlive(widthDatumFeature))
			{
				IPlane planeDatum;
				if (widthDatumFeature.TryGetSimulatedDatum(out planeDatum))
				{
					// A preselected datum's plane is preferred; a preselected face's planar
					// geometry is used only when no datum qualified.
					IPlane preselectionPlane = null;
					IDatum preselectedDatum = preselection as IDatum;
					if (NominalHelper.IsAlive(preselectedDatum))
					{
						IPlane datumPreselectionPlane = preselectedDatum.Plane;
						if (datumPreselectionPlane != null)
						{
							if (planeDatum.Direction.IsPerpendicularTo(datumPreselectionPlane.Direction))
							{
								preselectionPlane = datumPreselectionPlane;
							}
						}
					}
					if (preselectionPlane == null)
					{
						INominalFace preselectedFace = preselection as INominalFace;
						if (NominalHelper.IsAlive(preselectedFace))
						{
							preselectionPlane = preselectedFace.GetGeometry<IPlane>();
						}
					}
					if (preselectionPlane != null)
					{
						// The face plane must also be perpendicular to the width's middle plane;
						// the plane is oriented to the view but is not moved to the cursor.
						if (preselectionPlane.Direction.IsPerpendicularTo(planeDatum.Direction))
						{
							annotationPlane = Annotation.TryGetOrientedPlane(preselectionPlane, window.ActiveView.Projection, true);
						}
					}
				}
				return annotationPlane != null;
			}

			IPatternDatumFeature patternDatumFeature = datumFeature as IPatternDatumFeature;
			if (NominalHelper.IsAlive(patternDatumFeature))
			{
				ILine lineDatum;
				if (patternDatumFeature.TryGetSimulatedDatum(out lineDatum) && NominalHelper.IsAlive(preselection))
				{
					SelectionPoint preselectionPoint = window.RootContext.PreselectionPoint;
					if (preselectionPoint.ApproximatePoint.HasValue)
					{
						Point3D point = preselectionPoint.ApproximatePoint.Value;
						// As for a cylinder, the plane lies across the pattern line through the
						// pick point's projection onto it.
						Plane planeDatum = new Plane(lineDatum.ProjectPoint(point).Point, lineDatum.Direction);
						annotationPlane = Annotation.TryGetOrientedPlane(planeDatum, window.ActiveView.Projection, true);
					}
				}
				return annotationPlane != null;
			}

			IConicalSurfaceDatumFeature conicalSurfaceDatumFeature = datumFeature as IConicalSurfaceDatumFeature;
			if (NominalHelper.IsAlive(conicalSurfaceDatumFeature))
			{
				ICone cone;
				if (conicalSurfaceDatumFeature.TryGetSimulatedDatum(out cone) && NominalHelper.IsAlive(preselection))
				{
					SelectionPoint preselectionPoint = window.RootContext.PreselectionPoint;
					if (preselectionPoint.ApproximatePoint.HasValue)
					{
						Point3D point = preselectionPoint.ApproximatePoint.Value;
						// As for a cylinder, using the cone's axis.
						Plane planeDatum = new Plane(cone.Axis.ProjectPoint(point).Point, cone.Axis.Direction);
						annotationPlane = Annotation.TryGetOrientedPlane(planeDatum, window.ActiveView.Projection, true);
					}
				}
				return annotationPlane != null;
			}
			IDatumTargetSetDatumFeature datumTargetSetDatumFeature = datumFeature as IDatumTargetSetDatumFeature;
			if (NominalHelper.IsAlive(datumTargetSetDatumFeature))
			{
				// A datum target set is judged by its first determinant face's geometry: plane,
				// sphere, cylinder, then cone, each handled like the matching datum kind above.
				List<INominalFace> determinantNominalFaces = new List<INominalFace>(datumTargetSetDatumFeature.Determinants);
				if (determinantNominalFaces.Count > 0)
				{
					IPlane firstDeterminantPlane = determinantNominalFaces[0].GetGeometry<IPlane>();
					if (firstDeterminantPlane != null)
					{
						Point3D cursorPoint;
						if (firstDeterminantPlane.TryGetPointInPlane(cursorRay.Ray, out cursorPoint))
						{
							bool foundPreselection = false;
							IDatum preselectedDatum = preselection as IDatum;
							if (NominalHelper.IsAlive(preselectedDatum))
							{
								IPlane preselectionPlane = preselectedDatum.Plane;
								if (preselectionPlane != null)
								{
									if (firstDeterminantPlane.Direction.IsPerpendicularTo(preselectionPlane.Direction))
									{
										hintPlaneFromPreselection = preselectionPlane;
										foundPreselection = true;

										Point3D projectedCursorPoint;
										if (hintPlaneFromPreselection.TryGetPointInPlane(cursorRay.Ray, out projectedCursorPoint))
										{
											cursorPoint = projectedCursorPoint;
										}
									}
								}
							}
							if (!foundPreselection)
							{
								INominalFace preselectedFace = preselection as INominalFace;
								if (NominalHelper.IsAlive(preselectedFace))
								{
									IPlane preselectionPlane = preselectedFace.ModelerFace.GetSurface<IPlane>();
									if (preselectionPlane != null)
									{
										if (firstDeterminantPlane.Direction.IsPerpendicularTo(preselectionPlane.Direction))
										{
											hintPlaneFromPreselection = preselectionPlane;
											foundPreselection = true;
										}
									}
								}
								else
								{
									INominalEdge preselectedEdge = preselection as INominalEdge;
									if (NominalHelper.IsAlive(preselectedEdge))
									{
										ILine preselectionLine = preselectedEdge.GetGeometry<ILine>();
										if (preselectionLine != null && !firstDeterminantPlane.Direction.IsParallelTo(preselectionLine.Direction))
										{
											hintPlaneFromPreselection = new Plane(preselectionLine.Origin, Vector.Cross(firstDeterminantPlane.Direction, preselectionLine.Direction).Direction);
											foundPreselection = true;
										}
									}
								}
							}

							if (hintPlaneFromPreselection != null)
							{
								annotationPlane = new Plane(cursorPoint, hintPlaneFromPreselection.Direction);
							}
							else
							{
								IPlane arbitaryPlane = ToolPlaneFactory.GetArbitraryPlaneThroughAxis(new Line(cursorPoint, firstDeterminantPlane.Direction));
								annotationPlane = Annotation.TryGetOrientedPlane(arbitaryPlane, window.ActiveView.Projection, true);
							}
						}
						return annotationPlane != null;
					}
					else
					{
						ISphere firstDeterminantSphere = determinantNominalFaces[0].GetGeometry<ISphere>();
						if (firstDeterminantSphere != null)
						{
							if (NominalHelper.IsAlive(preselection))
							{
								SelectionPoint preselectionPoint = window.RootContext.PreselectionPoint;
								if (preselectionPoint.ApproximatePoint.HasValue)
								{
									Point3D point = preselectionPoint.ApproximatePoint.Value;
									IPlane arbitaryPlane = ToolPlaneFactory.GetArbitraryPlaneThroughAxis(new Line(firstDeterminantSphere.Origin, (point - firstDeterminantSphere.Origin).Direction));
									annotationPlane = Annotation.TryGetOrientedPlane(arbitaryPlane, window.ActiveView.Projection, true);
								}
							}
							return annotationPlane != null;
						}
						else
						{
							ICylinder firstDeterminantCylinder = determinantNominalFaces[0].GetGeometry<ICylinder>();
							if (firstDeterminantCylinder != null)
							{
								if (NominalHelper.IsAlive(preselection))
								{
									SelectionPoint preselectionPoint = window.RootContext.PreselectionPoint;
									if (preselectionPoint.ApproximatePoint.HasValue)
									{
										Point3D point = preselectionPoint.ApproximatePoint.Value;
										Plane planeDatum = new Plane(firstDeterminantCylinder.Axis.ProjectPoint(point).Point, firstDeterminantCylinder.Axis.Direction);
										annotationPlane = Annotation.TryGetOrientedPlane(planeDatum, window.ActiveView.Projection, true);
									}
								}
								return annotationPlane != null;
							}
							else
							{
								ICone firstDeterminantCone = determinantNominalFaces[0].GetGeometry<ICone>();
								if (firstDeterminantCone != null)
								{
									if (NominalHelper.IsAlive(preselection))
									{
										SelectionPoint preselectionPoint = window.RootContext.PreselectionPoint;
										if (preselectionPoint.ApproximatePoint.HasValue)
										{
											Point3D point = preselectionPoint.ApproximatePoint.Value;
											Plane planeDatum = new Plane(firstDeterminantCone.Axis.ProjectPoint(point).Point, firstDeterminantCone.Axis.Direction);
											annotationPlane = Annotation.TryGetOrientedPlane(planeDatum, window.ActiveView.Projection, true);
										}
									}
									return annotationPlane != null;
								}
							}
						}
					}
				}
				// No determinant faces, or a first face of none of these shapes, gives no plane.
				return false;
			}

			return false;
		}

		private string GenerateOptionalDatumName(IDatum datum)
		{
			// The datum argument is not used; every datum gets the same default annotation-plane
			// name.
			return Annotations.AnnotationHelper.AnnotationPlaneDefaultName;
		}

		/// <summary>
		/// Attempts to create a two pick linear dimension, a dimension between two planes.
		/// </summary>
		/// <param name="framedEvaluation"> The dimension owner </param>
		/// <param name="plane1"> The first pick plane </param>
		/// <param name="plane2"> The second pick plane </param>
		/// <param name="cursorPt"> The cursor point </param>
		/// <param name="dimPresentation"> The final dimension presentation </param>
		private bool TryCreateTwoPickLinearDimension(
			IFramedEvaluation framedEvaluation,
			INominalFace plane1, INominalFace plane2, Point3D cursorPt,
			out IDimensionPresentation dimPresentation)
		{
			dimPresentation = null;

			// When the face is an occurrence rooted in a drawing view and the owner's parent is a
			// drawing, the dimension goes into that view's annotation frame on the drawing.
			IFramedEvaluation parentFrame = framedEvaluation;
			ITransformOcc plane1TObj = plane1 as ITransformOcc;
			if (plane1TObj != null)
			{
				object txRootInst = plane1TObj.RootInstance;
				IDrawingView txView = txRootInst as IDrawingView;
				if (txView != null)
				{
					IDrawing drawing = framedEvaluation.Parent as IDrawing;
					if (drawing != null)
						parentFrame = AnnotationFrameHelper.DemandAnnotationFrame(drawing, txView);
				}
			}

			// Find the derived geometry on the frames of reference
			ICollection<DerivedGeometryPickResult> dgGeometries = DimensionUIHelper.GetAllDerivedGeometries(framedEvaluation, plane1, datumFeatureSymbolParent, datumFeatureSymbolParent.Plane, cursorPt);
			// Each face must yield derived geometry on the symbol's parent plane near the cursor;
			// otherwise no dimension is made.
			if (dgGeometries.Count == 0)
				return false;

			ICollection<DerivedGeometryPickResult> dgGeometries2 = DimensionUIHelper.GetAllDerivedGeometries(framedEvaluation, plane2, datumFeatureSymbolParent, datumFeatureSymbolParent.Plane, cursorPt);
			if (dgGeometries2.Count == 0)
				return false;

			IPlane dimPlane = datumFeatureSymbolParent.Plane;

			// From the derived geometry get all possible dimensions
			ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> dimsTypeAndGeometries =
				DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(dgGeometries, dgGeometries2, dimPlane);

			DerivedGeometryPickResult geometry1;
			DerivedGeometryPickResult geometry2;
			bool? isOffsetOutside;
			ILinearDimensionGeometry dimGeometry;
			ITrimmedCurve[] trimInfo;
			// Picks one geometry pair and its linear geometry, using the cursor point, before the
			// dimension is created from them.
			if (DimensionCreationHelper.TryGetLinearDimensionPair(
				true, false, new DimensionUIContext(), framedEvaluation, dimsTypeAndGeometries, dimPlane,
				cursorPt, null, null, null, true,
				out trimInfo, out geometry1, out geometry2, out isOffsetOutside, out dimGeometry))
			{
				ILinearDimension newDimension;
				DimensionCreationHelper.CreatePlanarLinearDimension(framedEvaluation, geometry1, geometry2,
					dimGeometry, cursorPt, isOffsetOutside, null, parentFrame, out newDimension, out dimPresentation);
				// Apply does not check this return value; it only uses whether dimPresentation was
				// set.
				return true;
			}

			return false;
		}

		/// <summary>
		/// Attempts to create a diameter or radial dimension.
		/// </summary>
		/// <param name="framedEvaluation"> The dimension owner </param>
		/// <param name="face"> The dimensioned face </param>
		/// <param name="cursorPt"> The cursor point </param>
		/// <param name="dimPresentation"> The created dimension presentation </param>
		private bool TryCreateDiameterOrRadialDimension(IFramedEvaluation framedEvaluation, INominalFace face, Point3D cursorPt, out IDimensionPresentation dimPresentation)
		{
			dimPresentation = null;

			// Same frame choice as in the linear case: a face rooted in a drawing view sends the
			// dimension to that view's frame.
			IFramedEvaluation parentFrame = framedEvaluation;
			ITransformOcc planeTObj = face as ITransformOcc;
			if (planeTObj != null)
			{
				object txRootInst = planeTObj.RootInstance;
				IDrawingView txView = txRootInst as IDrawingView;
				if (txView != null)
				{
					IDrawing drawing = framedEvaluation.Parent as IDrawing;
					if (drawing != null)
						parentFrame = AnnotationFrameHelper.DemandAnnotationFrame(drawing, txView);
				}
			}

			// Find the derived geometry on the frames of reference
			ICollection<DerivedGeometryPickResult> dgGeometries = DimensionUIHelper.GetAllDerivedGeometries(framedEvaluation, face, datumFeatureSymbolParent, datumFeatureSymbolParent.Plane, cursorPt);
			// A face with no derived geometry on the parent plane cannot be dimensioned.
			if (dgGeometries.Count == 0)
				return false;

			// Create set of pick results for dimensions
			return DimensionCreationHelper.TryCreateDiameterOrRadialDimension(dgGeometries, parentFrame, framedEvaluation, datumFeatureSymbolParent.Plane, cursorPt, false, true, out dimPresentation);
		}
	}
}
