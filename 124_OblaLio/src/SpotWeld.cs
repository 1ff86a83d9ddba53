using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace OblaLio
{
   /// <summary>
   /// Represents a spot weld on an assembly and provides API for getting information about the selection setup.
   /// </summary>
   public class SpotWeld : Evaluation, ISpotWeld, IHasLayer, IHasVisibility
   {
      /// <summary>
      /// Refreshed from LayerHelper on every read of Layer.
      /// </summary>
      private ILayer cachedLayer;
      /// <summary>
      /// Static, so it is shared by every spot weld in the process.
      /// </summary>
      private static bool spotWeldLogged;

      /// <summary>
      /// Gets the spot weld itself.
      /// </summary>
      protected ISpotWeld ISpotWeld
      {
         get { return this; }
      }

      #region ILayerizedSketchObject

      /// <summary>
      /// Gets whether the layer is read-only.
      /// </summary>
      public bool IsLayerReadOnly
      {
         get { return false; }
      }

      /// <summary>
      /// Gets or sets the layer of the spot weld.
      /// </summary>
      public ILayer Layer
      {
         get
         {
            cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, (IHasLayer)this);
            return cachedLayer;
         }
         set
         {
            // When the definition has no layer id yet, the value is always assigned, even if it
            // equals the current layer. The early return applies only once a layer id is stored.
            // Reading Layer here also refreshes cachedLayer.
            if (!this.ISpotWeld.Definition.LayerId.IsEmpty && Layer == value)
            {
               return;
            }

            cachedLayer = LayerHelper.AssignLayer(value, (IHasLayer)this);
         }
      }

      bool IHasLayer.IsLocked
      {
         // The definition's own lock flag wins. Without it the layer's flag is used, and with no
         // layer the weld counts as locked.
         get { return this.Definition.IsLocked ?? Layer?.IsLocked ?? true; }
         set { this.Definition.IsLocked = value; }
      }

      ILineStyle IHasLayer.LineStyle
      {
         // No line style or weight applies. The setters here and below discard the value.
         get { return null; }
         set { }
      }

      LineWeight IHasLayer.LineWeight
      {
         get { return LineWeight.None; }
         set { }
      }
      #endregion

      /// <inheritdoc/>
      public bool CanSuppress
      {
         get { return true; }
      }

      /// <summary>
      /// Creates a new instance of the spot weld on the bodies defined by the guide edges, base faces and mating faces provided.
      /// </summary>
      /// <param name="parent">Specifies the parent to house the new spot weld.</param>
      /// <param name="guidingEdges">A list of guide edges that define the path of the spot weld. </param>
      /// <param name="baseFaces">A list of the faces of the spot weld that makes contact with the guide edge. The list should be in the same order as guide edges. </param>
      /// <param name="matingFaces">A list of the faces of the bodies that touch the base faces of the the spot weld and which should share the same weld. The faces must be on the bodies on which the weld occurs. The list should be in the same order as the guide edges. </param>
      /// <param name="startOffset">A search distance before the first guide edge, in which, if there is a contact of the search ray with the guide edge or base faces, the guide edges will be extended to link up to that location. </param>
      /// <param name="endOffset">A search distance after the last guide edge, in which, if there is a contact of the search ray with the guide edge or base faces, the guide edges will be extended to link up to that location. </param>
      /// <param name="edgeOffset">The distance to extend the base edge for its complete length ( so start and end extension will be on top of this )</param>
      /// <param name="increment">The size between two consecutive node points. It is exclusive with numberOfPoints. </param>
      /// <param name="numberOfPoints">The number of points to generate the spot weld along the guide edge. It is exclusive with increment. </param>
      /// <param name="searchRange">The search distance used when evaluating the spot weld.</param>
      /// <param name="explicitMating">Whether the mating faces are given explicitly.</param>
      public static ISpotWeld Create(IEvaluation parent, IList<INominalEdge> guidingEdges, IList<INominalFace> baseFaces, IList<INominalFace> matingFaces, double startOffset, double endOffset, double edgeOffset, double? increment,
                                     int? numberOfPoints, double searchRange, bool? explicitMating)
      {
         Argument.IsNotNull("parent", parent);

         // Null lists give a null result rather than an exception. An empty guide or base list
         // also gives null, but an empty mating list is accepted.
         if (parent == null || guidingEdges == null || matingFaces == null || baseFaces == null)
            return null;

         if (guidingEdges.Count == 0)
            return null;

         if (baseFaces.Count == 0)
            return null;

         // A single null or deleted element in any list rejects the whole creation.
         foreach (INominalEdge edge in guidingEdges)
         {
            if (edge == null || edge.IsDeleted)
               return null;
         }

         foreach (INominalFace baseFace in baseFaces)
         {
            if (baseFace == null || baseFace.IsDeleted)
               return null;
         }

         foreach (INominalFace matingFace in matingFaces)
         {
            if (matingFace == null || matingFace.IsDeleted)
               return null;
         }

         // Only monikers go into the definition. ConvertAll keeps the order, so base faces stay
         // aligned with guide edges by index.
         IList<IMoniker<INominalEdge>> edgeMonikers = ListHelper.ConvertAll(guidingEdges, (INominalEdge edge) => { return edge.Moniker; });
         IList<IMoniker<INominalFace>> baseFacesMonikers = ListHelper.ConvertAll(baseFaces, (INominalFace face) => { return face.Moniker; });
         IList<IMoniker<INominalFace>> matingFacesMonikers = ListHelper.ConvertAll(matingFaces, (INominalFace face) => { return face.Moniker; });

         return new SpotWeldDef(parent.Definition, edgeMonikers, baseFacesMonikers, matingFacesMonikers, startOffset, endOffset, edgeOffset, increment, numberOfPoints, searchRange, explicitMating).GetEvaluation(parent.Context);
      }

      /// <summary>
      /// Raised the first time a spot weld is encountered.
      /// </summary>
      public static event EventHandler SpotWeldFirstEncountered;

      /// <summary>
      /// Calls to this method are removed entirely from builds without DEBUG.
      /// </summary>
      [Conditional("DEBUG")]
      internal static void LogSpotWeldFirstEncountered()
      {
         if (spotWeldLogged)
            return;

         // The flag is set only when a handler was attached, so the event still fires later for a
         // subscriber that arrives after earlier encounters.
         if (SpotWeldFirstEncountered != null)
         {
            SpotWeldFirstEncountered(null, EventArgs.Empty);
            spotWeldLogged = true;
         }
      }

      /// <summary>
      /// Creates a new instance of the spot weld.
      /// </summary>
      /// <param name="context">The evaluation context.</param>
      /// <param name="def">The definition</param>
      protected internal SpotWeld(IEvalContext context, ISpotWeldDef def)
         : base(context, def)
      {
      }

      /// <summary>
      /// Creates a new occurrence
      /// </summary>
      /// <param name="instance"></param>
      /// <returns></returns>
      public override sealed IOccurrence CreateOccurrence(IInstance instance)
      {
         // Throws InvalidCastException unless the instance is an ITransformInstance.
         return new SpotWeldOcc((ITransformInstance)instance, this);
      }

      /// <summary>Gets the moniker of this spot weld.</summary>
      public IMoniker<ISpotWeld> Moniker
      {
         get { return GetMoniker<ISpotWeld>(Context); }
      }

      /// <summary>Gets the moniker of this spot weld for the given context.</summary>
      public IMoniker<ISpotWeld> GetTargetMoniker(IEvalContext sourceContext)
      {
         return GetMoniker<ISpotWeld>(sourceContext);
      }

      /// <summary>Gets the definition of this spot weld.</summary>
      public new ISpotWeldDef Definition
      {
         get { return (ISpotWeldDef)base.Definition; }
      }

      #region IEvaluation interface
      /// <summary>
      /// Checks if an update is needed before returning data
      /// </summary>
      protected void CheckUpdate()
      {
         cachedDataState.CheckUpdate(this);
      }

      /// <inheritdoc/>
      /// <exception cref="System.ArgumentNullException"> state is null. </exception>
      public override void RecordUpdateState(IUpdateState state)
      {
         // Records each live referenced edge and face, so a change to any of them marks this weld
         // for update. Null or deleted references are skipped.
         base.RecordUpdateState(state);
         foreach (INominalEdge eval in GuidingEdges)
         {
            if (eval != null && !eval.IsDeleted)
               state.AddState(eval.UpdateState);
         }

         foreach (INominalFace eval in BaseFaces)
         {
            if (eval != null && !eval.IsDeleted)
               state.AddState(eval.UpdateState);
         }

         foreach (INominalFace eval in MatingFaces)
         {
            if (eval != null && !eval.IsDeleted)
               state.AddState(eval.UpdateState);
         }
      }

      /// <inheritdoc/>
      public override void Update()
      {
         base.Update();
         // The geometry object and the chains are kept, only marked stale. Geometry and
         // CachedTopologyInformation then revalidate them instead of rebuilding outright.
         guideEdgeToBaseFaceDictionary = null;
         geometryIsUpToDate = false;
         topologyInformationIsUpToDate = false;
      }
      #endregion

      #region private data structures

      private CachedDataStateInDefAndEval cachedDataState;
      private IDictionary<INominalEdge, INominalFace> guideEdgeToBaseFaceDictionary;
      private IList<NominalEdgeChain> cachedTopologyInformation;
      private bool topologyInformationIsUpToDate;
      private ISpotWeldGeometry geometry;
      private bool geometryIsUpToDate;
      private SpotWeldGeometryUpdateState lastGeometryUpdateState;
      private EvaluationList<INominalEdge> guidingEdgesList;
      private EvaluationList<INominalFace> matingFacesList;
      private EvaluationList<INominalFace> baseFacesList;
      #endregion

      /// <summary>
      /// Returns a dictionary, that for each hull guide edge returns its corresponding base faces
      /// </summary>
      /// <param name="guidingEdges">A list of guide edges that define the path of the spot weld. </param>
      /// <param name="baseFaces">A list of the faces of the spot weld that makes contact with the guide edge. The list should be in the same order as guide edges. </param>
      /// <returns>A dictionary, that for each hull guide edge returns its corresponding base faces</returns>
      public static IDictionary<INominalEdge, INominalFace> GetGuideEdgesMap(IList<INominalEdge> guidingEdges, IList<INominalFace> baseFaces)
      {
         IDictionary<INominalEdge, INominalFace> result = new Dictionary<INominalEdge, INominalFace>();

         foreach (INominalEdge guide in guidingEdges)
         {
            if (guide == null || guide.IsDeleted)
               continue;

            foreach (INominalFace baseFace in baseFaces)
            {
               if (baseFace == null || baseFace.IsDeleted)
                  continue;

               // The first base face in list order that contains the guide wins. A guide edge with
               // no matching base face is left out of the map.
               if (baseFace.Edges.Contains(guide))
               {
                  result[guide] = baseFace;
                  break; // Only one base face per guide edge
               }
            }
         }
         return result;
      }

      private IDictionary<INominalEdge, INominalFace> GuideEdgeMap
      {
         get
         {
            CheckUpdate();

            // Built lazily. Update and TryResetCaches null it to force a rebuild.
            if (guideEdgeToBaseFaceDictionary == null)
            {
               var guides = ListHelper.Filter(GuidingEdges, edge => edge != null && !edge.IsDeleted);
               var bases = ListHelper.Filter(BaseFaces, face => face != null && !face.IsDeleted);

               guideEdgeToBaseFaceDictionary = GetGuideEdgesMap(guides, bases);
            }

            return guideEdgeToBaseFaceDictionary;
         }
      }

      /// <summary>
      /// Whether the spot weld is based on the number of points or the increment.
      /// </summary>
      public bool UseNumberOfPoints
      {
         get
         {
            // If both values are set, the point count takes precedence. If neither is set, count
            // mode is the default.
            if (Definition.NumberOfPoints != null)
               return true;
            if (Definition.Increment != null)
               return false;

            return true;
         }
      }

      /// <inheritdoc />
      public void UpdateCreatedInVersionToLatest()
      {
         Definition.UpdateCreatedInVersionToLatest();
      }

      /// <summary>
      /// Whether the mating faces are given explicitly.
      /// </summary>
      public bool ExplicitMating
      {
         get
         {
            // The assert only runs in debug builds. In release a null value reads as false.
            Debug.Assert(Definition.ExplicitMating != null, "should always be assigned");

            return Definition.ExplicitMating != null && Definition.ExplicitMating.Value;
         }
         set
         {
            Definition.ExplicitMating = value;
            TryResetCaches();
         }
      }

      /// <inheritdoc />
      public void TryResetCaches()
      {
         // Nothing is reset when none of the tested caches holds data. Unlike Update, this
         // discards the chains entirely, so they are rebuilt from scratch.
         if (geometry != null || cachedTopologyInformation != null || geometryIsUpToDate || guideEdgeToBaseFaceDictionary != null)
         {
            geometry = null;
            cachedTopologyInformation = null;
            geometryIsUpToDate = false;
            guideEdgeToBaseFaceDictionary = null;
            topologyInformationIsUpToDate = false;
            lastGeometryUpdateState = SpotWeldGeometryUpdateState.Empty;
         }
      }

      private IList<NominalEdgeChain> CachedTopologyInformation
      {
         get
         {
            CheckUpdate();

            // Cached chains are revalidated only when stale. The count starts from every guide
            // edge, including null or deleted ones. Example: 5 guide edges in chains of 3 and 2
            // leave 0, so the chains are kept. Chains totalling 4 leave 1, so they are rebuilt.
            if (cachedTopologyInformation != null && !topologyInformationIsUpToDate)
            {
               //Ensure all chains are still chains
               int count = GuidingEdges.Count;
               foreach (NominalEdgeChain chain in cachedTopologyInformation)
               {
                  if (chain == null || !NominalEdgeChain.IsChainStillAChain(chain))
                  {
                     cachedTopologyInformation = null;
                     break;
                  }
                  count -= chain.Edges.Count; //Check there are the same number of edges in the same number of chains
               }

               if (cachedTopologyInformation != null && count > 0)
                  cachedTopologyInformation = null;
            }

            if (cachedTopologyInformation == null)
            {
               ICollection<INominalEdge> edges = CollectionHelper.Filter(GuidingEdges, edge => edge != null && !edge.IsDeleted);
               // With no live guide edges the chains stay null, and Geometry then builds nothing.
               if (edges.Count > 0)
                  cachedTopologyInformation = NominalEdgeChain.CreateChains(edges, false);
            }
            topologyInformationIsUpToDate = true;
            return cachedTopologyInformation;
         }
      }

      /// <summary>
      /// Sets the update state and geometry computed by the definition.
      /// </summary>
      /// <param name="defUpdateState"></param>
      /// <param name="defGeometry"></param>
      internal void SetUpdateStateAndGeometryFromDef(SpotWeldGeometryUpdateState defUpdateState, ISpotWeldGeometry defGeometry)
      {
         // An empty state or an invalid geometry is ignored, which keeps the current cache.
         if (defUpdateState.IsEmpty) return;
         if (defGeometry == null || !defGeometry.IsValid) return;

         lastGeometryUpdateState = defUpdateState;
         geometry = defGeometry;
         // Marked stale so the next Geometry read compares this state with the current references
         // before trusting it.
         geometryIsUpToDate = false;
      }

      /// <summary>
      /// Gets the internal spot weld geometry representation.
      /// </summary>
      /// <returns>Gets the internal spot weld geometry representation.</returns>
      public ISpotWeldGeometry Geometry
      {
         get
         {
            CheckUpdate();
            // Stays true when there was no geometry to begin with. It turns false only when
            // existing geometry was discarded, and then the definition's stored geometry is
            // skipped and a fresh one computed.
            bool keepCurrentGeometry = true;

            if (geometry != null)
            {
               if (!geometryIsUpToDate || lastGeometryUpdateState.IsEmpty)
               {
                  SpotWeldGeometryUpdateState currentState = new SpotWeldGeometryUpdateState(this);

                  // A changed reference state or a geometry that has become invalid both force a
                  // rebuild.
                  if (!currentState.Equals(lastGeometryUpdateState) || !geometry.IsValid)
                  {
                     keepCurrentGeometry = false;
                     geometry = null;
                     lastGeometryUpdateState = currentState;
                  }
               }
            }

            if (geometry == null)
            {
               IList<NominalEdgeChain> chains = CachedTopologyInformation;
               if (chains != null)
               {
                  var baseFaces = ListHelper.Filter(BaseFaces, face => face != null && !face.IsDeleted);
                  var matingFaces = ListHelper.Filter(MatingFaces, face => face != null && !face.IsDeleted);

                  bool attemptConstructFromCache = true;
                  if (keepCurrentGeometry)
                  {
                     // Recomputed here because the last state may be Empty after a reset. The
                     // stored geometry is reused only if it was recorded for exactly this state
                     // and is still valid.
                     lastGeometryUpdateState = new SpotWeldGeometryUpdateState(this);

                     if (!SpotWeldDef.StoredUpdateState.IsEmpty && lastGeometryUpdateState.Equals(SpotWeldDef.StoredUpdateState)
                        && SpotWeldDef.StoredGeometry != null && SpotWeldDef.StoredGeometry.IsValid)
                     {
                        geometry = SpotWeldDef.StoredGeometry;
                        attemptConstructFromCache = false;
                     }
                  }

                  if (attemptConstructFromCache)
                  {
                     geometry = SpotWeldHelper.GetSpotWeldGeometry(
                        chains, GuideEdgeMap, baseFaces, matingFaces, UseNumberOfPoints, StartOffset, EndOffset, EdgeOffset, NumberOfPoints, Increment, SearchRange,
                        ExplicitMating, Definition.CreatedInVersion);
                  }
               }
            }

            // Recorded on every read, including when the geometry is null. From here until Update,
            // TryResetCaches or SetUpdateStateAndGeometryFromDef, reads skip the state comparison.
            SpotWeldDef.RecordSpotWeldGeometryUpdateState(lastGeometryUpdateState, geometry);
            geometryIsUpToDate = true;
            return geometry;
         }
      }

      /// <inheritdoc/>
      public IList<INominalEdge> GuidingEdges
      {
         get
         {
            // Created on first access and reused afterwards. The same pattern applies to
            // MatingFaces and BaseFaces.
            if (guidingEdgesList == null)
               guidingEdgesList = new EvaluationList<INominalEdge>(
                  Context,
                  GetGuidingEdgesList);

            return guidingEdgesList;
         }
      }

      private SpotWeldDef SpotWeldDef
      {
         // Throws InvalidCastException if the definition is not a SpotWeldDef.
         get { return (SpotWeldDef)(object)Definition; }
      }

      private IList<IMoniker<INominalEdge>> GetGuidingEdgesList()
      {
         return Definition.GuidingEdgesMonikers;
      }

      /// <inheritdoc/>
      public IList<INominalFace> MatingFaces
      {
         get
         {
            if (matingFacesList == null)
               matingFacesList = new EvaluationList<INominalFace>(
                  Context,
                  GetMatingFacesList);

            return matingFacesList;
         }
      }

      private IList<IMoniker<INominalFace>> GetMatingFacesList()
      {
         return Definition.MatingFacesMonikers;
      }

      /// <inheritdoc/>
      public IList<INominalFace> BaseFaces
      {
         get
         {
            if (baseFacesList == null)
               baseFacesList = new EvaluationList<INominalFace>(
                  Context,
                  GetBaseFacesList);

            return baseFacesList;
         }
      }

      private IList<IMoniker<INominalFace>> GetBaseFacesList()
      {
         return Definition.BaseFacesMonikers;
      }

      private double GetValueOrZero(double val)
      {
         // Negative lengths are clamped, so -2.5 is stored as 0. Non-negative values pass
         // unchanged.
         if (Accuracy.LengthIsNegative(val))
            return 0;

         return val;
      }

      /// <summary>
      /// A search distance within which guide edges can be extended to link up to its effective base edges end.
      /// </summary>
      public double SearchRange
      {
         get { return Definition.SearchRange; }
         set
         {
            Definition.SearchRange = GetValueOrZero(value);
            TryResetCaches();
         }
      }

      /// <summary>
      /// A search distance before the first guide edge, in which, if there is a contact of the search ray with the guide edge or base faces, the guide edges will be extended to link up to that location.
      /// </summary>
      public double StartOffset
      {
         get { return Definition.StartOffset; }
         set
         {
            Definition.StartOffset = GetValueOrZero(value);
            TryResetCaches();
         }
      }

      /// <summary>
      /// A search distance after the last guide edge, in which, if there is a contact of the search ray with the guide edge or base faces, the guide edges will be extended to link up to that location.
      /// </summary>
      public double EndOffset
      {
         get { return Definition.EndOffset; }
         set
         {
            Definition.EndOffset = GetValueOrZero(value);
            TryResetCaches();
         }
      }

      /// <summary>
      /// The distance to extend the base edge for its complete length ( so start and end extension will be on top of this )
      /// </summary>
      public double EdgeOffset
      {
         get { return Definition.EdgeOffset; }
         set
         {
            Definition.EdgeOffset = GetValueOrZero(value);
            TryResetCaches();
         }
      }

      /// <summary>
      /// The size between two consecutive node points. It is exclusive with numberOfPoints.
      /// </summary>
      public double? Increment
      {
         get { return Definition.Increment; }
         set
         {
            // Not validated. Setting it does not clear NumberOfPoints, so count mode stays active
            // while NumberOfPoints is non-null.
            Definition.Increment = value;
            TryResetCaches();
         }
      }

      /// <summary>
      /// The number of points to generate the spot weld along the guide edge. It is exclusive with increment.
      /// </summary>
      public int? NumberOfPoints
      {
         get { return Definition.NumberOfPoints; }
         set
         {
            int? newVal = value;
            // 0 or -3 is stored as 1. Null is kept, which hands the mode to Increment when that is
            // set.
            if (newVal != null && newVal < 1)
               newVal = 1; //Ensure not less than 1
            Definition.NumberOfPoints = newVal;
            TryResetCaches();
         }
      }

      #region Implementation of IBounded

      /// <inheritdoc />
      public Box GetBoundingBox(Matrix transf)
      {
         var geometry = Geometry;

         if (geometry == null || !geometry.IsValid)
            return Box.Empty;

         // The geometry must implement IBounded, otherwise the cast throws.
         return ((IBounded)geometry).GetBoundingBox(transf);
      }

      #endregion Implementation of IBounded

      #region local structs

      [Serializable]
      private struct SingleRefUpdateState
      {
         public static readonly SingleRefUpdateState Empty = new SingleRefUpdateState();

         private readonly PersistentId masterUpdateState;
         private readonly Matrix transformFromMaster;

         public SingleRefUpdateState(IEvaluation reference, Matrix transformFromMaster)
         {
            try
            {
               var document = reference.Context.Document;
               masterUpdateState = document.GetPersistentId(reference.Definition.UpdateState);

               // Any identity transform is stored as Matrix.Identity so that equal placements
               // compare alike at the transform check in Equals. A null transform stays null.
               this.transformFromMaster = transformFromMaster != null && transformFromMaster.IsIdentity ? Matrix.Identity : transformFromMaster;
            }
            catch (Exception)
            {
               // Any failure reading the reference yields Empty, which makes the owning
               // SpotWeldGeometryUpdateState report IsEmpty.
               this = Empty;
            }
         }

         private PersistentId MasterUpdateState
         {
            get { return masterUpdateState; }
         }

         private Matrix TransformFromMaster
         {
            get { return transformFromMaster; }
         }

         public bool IsEmpty
         {
            get { return masterUpdateState == PersistentId.Empty; }
         }

         public override int GetHashCode()
         {
            int ret = masterUpdateState.GetHashCode();

            if (transformFromMaster != null)
            {
               // A null transform contributes nothing to the hash.
               ret ^= transformFromMaster.GetHashCode();
            }

            return ret;
         }

         public bool Equals(SingleRefUpdateState other)
         {
            if (masterUpdateState != other.masterUpdateState)
               return false;

            if (transformFromMaster != other.transformFromMaster)
               return false;

            return true;
         }

         public override bool Equals(object obj)
         {
            if (!(obj is SingleRefUpdateState))
               return false;

            return Equals((SingleRefUpdateState)obj);
         }

         public override string ToString()
         {
            try
            {
               return string.Format("{0}, trans={1}", masterUpdateState.ToString(), transformFromMaster);
            }
            catch (Exception ex)
            {
               return ex.Message;
            }
         }

         public static bool operator ==(SingleRefUpdateState a, SingleRefUpdateState b)
         {
            return a.Equals(b);
         }

         public static bool operator !=(SingleRefUpdateState a, SingleRefUpdateState b)
         {
            return !a.Equals(b);
         }
      }

      [Serializable]
      internal struct SpotWeldGeometryUpdateState
      {
         public static readonly SpotWeldGeometryUpdateState Empty = new SpotWeldGeometryUpdateState();

         private readonly SingleRefUpdateState[] refList;
         private readonly ObjectId spotWeldUpdateState;

         private static void AddToList(List<SingleRefUpdateState> list, IEvaluation eval)
         {
            if (eval == null) return;

            // State is keyed on the top master plus its transform, so the same master under a
            // different placement counts as a different state.
            var topMaster = Occurrence.GetMaster<IEvaluation>(eval);
            var transformFromMaster = TransformOcc.GetTransformFromMaster(eval);

            list.Add(new SingleRefUpdateState(topMaster, transformFromMaster));
         }

         public SpotWeldGeometryUpdateState(ISpotWeld parent)
         {
            try
            {
               if (parent == null)
               {
                  spotWeldUpdateState = ObjectId.Empty;
                  refList = null;
                  return;
               }

               // Order matters: base faces, then mating faces, then guide edges. Equals compares
               // position by position, so reordering references changes equality. Null references
               // are skipped.
               var list = new List<SingleRefUpdateState>();

               spotWeldUpdateState = parent.Definition.UpdateState;

               foreach (INominalFace face in parent.BaseFaces)
               {
                  AddToList(list, face);
               }
               foreach (INominalFace face in parent.MatingFaces)
               {
                  AddToList(list, face);
               }
               foreach (INominalEdge edge in parent.GuidingEdges)
               {
                  AddToList(list, edge);
               }

               refList = list.ToArray();
            }
            catch (Exception)
            {
               // Any exception yields Empty, which is never accepted as a reusable state.
               this = Empty;
            }
         }

         public bool IsEmpty
         {
            get
            {
               // A state with no references, or with any single empty reference, counts as empty
               // as a whole.
               if (refList == null || refList.Length == 0 || spotWeldUpdateState.IsEmpty)
                  return true;

               foreach (var item in refList)
               {
                  if (item.IsEmpty)
                  {
                     return true;
                  }
               }

               return false;
            }
         }

         public override int GetHashCode()
         {
            int ret = 0;

            // XOR ignores order and cancels duplicates. Equal states still always hash alike,
            // because Equals also requires the same elements.
            ret ^= spotWeldUpdateState.GetHashCode();
            if (refList != null)
            {
               foreach (var item in refList)
               {
                  ret ^= item.GetHashCode();
               }
            }

            return ret;
         }

         public bool Equals(SpotWeldGeometryUpdateState other)
         {
            try
            {
               if (spotWeldUpdateState != other.spotWeldUpdateState)
                  return false;

               // The same array, or both null, counts as equal without comparing elements.
               if (refList != other.refList)
               { // if one of them is null, you can't directly call Length and will cause exception.
                  if (refList == null || other.refList == null)
                     return false;

                  if (refList.Length != other.refList.Length)
                     return false;

                  for (int i = 0; i < refList.Length; i++)
                  {
                     if (!refList[i].Equals(other.refList[i]))
                        return false;
                  }
               }
               return true;
            }
            catch (Exception)
            {
               // A failed comparison counts as unequal, which makes the caller rebuild the
               // geometry.
               return false;
            }
         }

         public static bool operator ==(SpotWeldGeometryUpdateState a, SpotWeldGeometryUpdateState b)
         {
            return a.Equals(b);
         }

         public static bool operator !=(SpotWeldGeometryUpdateState a, SpotWeldGeometryUpdateState b)
         {
            return !a.Equals(b);
         }

         public override bool Equals(object obj)
         {
            if (!(obj is SpotWeldGeometryUpdateState))
               return false;

            return Equals((SpotWeldGeometryUpdateState)obj);
         }

         public override string ToString()
         {
            return string.Format("{0}, reflist.Length={1}",spotWeldUpdateState, refList == null ? "null" : refList.Length.ToString());
         }
      }
      #endregion local structs
   }
}
