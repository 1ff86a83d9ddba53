/*
 * Models a datum reference frame within a part: an ordered set of primary, secondary and tertiary
 * datum features, whose resolved geometry gives an origin, three axis directions and
 * per-degree-of-freedom constraint flags. Static TryFind and TryCreate split feature lists into
 * the three groups. TryFind searches the owning part's existing frames by reference and position,
 * while TryCreate builds a new definition from the features' masters.
 * CopyNominalBodyDatumReferenceFrames chains the two to replicate frames through a feature map.
 * Instance members resolve features from the definition's monikers and compute geometry lazily
 * through GetPositionAndOrientation. The results are cached in fields that Update clears and that
 * CheckUpdate and RecordUpdateState keep in step with the features.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Persistent settings such as monikers, flags, axis length, swap flags and designated degrees
    /// of freedom live on the IDatumReferenceFrameDef and are read or written through Definition.
    /// This evaluation keeps mostly derived values that it can recompute from that definition and
    /// the resolved features.
    /// </summary>
    public class DatumReferenceFrame : Evaluation, IDatumReferenceFrameEval, IHasMoniker<IDatumReferenceFrameEval>
    {
        #region Constants

        /// <summary>
        /// Public marker strings exposed by the class; none of them is read anywhere in this class.
        /// </summary>
        public const string OnlyPlaneIsNeeded = "[PL]";
        public const string OnlyStraightLineIsNeeded = "[SL]";
        public const string OnlyPointIsNeeded = "[PT]";
        public const string OrientationConstraintOnly = "><";

        #endregion

        #region Static Members

        /// <summary>
        /// Shared by every instance and set at most once through the
        /// MakeDatumReferenceFramePresentation property; the DatumReferenceFramePresentation getter
        /// calls it to build each frame's presentation.
        /// </summary>
        private static MakeDatumReferenceFramePresentation makeDatumReferenceFramePresentationDelegate;

        /// <summary>
        /// Shared by every instance and set at most once through the GetDefaultFontName property;
        /// nothing else in this class reads it.
        /// </summary>
        private static GetDefaultFontName getDefaultFontNameDelegate;
        #endregion

        #region constructors

        /// <summary>
        /// Only hands context and definition to Evaluation; features, geometry and names are all
        /// filled lazily on first access.
        /// </summary>
        protected internal DatumReferenceFrame(IEvalContext context, IDatumReferenceFrameDef def) : base(context, def)
        {
        }

        #endregion

        #region find create

        /// <summary>
        /// Each argument must be non-null and is wrapped in a one-element array, so this overload
        /// only matches frames that have exactly one feature in every group.
        /// </summary>
        public static bool TryFind(IDatumFeature primaryDatumFeature, IDatumFeature secondaryDatumFeature, IDatumFeature tertiaryDatumFeature, out IDatumReferenceFrameEval datumReferenceFrame)
        {
            Argument.IsNotNull(nameof(primaryDatumFeature), primaryDatumFeature);
            Argument.IsNotNull(nameof(secondaryDatumFeature), secondaryDatumFeature);
            Argument.IsNotNull(nameof(tertiaryDatumFeature), tertiaryDatumFeature);
            return TryFind(new IDatumFeature[] { primaryDatumFeature }, new IDatumFeature[] { secondaryDatumFeature }, new IDatumFeature[] { tertiaryDatumFeature }, out datumReferenceFrame);
        }

        /// <summary>
        /// Given  datum features. determine if the DRF already exists. 
        /// </summary>
        /// <param name="datumFeatures"></param>
        /// <returns></returns>
        public static bool TryFind(IEnumerable<IDatumFeature> datumFeatures, out IDatumReferenceFrameEval datumReferenceFrame)
        {
            // Splits an ordered sequence into single-feature groups. The first item becomes
            // primary, the second secondary and the third tertiary, and later items are ignored.
            // For example, [A, B, C, D] searches for primary [A], secondary [B], tertiary [C].
            Argument.IsNotNull(nameof(datumFeatures), datumFeatures);
            datumReferenceFrame = null;

            List<IDatumFeature> primaryDatumFeatures = new List<IDatumFeature>();
            List<IDatumFeature> secondaryDatumFeatures = new List<IDatumFeature>();
            List<IDatumFeature> tertiaryDatumFeatures = new List<IDatumFeature>();

            foreach (IDatumFeature datumFeature in datumFeatures)
            {
                if (primaryDatumFeatures.Count == 0)
                {
                    primaryDatumFeatures.Add(datumFeature);
                }
                else if (secondaryDatumFeatures.Count == 0)
                {
                    secondaryDatumFeatures.Add(datumFeature);
                }
                else if (tertiaryDatumFeatures.Count == 0)
                {
                    tertiaryDatumFeatures.Add(datumFeature);
                }
            }

            // An empty sequence leaves all three groups empty, so there is nothing to search for
            // and the out value stays null.
            if (primaryDatumFeatures.Count == 0)
            {
                return false;
            }

            return TryFind(primaryDatumFeatures, secondaryDatumFeatures, tertiaryDatumFeatures, out datumReferenceFrame);
        }

        /// <summary>
        /// Given  primary,secondary,tertiary datum features. determine if the DRF already exists. 
        /// </summary>
        /// <param name="primaryDatumFeaturesIn"></param>
        /// <param name="secondaryDatumFeaturesIn"></param>
        /// <param name="tertiaryDatumFeaturesIn"></param>
        /// <returns></returns>
        public static bool TryFind(IEnumerable<IDatumFeature> primaryDatumFeaturesIn, IEnumerable<IDatumFeature> secondaryDatumFeaturesIn, IEnumerable<IDatumFeature> tertiaryDatumFeaturesIn, out IDatumReferenceFrameEval datumReferenceFrame)
        {
            // The three sequences may be empty but not null; the out value is null unless a match
            // is found.
            Argument.IsNotNull(nameof(primaryDatumFeaturesIn), primaryDatumFeaturesIn);
            Argument.IsNotNull(nameof(secondaryDatumFeaturesIn), secondaryDatumFeaturesIn);
            Argument.IsNotNull(nameof(tertiaryDatumFeaturesIn), tertiaryDatumFeaturesIn);
            datumReferenceFrame = null;


            // The inputs are copied into lists so that each is enumerated once and can be indexed
            // alongside the existing frame's lists below.
            List<IDatumFeature> primaryDatumFeatures = new List<IDatumFeature>(primaryDatumFeaturesIn);
            List<IDatumFeature> secondaryDatumFeatures = new List<IDatumFeature>(secondaryDatumFeaturesIn);
            List<IDatumFeature> tertiaryDatumFeatures = new List<IDatumFeature>(tertiaryDatumFeaturesIn);
            //primary is required
            if (primaryDatumFeatures.Count == 0)
            {
                return false;
            }

            // A tertiary group without a secondary one is not a valid frame. For example, primary
            // [A], secondary [], tertiary [C] returns false without searching.
            if (tertiaryDatumFeatures.Count > 0 && secondaryDatumFeatures.Count == 0)
            {
                return false;
            }

            // The search scope is the parent of the first primary feature. Only frames that are
            // children of that part are compared, and the features are compared as given, not
            // through GetMaster as TryCreate does.
            IPart owner = primaryDatumFeatures.First().Parent;
            foreach (var drf in owner.GetChildren<IDatumReferenceFrameEval>())
            {
                List<IDatumFeature> drfPrimaryDatumFeatures = new List<IDatumFeature>(drf.Primary);
                List<IDatumFeature> drfSecondaryDatumFeatures = new List<IDatumFeature>(drf.Secondary);
                List<IDatumFeature> drfTertiaryDatumFeatures = new List<IDatumFeature>(drf.Tertiary);

                // Group sizes must agree exactly before any element is compared; for example, a
                // frame with two primary features never matches a one-feature primary group.
                if (drfPrimaryDatumFeatures.Count != primaryDatumFeatures.Count || drfSecondaryDatumFeatures.Count != secondaryDatumFeatures.Count || drfTertiaryDatumFeatures.Count != tertiaryDatumFeatures.Count)
                {
                    continue;
                }

                bool match = true;
                // Features are compared by reference and by position, so order matters. An
                // existing frame with primary [A, B] matches input [A, B] but not [B, A]. The
                // match flag stops each later loop as soon as one pair differs.
                for (int i = 0; match && i < drfPrimaryDatumFeatures.Count; ++i)
                {
                    if (drfPrimaryDatumFeatures[i] != primaryDatumFeatures[i])
                    {
                        match = false;
                    }
                }

                for (int i = 0; match && i < drfSecondaryDatumFeatures.Count; ++i)
                {
                    if (drfSecondaryDatumFeatures[i] != secondaryDatumFeatures[i])
                    {
                        match = false;
                    }
                }

                for (int i = 0; match && i < drfTertiaryDatumFeatures.Count; ++i)
                {
                    if (drfTertiaryDatumFeatures[i] != tertiaryDatumFeatures[i])
                    {
                        match = false;
                    }
                }

                // The first existing frame that matches every group is returned; the others are
                // not inspected.
                if (match)
                {
                    datumReferenceFrame = drf;
                    return true;
                }
            }
            return false;//not found
        }

        /// <summary>
        /// determining if the the given features exists. If it does not exist a new DRF 
        /// will be created and inserted into the model. If it does exist return the existing DRF. 
        /// Note, DRF are part specific and not shared across parts in an assembly.
        /// </summary>
        /// <param name="primaryDatumFeature"></param>
        /// <param name="secondaryDatumFeature"></param>
        /// <param name="tertiaryDatumFeature"></param>
        /// <param name="datumReferenceFrame"></param>
        /// <returns></returns>
        public static bool TryCreate(IDatumFeature primaryDatumFeature, IDatumFeature secondaryDatumFeature, IDatumFeature tertiaryDatumFeature, out IDatumReferenceFrameEval datumReferenceFrame)
        {
            // All three features must be non-null; each is wrapped in a one-element group before
            // the general overload is called.
            Argument.IsNotNull(nameof(primaryDatumFeature), primaryDatumFeature);
            Argument.IsNotNull(nameof(secondaryDatumFeature), secondaryDatumFeature);
            Argument.IsNotNull(nameof(tertiaryDatumFeature), tertiaryDatumFeature);
            return TryCreate(new IDatumFeature[] { primaryDatumFeature }, new IDatumFeature[] { secondaryDatumFeature }, new IDatumFeature[] { tertiaryDatumFeature }, out datumReferenceFrame);
        }
        /// <summary>
        /// determining if the the given features exists. If it does not exist a new DRF 
        /// will be created and inserted into the model. If it does exist return the existing DRF. 
        /// Note, DRF are part specific and not shared across parts in an assembly.
        /// </summary>
        /// <param name="datumFeatures"></param>
        /// <returns></returns>
        public static bool TryCreate(IEnumerable<IDatumFeature> datumFeatures, out IDatumReferenceFrameEval datumReferenceFrame)
        {
            // Splits the sequence the same way as the matching TryFind overload: first item
            // primary, second secondary, third tertiary, later items ignored. An empty sequence
            // returns false.
            Argument.IsNotNull(nameof(datumFeatures), datumFeatures);
            datumReferenceFrame = null;

            List<IDatumFeature> primaryDatumFeatures = new List<IDatumFeature>();
            List<IDatumFeature> secondaryDatumFeatures = new List<IDatumFeature>();
            List<IDatumFeature> tertiaryDatumFeatures = new List<IDatumFeature>();

            foreach (IDatumFeature datumFeature in datumFeatures)
            {
                if (primaryDatumFeatures.Count == 0)
                {
                    primaryDatumFeatures.Add(datumFeature);
                }
                else if (secondaryDatumFeatures.Count == 0)
                {
                    secondaryDatumFeatures.Add(datumFeature);
                }
                else if (tertiaryDatumFeatures.Count == 0)
                {
                    tertiaryDatumFeatures.Add(datumFeature);
                }
            }

            if (primaryDatumFeatures.Count == 0)
            {
                return false;
            }

            return TryCreate(primaryDatumFeatures, secondaryDatumFeatures, tertiaryDatumFeatures, out datumReferenceFrame);
        }
        /// <summary>
        /// Given primary, secondary, and tertiary datum features determining if the DRF already exists. 
        /// If it does not exist a new DRF will be created and inserted into the model. 
        /// If it does exist return the existing DRF. 
        /// Note, DRF are part specific and not shared across parts in an assembly.
        /// </summary>
        /// <param name="primaryDatumFeaturesIn"></param>
        /// <param name="secondaryDatumFeaturesIn"></param>
        /// <param name="tertiaryDatumFeaturesIn"></param>
        /// <returns></returns>
        public static bool TryCreate(IEnumerable<IDatumFeature> primaryDatumFeaturesIn, IEnumerable<IDatumFeature> secondaryDatumFeaturesIn, IEnumerable<IDatumFeature> tertiaryDatumFeaturesIn, out IDatumReferenceFrameEval datumReferenceFrame)
        {
            // Null groups are rejected; empty groups are allowed, subject to the structural check
            // below.
            Argument.IsNotNull(nameof(primaryDatumFeaturesIn), primaryDatumFeaturesIn);
            Argument.IsNotNull(nameof(secondaryDatumFeaturesIn), secondaryDatumFeaturesIn);
            Argument.IsNotNull(nameof(tertiaryDatumFeaturesIn), tertiaryDatumFeaturesIn);

            datumReferenceFrame = null;

            // Index 0 holds the primary group, index 1 the secondary and index 2 the tertiary. The
            // loop below relies on this order.
            List<IDatumFeature>[] datumFeaturesInGroups = {
                new List<IDatumFeature>(primaryDatumFeaturesIn),
                new List<IDatumFeature>(secondaryDatumFeaturesIn),
                new List<IDatumFeature>(tertiaryDatumFeaturesIn)
            };

            // A primary group is required, and tertiary features need a secondary group, as in
            // TryFind.
            if (datumFeaturesInGroups[0].Count == 0 || (datumFeaturesInGroups[2].Count > 0 && datumFeaturesInGroups[1].Count == 0))
            {
                return false;
            }

            // Both are taken from the first feature seen, scanning primary first. That feature's
            // root part master becomes the owner every other feature must share. If that feature
            // is an occurrence, the result is later mapped through it.
            IPart owner = null;
            IOccurrence occurrence = null;

            List<IDatumFeature>[] datumFeatureMasterMonikerGroups = {
                new List<IDatumFeature>(),
                new List<IDatumFeature>(),
                new List<IDatumFeature>()
            };

            // determine owner
            for (int i = 0; i < 3; ++i)
            {
                // Every feature is replaced by its master, and every master must have the same
                // root part master as the first. A master repeated inside one group returns false.
                // The Contains check only looks at group i, so the same master may appear in two
                // different groups. For example, primary [A] with secondary [A] passes this loop.
                foreach (IDatumFeature df in datumFeaturesInGroups[i])
                {
                    IDatumFeature master = df.GetMaster();
                    if (owner == null)
                    {
                        owner = master.GetRootPartMaster();
                        occurrence = df as IOccurrence;
                    }
                    else if (owner != master.GetRootPartMaster())
                    {
                        return false;
                    }
                    if (datumFeatureMasterMonikerGroups[i].Contains(master))
                    {
                        return false;
                    }
                    datumFeatureMasterMonikerGroups[i].Add(master);
                }
            }

            if (datumFeatureMasterMonikerGroups[0].Count < 1)
            {
                return false;
            }

            // A new definition is built on the owner's definition from the master groups and
            // evaluated in the owner's context. This method does not call TryFind itself;
            // CopyNominalBodyDatumReferenceFrames calls TryFind before it.
            datumReferenceFrame = new DatumReferenceFrameDef(owner.Definition, datumFeatureMasterMonikerGroups).GetEvaluation(owner.Context);

            // When the first input feature was an occurrence, the caller receives the occurrence
            // that the first feature reports as equivalent, not the master-level evaluation.
            if (occurrence != null)
            {
                datumReferenceFrame = occurrence.GetEquivalentOccurrence(datumReferenceFrame);
            }

            // The caption is demanded with a single space as its name. The Name getter treats that
            // value as "no custom name" and falls back to the datum system string.
            Caption c = Caption.Demand(datumReferenceFrame.Parent.GetPresentation(), datumReferenceFrame, " ");
            return true;
        }

        /// <summary>
        /// Replicates frames of nomBody's part for copied features. datumFeaturesMap is keyed by
        /// feature masters. datumReferenceFramesMap receives only the frames this call creates,
        /// with the source frame mapped to the new one.
        /// </summary>
        public static void CopyNominalBodyDatumReferenceFrames(INominalBody nomBody, INominalBody copyBody, CopyTracker copyTracker, Dictionary<IDatumFeature, IDatumFeature> datumFeaturesMap, out Dictionary<IDatumReferenceFrameEval, IDatumReferenceFrameEval> datumReferenceFramesMap)
        {
            datumReferenceFramesMap = new Dictionary<IDatumReferenceFrameEval, IDatumReferenceFrameEval>();
            // Every frame of the part is considered, not only those built on nomBody's features.
            // Frames that use any feature missing from the map are skipped.
            foreach (var datumReferenceFrame in nomBody.Parent.GetChildren<IDatumReferenceFrameEval>())
            {
                bool allSubFeaturesMapped = true;
                List<IDatumFeature> primaryDatumFeatures = new List<IDatumFeature>();
                List<IDatumFeature> secondaryDatumFeatures = new List<IDatumFeature>();
                List<IDatumFeature> tertiaryDatumFeatures = new List<IDatumFeature>();

                // Each feature is looked up by its master. A miss breaks out of this group's loop
                // only, but the cleared flag still makes the whole frame skipped.
                foreach (var subFeature in datumReferenceFrame.Primary)
                {
                    if (!datumFeaturesMap.TryGetValue(subFeature.GetMaster(), out IDatumFeature datumFeature))
                    {
                        allSubFeaturesMapped = false;
                        break;
                    }
                    else
                    {
                        primaryDatumFeatures.Add(datumFeature);
                    }
                }

                foreach (var subFeature in datumReferenceFrame.Secondary)
                {
                    if (!datumFeaturesMap.TryGetValue(subFeature.GetMaster(), out IDatumFeature datumFeature))
                    {
                        allSubFeaturesMapped = false;
                        break;
                    }
                    else
                    {
                        secondaryDatumFeatures.Add(datumFeature);
                    }
                }

                foreach (var subFeature in datumReferenceFrame.Tertiary)
                {
                    if (!datumFeaturesMap.TryGetValue(subFeature.GetMaster(), out IDatumFeature datumFeature))
                    {
                        allSubFeaturesMapped = false;
                        break;
                    }
                    else
                    {
                        tertiaryDatumFeatures.Add(datumFeature);
                    }
                }

                IDatumReferenceFrameEval drf;

                // Only frames whose every feature was mapped are rebuilt, and the new groups keep
                // the source frame's order.
                if (allSubFeaturesMapped)
                {
                    // A frame that already exists for the mapped features is reused silently and
                    // is not added to datumReferenceFramesMap.
                    if (!TryFind(primaryDatumFeatures, secondaryDatumFeatures, tertiaryDatumFeatures, out drf))
                    {
                        if (TryCreate(primaryDatumFeatures, secondaryDatumFeatures, tertiaryDatumFeatures, out drf))
                        {
                            datumReferenceFramesMap[datumReferenceFrame] = drf;

                            IDatumReferenceFrameEval eval = drf;

                            // For an occurrence, the caption is demanded on its master, whose
                            // Parent owns the presentation.
                            if (drf is IDatumReferenceFrameOcc drfOcc)
                            {
                                eval = drfOcc.Master;
                            }


                            // The caption takes the frame's current Name, which at this point is
                            // the datum system string or "?", since TryCreate stored only the
                            // single-space placeholder.
                            Caption drfCaption = Caption.Demand(eval.Parent.GetPresentation(), eval, eval.Name);
                        }
                    }
                }
            }
        }

        #endregion find create

        #region member data

        /// <summary>
        /// Lazily resolved feature lists; null means "not resolved yet". The Primary, Secondary and
        /// Tertiary getters fill them, and Update resets them.
        /// </summary>
        private List<IDatumFeature> primaryDatumFeatures = null;
        private List<IDatumFeature> secondaryDatumFeatures = null;
        private List<IDatumFeature> tertiaryDatumFeatures = null;

        #endregion member data

        #region IDatumReferenceFrame members

        // IEvaluation members
        public IMoniker<IDatumReferenceFrameEval> GetTargetMoniker(IEvalContext sourceContext)
        {
            // Builds the moniker relative to the caller's context, whereas the Moniker property
            // uses this evaluation's own Context.
            return GetMoniker<IDatumReferenceFrameEval>(sourceContext);
        }

        public IMoniker<IDatumReferenceFrameEval> Moniker => GetMoniker<IDatumReferenceFrameEval>(Context);

        // IEvaluation members
        public new IDatumReferenceFrameDef Definition => (IDatumReferenceFrameDef)base.Definition;

        /// <summary>
        /// The getter casts the base parent to IPart, so this evaluation is expected to sit
        /// directly under a part.
        /// </summary>
        public new IPart Parent { get => (IPart)base.Parent; set => base.Parent = value; }

        /// <summary>
        /// Tracks cache validity for this evaluation; CheckUpdate defers to it while the evaluation
        /// is alive.
        /// </summary>
        private CachedDataStateInDefAndEvalAndDocManager cachedDataState = new CachedDataStateInDefAndEvalAndDocManager();

        /// <summary>
        /// These cached geometry values are marked NonSerialized and start as null. Null means "not
        /// computed"; GetPositionAndOrientation fills them and Update clears them.
        /// </summary>
        [NonSerialized]
        private Point3D? position;
        [NonSerialized]
        private Direction? dirX;
        [NonSerialized]
        private Direction? dirY;
        [NonSerialized]
        private Direction? dirZ;
        [NonSerialized]
        private bool? fullyContrainedTranslation;
        [NonSerialized]
        private double? originX;
        [NonSerialized]
        private double? originY;
        [NonSerialized]
        private double? originZ;
        [NonSerialized]
        private bool? overConstrained;
        [NonSerialized]
        private IDatumReferenceFramePresentation datumReferenceFramePresentation;
        [NonSerialized]
        private double? axisLength;
        [NonSerialized]
        private bool? swapX;
        [NonSerialized]
        private bool? swapZ;
        /// <summary>
        /// Axis handles are created on the first GetChildren call that asks for them and are kept
        /// for the object's lifetime; Update does not reset them.
        /// </summary>
        private IDatumReferenceFrameAxisArrowHandle axisXArrowHandle;
        private IDatumReferenceFrameAxisArrowHandle axisYArrowHandle;
        private IDatumReferenceFrameAxisArrowHandle axisZArrowHandle;
        [NonSerialized]
        private bool[] constrainedByPrimary = null;
        /// <summary>
        /// Flags reported by default from IsConstrainedByPrimary. When the frame is not customized
        /// they copy the raw flags; otherwise they come from a second computation pass.
        /// </summary>
        private bool[] customizedConstrainedByPrimary = null;
        [NonSerialized]
        private bool[] constrainedBySecondary = null;
        private bool[] customizedConstrainedBySecondary = null;
        [NonSerialized]
        private bool[] constrainedByTertiary = null;
        private bool[] customizedConstrainedByTertiary = null;

        /// <summary>
        /// Caches IsCustomized; cleared by Update.
        /// </summary>
        [NonSerialized]
        private bool? isCustomized;

        /// <summary>
        /// Guards RecordUpdateState against re-entry, for example when a feature's UpdateState
        /// leads back to this frame while its state is being recorded.
        /// </summary>
        private bool recordUpdateStateInProgress = false;


        /// <summary>
        /// Call before reading any cached field. A frame that is no longer alive has all its caches
        /// dropped through Update; a live one lets cachedDataState decide whether its caches are
        /// still current.
        /// </summary>
        protected void CheckUpdate()
        {
            if (!NominalHelper.IsAlive(this))
            {
                Update();
            }
            else
            {
                cachedDataState.CheckUpdate(this);
            }
        }

        public new void RecordUpdateState(IUpdateState state)
        {
            // A nested call returns at once, so features are recorded only by the outermost call.
            if (recordUpdateStateInProgress)
            {
                return;
            }
            try
            {
                recordUpdateStateInProgress = true;

                base.RecordUpdateState(state);

                // Detail settings are added as a dependency only while they are alive.
                if (NominalHelper.IsAlive(Parent.DetailSettings))
                {
                    state.AddState(Parent.DetailSettings.UpdateState);
                }

                bool doUpdate = false;
                // Reads the cached lists directly instead of the Primary, Secondary and Tertiary
                // getters, so recording never triggers moniker resolution. A list that has not
                // been resolved yet contributes nothing.
                if (this.primaryDatumFeatures != null)
                {
                    foreach (var feature in this.primaryDatumFeatures)
                    {
                        if (feature != null)
                        {
                            // A deleted feature is not added as a dependency; instead it forces
                            // Update after all groups are scanned, so the next read re-resolves
                            // the lists without it.
                            if (feature.IsDeleted)
                            {
                                doUpdate = true;
                            }
                            else
                            {
                                state.AddState(feature.UpdateState);
                            }
                        }
                    }
                }
                if (this.secondaryDatumFeatures != null)
                {
                    foreach (var feature in this.secondaryDatumFeatures)
                    {
                        if (feature != null)
                        {
                            if (feature.IsDeleted)
                            {
                                doUpdate = true;
                            }
                            else
                            {
                                state.AddState(feature.UpdateState);
                            }
                        }
                    }
                }
                if (this.tertiaryDatumFeatures != null)
                {
                    foreach (var feature in this.tertiaryDatumFeatures)
                    {
                        if (feature != null)
                        {
                            if (feature.IsDeleted)
                            {
                                doUpdate = true;
                            }
                            else
                            {
                                state.AddState(feature.UpdateState);
                            }
                        }
                    }
                }
                if (doUpdate)
                {
                    this.Update();
                }
            }
            finally
            {
                // Clearing the guard in finally keeps later calls working even if recording a
                // state throws.
                recordUpdateStateInProgress = false;
            }
        }

        /// <summary>
        /// Drops every cached value so the next property read recomputes from the definition and
        /// features. cachedLayer and the axis arrow handles are not reset here.
        /// </summary>
        public new void Update()
        {
            base.Update();
            this.primaryDatumFeatures = null;
            this.secondaryDatumFeatures = null;
            this.tertiaryDatumFeatures = null;
            this.position = null;
            this.dirX = null;
            this.dirY = null;
            this.dirZ = null;
            this.fullyContrainedTranslation = null;
            this.originX = null;
            this.originY = null;
            this.originZ = null;
            this.overConstrained = null;
            this.cachedName = null;
            this.datumReferenceFramePresentation = null;
            this.axisLength = null;
            this.swapX = null;
            this.swapZ = null;
            this.constrainedByPrimary = null;
            this.constrainedBySecondary = null;
            this.constrainedByTertiary = null;
            this.customizedConstrainedByPrimary = null;
            this.customizedConstrainedBySecondary = null;
            this.customizedConstrainedByTertiary = null;
            this.isCustomized = null;
        }

        /// <summary>
        /// Appends the three axis handles after the base children whenever the requested type can
        /// hold them. For example, GetChildren&lt;object&gt;() returns the base children followed
        /// by the X, Y and Z handles. A deleted frame is rejected first.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", this);
            List<TChild> result = new List<TChild>(base.GetChildren<TChild>());
            if (typeof(TChild).IsAssignableFrom(typeof(IDatumReferenceFrameAxisArrowHandle)))
            {
                // Handles are created once per axis and then reused, so repeated calls return the
                // same handle objects.
                if (axisXArrowHandle == null)
                {
                    axisXArrowHandle = new DatumReferenceFrameAxisArrowHandle(this, AxisId.X);
                }
                if (axisYArrowHandle == null)
                {
                    axisYArrowHandle = new DatumReferenceFrameAxisArrowHandle(this, AxisId.Y);
                }
                if (axisZArrowHandle == null)
                {
                    axisZArrowHandle = new DatumReferenceFrameAxisArrowHandle(this, AxisId.Z);
                }
                result.Add((TChild)axisXArrowHandle);
                result.Add((TChild)axisYArrowHandle);
                result.Add((TChild)axisZArrowHandle);
            }
            return result;
        }

        /// <summary>Create an occurrence of this evaluation and insert it into the DOM
        /// </summary>
        /// <param name="instance">A transforming instance in which the occurrence is to be inserted</param>
        /// <returns>The new occurrence</returns>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance; any other instance makes the cast throw
            // InvalidCastException.
            return new DatumReferenceFrameOcc((ITransformInstance)instance, this);
        }

        #endregion IDatumReferenceFrame members

        #region IHasName members

        /// <summary>
        /// Cached display name; null means "recompute". Both Update and the Name setter reset it.
        /// </summary>
        private string cachedName;
        public string Name
        {
            get
            {
                CheckUpdate();
                if (cachedName == null)
                {
                    string value;
                    // The default name is the datum system string built by GDTExtensions, or "?"
                    // when none can be built.
                    if (!GDTExtensions.TryGetDatumSystemString(this, out value))
                    {
                        value = "?";
                    }

                    // A linked caption name overrides the default unless it is the single-space
                    // placeholder. For example, with a system string S, caption "Main" yields
                    // "Main", while caption " " yields S.
                    if (CaptionHelper.TryGetName(this, out string currentName, out _))
                    {
                        if (value != currentName && currentName != " ")
                        {
                            value = currentName;
                        }
                    }

                    cachedName = value;
                }
                return cachedName;
            }
            set
            {
                // The caption is written only when none exists or its name differs, which avoids
                // needless caption changes for an unchanged value.
                if (!CaptionHelper.TryGetName(this, out string currentName, out _) || value != currentName)
                {
                    string name;
                    // Null, empty or whitespace-only values are stored as a single space, which
                    // the getter reads as "use the datum system string".
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        name = value;
                    }
                    else
                    {
                        name = " ";
                    }
                    CaptionHelper.SetNameInLinkedCaption(this, name, CaptionType.None);
                    // Clearing the cache makes the next read combine the new caption with the
                    // system string again.
                    cachedName = null;
                }
            }
        }

        #endregion

        #region IHasLayer Members

        public bool IsLayerReadOnly => false;

        private ILayer cachedLayer;
        public ILayer Layer
        {
            get
            {
                // Each read passes the last layer to LayerHelper, which returns the current one;
                // the result is cached for the next read.
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // Assigning the current layer is skipped only when the definition already has a
                // layer id. With an empty id, the layer is always assigned, even if it compares
                // equal.
                if (!Definition.LayerId.IsEmpty && Layer == value)
                {
                    return;
                }

                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        /// <summary>
        /// Layer locking, line style and line weight are fixed for frames; their setters ignore the
        /// value.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get => false;
            set { }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get => null;
            set { }
        }

        LineWeight IHasLayer.LineWeight
        {
            get => LineWeight.None;
            set { }
        }

        #endregion IHasLayer Members

        #region Visual Properties

        Color? IHasMasterColor.MasterOverrideColor { get => Definition.MasterOverrideColor; set => Definition.MasterOverrideColor = value; }

        public string FontName { get => Definition.FontName; set => Definition.FontName = value; }

        #endregion Visual Properties

        #region MakeDatumReferenceFramePresentation

        /// <summary>
        /// Write-once: the first non-null value is kept and later assignments are ignored.
        /// Assigning null while unset leaves it unset, so a later real value can still be
        /// installed.
        /// </summary>
        public static MakeDatumReferenceFramePresentation MakeDatumReferenceFramePresentation
        {
            get => makeDatumReferenceFramePresentationDelegate;
            set
            {
                if (makeDatumReferenceFramePresentationDelegate == null)
                {
                    makeDatumReferenceFramePresentationDelegate = value;
                }
            }
        }

        #endregion MakeDatumReferenceFramePresentation

        #region GetDefaultFontName

        /// <summary>
        /// Same write-once rule as MakeDatumReferenceFramePresentation: only the first non-null
        /// assignment takes effect.
        /// </summary>
        public static GetDefaultFontName GetDefaultFontName
        {
            get => getDefaultFontNameDelegate;
            set
            {
                if (getDefaultFontNameDelegate == null)
                {
                    getDefaultFontNameDelegate = value;
                }
            }
        }

        #endregion GetDefaultFontName

        #region Public Methods

        /// <summary>
        /// Resolves the definition's primary monikers in this evaluation's Context and keeps only
        /// the evaluations that are alive. The list is cached until Update. A deleted frame yields
        /// an empty list.
        /// </summary>
        public IEnumerable<IDatumFeature> Primary
        {
            get
            {
                CheckUpdate();
                if (primaryDatumFeatures == null)
                {
                    primaryDatumFeatures = new List<IDatumFeature>();
                    if (!IsDeleted)
                    {
                        foreach (var monikerEval in Definition.PrimaryDatumFeaturesMonikers)
                        {
                            var eval = monikerEval.Resolve(Context);
                            if (NominalHelper.IsAlive(eval))
                            {
                                primaryDatumFeatures.Add(eval);
                            }
                        }
                    }
                }
                // The cached list itself is returned, so each read between updates hands back the
                // same instance.
                return primaryDatumFeatures;
            }
        }

        public IEnumerable<IDatumFeature> Secondary
        {
            get
            {
                CheckUpdate();
                if (secondaryDatumFeatures == null)
                {
                    secondaryDatumFeatures = new List<IDatumFeature>();
                    if (!IsDeleted)
                    {
                        foreach (var monikerEval in Definition.SecondaryDatumFeaturesMonikers)
                        {
                            var eval = monikerEval.Resolve(Context);
                            if (NominalHelper.IsAlive(eval))
                            {
                                secondaryDatumFeatures.Add(eval);
                            }
                        }
                    }
                }
                return secondaryDatumFeatures;
            }
        }

        public IEnumerable<IDatumFeature> Tertiary
        {
            get
            {
                CheckUpdate();
                if (tertiaryDatumFeatures == null)
                {
                    tertiaryDatumFeatures = new List<IDatumFeature>();
                    if (!IsDeleted)
                    {
                        foreach (var monikerEval in Definition.TertiaryDatumFeaturesMonikers)
                        {
                            var eval = monikerEval.Resolve(Context);
                            if (NominalHelper.IsAlive(eval))
                            {
                                tertiaryDatumFeatures.Add(eval);
                            }
                        }
                    }
                }
                return tertiaryDatumFeatures;
            }
        }

        /// <summary>
        /// Computes all geometry in one pass on the first read. If no position can be derived,
        /// Point3D.UnDefined is returned. Nothing is cached in that case, so each later read
        /// recomputes.
        /// </summary>
        public Point3D Origin
        {
            get
            {
                CheckUpdate();

                if (position == null)
                {
                    GetPositionAndOrientation();
                    if (position == null)
                    {
                        return Point3D.UnDefined;
                    }
                }
                return position.Value;
            }
        }

        /// <summary>
        /// Like Origin, an axis that cannot be derived reads as Direction.Zero and is recomputed on
        /// each later read.
        /// </summary>
        public Direction DirX
        {
            get
            {
                CheckUpdate();
                if (dirX == null)
                {
                    GetPositionAndOrientation();
                    if (dirX == null)
                    {
                        return Direction.Zero;
                    }
                }
                return dirX.Value;
            }
        }

        public Direction DirY
        {
            get
            {
                CheckUpdate();
                if (dirY == null)
                {
                    GetPositionAndOrientation();
                    if (dirY == null)
                    {
                        return Direction.Zero;
                    }
                }
                return dirY.Value;
            }
        }

        public Direction DirZ
        {
            get
            {
                CheckUpdate();
                if (dirZ == null)
                {
                    GetPositionAndOrientation();
                    if (dirZ == null)
                    {
                        return Direction.Zero;
                    }
                }
                return dirZ.Value;
            }
        }

        public bool IsFullyConstrained
        {
            // True only when the origin is fully constrained and all three axes resolved to
            // non-zero directions.
            get => IsOriginFullyConstrained && !DirX.IsZero && !DirY.IsZero && !DirZ.IsZero;
        }

        public bool IsOriginFullyConstrained
        {
            get
            {
                CheckUpdate();
                // The computation always assigns fullyContrainedTranslation from the computed
                // info, so it is populated before .Value is read.
                if (fullyContrainedTranslation == null)
                {
                    GetPositionAndOrientation();
                }
                return fullyContrainedTranslation.Value;
            }
        }

        /// <summary>
        /// Unlike Origin, the per-coordinate values may be null; computation is triggered by a
        /// missing position, not by a missing coordinate.
        /// </summary>
        public double? X
        {
            get
            {
                CheckUpdate();
                if (position == null)
                {
                    GetPositionAndOrientation();
                }

                return originX;
            }
        }

        public double? Y
        {
            get
            {
                CheckUpdate();
                if (position == null)
                {
                    GetPositionAndOrientation();
                }

                return originY;
            }
        }

        public double? Z
        {
            get
            {
                CheckUpdate();
                if (position == null)
                {
                    GetPositionAndOrientation();
                }

                return originZ;
            }
        }

        public bool IsOverConstrained
        {
            get
            {
                CheckUpdate();
                // Reads as false when the computation leaves the flag unset; that fallback is not
                // cached, so later reads try again.
                if (overConstrained == null)
                {
                    GetPositionAndOrientation();
                    if (overConstrained == null)
                    {
                        return false;
                    }
                }
                return overConstrained.Value;
            }
        }

        public IDatumReferenceFramePresentation DatumReferenceFramePresentation
        {
            get
            {
                CheckUpdate();
                // Built only when a factory has been installed, and cached until Update. Without a
                // factory, the result is null.
                if (datumReferenceFramePresentation == null && MakeDatumReferenceFramePresentation != null)
                {
                    datumReferenceFramePresentation = MakeDatumReferenceFramePresentation(this);
                }
                return datumReferenceFramePresentation;
            }
        }

        public double AxisLength
        {
            get
            {
                CheckUpdate();
                // Copied from the definition once per cache lifetime. The setter writes only to
                // the definition, so the getter picks up the new value once Update has cleared
                // this cache.
                if (axisLength == null)
                {
                    axisLength = Definition.AxisLength;
                }
                return axisLength.Value;
            }
            set
            {
                Definition.AxisLength = value;
            }
        }

        public bool SwapX
        {
            get
            {
                CheckUpdate();
                // Takes the value that GetPositionAndOrientation reports, falling back to false.
                // The fallback is cached, unlike Origin's, until Update.
                if (swapX == null)
                {
                    GetPositionAndOrientation();
                    if (swapX == null)
                    {
                        swapX = false;
                    }
                }
                return swapX.Value;
            }
            set
            {
                // Stored on the definition; GetPositionAndOrientation passes Definition.SwapX into
                // its computation.
                Definition.SwapX = value;
            }
        }

        public bool SwapZ
        {
            get
            {
                CheckUpdate();
                if (swapZ == null)
                {
                    GetPositionAndOrientation();
                    if (swapZ == null)
                    {
                        swapZ = false;
                    }
                }
                return swapZ.Value;
            }
            set
            {
                // Stored on the definition; GetPositionAndOrientation passes Definition.SwapZ into
                // its computation.
                Definition.SwapZ = value;
            }
        }

        public bool TryGetReducedDRF(int repeatedDatumReferences, out IDatumReferenceFrame datumReferenceFrame)
        {
            // Delegates entirely to ReducedDatumReferenceFrame, passing this frame and the repeat
            // count unchanged.
            return ReducedDatumReferenceFrame.TryGetReducedDRF(this, repeatedDatumReferences, out datumReferenceFrame);
        }

        /// <summary>
        /// The degree of freedom is used as an array index through its integer value. By default
        /// the customized flags are returned; pass ignoreCustomization true to get the raw flags
        /// from the first computation pass.
        /// </summary>
        public bool IsConstrainedByPrimary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false)
        {
            CheckUpdate();
            if (constrainedByPrimary == null)
            {
                GetPositionAndOrientation();
            }

            // Customized and raw flags are filled by the same GetPositionAndOrientation call, so a
            // null raw array is enough to trigger it.
            if (!ignoreCustomization)
            {
                return customizedConstrainedByPrimary[(int)degreeOfFreedom];
            }
            return constrainedByPrimary[(int)degreeOfFreedom];
        }

        public bool IsConstrainedBySecondary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false)
        {
            CheckUpdate();
            if (constrainedBySecondary == null)
            {
                GetPositionAndOrientation();
            }

            if (!ignoreCustomization)
            {
                return customizedConstrainedBySecondary[(int)degreeOfFreedom];
            }

            return constrainedBySecondary[(int)degreeOfFreedom];
        }

        public bool IsConstrainedByTertiary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false)
        {
            CheckUpdate();
            if (constrainedByTertiary == null)
            {
                GetPositionAndOrientation();
            }

            if (!ignoreCustomization)
            {
                return customizedConstrainedByTertiary[(int)degreeOfFreedom];
            }
            return constrainedByTertiary[(int)degreeOfFreedom];
        }

        /// <summary>
        /// Passes the designation, including the default null, straight to the definition and
        /// returns its result. Cached flags here are unaffected until Update runs.
        /// </summary>
        public bool SetDesignatedDegreesOfFreedomConstrainedByPrimary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null)
        {
            return Definition.SetDesignatedDegreesOfFreedomConstrainedByPrimary(designatedDegreesOfFreedom);
        }

        public bool SetDesignatedDegreesOfFreedomConstrainedBySecondary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null)
        {
            return Definition.SetDesignatedDegreesOfFreedomConstrainedBySecondary(designatedDegreesOfFreedom);
        }

        public bool SetDesignatedDegreesOfFreedomConstrainedByTertiary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null)
        {
            return Definition.SetDesignatedDegreesOfFreedomConstrainedByTertiary(designatedDegreesOfFreedom);
        }

        public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedByPrimary
        {
            get {
                // Lazily re-enumerates the definition on each enumeration, so callers always see
                // the definition's current designations.
                foreach (var dof in Definition.DesignatedDegreesOfFreedomConstrainedByPrimary)
                {
                    yield return dof;
                }
            }
        }

        public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedBySecondary
        {
            get
            {
                foreach (var dof in Definition.DesignatedDegreesOfFreedomConstrainedBySecondary)
                {
                    yield return dof;
                }
            }
        }

        public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedByTertiary
        {
            get
            {
                foreach (var dof in Definition.DesignatedDegreesOfFreedomConstrainedByTertiary)
                {
                    yield return dof;
                }
            }
        }

        /// <summary>
        /// These orientation and "only plane, line or point" flags are pass-throughs to the
        /// definition. IsCustomized reads all of them.
        /// </summary>
        public bool PrimaryForOrientationConstraintOnly
        {
            get => Definition.PrimaryForOrientationConstraintOnly;

            set => Definition.PrimaryForOrientationConstraintOnly = value;
        }

        public bool SecondaryForOrientationConstraintOnly
        {
            get => Definition.SecondaryForOrientationConstraintOnly;

            set => Definition.SecondaryForOrientationConstraintOnly = value;
        }

        public bool TertiaryForOrientationConstraintOnly {
            get => Definition.TertiaryForOrientationConstraintOnly;

            set => Definition.TertiaryForOrientationConstraintOnly = value;
        }

        public bool OnlyPlaneIsNeededFromPrimary
        {
            get => Definition.OnlyPlaneIsNeededFromPrimary;

            set => Definition.OnlyPlaneIsNeededFromPrimary = value;
        }

        public bool OnlyPlaneIsNeededFromSecondary
        {
            get => Definition.OnlyPlaneIsNeededFromSecondary;

            set => Definition.OnlyPlaneIsNeededFromSecondary = value;
        }

        public bool OnlyPlaneIsNeededFromTertiary
        {
            get => Definition.OnlyPlaneIsNeededFromTertiary;

            set => Definition.OnlyPlaneIsNeededFromTertiary = value;
        }

        public bool OnlyStraightLineIsNeededFromPrimary
        {
            get => Definition.OnlyStraightLineIsNeededFromPrimary;

            set => Definition.OnlyStraightLineIsNeededFromPrimary = value;
        }

        public bool OnlyStraightLineIsNeededFromSecondary
        {
            get => Definition.OnlyStraightLineIsNeededFromSecondary;

            set => Definition.OnlyStraightLineIsNeededFromSecondary = value;
        }

        public bool OnlyStraightLineIsNeededFromTertiary
        {
            get => Definition.OnlyStraightLineIsNeededFromTertiary;

            set => Definition.OnlyStraightLineIsNeededFromTertiary = value;
        }

        public bool OnlyPointIsNeededFromPrimary
        {
            get => Definition.OnlyPointIsNeededFromPrimary;

            set => Definition.OnlyPointIsNeededFromPrimary = value;
        }

        public bool OnlyPointIsNeededFromSecondary
        {
            get => Definition.OnlyPointIsNeededFromSecondary;

            set => Definition.OnlyPointIsNeededFromSecondary = value;
        }

        public bool OnlyPointIsNeededFromTertiary
        {
            get => Definition.OnlyPointIsNeededFromTertiary;

            set => Definition.OnlyPointIsNeededFromTertiary = value;
        }

        /// <summary>
        /// Customized means at least one group is limited to orientation, at least one "only plane,
        /// straight line or point" flag is set, or any group has designated degrees of freedom.
        /// </summary>
        public bool IsCustomized
        {
            get
            {
                // Cached until Update. Unlike the other getters, this one does not call
                // CheckUpdate, and it is also read from inside GetPositionAndOrientation.
                if (isCustomized == null)
                {
                    // Count() fully enumerates each designated sequence from the definition; any
                    // count above zero marks the frame as customized.
                    isCustomized = PrimaryForOrientationConstraintOnly ||
                        SecondaryForOrientationConstraintOnly ||
                        TertiaryForOrientationConstraintOnly ||
                        OnlyPlaneIsNeededFromPrimary ||
                        OnlyStraightLineIsNeededFromPrimary ||
                        OnlyPointIsNeededFromPrimary ||
                        OnlyPlaneIsNeededFromSecondary ||
                        OnlyStraightLineIsNeededFromSecondary ||
                        OnlyPointIsNeededFromSecondary ||
                        OnlyPlaneIsNeededFromTertiary ||
                        OnlyStraightLineIsNeededFromTertiary ||
                        OnlyPointIsNeededFromTertiary ||
                        DesignatedDegreesOfFreedomConstrainedByPrimary.Count() > 0 ||
                        DesignatedDegreesOfFreedomConstrainedBySecondary.Count() > 0 ||
                        DesignatedDegreesOfFreedomConstrainedByTertiary.Count() > 0;
                }
                return isCustomized.Value;
            }
        }

        #endregion Public Methods

        #region Cached data

        /// <summary>
        /// Fills every geometry and flag cache in one go. The first pass, with the last argument
        /// true, always supplies the raw constraint flags. A non-customized frame copies those
        /// flags as its customized flags. A customized frame runs a second pass with false, whose
        /// geometry and flags replace the first pass's values.
        /// </summary>
        private void GetPositionAndOrientation()
        {
            // The swap settings come straight from the definition, not from the cached swapX and
            // swapZ fields, so a new setter value is used whenever this runs.
            var info = new PositionAndOrientationInfo(this, Definition.SwapX, Definition.SwapZ, true);

            position = info.position;
            dirX = info.dirX;
            dirY = info.dirY;
            dirZ = info.dirZ;
            fullyContrainedTranslation = info.IsOriginFullyConstrained;
            originX = info.originX;
            originY = info.originY;
            originZ = info.originZ;
            overConstrained = info.overConstrained;
            swapX = info.swapX;
            swapZ = info.swapZ;
            // The arrays are cloned so that the cached flags do not share storage with the info
            // object's arrays.
            constrainedByPrimary = (bool[])info.constrainedByPrimary.Clone();
            constrainedBySecondary = (bool[])info.constrainedBySecondary.Clone();
            constrainedByTertiary = (bool[])info.constrainedByTertiary.Clone();

            // IsCustomized is evaluated here, so the first geometry read also fills its cache.
            if (!IsCustomized)
            {
                customizedConstrainedByPrimary = (bool[])constrainedByPrimary.Clone();
                customizedConstrainedBySecondary = (bool[])constrainedBySecondary.Clone();
                customizedConstrainedByTertiary = (bool[])constrainedByTertiary.Clone();
            }
            else
            {
                // Only customized frames reach this second pass. Its position, directions, origin
                // values, over-constraint and swap results overwrite those from the first pass,
                // while the raw constrainedBy arrays keep the first pass's values.
                info = new PositionAndOrientationInfo(this, Definition.SwapX, Definition.SwapZ, false);

                position = info.position;
                dirX = info.dirX;
                dirY = info.dirY;
                dirZ = info.dirZ;
                fullyContrainedTranslation = info.IsOriginFullyConstrained;
                originX = info.originX;
                originY = info.originY;
                originZ = info.originZ;
                overConstrained = info.overConstrained;
                swapX = info.swapX;
                swapZ = info.swapZ;
                // The second pass supplies only the customized flags; IsConstrainedBy methods
                // return these unless ignoreCustomization is true.
                customizedConstrainedByPrimary = (bool[])info.constrainedByPrimary.Clone();
                customizedConstrainedBySecondary = (bool[])info.constrainedBySecondary.Clone();
                customizedConstrainedByTertiary = (bool[])info.constrainedByTertiary.Clone();
            }
        }

        #endregion Cached data
    }
}
