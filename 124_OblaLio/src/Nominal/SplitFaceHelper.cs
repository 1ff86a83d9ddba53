/*
 * Splits faces of a nominal body by imprinting trimmed curves or cutting planes on their modeler
 * faces, then maps the resulting modeler faces and edges back to nominal faces and edges. The
 * nominal-level split methods either hand all faces to ModelerSubdivideSketchHelper at once or
 * imprint each curve on each face in turn. For the per-face path, a BodyTracker wrapping the
 * caller's nominal tracker and a SubdivideTracker are combined in a CompoundTracker, and the
 * SubdivideTracker's NewFaces, NewEdges and SplitEdges become the outputs. ImprintPlane turns
 * master-space surfaces into temporary sheet bodies, intersects them with master faces and feeds
 * the curves to SplitFaceWithCurves; SplitFace and SplitFaceByCrossSectionPoints build those
 * cutting planes. SeparateFacesToNewBody moves master faces into a new body and maps it back to
 * the caller's path.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;

namespace OblaLio.Nominal
{
	public static class SplitFaceHelper
	{
		/// <summary>
		/// Extension form that splits one face and collects the resulting faces into newFaces,
		/// passing null for split edges and discarding the curve-to-edge map.
		/// </summary>
		public static void SplitFaceWithCurves(this INominalFace nomFace, ICollection<ITrimmedCurve> trimmedCurves, List<INominalFace> newFaces, INominalBodyTracker nomBodyTracker)
		{
			SplitFaceWithCurves(nomFace.Parent, CollectionHelper.Collection<INominalFace>(nomFace), trimmedCurves, false, newFaces, null, nomBodyTracker);
		}

		/// <summary>
		/// Runs the body-level split on the single face, then rewrites its curve-to-modeler-edge
		/// map into a curve-to-nominal-edge map through the body's form.
		/// </summary>
		public static IMultiValueDictionary<ITrimmedCurve, INominalEdge> SplitFaceWithCurves(INominalFace nomFace, ICollection<ITrimmedCurve> trimmedCurves, List<INominalFace> newFaces, List<INominalEdge> splitEdges, INominalBodyTracker nomBodyTracker)
		{
			// The form is read before the split and reused afterwards to translate every modeler
			// edge the split reports.
			INominalForm form = nomFace.Parent.Form;
			var modelerResult = SplitFaceWithCurves(nomFace.Parent, CollectionHelper.Collection<INominalFace>(nomFace), trimmedCurves, false, newFaces, splitEdges, nomBodyTracker);

			var designResult = new MultiValueDictionary<ITrimmedCurve, INominalEdge>();
			foreach (var kvp in modelerResult)
			{
				var trimmedCurve = kvp.Key;
				foreach (var modelerEdge in kvp.Value)
				{
					designResult.Add(trimmedCurve, form.GetDesignEdge(modelerEdge));
				}
			}
			return designResult;
		}

		/// <summary>
		/// Builds a two-point spline in the face's UV space between the projections of p1 and p2,
		/// so the curve follows the surface. Returns null if the modeler cannot build the spline.
		/// </summary>
		public static ITrimmedCurve CreateUvCurve(INominalFace nomFace, Point3D p1, Point3D p2)
		{
			var surface = nomFace.ModelerFace.Surface;
			// Only the UV parameter of each projection is used; both parameters go through
			// AdjustParameterUV so they are taken against the same face range.
			ParamUV uv1 = surface.ProjectPoint(p1).Param;
			uv1 = AdjustParameterUV(uv1, nomFace.ModelerFace);
			ParamUV uv2 = surface.ProjectPoint(p2).Param;
			uv2 = AdjustParameterUV(uv2, nomFace.ModelerFace);
			var curve = DefaultModeler.Modeler.CreateSplineUV(new[] { uv1, uv2 }, surface);
			if (curve == null)
				return null;
			CurveType type;
			ITrimmedCurve simplifiedCurve;
			// The return value of TrySimplifyGeometry is not checked; the method returns whatever
			// simplifiedCurve holds, never the raw spline.
			CurveSimplifyHelper.TrySimplifyGeometry(curve, out simplifiedCurve, out type);

			return simplifiedCurve;
		}

		/// <summary>
		/// Only periodic directions are changed: U and V are each passed through
		/// AngleHelper.ClampMin with the low end of the face's UV box, the period and the angle
		/// accuracy. A non-periodic direction is returned unchanged.
		/// </summary>
		public static ParamUV AdjustParameterUV(ParamUV param, IFace face)
		{
			double u = param.U;
			double v = param.V;
			BoxUV boxUV = face.BoxUV;
			if (face.ParameterizationU.IsPeriodic)
			{
				u = AngleHelper.ClampMin(param.U, boxUV.IntervalU.Low, face.ParameterizationU.Period, Accuracy.AngleAccuracy);
			}
			if (face.ParameterizationV.IsPeriodic)
			{
				v = AngleHelper.ClampMin(param.V, boxUV.IntervalV.Low, face.ParameterizationV.Period, Accuracy.AngleAccuracy);
			}
			return new ParamUV(u, v);
		}

		/// <summary>
		/// Splits several faces of one body in a single modeler operation. When the owning part has
		/// sheet-metal unfold info, new pieces inherit their parent's folded source. Surviving
		/// faces and their pieces are appended to newFaces, surviving edges and their pieces to
		/// splitEdges. Relationship edges are created for each curve's edges. A null newFaces or
		/// splitEdges simply skips that output.
		/// </summary>
		public static IMultiValueDictionary<ITrimmedCurve, IEdge> SplitFaceWithCurves(INominalBody nomBody, ICollection<INominalFace> nomFaces, ICollection<ITrimmedCurve> trimmedCurves, bool removeOneSidedEdges, List<INominalFace> newFaces, List<INominalEdge> splitEdges, INominalBodyTracker nomBodyTracker)
		{
			Argument.IsNotNull("nomFaces", nomFaces);
			Argument.IsNotNull("trimmedCurves", trimmedCurves);

			var map = new Dictionary<INominalFace, INominalFace>();

			// The folded-source map must be built before the split, while the original faces still
			// exist and resolve in the unfold info.
			var unfold = SheetMetalUnfoldInfo.GetUnfoldInfo(nomBody.Parent);
			if (unfold != null)
			{
				foreach (var face in nomFaces)
				{
					// Each split face is mapped to its folded source so the pieces made by the
					// split can inherit the same unfold mapping afterwards; a face with more than
					// one folded source keeps the first one.
					foreach (var source in unfold.GetFoldedNominalFaces(face))
					{
						if (!map.ContainsKey(face))
							map.Add(face, source);
					}
				}
			}

			var form = nomBody.Form;
			// Curve boxes are taken in the curves' own coordinates (identity matrix) and compared
			// with face boxes taken the same way.
			List<Box> boxes = new List<Box>(Walk.Convert<ITrimmedCurve, Box>(trimmedCurves, t => t.GetBoundingBox(Matrix.Identity)));
			// Faces whose bounding box meets no curve box are dropped before the modeler call; for
			// example, one curve boxed far from a face excludes that face entirely.
			List<IFace> possibleFaces = new List<IFace>(Walk.Convert<INominalFace, IFace>(Walk.Filter(nomFaces, f => BoxesIntersect(f, boxes)), f => form.GetModelerFace(f)));
			// With no candidate face, an empty map is returned and newFaces, splitEdges and the
			// unfold info are left untouched.
			if (possibleFaces.Count == 0)
			{
				return new MultiValueDictionary<ITrimmedCurve, IEdge>();
			}

			IMultiValueDictionary<IFace, IFace> faceCorr;
			IMultiValueDictionary<IEdge, IEdge> edgeCorr;
			// removeOneSidedEdges is forwarded; faceCorr maps each surviving modeler face to the
			// pieces cut from it, and edgeCorr does the same for edges.
			var result = ModelerSubdivideSketchHelper.SplitSheetWithCurves(form.Body, possibleFaces, EmptyCollection<IEdge>.Default, trimmedCurves, new BodyTracker(nomBody, nomBodyTracker), removeOneSidedEdges, false, out faceCorr, out edgeCorr);

			// A survivor that has no nominal face or has been deleted is skipped together with all
			// of its pieces.
			foreach (var kvp in faceCorr)
			{
				var surviveFace = form.GetDesignFace(kvp.Key);
				if (surviveFace == null || surviveFace.IsDeleted)
					continue;

				INominalFace sourceFace;
				if (unfold != null)
				{
					// Only survivors that had a folded source before the split pass it on; each
					// live piece gets the same source.
					if (map.TryGetValue(surviveFace, out sourceFace))
					{
						foreach (var newModelFace in kvp.Value)
						{
							INominalFace newFace = form.GetDesignFace(newModelFace);
							if (newFace == null || newFace.IsDeleted)
								continue;

							unfold.AddMapping(newFace, sourceFace);
						}
					}
				}

				// The survivor is added before its pieces, so each original face is followed by
				// the faces split from it.
				if (newFaces != null)
				{

					newFaces.Add(surviveFace);
					foreach (var newModelFace in kvp.Value)
					{
						INominalFace newFace = form.GetDesignFace(newModelFace);
						if (newFace == null || newFace.IsDeleted)
							continue;

						newFaces.Add(newFace);
					}
				}
			}

			// Split edges are collected only when the caller supplied a list and the surviving
			// edge is still live; dead pieces are skipped one by one.
			foreach (var kvp in edgeCorr)
			{
				var surviveEdge = form.GetDesignEdge(kvp.Key);
				if (surviveEdge != null && !surviveEdge.IsDeleted && splitEdges != null)
				{
					splitEdges.Add(surviveEdge);
					foreach (var newModelEdge in kvp.Value)
					{
						var newEdge = form.GetDesignEdge(newModelEdge);
						if (newEdge == null || newEdge.IsDeleted)
							continue;

						splitEdges.Add(newEdge);
					}
				}
			}

			// Relationship edges are created for every curve in the modeler result, whether or not
			// any output list was supplied.
			foreach (var kvp in result)
			{
				CompositeRelationshipHelper.CreateRelationshipEdges(nomBody, kvp.Key, kvp.Value);
			}

			return result;
		}

		/// <summary>
		/// True as soon as one curve box overlaps the bounded object's box; an empty box list gives
		/// false.
		/// </summary>
		private static bool BoxesIntersect(IBounded bounded, List<Box> boxes)
		{
			var boundingBox = bounded.GetBoundingBox(Matrix.Identity);
			foreach (var box in boxes)
			{
				if (!Box.Intersect(boundingBox, box).IsEmpty)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Convenience overload that discards the resulting faces.
		/// </summary>
		public static MultiValueDictionary<ITrimmedCurve, INominalEdge> SplitFaceWithCurves(INominalFace nomFace, ICollection<ITrimmedCurve> trimmedCurves, INominalBodyTracker nomBodyTracker)
		{
			ICollection<INominalFace> resultFaces;
			return SplitFaceWithCurves(nomFace, trimmedCurves, nomBodyTracker, out resultFaces);
		}

		public static MultiValueDictionary<ITrimmedCurve, INominalEdge> SplitFaceWithCurves(INominalFace nomFace, ICollection<ITrimmedCurve> trimmedCurves, INominalBodyTracker nomBodyTracker, out ICollection<INominalFace> resultFaces)
		{
			ICollection<INominalEdge> splitEdges;
			return SplitFaceWithCurves(nomFace, trimmedCurves, nomBodyTracker, out resultFaces, out splitEdges);
		}

		/// <summary>
		/// Imprints the curves one at a time on a growing list of modeler faces that starts with
		/// the given face. resultFaces holds the original face and every piece produced. splitEdges
		/// holds pre-existing edges that a curve cut, with their pieces. The returned map lists,
		/// per curve, the live nominal edges that curve created.
		/// </summary>
		public static MultiValueDictionary<ITrimmedCurve, INominalEdge> SplitFaceWithCurves(INominalFace nomFace, ICollection<ITrimmedCurve> trimmedCurves, INominalBodyTracker nominalBodyTracker, out ICollection<INominalFace> resultFaces, out ICollection<INominalEdge> splitEdges)
		{
			Argument.IsNotNull("nomFace", nomFace);
			Argument.IsNotNull("trimmedCurves", trimmedCurves);

			INominalBody nomBody = nomFace.Parent;
			INominalForm nominalForm = nomBody.Form;
			MultiValueDictionary<ITrimmedCurve, IEdge> modelerResult = new MultiValueDictionary<ITrimmedCurve, IEdge>();
			// A Set, so an edge reported by more than one face or curve is kept once.
			ICollection<IEdge> modelerSplitEdges = new Set<IEdge>();
			List<IFace> faces = new List<IFace>(1);
			faces.Add(nominalForm.GetModelerFace(nomFace));
			// New trackers for each curve keep NewEdges and SplitEdges limited to what this
			// curve's imprints produced.
			foreach (var trimmedCurve in trimmedCurves)
			{
				var curveBox = trimmedCurve.GetBoundingBox(Matrix.Identity);
				var bodyTracker = new BodyTracker(nomBody, nominalBodyTracker);
				var subdivideTracker = new SubdivideTracker();
				var compoundTracker = new CompoundTracker(bodyTracker, subdivideTracker);
				// The loop runs over a copy because faces grows when an imprint creates pieces.
				foreach (var face in CollectionHelper.Copy(faces))
				{
					// A face whose box misses the curve's box is not imprinted.
					var faceBox = Box.Intersect(face.GetBoundingBox(Matrix.Identity), curveBox);
					if (faceBox.IsEmpty) continue;
					if (face.ImprintCurve(trimmedCurve, compoundTracker))
					{
						foreach (var edge in subdivideTracker.NewEdges)
						{
							modelerResult.Add(trimmedCurve, edge);
						}
						// A split edge that an earlier curve created stays credited to that curve:
						// its pieces go under that curve's key. For example, if curve A made edge
						// e1 and curve B cuts e1 into e1a and e1b, A's entry gains e1a and e1b.
						foreach (var edge in subdivideTracker.SplitEdges.Keys)
						{
							bool addParent = true;
							foreach (var kvp in modelerResult)
							{
								var parentCurve = kvp.Key;
								if (kvp.Value.Contains(edge))
								{
									addParent = false;
									foreach (var childEdge in subdivideTracker.SplitEdges.GetValues(edge))
									{
										modelerResult.Add(parentCurve, childEdge);
									}
								}
							}
							// An edge owned by no curve existed before this call, so it and its
							// pieces are reported as split edges; the parent is kept only while it
							// is not deleted.
							if (addParent)
							{
								if (!edge.IsDeleted)
									modelerSplitEdges.Add(edge);
								foreach (var childEdge in subdivideTracker.SplitEdges.GetValues(edge))
								{
									modelerSplitEdges.Add(childEdge);
								}
							}
						}
						// Pieces join the face list so later curves can be imprinted on them.
						faces.AddRange(subdivideTracker.NewFaces);
					}
				}
			}

			resultFaces = NominalHelper.GetNominalFaces(nomBody, faces);
			splitEdges = NominalHelper.GetNominalEdges(nomBody, modelerSplitEdges);
			MultiValueDictionary<ITrimmedCurve, INominalEdge> designResult = new MultiValueDictionary<ITrimmedCurve, INominalEdge>();
			foreach (var kvp in modelerResult)
			{
				ITrimmedCurve trimmedCurve = kvp.Key;
				foreach (var modelerEdge in kvp.Value)
				{
					// Edges deleted by later imprints stay in modelerResult, so they are filtered
					// out here before mapping to nominal edges.
					if (modelerEdge.IsDeleted) continue;
					INominalEdge designEdge = nominalForm.GetDesignEdge(modelerEdge);
					designResult.Add(trimmedCurve, designEdge);
				}
			}
			return designResult;
		}

		/// <summary>
		/// Imprints all curves with one ImprintConnectedCurves call on the face. On failure both
		/// outputs stay null and false is returned.
		/// </summary>
		public static bool SplitFaceWithConnectedCurves(INominalFace nomFace, ICollection<ITrimmedCurve> trimmedCurves, double precision, INominalBodyTracker nomBodyTracker, out ICollection<INominalFace> resultFaces, out ICollection<INominalEdge> resultEdges)
		{
			Argument.IsNotNull("nomFace", nomFace);
			Argument.IsNotNull("trimmedCurves", trimmedCurves);

			resultFaces = null;
			resultEdges = null;
			INominalBody nomBody = nomFace.Parent;
			var bodyTracker = new BodyTracker(nomBody, nomBodyTracker);
			var subdivideTracker = new SubdivideTracker();
			var compoundTracker = new CompoundTracker(bodyTracker, subdivideTracker);
			bool success = nomFace.ModelerFace.ImprintConnectedCurves(trimmedCurves, precision, compoundTracker);
			if (success)
			{
				resultFaces = NominalHelper.GetNominalFaces(nomBody, subdivideTracker.NewFaces);
				resultEdges = NominalHelper.GetNominalEdges(nomBody, subdivideTracker.NewEdges);
			}

			return success;
		}

		/// <summary>
		/// Imprints each group of connected curves, in order, on the face and on every piece
		/// earlier groups produced. Returns true if any single imprint succeeded; the outputs are
		/// then the union of all new faces and edges, and null otherwise.
		/// </summary>
		public static bool SplitFaceWithConnectedCurves(INominalFace nomFace, ICollection<ICollection<ITrimmedCurve>> trimmedCurveGroups, double precision, INominalBodyTracker nomBodyTracker, out ICollection<INominalFace> resultFaces, out ICollection<INominalEdge> resultEdges)
		{
			Argument.IsNotNull("nomFace", nomFace);
			Argument.IsNotNull("trimmedCurves", trimmedCurveGroups);

			resultFaces = null;
			resultEdges = null;
			INominalBody nomBody = nomFace.Parent;
			List<IFace> modelerFaces = new List<IFace>();
			modelerFaces.Add(nomFace.ModelerFace);
			bool atLeastOneSuccess = false;
			var allResultEdges = new Set<IEdge>();
			var allResultFaces = new Set<IFace>(); ;
			foreach (ICollection<ITrimmedCurve> trimmedCurves in trimmedCurveGroups)
			{
				var bodyTracker = new BodyTracker(nomBody, nomBodyTracker);
				var subdivideTracker = new SubdivideTracker();
				var compoundTracker = new CompoundTracker(bodyTracker, subdivideTracker);
				// Count is fixed before the loop, so faces produced by this group are not
				// imprinted with the same group but are visited by every later group.
				int count = modelerFaces.Count;
				for (int i = 0; i < count; i++)
				{
					if (modelerFaces[i].ImprintConnectedCurves(trimmedCurves, precision, compoundTracker))
					{
						atLeastOneSuccess = true;
						allResultEdges.AddRange(subdivideTracker.NewEdges);
						allResultFaces.AddRange(subdivideTracker.NewFaces);
						modelerFaces.AddRange(subdivideTracker.NewFaces);
					}
				}
			}


			//only populate the resulting nominal collection if at least one of the operations succeeded.
			if (atLeastOneSuccess)
			{
				resultFaces = NominalHelper.GetNominalFaces(nomBody, allResultFaces);
				resultEdges = NominalHelper.GetNominalEdges(nomBody, allResultEdges);
			}

			return atLeastOneSuccess;
		}

		/// <summary>
		/// Modeler-only variant with no result: each curve is tried on every face collected so far,
		/// and its new faces are added after that curve's pass.
		/// </summary>
		public static void SplitFaceWithCurves(IFace face, ICollection<ITrimmedCurve> trimmedCurves, INominalBodyTracker nomBodyTracker)
		{
			Argument.IsNotNull("face", face);
			Argument.IsNotNull("trimmedCurves", trimmedCurves);

			// A Set keeps a face from being imprinted twice with the same curve.
			var faces = new Set<IFace>();
			faces.Add(face);
			foreach (var trimmedCurve in trimmedCurves)
			{
				var curveBox = trimmedCurve.GetBoundingBox(Matrix.Identity);
				var subdivideTracker = new SubdivideTracker();
				foreach (var surface in faces)
				{
					var faceBox = Box.Intersect(surface.GetBoundingBox(Matrix.Identity), curveBox);
					if (faceBox.IsEmpty) continue;
					// A curve with sub-curves is imprinted piece by piece, recursing on the
					// face being enumerated.
					if (trimmedCurve.SubCurves.Count > 0)
					{
						SplitFaceWithCurves(surface, trimmedCurve.SubCurves, nomBodyTracker);
					}
					else
					{
						surface.ImprintCurve(trimmedCurve, subdivideTracker);
					}
				}
				// Faces are added only after enumeration has finished, so the set is not modified
				// while being iterated.
				faces.AddRange(subdivideTracker.NewFaces);
			}
		}

		/// <summary>
		/// Imprints each curve on every face whose box meets the curve's box and returns the new
		/// modeler edges per curve. resultFaces is the input faces plus every piece produced. An
		/// empty face collection returns an empty map and an empty face list.
		/// </summary>
		public static IMultiValueDictionary<ITrimmedCurve, IEdge> SplitFacesWithCurves(ICollection<IFace> facesToImprint, ICollection<ITrimmedCurve> trimmedCurves, ITracker tracker, out ICollection<IFace> resultFaces)
		{
			Argument.IsNotNull("trimmedCurves", trimmedCurves);

			MultiValueDictionary<ITrimmedCurve, IEdge> modelerResult = new MultiValueDictionary<ITrimmedCurve, IEdge>();

			//If no faces are passed nothing is to be done.
			if (facesToImprint.Count == 0)
			{
				resultFaces = new List<IFace>();
				return modelerResult;
			}

			// The caller's collection is copied, so pieces are added to a local list.
			var faces = new List<IFace>(facesToImprint);
			foreach (var trimmedCurve in trimmedCurves)
			{
				var curveBox = trimmedCurve.GetBoundingBox(Matrix.Identity);
				// Pieces are added through the modifier instead of straight into the list being
				// enumerated.
				using (var modifier = CollectionHelper.GetModifier(faces))
				{
					foreach (var surface in faces)
					{
						var faceBox = Box.Intersect(surface.GetBoundingBox(Matrix.Identity), curveBox);
						if (faceBox.IsEmpty) continue;
						var subdivideTracker = new SubdivideTracker();
						// The caller's tracker, when given, is notified together with the local
						// SubdivideTracker that supplies the results.
						ITracker trackerTemp = subdivideTracker;
						if (tracker != null)
						{
							trackerTemp = new CompoundTracker(tracker, subdivideTracker);
						}
						if (surface.ImprintCurve(trimmedCurve, trackerTemp))
						{
							foreach (var edge in subdivideTracker.NewEdges)
							{
								modelerResult.Add(trimmedCurve, edge);
							}
							foreach (var edge in subdivideTracker.SplitEdges.Keys)
							{
								// An existing edge coincident with the current curve is treated as
								// lying on it, so its pieces are credited to this curve.
								if (GeometryComparisonHelper.CoincidentForms(edge, trimmedCurve))
								{
									foreach (var childEdge in subdivideTracker.SplitEdges.GetValues(edge))
									{
										modelerResult.Add(trimmedCurve, childEdge);
									}
								}
								else
								{
									// Any other split edge passes its pieces to whichever earlier
									// curve created it; a pre-existing edge not coincident with
									// the curve is not reported.
									foreach (var kvp in modelerResult)
									{
										var parentCurve = kvp.Key;
										if (kvp.Value.Contains(edge))
										{
											foreach (var childEdge in subdivideTracker.SplitEdges.GetValues(edge))
											{
												modelerResult.Add(parentCurve, childEdge);
											}
										}
									}
								}
							}
							modifier.AddRange(subdivideTracker.NewFaces);
						}
					}
				}
			}
			// The returned face list still contains faces that were split, as their modeler faces
			// persist alongside their pieces.
			resultFaces = faces;
			return modelerResult;
		}

		/// <summary>
		/// Works on the nominal face's modeler face.
		/// </summary>
		public static ICollection<ITrimmedCurve> GetTrimmedCurvesOnFace(INominalFace nomFace, ICollection<ITrimmedCurve> trimmedCurves)
		{
			return GetTrimmedCurvesOnFace(nomFace.ModelerFace, trimmedCurves);
		}

		/// <summary>
		/// Keeps, in input order, the curves the face reports as lying on it; an empty input gives
		/// an empty list.
		/// </summary>
		public static ICollection<ITrimmedCurve> GetTrimmedCurvesOnFace(IFace face, ICollection<ITrimmedCurve> trimmedCurves)
		{
			ICollection<ITrimmedCurve> containedTrimmedCurves = new List<ITrimmedCurve>();
			foreach (var curve in trimmedCurves)
			{
				if (face.ContainsCurve(curve, true))
				{
					containedTrimmedCurves.Add(curve);
				}
			}
			return containedTrimmedCurves;
		}

		/// <summary>
		/// Imprints surfaces in master space on the specified occurrence nodes in the given body.
		/// </summary>
		/// <param name="nomBody">Nominal body that contains the faces that are to be imprinted on.</param>
		/// <param name="facesToImprintOn">The faces on which the surfaces are imprinted.</param>
		/// <param name="planesInMasterSpace">The surfaces in master space. Intentionally left as ISurface so that any 
		/// geometry with scaling and rotation (but no shear) can be used. The 
		/// call will fail on surfaces with scaling, rotation, and shear.</param>
		/// <param name="intersectionFilter">Delegate that filters out intersections.</param>
		/// <param name="resultNomEdges">The first output parameter of type ICollection&lt;INominalEdge&gt;. 
		/// It contains the virtual edges created on the specified surface in master space.</param>
		/// <param name="resultNomFaces">2nd output parameter of type ICollection&lt;INominalFace&gt; Resulting nominal faces as a
		/// result of the imprinting action.</param>
		/// <param name="nomBodyTracker">Provides ability to track changes to faces and bodies.</param>
		/// <returns>True if at least one curve is imprinted on the on the surface in master space.</returns>
		public static bool ImprintPlane(INominalBody nomBody, ICollection<INominalFace> facesToImprintOn, ICollection<ISurface> planesInMasterSpace, Predicate<ITrimmedCurve> intersectionFilter, ICollection<INominalEdge> resultNomEdges, ICollection<INominalFace> resultNomFaces, INominalBodyTracker nomBodyTracker)
		{
			// All work is done in the master body, so occurrence faces are first replaced by their
			// masters.
			INominalBody master = nomBody.GetMaster();

			List<IBodyIntersectionResult> intersections = new List<IBodyIntersectionResult>();
			List<ISolidBody> planarBodies = new List<ISolidBody>();
			ICollection<IFace> facesToCut = NominalHelper.GetModelerFaces(facesToImprintOn.GetMasters());

			foreach (ISurface surface in planesInMasterSpace)
			{
				// Each surface becomes a temporary sheet body; these are disposed on both return
				// paths below.
				ISolidBody planarBody = DefaultModeler.Modeler.CreateModel().CreateSheet(surface);
				planarBodies.Add(planarBody);
				// Intersections are taken only against the master faces to cut.
				intersections.AddRange(((IBodyWithFacesInternal)master.Form.Body).GetIntersections(null, facesToCut, planarBody, null, null, 0));
			}

			if (intersections.Count > 0)
			{
				var curvesToImprint = new MultiValueDictionary<IFace, ITrimmedCurve>();
				foreach (IBodyIntersectionResult result in intersections)
				{
					// Point intersections cannot split a face and are ignored.
					if (result.Intersection.IsGeometry<IPointCurve>()) continue;
					IFace face = result.TargetContributor as IFace;

					//Masterspace intersections don't define a target contributor.
					if (face != null)
					{
						if (intersectionFilter == null || intersectionFilter(result.Intersection))
						{
							curvesToImprint.Add(face, result.Intersection);
						}
					}
				}

				// If no curve survives the filters, control falls through to the cleanup and false
				// is returned.
				if (curvesToImprint.Keys.Count > 0)
				{
					foreach (IFace master_face in curvesToImprint.Keys)
					{
						ICollection<INominalFace> resultFaces;
						// Each master face is split by all of its own intersection curves in one
						// call; the curve-to-edge map keys are not kept.
						var nomEdges = SplitFaceWithCurves(master.Form.GetDesignFace(master_face), curvesToImprint.GetValues(master_face), nomBodyTracker, out resultFaces);

						//Skip if nothing is done.
						if (nomEdges == null)
							continue;

						foreach (INominalEdge nomEdge in nomEdges.Values)
						{
							resultNomEdges.Add(nomEdge);
						}
						foreach (INominalFace nomFace in resultFaces)
						{
							resultNomFaces.Add(nomFace);
						}
					}

					//Clean up temporary bodies created for this command.
					foreach (ISolidBody planarBody in planarBodies)
					{
						planarBody.Dispose();
					}

					// The count includes any edges the caller's collection already held before the
					// call.
					return resultNomEdges.Count > 0;
				}
			}
			//Clean up temporary bodies created for this command.
			foreach (ISolidBody planarBody in planarBodies)
			{
				planarBody.Dispose();
			}
			return false;
		}

		public static bool ImprintPlane(INominalBody nomBody, ICollection<INominalFace> facesToImprintOn, IPlane planeInMasterSpace, ICollection<INominalEdge> resultNomEdges, INominalBodyTracker nomBodyTracker)
		{
			ICollection<INominalFace> temp = new List<INominalFace>();
			return ImprintPlane(nomBody, facesToImprintOn, CollectionHelper.Create<ISurface>(planeInMasterSpace), null, resultNomEdges, temp, nomBodyTracker);
		}

		/// <summary>
		/// Cuts a face along a plane through the face normal at pointOnFace, built from the face
		/// normal and the normal of refPlane. Returns false for a null or deleted face, a missing
		/// normal, or when the two normals are parallel.
		/// </summary>
		public static bool SplitFace(INominalFace nomFace, Point3D pointOnFace, IPlane refPlane, INominalBodyTracker nomBodyTracker)
		{
			//the nomFace must be in a valid state
			if ((nomFace == null) || (nomFace.IsDeleted))
			{
				return false;
			}

			// Both the point and the reference plane are moved into master space, where
			// ImprintPlane works.
			Matrix transToMaster = nomFace.GetTransformFromMaster().Inverse;
			pointOnFace = transToMaster * pointOnFace;

			IPlane refPlaneMasterSpace = refPlane.CreateTransformedCopy(transToMaster);

			var modelerFace = nomFace.ModelerFace;
			if (modelerFace == null)
				return false;

			ILine normal = FaceGeometry.NormalLine(modelerFace, pointOnFace);
			if (normal == null)
			{
				return false;
			}
			// A zero cross product means the face normal at the point is parallel to the reference
			// plane's normal, so no cutting plane can be built.
			Direction dir = Vector.Cross(refPlaneMasterSpace.DirZ, normal.Direction).Direction;
			if (dir.IsZero)
			{
				return false;
			}
			IPlane planeMasterSpace = new Plane(normal.Origin, dir);

			INominalBody nomBody = nomFace.Parent;
			Set<INominalEdge> resultEdges = new Set<INominalEdge>();
			// The new edges are collected but only success is returned.
			if (ImprintPlane(nomBody, CollectionHelper.Create<INominalFace>(nomFace), planeMasterSpace, resultEdges, nomBodyTracker))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the new body only on Succeeded; every other status gives null.
		/// </summary>
		public static INominalBody SeparateFacesToNewBody(INominalBody nomBody, ICollection<INominalFace> nomFaces, CopyTracker copyTracker)
		{
			INominalBody nomBody2 = null;
			if (TrySeparateFacesToNewBody(nomBody, nomFaces, copyTracker, null, out nomBody2) == SeparateFacesToNewBodyStatus.Succeeded)
			{
				return nomBody2;
			}
			return null;
		}

		/// <summary>
		/// Moves the selected master faces of nomBody into a new body and reports why it could not
		/// when it fails. Faces that are null, deleted or not on the master are ignored when
		/// deciding whether nothing or everything was selected.
		/// </summary>
		public static SeparateFacesToNewBodyStatus TrySeparateFacesToNewBody(INominalBody nomBody, ICollection<INominalFace> nomFaces, CopyTracker copyTracker, INominalBodyTracker nomBodyTracker, out INominalBody newNomBody)
		{
			//the nomBody must be valid.
			if ((nomBody == null) || (nomBody.IsDeleted))
			{
				newNomBody = null;
				return SeparateFacesToNewBodyStatus.InvalidInputs;
			}

			//store the path of nomBody so that
			//we'll be able to follow the split through
			//the hierarchy
			PartPathHelper pphHelper = new PartPathHelper();
			// The path is stored before separation so the new master body can be mapped back to
			// the same occurrence path afterwards.
			pphHelper.StorePath(nomBody);

			INominalBody master = nomBody.GetMaster();
			ICollection<INominalFace> masterFaces = nomFaces.GetMasters();
			ICollection<IFace> faces = new Set<IFace>();
			foreach (INominalFace nomFace in masterFaces)
			{
				if (nomFace != null && !nomFace.IsDeleted)
				{
					if (nomFace.Parent == master)
					{
						faces.Add(nomFace.ModelerFace);
					}
				}
			}
			if (faces.Count == 0)
			{
				newNomBody = null;
				return SeparateFacesToNewBodyStatus.NoFacesSelected;
			}
			// Selecting every face of the master would leave it empty, so this is refused.
			if (faces.Count == master.Faces.Count)
			{
				newNomBody = null;
				return SeparateFacesToNewBodyStatus.AllFacesSelected;
			}
			// The separation is done on the master; the tracker then records the new body as a
			// survivor of the master.
			newNomBody = master.SeparateFaces(masterFaces, false, copyTracker);
			if (newNomBody == null)
			{
				return SeparateFacesToNewBodyStatus.GeneralError;
			}

			if (nomBodyTracker != null)
			{
				nomBodyTracker.PutItemToSurvivors<INominalBody>(master, new List<INominalBody> { newNomBody });
			}

			//set output parameter.
			newNomBody = pphHelper.GetOriginal<INominalBody>(newNomBody);

			return SeparateFacesToNewBodyStatus.Succeeded;
		}

		/// <summary>
		/// Splits one face with a cutting surface for each entry of faceIntersections and returns
		/// the resulting faces. An entry with a surface uses that surface; an entry without one
		/// gets a plane through the face normal at its point and the normal of plane. Any missing
		/// normal or parallel normals, or a failed imprint, returns an empty collection.
		/// </summary>
		public static ICollection<INominalFace> SplitFaceByCrossSectionPoints(INominalFace nomFace, IEnumerable<Pair<Point3D, IHasSurface>> faceIntersections, IPlane plane, INominalBodyTracker nomBodyTracker)
		{
			if (!NominalHelper.IsAlive(nomFace))
				return EmptyCollection<INominalFace>.Default;

			// The point-dependent inputs are moved to master space; the same matrix is reused for
			// each point and surface below.
			Matrix transToMaster = nomFace.GetTransformFromMaster().Inverse;
			plane = plane.CreateTransformedCopy(transToMaster);

			IFace modelerFace = Occurrence.GetMaster(nomFace).ModelerFace;
			if (modelerFace == null)
				return EmptyCollection<INominalFace>.Default;
			List<ISurface> planesInMasterSpace = new List<ISurface>();
			foreach (var pointSurfacePair in faceIntersections)
			{
				if (pointSurfacePair.Second != null)
				{
					// With an identity transform the surface is used as is; otherwise a
					// transformed copy is made.
					if (transToMaster.IsIdentity)
					{
						planesInMasterSpace.Add(pointSurfacePair.Second.Surface);
					}
					else
					{
						planesInMasterSpace.Add(pointSurfacePair.Second.SurfaceCreateTransformedCopy(transToMaster));
					}
					continue;
				}
				Point3D firstPointInMaster = transToMaster * pointSurfacePair.First;
				//Get the normal to this master space point
				ILine normal = FaceGeometry.NormalLine(modelerFace, firstPointInMaster);
				if (normal == null)
				{
					return EmptyCollection<INominalFace>.Default;
				}
				Direction dir = Vector.Cross(plane.DirZ, normal.Direction).Direction;
				if (dir.IsZero)
				{
					return EmptyCollection<INominalFace>.Default;
				}
				IPlane planeMasterSpace = new Plane(normal.Origin, dir);
				planesInMasterSpace.Add(planeMasterSpace);
			}

			INominalBody body = nomFace.Parent;
			Set<INominalEdge> resultEdges = new Set<INominalEdge>();
			// Only intersection curves passing through one of the given points are imprinted,
			// which drops cut curves elsewhere on the face; points are moved to master space
			// before the test.
			Predicate<ITrimmedCurve> curveFilter = (ITrimmedCurve c) =>
			{
				foreach (var pointSurfacePair in faceIntersections)
				{
					if (c.ContainsPoint(transToMaster * pointSurfacePair.First))
						return true;
				}
				return false;
			};
			List<INominalFace> resultFaces = new List<INominalFace>();
			if (!ImprintPlane(body, CollectionHelper.Create<INominalFace>(nomFace), planesInMasterSpace,
				curveFilter, resultEdges, resultFaces, nomBodyTracker))
				return EmptyCollection<INominalFace>.Default;

			// These are the faces returned by ImprintPlane for the split, not the new edges.
			return resultFaces;
		}
	}
}
