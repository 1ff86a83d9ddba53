/*
 * Builds inferred relations, which are groups of model items related to a seed component, body,
 * mesh, sheet-metal feature or face, keeping only the relation categories the caller's wrapper
 * allows. Each public Find* entry point creates a result list, checks LegacyBehavior and the
 * category wrapper, and passes the same list to Find* helpers that append to it. The face
 * mesh-control helpers copy the SearchInfo, set the seed on the copy, collect faces that carry a
 * control or setting and wrap them in a relation. The Update* methods recompute the friend faces
 * of an existing size relation for a new reference size and comparison. Abort state comes from the
 * optional syncEvents, and the traversal helpers take an isAborted callback and throw
 * SearchAbortedException when it returns true.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Nominal;

namespace OblaLio.Inference
{
	public partial class RelationSearch
	{
		/// <summary>
		/// With no sync events object, syncEvents stays null, so IsAborted always reports false and
		/// this instance cannot be cancelled through it.
		/// </summary>
		public RelationSearch()
		{
		}

		/// <summary>
		/// Binds the search to a sync events object whose IsAborted flag is read by IsAborted.
		/// </summary>
		public RelationSearch(RelationSyncEvents syncEvents)
		{
			this.syncEvents = syncEvents;
		}

		/// <summary>
		/// Handles a null syncEvents by returning false, so a search built with the parameterless
		/// constructor never aborts.
		/// </summary>
		private bool IsAborted
		{
			get
			{
				if (this.syncEvents == null)
				{
					return false;
				}

				return this.syncEvents.IsAborted;
			}
		}

		#region Component Instance -> Component and ComponentInstance

		/// <summary>
		/// Appends component-instance relations for comp to a new list. The list comes back empty
		/// when the legacy check is true or when the Components category does not apply.
		/// </summary>
		public ICollection<IInferredRelation> FindComponentRelations(IPart rootPart, IComponent comp, SearchInfo searchInfo, RelationCategoryWrapper relationCategory)
		{
			var results = new List<IInferredRelation>();

			// Under legacy behaviour no component relations are inferred. A fresh empty list is
			// returned here, not the shared EmptyCollection that the sheet-metal searches return.
			if (LegacyBehavior.IsLegacy(1.232))
			{
				return results;
			}

			if (relationCategory.Applies(RelationCategory.Components))
			{
				this.FindAllComponentInstances(rootPart, comp, searchInfo, results);
			}

			return results;
		}

		#endregion Component Instance -> Component and ComponentInstance

		#region Body Searches

		/// <summary>
		/// Runs the body searches in a fixed order: edge loops, inner faces, sheet-metal sharp
		/// edges, body-level comparisons, then meshing searches. That order sets the order of the
		/// returned relations.
		/// </summary>
		public ICollection<IInferredRelation> FindBodyRelations(INominalBody nomBody, bool wasBodySelected, SearchInfo searchInfo,
			RelationCategoryWrapper relationCategory, bool first = false)
		{
			// The legacy path takes over completely and passes only the search type and category,
			// so wasBodySelected and first have no effect there.
			if (LegacyBehavior.IsLegacy(1.232))
			{
				return this.LegacyFindBodyRelations(nomBody, searchInfo.SearchType, relationCategory);
			}

			var results = new List<IInferredRelation>();

			if (relationCategory.Applies(RelationCategory.Edges))
			{
				this.FindAllSurfaceEdgeLoops(nomBody, results);
			}

			if (relationCategory.Applies(RelationCategory.Features))
			{
				this.FindAllInnerFaces(nomBody, results);
			}

			if (relationCategory.Applies(RelationCategory.Edges))
			{
				this.FindAllSheetMetalSharpEdges(nomBody, results);
			}

			// Body comparisons need the body to be selected and at least one other body to compare
			// against. For example, a selected body with an empty OtherBodies yields no body
			// relations even when the Bodies category applies.
			if (relationCategory.Applies(RelationCategory.Bodies))
			{
				if (wasBodySelected && searchInfo.OtherBodies.Count > 0)
				{
					this.FindAllBodyVolumes(nomBody, searchInfo, results);
					this.FindAllSolidOrSurfaceBodies(nomBody, BodyInferredRelation.RelationType.AllSolidBodies, searchInfo, results);
					this.FindAllSolidOrSurfaceBodies(nomBody, BodyInferredRelation.RelationType.AllSurfaceBodies, searchInfo, results);
					this.FindAllSameColorBodies(nomBody, searchInfo, results);
					this.FindAllSurfaceBodiesWithNoThickness(nomBody, BodyInferredRelation.RelationType.BodiesWithNoMidSurfaceThickness, searchInfo, results);

					// Only midsurface bodies get the thickness search; for other bodies the cast
					// yields null and that step is skipped.
					var midsurfaceNominalBody = nomBody as INominalMidsurfaceBody;
					if (midsurfaceNominalBody != null)
					{
						this.FindAllMidsurfaceBodyThicknesses(midsurfaceNominalBody, searchInfo, results);
					}
				}
			}

			// Meshing relations run only while the incubator option is on, and each one again
			// needs a selected body and other bodies. The first flag is passed on only to the
			// mesh-state and sweepable searches.
			if (IncubatorOptions.MelmedexMeshingIntegration)
			{
				if (relationCategory.Applies(RelationCategory.BodiesMeshState))
				{
					if (wasBodySelected && searchInfo.OtherBodies.Count > 0)
					{
						this.FindAllBodiesMeshState(nomBody, searchInfo, results, first);
					}
				}
				if (relationCategory.Applies(RelationCategory.BodiesWithMeshOptions))
				{
					if (wasBodySelected && searchInfo.OtherBodies.Count > 0)
					{
						this.FindMeshBodyOptionsElementSize(nomBody, searchInfo, results);
					}
				}
				if (relationCategory.Applies(RelationCategory.SweepableBodies))
				{
					if (wasBodySelected && searchInfo.OtherBodies.Count > 0)
					{
						this.FindAllSweepableBodies(nomBody, searchInfo, results, first);
					}
				}
			}

			return results;
		}
		#endregion Body Searches

		#region Mesh Searches

		/// <summary>
		/// Only the SameColor category is searched for meshes; any other category returns an empty
		/// list.
		/// </summary>
		public ICollection<IInferredRelation> FindMeshRelations(IMesh mesh, RelationCategoryWrapper relationCategory, IPart activePart, IHasVisualOverride windowVisualOverrides)
		{
			var results = new List<IInferredRelation>();

			if (relationCategory.Applies(RelationCategory.SameColor))
			{
				this.FindAllSameColorMeshes(mesh, results, activePart, windowVisualOverrides);
			}

			return results;
		}

		#endregion Mesh Searches

		#region SheetMetal Search

		/// <summary>
		/// Both helpers append to the same list, so identical forms come before identical-shape
		/// forms in the result.
		/// </summary>
		public ICollection<IInferredRelation> FindSheetMetalFormRelations(
			SheetMetal.ISheetMetalForm seedSheetMetalForm,
			RelationCategoryWrapper relationCategoryWrapper,
			bool searchAllBodies,
			IPart activePart,
			IHasVisualOverride windowVisualOverrides)
		{
			// The shared EmptyCollection default is returned here, so callers must not add to the
			// legacy result.
			if (LegacyBehavior.IsLegacy(1.232))
			{
				return EmptyCollection<IInferredRelation>.Default;
			}

			var results = new List<IInferredRelation>();

			if (relationCategoryWrapper.Applies(RelationCategory.SheetMetal))
			{
				this.FindAllIdenticalSheetMetalForms(seedSheetMetalForm, results, searchAllBodies, activePart, windowVisualOverrides);
				this.FindIdenticalShapeSheetMetalForms(seedSheetMetalForm, results, searchAllBodies, activePart, windowVisualOverrides);
			}

			return results;
		}


		/// <summary>
		/// Follows the same legacy check, category gate and append pattern as the form search, with
		/// one helper for identical junctions.
		/// </summary>
		public ICollection<IInferredRelation> FindSheetMetalJunctionRelations(
			SheetMetal.ISheetMetalJunction seedSheetMetalJunction,
			RelationCategoryWrapper relationCategoryWrapper,
			bool searchAllBodies,
			IPart activePart,
			IHasVisualOverride windowVisualOverrides)
		{
			if (LegacyBehavior.IsLegacy(1.232))
			{
				return EmptyCollection<IInferredRelation>.Default;
			}

			var results = new List<IInferredRelation>();

			if (relationCategoryWrapper.Applies(RelationCategory.SheetMetal))
			{
				this.FindAllIdenticalSheetMetalJunctions(seedSheetMetalJunction, results, searchAllBodies, activePart, windowVisualOverrides);
			}

			return results;
		}

		/// <summary>
		/// Hem variant of the same pattern; only identical hems are searched.
		/// </summary>
		public ICollection<IInferredRelation> FindSheetMetalHemRelations(
			SheetMetal.ISheetMetalHem seedSheetMetalHem,
			RelationCategoryWrapper relationCategoryWrapper,
			bool searchAllBodies,
			IPart activePart,
			IHasVisualOverride windowVisualOverrides)
		{
			if (LegacyBehavior.IsLegacy(1.232))
			{
				return EmptyCollection<IInferredRelation>.Default;
			}

			var results = new List<IInferredRelation>();

			if (relationCategoryWrapper.Applies(RelationCategory.SheetMetal))
			{
				this.FindAllIdenticalSheetMetalHems(seedSheetMetalHem, results, searchAllBodies, activePart, windowVisualOverrides);
			}

			return results;
		}

		/// <summary>
		/// Notch variant of the same pattern; only identical notches are searched.
		/// </summary>
		public ICollection<IInferredRelation> FindSheetMetalNotchRelations(
			SheetMetal.ISheetMetalNotch seedSheetMetalNotch,
			RelationCategoryWrapper relationCategoryWrapper,
			bool searchAllBodies,
			IPart activePart,
			IHasVisualOverride windowVisualOverrides)
		{
			if (LegacyBehavior.IsLegacy(1.232))
			{
				return EmptyCollection<IInferredRelation>.Default;
			}

			var results = new List<IInferredRelation>();

			if (relationCategoryWrapper.Applies(RelationCategory.SheetMetal))
			{
				this.FindAllIdenticalSheetMetalNotches(seedSheetMetalNotch, results, searchAllBodies, activePart, windowVisualOverrides);
			}

			return results;
		}

		/// <summary>
		/// Miter variant of the same pattern; only identical miters are searched.
		/// </summary>
		public ICollection<IInferredRelation> FindSheetMetalMiterRelations(
			SheetMetal.ISheetMetalMiter seedSheetMetalMiter,
			RelationCategoryWrapper relationCategoryWrapper,
			bool searchAllBodies,
			IPart activePart,
			IHasVisualOverride windowVisualOverrides)
		{
			if (LegacyBehavior.IsLegacy(1.232))
			{
				return EmptyCollection<IInferredRelation>.Default;
			}

			var results = new List<IInferredRelation>();

			if (relationCategoryWrapper.Applies(RelationCategory.SheetMetal))
			{
				this.FindAllIdenticalSheetMetalMiters(seedSheetMetalMiter, results, searchAllBodies, activePart, windowVisualOverrides);
			}

			return results;
		}

		#endregion SheetMetal Search

		// faces with face match control search
		private static void FindAllFacesWithFaceMatchControl(INominalFace seedNomFace, SearchInfo Info,
			ICollection<IInferredRelation> relations)
		{
			// Works on a copy so that setting Seed leaves the caller's Info untouched. The
			// relation itself is built with the original Info and a weight of 99.
			var searchCriteria = new SearchInfo(Info);
			if (seedNomFace != null)
			{
				searchCriteria.Seed = new List<IEvaluation> { seedNomFace };
			}

			// A seed face without a match control produces no relation.
			if (seedNomFace != null && AnalysisMeshMatchControl.GetControl(seedNomFace) == null)
			{
				return;
			}
			IList<INominalFace> targetFaces = new List<INominalFace>();
			// Candidates come from the seed body's faces passed through Over with OtherFaces.
			// AddUnique keeps each face once even if the sequence yields it twice.
			foreach (var otherFace in seedNomFace.Parent.Faces.Over(searchCriteria.OtherFaces))
			{
				if (AnalysisMeshMatchControl.GetControl(otherFace) != null)
				{
					targetFaces.AddUnique(otherFace);
				}
			}
			if (targetFaces.Count > 0)
			{
				relations.Add(new FaceInferredRelation(FaceInferredRelation.RelationType.FacesWithMatchControl,
					seedNomFace, targetFaces, Info, 99));
			}
		}

		/// <summary>
		/// When a seed is given, it must have a mesh face control, and the candidates come from the
		/// seed body's faces combined with OtherFaces. Without a seed, only OtherFaces are scanned.
		/// Returns null when no face qualifies.
		/// </summary>
		public static IInferredRelation CreateFaceWithMeshControlRelation(SearchInfo info, INominalFace seed = null)
		{
			var searchCriteria = new SearchInfo(info);
			if (seed != null)
			{
				searchCriteria.Seed = new List<IEvaluation> { seed };
			}

			// Returns before scanning when the seed has no control, so the caller receives null
			// rather than a relation with no faces.
			if (seed != null && AnalysisMeshFaceControl.GetControl(seed) == null)
			{
				return null;
			}
			IList<INominalFace> targetFaces = new List<INominalFace>();
			foreach (var otherFace in seed != null
				? (IEnumerable<INominalFace>)seed.Parent.Faces.Over(searchCriteria.OtherFaces)
				: (IEnumerable<INominalFace>)searchCriteria.OtherFaces)
			{
				if (AnalysisMeshFaceControl.GetControl(otherFace) != null)
				{
					targetFaces.AddUnique(otherFace);
				}
			}
			if (targetFaces.Any())
			{
				return new FaceInferredRelation(FaceInferredRelation.RelationType.FacesWithMeshSizeControl, seed,
					targetFaces, info, 99);
			}
			return null;
		}

		/// <summary>
		/// Adds the mesh-size-control relation only when one was found, so relations never gains a
		/// null entry.
		/// </summary>
		private static void FindAllFacesWithMeshSizeControl(INominalFace seedNomFace, SearchInfo searchInfo,
			ICollection<IInferredRelation> relations)
		{
			var relation = CreateFaceWithMeshControlRelation(searchInfo, seedNomFace);
			if (relation != null)
			{
				relations.Add(relation);
			}
		}

		/// <summary>
		/// The size argument matters only when there is no seed. With a seed, the predicate
		/// overwrites the captured size parameter with the seed's element size. Because ExecuteFind
		/// runs the predicate before the relation is built, the relation stores that seed size.
		/// Example: seed size 2.5 with Equal keeps faces whose size matches 2.5 under
		/// Accuracy.EqualLengths.
		/// </summary>
		public static IInferredRelation CreateFaceWithMeshControlSizeRelation(SearchInfo info, INominalFace seed = null,
			double size = 0, MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison comparison =
				MeshFaceControlElementSizeRelation
					.MeshFaceControlElementSizeComparison.Equal)
		{
			// The seed's mesh face control is looked up in the same manner as the
			// mesh face controls of the target faces.
			var searchCriteria = new SearchInfo(info);
			if (seed != null)
			{
				searchCriteria.Seed = new List<IEvaluation> { seed };
			}

			// The SearchCriteria gets the seed-copied info, a source of faces per body and this
			// predicate; ExecuteFind returns the faces the predicate accepts.
			var searchaction = new SearchCriteria<INominalFace>(searchCriteria,
				body => body.Faces,
				otherFace =>
				{
					// The seed is looked up again for every candidate. A seed without a control or
					// element size rejects every candidate, which leaves the result empty and
					// returns null.
					if (seed != null)
					{
						var seedControl = AnalysisMeshFaceControl.GetControl(seed);
						if (seedControl == null)
						{
							return false;
						}

						var elementSize = seedControl.ElementSize;
						if (elementSize == null)
						{
							return false;
						}

						size = elementSize.Value;
					}

					var control = AnalysisMeshFaceControl.GetControl(otherFace);
					if (control == null)
					{
						return false;
					}
					var currentSize = control.ElementSize;
					if (currentSize == null)
					{
						return false;
					}

					// Faces without a control or without an element size were already rejected, so
					// only real sizes reach the tolerant comparison.
					return FitsMeshFaceControlElementSizeRelation(currentSize.Value, size, comparison);
				});
			var targetFaces = searchaction.ExecuteFind();

			if (targetFaces.Any())
			{
				return new MeshFaceControlElementSizeRelation(seed, targetFaces, size, searchaction, searchCriteria);
			}

			return null;
		}

		/// <summary>
		/// The 0.0 passed here takes effect only without a seed; with a seed, it is replaced by the
		/// seed's element size.
		/// </summary>
		private void FindMeshFaceControlElementSize(INominalFace seedNomFace, SearchInfo searchInfo,
	ICollection<IInferredRelation> relations)
		{
			var relation = CreateFaceWithMeshControlSizeRelation(searchInfo, seedNomFace, 0.0,
				MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison.Equal);
			if (relation != null)
			{
				relations.Add(relation);
			}
		}

		/// <summary>
		/// Rebuilds the friend faces from the seed body's faces and the stored OtherFaces using the
		/// new reference size and comparison, then replaces them on the relation. Only the friends
		/// are changed here, and SeedFace must be non-null because its Parent is read.
		/// </summary>
		internal void UpdateMeshFaceControlElementSizeRelation(MeshFaceControlElementSizeRelation relation,
			double referenceSize,
			MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison comparison)
		{
			ICollection<IEvaluation> newFaces = new List<IEvaluation>();
			foreach (var otherFace in relation.SeedFace.Parent.Faces.Over(relation.SearchInfo.OtherFaces))
			{
				var control = AnalysisMeshFaceControl.GetControl(otherFace);
				if (control != null)
				{
					var meshSize = control.ElementSize;

					// A face needs both a control and an element size to be tested; faces without
					// either are dropped from the new friend set.
					if (meshSize != null && FitsMeshFaceControlElementSizeRelation(meshSize.Value, referenceSize, comparison))
					{
						newFaces.AddUnique(otherFace);
					}
				}
			}

			relation.ReplaceFriends(newFaces);
		}

		/// <summary>
		/// Compares with tolerance, so a size within Accuracy.EqualLengths of the reference counts
		/// as equal in every mode. Example: with reference 2.0 and size 1.5, SmallerOrEqual is
		/// true, LargerOrEqual is false and Equal is false. An unknown comparison value matches
		/// nothing.
		/// </summary>
		private static bool FitsMeshFaceControlElementSizeRelation(double size, double referenceSize,
			MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison comparison)
		{
			switch (comparison)
			{
				case MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison.SmallerOrEqual:
					return (size < referenceSize) || Accuracy.EqualLengths(size, referenceSize);
				case MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison.Equal:
					return Accuracy.EqualLengths(size, referenceSize);
				case MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison.LargerOrEqual:
					return (size > referenceSize) || Accuracy.EqualLengths(size, referenceSize);
				default:
					return false;
			}
		}

		/// <summary>
		/// Find all faces with MeshFaceSettings element size meeting criteria.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="seed"></param>
		/// <param name="size"></param>
		/// <param name="comparison"></param>
		/// <returns></returns>
		public static IInferredRelation CreateFaceWithMeshOptionsSizeRelation(SearchInfo info, INominalFace seed = null,
			double size = 0, MeshFaceOptionsElementSizeRelation.MeshFaceOptionsElementSizeComparison comparison =
				MeshFaceOptionsElementSizeRelation
					.MeshFaceOptionsElementSizeComparison.Equal)
		{
			// Same flow as the mesh-control size relation, except the value tested is the
			// MaximumSize of the face's AnalysisMeshFaceSettings.
			var searchCriteria = new SearchInfo(info);
			if (seed != null)
			{
				searchCriteria.Seed = new List<IEvaluation> { seed };
			}

			var searchaction = new SearchCriteria<INominalFace>(searchCriteria,
				body => body.Faces,
				otherFace =>
				{
					// With a seed, its maximum size replaces size, so the relation records the
					// seed's value rather than the argument.
					if (seed != null)
					{
						var seedSettings = AnalysisMeshFaceSettings.GetSettings(seed);
						if (seedSettings == null)
						{
							return false;
						}
						var seedMaxElementSize = seedSettings.MaximumSize;
						if (seedMaxElementSize == null)
						{
							return false;
						}

						size = seedMaxElementSize.Value;
					}

					// Faces without settings or without a maximum size are rejected, as is every
					// candidate when the seed lacks them.
					var otherFaceMeshSettings = AnalysisMeshFaceSettings.GetSettings(otherFace);
					if (otherFaceMeshSettings == null)
					{
						return false;
					}
					var currentSize = otherFaceMeshSettings.MaximumSize;
					if (currentSize == null)
					{
						return false;
					}

					return FitsMeshFaceOptionsElementSizeRelation(currentSize.Value, size, comparison);
				});
			var targetFaces = searchaction.ExecuteFind();

			if (targetFaces.Any())
			{
				return new MeshFaceOptionsElementSizeRelation(seed, targetFaces, size, searchaction, searchCriteria);
			}

			return null;
		}

		/// <summary>
		/// Seeds the search with 0.0 and Equal; with a seed face, the reference becomes the seed's
		/// own maximum size.
		/// </summary>
		private void FindMeshFaceOptionsElementSize(INominalFace seedNomFace, SearchInfo searchInfo,
ICollection<IInferredRelation> relations)
		{
			var relation = CreateFaceWithMeshOptionsSizeRelation(searchInfo, seedNomFace, 0.0,
				MeshFaceOptionsElementSizeRelation.MeshFaceOptionsElementSizeComparison.Equal);
			if (relation != null)
			{
				relations.Add(relation);
			}
		}

		/// <summary>
		/// Rebuilds the friends from MaximumSize using the new reference and comparison. As in the
		/// control variant, only the friend faces are replaced.
		/// </summary>
		internal void UpdateMeshFaceOptionsElementSizeRelation(MeshFaceOptionsElementSizeRelation relation,
			double referenceSize,
			MeshFaceOptionsElementSizeRelation.MeshFaceOptionsElementSizeComparison comparison)
		{
			ICollection<IEvaluation> newFaces = new List<IEvaluation>();
			foreach (var otherFace in relation.SeedFace.Parent.Faces.Over(relation.SearchInfo.OtherFaces))
			{
				var settings = AnalysisMeshFaceSettings.GetSettings(otherFace);
				if (settings != null)
				{
					var maxElement = settings.MaximumSize;

					if (maxElement != null && FitsMeshFaceOptionsElementSizeRelation(maxElement.Value, referenceSize, comparison))
					{
						newFaces.AddUnique(otherFace);
					}
				}
			}

			relation.ReplaceFriends(newFaces);
		}

		/// <summary>
		/// Uses the same tolerant rules as the control-size comparison: strict inequality or
		/// equality within Accuracy.EqualLengths, and false for unknown values.
		/// </summary>
		private static bool FitsMeshFaceOptionsElementSizeRelation(double size, double referenceSize,
			MeshFaceOptionsElementSizeRelation.MeshFaceOptionsElementSizeComparison comparison)
		{
			switch (comparison)
			{
				case MeshFaceOptionsElementSizeRelation.MeshFaceOptionsElementSizeComparison.SmallerOrEqual:
					return ((size < referenceSize) || Accuracy.EqualLengths(size, referenceSize));
				case MeshFaceOptionsElementSizeRelation.MeshFaceOptionsElementSizeComparison.Equal:
					return Accuracy.EqualLengths(size, referenceSize);
				case MeshFaceOptionsElementSizeRelation.MeshFaceOptionsElementSizeComparison.LargerOrEqual:
					return ((size > referenceSize) || Accuracy.EqualLengths(size, referenceSize));
				default:
					return false;
			}
		}

		/// <summary>
		/// Find all faces with MeshBoundaryLayersControl settings.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="seed"></param>
		/// <returns></returns>
		public static IInferredRelation CreateFaceWithMeshBoundaryLayersControlRelation(SearchInfo info, INominalFace seed = null)
		{
			// Same seed and candidate rules as the mesh face control relation, but the test is
			// whether an AnalysisMeshBoundaryLayersControl exists.
			var searchCriteria = new SearchInfo(info);
			if (seed != null)
			{
				searchCriteria.Seed = new List<IEvaluation> { seed };
			}
			if (seed != null && AnalysisMeshBoundaryLayersControl.GetControl(seed) == null)
			{
				return null;
			}
			IList<INominalFace> targetFaces = new List<INominalFace>();
			foreach (var otherFace in seed != null
				? (IEnumerable<INominalFace>)seed.Parent.Faces.Over(searchCriteria.OtherFaces)
				: (IEnumerable<INominalFace>)searchCriteria.OtherFaces)
			{
				if (AnalysisMeshBoundaryLayersControl.GetControl(otherFace) != null)
				{
					targetFaces.AddUnique(otherFace);
				}
			}
			if (targetFaces.Any())
			{
				return new FaceInferredRelation(FaceInferredRelation.RelationType.FacesWithMeshBoundaryLayersControl, seed,
					targetFaces, info, 99);
			}
			return null;
		}


		private static void FindAllFacesWithMeshBoundaryLayersControl(INominalFace seedNomFace, SearchInfo searchInfo,
			ICollection<IInferredRelation> relations)
		{
			// Adds the boundary-layers relation only when one was built.
			var relation = CreateFaceWithMeshBoundaryLayersControlRelation(searchInfo, seedNomFace);
			if (relation != null)
			{
				relations.Add(relation);
			}
		}

		#region FindAllFacesMeshState
		/// <summary>
		/// Does nothing unless first is true. Otherwise it adds one relation per mesh state that at
		/// least one face has, skipping NotSet and Unmeshable. Each of these relations has a null
		/// seed.
		/// </summary>
		private void FindAllFacesMeshState(INominalFace seedNomFace, SearchInfo searchInfo,
			ICollection<IInferredRelation> relations, bool first)
		{
			if (!first)
			{
				return;
			}

			foreach (MelmedexMeshState state in (MelmedexMeshState[])Enum.GetValues(typeof(MelmedexMeshState)))
			{

				if (state == MelmedexMeshState.NotSet || state == MelmedexMeshState.Unmeshable)
				{
					continue;
				}
				// The grouping is rebuilt for each state. The seed body contributes all of its
				// faces, while other bodies contribute only the faces listed in OtherFaces.
				Dictionary<INominalBody, List<INominalFace>> bodyDict = new Dictionary<INominalBody, List<INominalFace>>();
				var body = seedNomFace.Parent;
				bodyDict[body] = new List<INominalFace>();
				bodyDict[body].AddRange(body.Faces);

				foreach (var otherFace in searchInfo.OtherFaces)
				{
					var otherBody = otherFace.Parent;
					if (!bodyDict.ContainsKey(otherBody))
					{
						bodyDict[otherBody] = new List<INominalFace>();
					}
					bodyDict[otherBody].Add(otherFace);
				}

				var foundFaces = new List<INominalFace>();
				foreach (var kvp in bodyDict)
				{
					// The mesh is read from the first analysis mesh aspect on the body's master.
					// Bodies without a region mesh, or with an empty one, contribute no faces.
					var meshAspect = Occurrence.GetMaster(kvp.Key).GetChildren<IAnalysisMeshAspect>().FirstOrDefault();
					var analysisMesh = meshAspect?.MeshBody as IMelmedexRegionMesh;
					if (analysisMesh == null || analysisMesh.IsEmpty)
					{
						continue;
					}

					foreach (var face in Walk.Over<INominalFace>(kvp.Value))
					{
						// A face is kept only if the region mesh has a face mesh for it whose
						// state equals the state of the current pass.
						if (analysisMesh.TryGetMesh(face, out IMelmedexFaceMesh meshShared) &&
							meshShared.MeshState == state)
						{
							foundFaces.Add(face);
						}
					}
				}
				if (foundFaces.Count > 0)
				{
					relations.Add(new MeshFaceMeshStateRelation(null, foundFaces, state, searchInfo));
				}
			}
		}
		#endregion FindAllFacesMeshState

		#region ProcessAdjacentNomFaces
		/// <summary>
		/// Recursively spreads over neighbouring faces and the tangent chain. It visits only faces
		/// still in facesToProcess and removes each visited face, plus both faces of its offset
		/// relationship, so no face is entered twice and the recursion ends. A face without an
		/// offset relationship is removed but not expanded.
		/// </summary>
		private static void ProcessAdjacentNomFaces(INominalFace nomFace, Set<INominalFace> allFoundFaces,
				Set<INominalFace> sameOffsetFoundFaces, Set<INominalFace> facesToProcess, double offset,
				ICollection<INominalFace> passedTangentChain, IOffsetRelationship ignoreRelationship,
			Func<bool> isAborted)
		{
			var adjacentFaces = new Set<INominalFace>();
			adjacentFaces.AddRange(nomFace.AdjacentFaces);
			var adjacentTangentChainFaces = new Set<INominalFace>();
			// The tangent chain is computed only when none is passed in. Once it is non-empty,
			// recursive calls hand the same chain down, so every level also tries the faces of the
			// first chain.
			if (passedTangentChain == null || passedTangentChain.Count == 0)
			{
				adjacentTangentChainFaces.AddRange(ConnectivityHelper.GetTangentChain(nomFace));
			}
			else
			{
				adjacentTangentChainFaces.AddRange(passedTangentChain);
			}
			adjacentFaces.AddRange(adjacentTangentChainFaces);
			foreach (var adjacentNomFace in adjacentFaces)
			{
				// Checks for abort before each neighbour and unwinds the whole recursion by
				// throwing.
				if (isAborted())
				{
					throw new SearchAbortedException();
				}
				if (facesToProcess.Contains(adjacentNomFace))
				{
					facesToProcess.Remove(adjacentNomFace);
					var offsetRelationship = OffsetRelationshipHelper.FindRelationship(adjacentNomFace);
					if (offsetRelationship != null)
					{
						// Faces whose offset matches within tolerance, and whose relationship is
						// not the ignored one, also count as same-offset. Every face that has a
						// relationship goes into allFoundFaces.
						if (Accuracy.EqualLengths(offset, offsetRelationship.Offset) && offsetRelationship != ignoreRelationship)
						{
							sameOffsetFoundFaces.Add(adjacentNomFace);
						}

						allFoundFaces.Add(adjacentNomFace);
						facesToProcess.Remove(offsetRelationship.FirstFace);
						facesToProcess.Remove(offsetRelationship.SecondFace);
						RelationSearch.ProcessAdjacentNomFaces(adjacentNomFace, allFoundFaces, sameOffsetFoundFaces, facesToProcess,
							offset, adjacentTangentChainFaces, ignoreRelationship, isAborted);
					}
				}
			}
		}
		#endregion ProcessAdjacentNomFaces

		/// <summary>
		/// Returns true as soon as one edge leads to an adjacent face and is not a bounding edge,
		/// meaning the seed can grow past itself.
		/// </summary>
		private static bool AnyConnectedFaces(IFace seedFace, Predicate<IEdge> IsBoundingEdge)
		{
			foreach (var edge in seedFace.Edges)
			{
				if (seedFace.GetAdjacentFace(edge) != null && !IsBoundingEdge(edge))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Grows a region breadth-first from the seed and stops at bounding edges. It returns true
		/// with the region when the region is larger than the seed but smaller than the whole body,
		/// or when a single face passes the orientation check. Otherwise it returns false with an
		/// empty collection.
		/// </summary>
		private static bool FindConnectedFaces(IFace seedFace, Predicate<IEdge> IsBoundingEdge, out ICollection<IFace> connectedFaces,
			Func<bool> isAborted, ICollection<IEdge> inputBoundingEdges = null)
		{
			// Traverse all faces attached to the selected face, stopping at any boundary edges.

			var boundingEdges = new HashSet<IEdge>();
			// Edges supplied by the caller are treated as bounding from the start and are never
			// crossed.
			if (inputBoundingEdges != null)
			{
				boundingEdges.AddRange(inputBoundingEdges);
			}

			connectedFaces = new Set<IFace>();
			connectedFaces.Add(seedFace);
			var smoothFilletEdgeFaces = new Set<IFace>();

			var facesToRelateQueue = new Queue<IFace>();
			facesToRelateQueue.Enqueue(seedFace);
			while (facesToRelateQueue.Count > 0)
			{
				if (isAborted())
				{
					connectedFaces = EmptyCollection<IFace>.Default;
					throw new SearchAbortedException();
				}

				var currentNomFace = facesToRelateQueue.Dequeue();
				var skipStopCheck = FilletFace.IsFilletFace(currentNomFace);

				foreach (var edge in currentNomFace.Edges)
				{
					if (isAborted())
					{
						connectedFaces = EmptyCollection<IFace>.Default;
						throw new SearchAbortedException();
					}
					// An edge already classified as bounding is skipped, so each bounding edge is
					// classified once.
					if (boundingEdges.Contains(edge))
					{
						continue;
					}

					var adjacentFace = currentNomFace.GetAdjacentFace(edge);
					var adjacentIsFillet = FilletFace.IsFilletFace(adjacentFace);
					// Faces already in the region are not queued again, which guarantees the queue
					// empties and the loop ends.
					if (adjacentFace != null && !connectedFaces.Contains(adjacentFace))
					{
						if (!IsBoundingEdge(edge))
						{
							connectedFaces.Add(adjacentFace);
							facesToRelateQueue.Enqueue(adjacentFace);
						}
						else
						{
							// When a bounding edge is smooth and leads to a fillet, that fillet
							// face is held aside and joins the result only if the region
							// qualifies.
							if (edge.IsSmooth && adjacentIsFillet)
							{
								smoothFilletEdgeFaces.Add(adjacentFace);
								boundingEdges.Add(edge);
							}
							else
							{
								boundingEdges.Add(edge);
							}
						}
					}
				}
			}

			// Example: for a six-face body, a three-face region returns true. A six-face region
			// covers the whole body and falls through, and a one-face region goes on to the
			// single-face test.
			if (connectedFaces.Count > 1 &&
				connectedFaces.Count < seedFace.Body.Faces.Count)
			{
				// this assumes that seed face is included in connectedFaces
				// and seed face must be in front if added in smoothFilletEdgeFaces
				connectedFaces.AddRange(smoothFilletEdgeFaces);

				return true;
			}
			// a sheet body is considered lifted if its faces are all on the outside of its boundary edges
			// special treatment for a single planar or spherical connected face
			if (connectedFaces.Count == 1
				&& seedFace.SurfaceType != SurfaceType.Null
				&& seedFace.Loops.Count == 1
				&& seedFace.Loops.GetFirstMember().Edges.Count < seedFace.Body.Edges.Count)
			{
				var allBoundaryEdges = true;
				foreach (var edge in seedFace.Edges)
				{
					if (!IsBoundingEdge(edge))
					{
						//edge is not a boundary
						allBoundaryEdges = false;
						break;
					}
				}

				// Inside this branch every edge is bounding, so isEdgeConcave equals the first
				// edge's IsConcave. The face qualifies when that matches whether the vector from
				// midpoint to centre points against the normal.
				if (allBoundaryEdges) // all edges are boundary edges
				{
					/* Calculate faces normal (the direction of the normal from the face's centroid to its midpoint... 
					 * and see if it is the same as that of each edge (by performing a dot product between the edge's direction to its 
					 * vertice facing away from the faces normal direction)
					 * */
					var faceCenter = seedFace.GetCenterOfMass();
					var faceMidpoint = FaceGeometry.MidPoint(seedFace);
					var faceNormal = FaceGeometry.Normal(seedFace);
					var isFlatEdgeNormalInside = Vector.Dot(faceCenter - faceMidpoint, faceNormal) < 0.0;

					// take first boundary edge and check whether it's concave
					var firstBoundaryEdge = seedFace.Edges.GetFirstMember();
					var isEdgeConcave = IsBoundingEdge(firstBoundaryEdge)
										? firstBoundaryEdge.IsConcave
										: !firstBoundaryEdge.IsConcave;

					if (isFlatEdgeNormalInside == isEdgeConcave)
					{
						return true;
					}
				}
			}

			// On failure the out parameter is replaced with the shared empty collection, so
			// callers must not add to it.
			connectedFaces = EmptyCollection<IFace>.Default;
			return false;
		}


	}
}
