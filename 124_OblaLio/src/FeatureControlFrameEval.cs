/*
 * Builds, copies, validates and serves GD&T feature control frames attached to nominal faces or to
 * a pattern. The static TryCreate overloads map references to their masters, find or create the
 * controlled feature and reject datums built on the controlled faces. They then create a
 * FeatureControlFrameDef and return its evaluation, or the matching occurrence.
 * CopyNominalBodyFeatureControlFrames replays those overloads for a copied body using maps of
 * copied features, datum features and reference frames. Instance members read through to the
 * definition and cache derived values that Update clears. The face-walking helpers build
 * all-around and from/to face groups for VisualResponse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public class FeatureControlFrameEval : Evaluation, IFeatureControlFrame
    {
        #region Static Creation Methods

        /// <summary>
        /// Creates a frame on nominal faces without zone options: not all around, not all over, no from/to extremities.
        /// </summary>
        public static bool TryCreate(ICollection<INominalFace> nominalFacesReferenceIn, GeometricCharacteristicSymbol geometricCharacteristicSymbol, IToleranceValue toleranceValue, IDatumSystem datumSystem, out IFeatureControlFrame featureControlFrame)
        {
            return TryCreate(nominalFacesReferenceIn, geometricCharacteristicSymbol, toleranceValue, datumSystem, false, false, null, null, out featureControlFrame);
        }

        /// <summary>
        /// Creates a frame on a pattern without zone options: not all around, not all over, no from/to extremities.
        /// </summary>
        public static bool TryCreate(IPattern patternReference, GeometricCharacteristicSymbol geometricCharacteristicSymbol, IToleranceValue toleranceValue, IDatumSystem datumSystem, out IFeatureControlFrame featureControlFrame)
        {
            return TryCreate(patternReference, geometricCharacteristicSymbol, toleranceValue, datumSystem, false, false, null, null, out featureControlFrame);
        }

        /// <summary>
        /// Main creation path. Each reference face is mapped to its master, and the root part and
        /// any occurrence are taken from the first face alone. A feature over exactly these master
        /// faces is reused or created, and for non-runout symbols every datum is checked. On
        /// success the definition is created under the part definition and its evaluation fetched
        /// in the part context. When the first reference was an occurrence, that evaluation is
        /// swapped for the occurrence's equivalent. On every false return the out value is null.
        /// </summary>
        public static bool TryCreate(ICollection<INominalFace> nominalFacesReferenceIn, GeometricCharacteristicSymbol geometricCharacteristicSymbol, IToleranceValue toleranceValue, IDatumSystem datumSystem, bool allAround, bool allOver, IDesignatedExtremity from, IDesignatedExtremity to, out IFeatureControlFrame featureControlFrame)
        {
            Argument.IsNotNull("nominalFacesReference", nominalFacesReferenceIn);
            // One or two faces pass for any symbol. More than two pass only for profile symbols,
            // POSITION, FLATNESS or runout symbols, and an empty collection never passes. For
            // example, three faces with PARALLELISM fail while three faces with FLATNESS pass.
            Argument.IsTrue("nominalFacesReferenceIn.Count == 1 || nominalFacesReferenceIn.Count == 2 || (nominalFacesReferenceIn.Count > 0 && (geometricCharacteristicSymbol.IsProfile() || geometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION || geometricCharacteristicSymbol == GeometricCharacteristicSymbol.FLATNESS))", (nominalFacesReferenceIn.Count == 1 || nominalFacesReferenceIn.Count == 2) ||
                (nominalFacesReferenceIn.Count > 0 && (geometricCharacteristicSymbol.IsProfile() ||
                geometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION ||
                geometricCharacteristicSymbol == GeometricCharacteristicSymbol.FLATNESS || geometricCharacteristicSymbol.IsRunout())));

            Argument.IsNotNull("toleranceValue", toleranceValue);
            Argument.IsNotNull("datumSystem", datumSystem);

            // Filled from the first face only; later faces are not compared with this part or
            // occurrence.
            IPart part = null;
            IOccurrence occ = null;
            List<INominalFace> nominalFaces = new List<INominalFace>();
            foreach (INominalFace nominalFaceReference in nominalFacesReferenceIn)
            {
                // Feature lookup and the new definition work on master faces, so occurrence
                // references are converted here. The occurrence itself is kept separately so the
                // result can be converted back at the end.
                INominalFace nominalFace = nominalFaceReference.GetMaster<INominalFace>();
                if (part == null)
                {
                    part = Part.GetRootPartMaster(nominalFace);
                    occ = nominalFaceReference as IOccurrence;
                }

                nominalFaces.Add(nominalFace);
            }

            featureControlFrame = null;

            // Returns false for an empty list, so the feature lookup and the nominalFaces[0] read
            // in the datum loop below always have a face.
            if (nominalFaces.Count == 0)
            {
                return false;
            }

            IFeature feature;
            // Creation is tried only when no existing feature covers these faces, so a second
            // frame on the same faces reuses the feature found by TryGetFeature.
            if (!OblaLio.Feature.TryGetFeature(nominalFaces, out feature) && !OblaLio.Feature.TryCreate(nominalFaces, out feature))
            {
                return false;
            }

            // Runout frames skip this check. For other symbols, each datum feature of every
            // reference is resolved in the context of the first face. Creation fails if that datum
            // is not alive, or if its master is the datum feature defined on the controlled faces
            // themselves. With an empty datum system nothing is checked.
            if (!geometricCharacteristicSymbol.IsRunout())
            {
                foreach (IDatumReference datumReference in datumSystem.DatumReferences)
                {
                    foreach (IDatumFeatureWithModifier datumFeature in datumReference)
                    {
                        IDatumFeature datum = ((DatumFeatureWithModifier)datumFeature).DatumFeatureMoniker.Resolve(nominalFaces[0].Context);
                        if (!datum.IsAlive())
                        {
                            return false;
                        }
                        IDatumFeature datumFeatureFromDatumReference;
                        // The datum feature on the controlled faces does not change inside these
                        // loops; it is looked up again for each datum feature compared.
                        if (DatumFeature.TryGetDatumFeature(nominalFaces, out datumFeatureFromDatumReference))
                        {
                            if (datum.GetMaster<IDatumFeature>() == datumFeatureFromDatumReference)
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            feature.Update();
            // The zone options are stored as given; allAround, allOver, from and to are not
            // checked against the feature here.
            FeatureControlFrameDef featureControlFrameDef = new FeatureControlFrameDef(part.Definition, feature, geometricCharacteristicSymbol, toleranceValue, datumSystem, allAround, allOver, from, to);
            featureControlFrame = featureControlFrameDef.GetEvaluation(part.Context);

            // Results are returned in the caller's space: a frame created from occurrence
            // references is reported as the occurrence equivalent of the new master frame.
            if (occ != null)
            {
                featureControlFrame = occ.GetEquivalentOccurrence<IFeatureControlFrame>(featureControlFrame) as IFeatureControlFrameOcc;
            }
            (featureControlFrame.DatumSystem as DatumSystem).SetDatumReferenceFrameMoniker(featureControlFrameDef.GetParent<IPartDef>());
            return true;
        }

        /// <summary>
        /// Pattern variant of the creation path. There is no face-count check and no runout
        /// exemption, so the datum check is applied for every symbol. The master pattern's existing
        /// feature is reused, or a PatternFeature is created for it. The remaining steps mirror the
        /// face overload, including the occurrence swap at the end.
        /// </summary>
        public static bool TryCreate(IPattern patternReference, GeometricCharacteristicSymbol geometricCharacteristicSymbol, IToleranceValue toleranceValue, IDatumSystem datumSystem, bool allAround, bool allOver, IDesignatedExtremity from, IDesignatedExtremity to, out IFeatureControlFrame featureControlFrame)
        {
            Argument.IsNotNull("patternReference", patternReference);
            Argument.IsNotNull("toleranceValue", toleranceValue);
            Argument.IsNotNull("datumSystem", datumSystem);

            featureControlFrame = null;

            IPattern pattern = patternReference.GetMaster<IPattern>();
            IOccurrence occ = patternReference as IOccurrence;
            IPart part = Part.GetRootPartMaster(pattern);

            featureControlFrame = null;
            IFeature feature;
            IPatternFeature patternFeature = null;
            // patternFeature stays null when an existing feature is found, so the assignment below
            // only replaces feature with a newly created pattern feature.
            if (!OblaLio.Feature.TryGetFeature(pattern, out feature))
            {
                if (!PatternFeature.TryCreate(pattern, out patternFeature))
                {
                    return false;
                }
            }

            if (patternFeature != null)
            {
                feature = patternFeature;
            }
            foreach (IDatumReference datumReference in datumSystem.DatumReferences)
            {
                foreach (IDatumFeatureWithModifier datumFeature in datumReference)
                {
                    IDatumFeature datum = ((DatumFeatureWithModifier)datumFeature).DatumFeatureMoniker.Resolve(pattern.Context);
                    if (!datum.IsAlive())
                    {
                        return false;
                    }
                    // Finds the first alive face across the pattern members, in member order; this
                    // is the face used for the self-datum test. If no member face is alive,
                    // creation fails. That happens only when the datum system holds at least one
                    // datum feature, since the search runs inside that loop.
                    INominalFace nominalFace = null;
                    foreach (IPatternMember pm in pattern.Members)
                    {
                        if (nominalFace != null)
                        {
                            break;
                        }
                        foreach (INominalFace member in pm.Faces)
                        {
                            if (member.IsAlive())
                            {
                                nominalFace = member;
                                break;
                            }
                        }
                    }
                    if (nominalFace == null)
                    {
                        return false;
                    }
                    IDatumFeature datumFeatureFromDatumReference;
                    if (DatumFeature.TryGetDatumFeature(new INominalFace[] { nominalFace }, out datumFeatureFromDatumReference))
                    {
                        if (datum.GetMaster<IDatumFeature>() == datumFeatureFromDatumReference)
                        {
                            return false;
                        }
                    }
                }
            }

            feature.Update();
            FeatureControlFrameDef featureControlFrameDef = new FeatureControlFrameDef(part.Definition, feature, geometricCharacteristicSymbol, toleranceValue, datumSystem, allAround, allOver, from, to);
            featureControlFrame = featureControlFrameDef.GetEvaluation(part.Context);

            if (occ != null)
            {
                featureControlFrame = occ.GetEquivalentOccurrence<IFeatureControlFrame>(featureControlFrame) as IFeatureControlFrameOcc;
            }
            (featureControlFrame.DatumSystem as DatumSystem).SetDatumReferenceFrameMoniker(featureControlFrameDef.GetParent<IPartDef>());
            return true;
        }

        /// <summary>
        /// Rebuilds, for copyBody, each frame owned by nomBody's parent whose controlled faces can
        /// be mapped into the copy. For each frame it maps faces or a pattern and rebuilds the
        /// datum system from datumFeaturesMap and datumReferenceFramesMap. It also remaps
        /// designated extremities, creates the new frame through TryCreate, and copies alternate
        /// features and zone frameworks. Frames that cannot be mapped or created are skipped
        /// without error, and featureControlFramesMap records each copied source frame against its
        /// copy.
        /// </summary>
        public static void CopyNominalBodyFeatureControlFrames(INominalBody nomBody, INominalBody copyBody, CopyTracker copyTracker, Dictionary<IFeature, IFeature> featuresMap, Dictionary<IDatumFeature, IDatumFeature> datumFeaturesMap, Dictionary<IDatumReferenceFrameEval, IDatumReferenceFrameEval> datumReferenceFramesMap, out Dictionary<IFeatureControlFrame, IFeatureControlFrame> featureControlFramesMap)
        {
            featureControlFramesMap = new Dictionary<IFeatureControlFrame, IFeatureControlFrame>();

            foreach (IFeatureControlFrame fcf in nomBody.Parent.GetChildren<IFeatureControlFrame>())
            {
                ICollection<INominalFace> newNominalFaces = null;
                IPattern srcPattern = null;
                IPattern newPattern;
                // Pattern frames: members are tried in order until one member's faces map into the
                // copy. The copied pattern is then the one containing the first mapped face. If no
                // member maps, or no pattern contains that face, the frame is skipped. newPattern
                // holds the source frame's pattern here.
                if (fcf.TryGetPattern(out newPattern))
                {
                    bool foundNewNoms = false;
                    foreach (IPatternMember pm in newPattern.Members)
                    {
                        if (foundNewNoms = NominalBody.TryGetNewFaces(nomBody, copyBody, copyTracker, pm.Faces, out newNominalFaces))
                        {
                            break;
                        }
                    }
                    if (!foundNewNoms)
                    {
                        continue;
                    }
                    if (!Pattern.TryGetPattern(newNominalFaces.First(), out srcPattern))
                    {
                        continue;
                    }
                }
                else
                {
                    // Face frames with no controlled faces are skipped before any mapping is
                    // attempted.
                    ICollection<INominalFace> nominalFaces = fcf.NominalFaces;
                    if (nominalFaces.Count == 0 || !NominalBody.TryGetNewFaces(nomBody, copyBody, copyTracker, nominalFaces, out newNominalFaces))
                    {
                        continue;
                    }
                }

                bool foundFeature = true;
                IDatumSystem newDatumSystem = fcf.DatumSystem;
                IDatumReferenceFrameEval newDatumReferenceFrame = newDatumSystem.DatumReferenceFrame as IDatumReferenceFrameEval;
                IDatumReferenceFrameEval referenceFrameEval = null;

                // The rebuild runs only in two cases: the frame has no evaluated reference frame,
                // leaving referenceFrameEval null, or the master of its reference frame has a copy
                // in datumReferenceFramesMap. Otherwise the frame is not copied.
                if (newDatumReferenceFrame == null || datumReferenceFramesMap.TryGetValue(newDatumReferenceFrame.GetMaster<IDatumReferenceFrameEval>(), out referenceFrameEval))
                {
                    List<IDatumReference> datumReferences = new List<IDatumReference>();

                    foreach (IDatumReference datumReference in newDatumSystem.DatumReferences)
                    {
                        List<IDatumFeatureWithModifier> dfwmList = new List<IDatumFeatureWithModifier>();

                        for (int i = 0; i < datumReference.Count; i++)
                        {
                            IDatumFeatureWithModifier df = datumReference[i];

                            IDatumFeature newDatumFeature = null;
                            // Datum features are looked up by master. One unmapped datum feature
                            // sets foundFeature to false, which breaks both loops and skips the
                            // frame, so a copy never carries a partial datum system.
                            if (!datumFeaturesMap.TryGetValue(df.DatumFeature.GetMaster<IDatumFeature>(), out newDatumFeature))
                            {
                                foundFeature = false;
                                break;
                            }

                            dfwmList.Add(new DatumFeatureWithModifier(newDatumFeature, df.Modifier, null, null));
                        }

                        if (!foundFeature)
                        {
                            break;
                        }

                        datumReferences.Add(new DatumFeatureReference(dfwmList));
                    }
                    if (!foundFeature)
                    {
                        continue;
                    }
                    // DatumSystem takes exactly three references, so missing ones are padded with
                    // null; a frame with a single reference A yields [A, null, null].
                    while (datumReferences.Count < 3)
                    {
                        datumReferences.Add(null);
                    }
                    DatumSystem ds = new DatumSystem(datumReferences[0], datumReferences[1], datumReferences[2], referenceFrameEval);

                    IDesignatedExtremity from, to;
                    // Extremities are copied only when both faces and both direction edges map.
                    // Index 0 of each mapped collection is used for from and index 1 for to, the
                    // order they were passed in. Two fresh labels come from the root part of the
                    // mapped from face. If mapping fails, the copy is still created, just without
                    // extremities.
                    if (fcf.TryGetDesignatedExtremities(out from, out to))
                    {
                        ICollection<INominalFace> fromNominalFaceReferenceFaces = null;
                        ICollection<INominalEdge> directionEdgeReferenceEdges = null;
                        if (!NominalBody.TryGetNewFaces(nomBody, copyBody, copyTracker, new INominalFace[] { from.NominalFace, to.NominalFace }, out fromNominalFaceReferenceFaces) || !NominalBody.TryGetNewEdges(nomBody, copyBody, copyTracker, new INominalEdge[] { from.DirectionEdge, to.DirectionEdge }, out directionEdgeReferenceEdges))
                        {
                            from = to = null;
                        }
                        else
                        {
                            List<INominalFace> nominalFaceReferenceList = new List<INominalFace>(fromNominalFaceReferenceFaces);
                            List<INominalEdge> directionEdgeReferenceList = new List<INominalEdge>(directionEdgeReferenceEdges);
                            INominalFace nominalFaceReference = nominalFaceReferenceList[0].GetMaster<INominalFace>();
                            INominalEdge directionEdgeReference = directionEdgeReferenceList[0].GetMaster<INominalEdge>();
                            string[] labels = LabelGenerator.GetNextLabels(Part.GetRootPartMaster(nominalFaceReference), 2);
                            from = new DesignatedExtremity(nominalFaceReference, directionEdgeReference, labels[0]);
                            nominalFaceReference = nominalFaceReferenceList[1].GetMaster<INominalFace>();
                            directionEdgeReference = directionEdgeReferenceList[1].GetMaster<INominalEdge>();
                            to = new DesignatedExtremity(nominalFaceReference, directionEdgeReference, labels[1]);
                        }
                    }

                    IFeatureControlFrame newIFcf;
                    if (srcPattern != null)
                    {
                        if (!TryCreate(srcPattern, fcf.GeometricCharacteristicSymbol, fcf.ToleranceValue, ds, fcf.AllAround, fcf.AllOver, from, to, out newIFcf))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // Alternate features: each alive one with a copy in featuresMap is
                        // collected. If any were found, the new frame is created on the faces of
                        // the first copied alternate feature rather than the mapped faces.
                        // Afterwards the copy of the source frame's current Feature is pushed onto
                        // it through PushFeature.
                        List<IFeature> altFeatures = new List<IFeature>();
                        if (fcf.AltFeatures.Count > 0)
                        {
                            foreach (IFeature f in fcf.AltFeatures)
                            {
                                if (f.IsAlive())
                                {
                                    IFeature altFeature;
                                    if (featuresMap.TryGetValue(f, out altFeature))
                                    {
                                        altFeatures.Add(altFeature);
                                    }
                                }
                            }
                            if(altFeatures.Count > 0)
                            {
                                newNominalFaces = new List<INominalFace>(altFeatures[0].NominalFaces);
                            }
                        }

                        if (!TryCreate(newNominalFaces, fcf.GeometricCharacteristicSymbol, fcf.ToleranceValue, ds, fcf.AllAround, fcf.AllOver, from, to, out newIFcf))
                        {
                            continue;
                        }

                        if(altFeatures.Count > 0)
                        {
                            IFeature feature = fcf.Feature;
                            IFeature newFeature;
                            if (featuresMap.TryGetValue(feature, out newFeature))
                            {
                                newIFcf.PushFeature(newFeature);
                            }
                        }
                    }

                    // The same framework instances are added to the copy; they are not remapped
                    // through the feature maps.
                    foreach(IFeatureRelatingToleranceZoneFramework frtzf in fcf.FeatureRelatingToleranceZoneFrameworks)
                    {
                        newIFcf.AddFeatureRelatingToleranceZoneFramework(frtzf);
                    }

                    featureControlFramesMap[fcf] = newIFcf;

                    // Captions are attached to the master frame: an occurrence result is replaced
                    // by its Master before Caption.Demand, which also uses the master's parent
                    // presentation.
                    IFeatureControlFrame fcfOcc = newIFcf;
                    IFeatureControlFrameOcc iFcfOcc = newIFcf as IFeatureControlFrameOcc;
                    if(iFcfOcc != null)
                    {
                        fcfOcc = iFcfOcc.Master;
                    }

                    Caption.Demand(Presentation.GetPresentation(fcfOcc.Parent), fcfOcc, fcfOcc.Name);
                }
            }

            // After all frames are processed, every key of featuresMap that is an all-over feature
            // is deleted. The keys are the source-side features, so this happens whether or not
            // their frames were copied.
            foreach (KeyValuePair<IFeature, IFeature> featurePair in featuresMap)
            {
                if (featurePair.Key is IAllOverFeature)
                {
                    featurePair.Key.Delete();
                }
            }
        }

        #endregion

        #region IEvaluation

        private CachedDataStateInDefAndEvalAndDocManager cachedDataState;

        protected internal FeatureControlFrameEval(IEvalContext context, IFeatureControlFrameDef def)
            : base(context, def)
        {
        }

        public IMoniker<IFeatureControlFrame> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFeatureControlFrame>(sourceContext);
        }

        public IMoniker<IFeatureControlFrame> Moniker
        {
            get
            {
                return GetMoniker<IFeatureControlFrame>(Context);
            }
        }

        public new IFeatureControlFrameDef Definition
        {
            get
            {
                return (IFeatureControlFrameDef)base.Definition;
            }
        }

        /// <summary>
        /// Hides the base Parent with an IPart-typed view; the getter casts, so a parent of another
        /// type throws InvalidCastException.
        /// </summary>
        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>
        /// Called at the start of the caching getters before they use a cached field; a deleted
        /// frame skips the call.
        /// </summary>
        protected void CheckUpdate()
        {
            if (!IsDeleted)
            {
                cachedDataState.CheckUpdate(this);
            }
        }

        /// <summary>
        /// Re-entrancy guard for RecordUpdateState: a nested call made while one is running returns
        /// at once.
        /// </summary>
        private bool recordUpdateStateInProgress = false;

        /// <summary>
        /// Collects the update states this frame depends on: its own, the feature's, the evaluated
        /// reference frame's and each datum feature's. It also adds each visual-response face that
        /// is not already a determinant. A dead feature, datum feature or such face ends collection
        /// early, and the finally block then calls Update so cached values are rebuilt on the next
        /// read.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            if (recordUpdateStateInProgress == true)
            {
                return;
            }

            bool problem = false;

            try
            {
                recordUpdateStateInProgress = true;

                base.RecordUpdateState(state);

                if (Feature.IsAlive())
                {
                    state.AddState(Feature.UpdateState);
                }
                else
                {
                    problem = true;
                    return;
                }

                // Only an evaluated, undeleted reference frame contributes; a missing one is not
                // treated as a problem.
                IDatumReferenceFrameEval datumReferenceFrame = DatumSystem.DatumReferenceFrame as IDatumReferenceFrameEval;

                if (datumReferenceFrame != null && !datumReferenceFrame.IsDeleted)
                {
                    state.AddState(datumReferenceFrame.UpdateState);
                }
                foreach (IDatumReference dr in DatumSystem.DatumReferences)
                {
                    foreach (IDatumFeatureWithModifier df in dr)
                    {
                        if (df.DatumFeature.IsAlive())
                        {
                            state.AddState(df.DatumFeature.UpdateState);
                        }
                        else
                        {
                            problem = true;
                            return;
                        }
                    }
                }
                // Reads the raw caches rather than VisualResponse and Determinants, so only faces
                // already computed are tracked. When determinants has not been computed yet, every
                // cached visual face is added, controlled faces included.
                if (cachedVisualResponseNominalFaces != null)
                {
                    foreach (INominalFace face in cachedVisualResponseNominalFaces)
                    {
                        if (determinants == null || !determinants.Contains(face))
                        {
                            if (face.IsAlive())
                            {
                                state.AddState(face.UpdateState);
                            }
                            else
                            {
                                problem = true;
                                return;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit, including the early returns above; Update is called before
                // the guard is cleared.
                if (problem)
                {
                    Update();
                }

                recordUpdateStateInProgress = false;
            }
        }

        /// <summary>
        /// Drops the lazily built values so the next reads rebuild them from the definition and
        /// feature. The symbol and layer caches are not cleared here; the symbol cache is cleared
        /// only by its setter.
        /// </summary>
        public new void Update()
        {
            base.Update();
            feature = null;
            determinants = null;
            nominalFaces = null;
            cachedPattern = null;
            cachedName = null;
            cachedVisualResponseNominalFaces = null;
            cachedToleranceValue = null;
            cachedDatumSystem = null;
        }

        /// <summary>
        /// The instance must be an ITransformInstance; any other instance type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new FeatureControlFrameOcc((ITransformInstance)instance, this);
        }

        #endregion

        #region IHasLayer

        private ILayer cachedLayer;

        public bool IsLayerReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// The getter refreshes cachedLayer through LayerHelper on every read. The setter returns
        /// early only when the definition already has a layer id and the refreshed current layer
        /// equals value. Otherwise LayerHelper assigns the layer and its result is cached.
        /// </summary>
        public ILayer Layer
        {
            get
            {
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                if (!Definition.LayerId.IsEmpty && Layer == value)
                {
                    return;
                }
                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        /// <summary>
        /// Frames expose fixed styling: never locked, no line style and LineWeight.None. The
        /// setters of these three members discard the value.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get { return false; }
            set { }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get { return null; }
            set { }
        }

        LineWeight IHasLayer.LineWeight
        {
            get { return LineWeight.None; }
            set { }
        }

        #endregion

        #region IFeatureControlFrame

        private IFeature feature;

        /// <summary>
        /// Resolved lazily from the definition's feature moniker in this frame's context and cached
        /// until Update; null when the definition has no moniker.
        /// </summary>
        public IFeature Feature
        {
            get
            {
                CheckUpdate();
                if (feature == null && Definition.FeatureMoniker != null)
                {
                    feature = Definition.FeatureMoniker.Resolve(Context);
                }

                return feature;
            }
        }

        /// <summary>
        /// Dead features are ignored. Otherwise the moniker is pushed onto the definition, then
        /// both the feature the frame currently reports and the pushed feature are updated.
        /// </summary>
        public void PushFeature(IFeature feature)
        {
            if (!feature.IsAlive())
            {
                return;
            }

            Definition.PushFeatureMoniker(feature.Moniker);
            this.Feature.Update();
            feature.Update();
        }

        /// <summary>
        /// Returns false with a null feature when the definition has nothing to pop. Otherwise it
        /// returns true even if the popped moniker resolves to null. Before returning, it updates
        /// the frame's reported feature and, when resolved, the popped one.
        /// </summary>
        public bool TryPopFeature(out IFeature feature)
        {
            feature = null;

            IMoniker<IFeature> popped;
            if (!Definition.TryPopFeatureMoniker(out popped))
            {
                return false;
            }
            feature = popped.Resolve(Context);
            this.Feature.Update();
            if (feature != null)
            {
                feature.Update();
            }
            return true;
        }

        /// <summary>
        /// A new list is built on every read, one entry per alternate moniker in definition order.
        /// Entries are whatever Resolve returns, so callers check IsAlive, as the copy routine
        /// does.
        /// </summary>
        public IList<IFeature> AltFeatures
        {
            get
            {
                List<IFeature> featuresList = new List<IFeature>();
                foreach (IMoniker<IFeature> featureMoniker in Definition.AltFeatureMonikers)
                {
                    featuresList.Add(featureMoniker.Resolve(Context));
                }
                return featuresList;
            }
        }

        private List<IEvaluation> determinants;

        /// <summary>
        /// The controlled faces followed by the pattern, when the feature has one; cached until
        /// Update. IsValid compares its count with the feature definition's moniker count.
        /// </summary>
        public ICollection<IEvaluation> Determinants
        {
            get
            {
                CheckUpdate();
                if (determinants == null)
                {
                    determinants = new List<IEvaluation>(NominalFaces);
                    IPattern pattern;
                    if (TryGetPattern(out pattern))
                    {
                        determinants.Add(pattern);
                    }
                }

                return determinants;
            }
        }

        private List<INominalFace> nominalFaces;

        /// <summary>
        /// Rebuilt when not cached or when any cached face has died, so a deleted face does not
        /// stay listed. The faces come from Feature, and the list is empty when Feature is not
        /// alive.
        /// </summary>
        public ICollection<INominalFace> NominalFaces
        {
            get
            {
                CheckUpdate();
                if (nominalFaces == null || !nominalFaces.All(f => f.IsAlive()))
                {
                    nominalFaces = new List<INominalFace>();
                    if (Feature.IsAlive())
                    {
                        nominalFaces.AddRange(Feature.NominalFaces);
                    }
                }

                return nominalFaces;
            }
        }

        private IPattern cachedPattern;

        /// <summary>
        /// Only a found pattern is cached; when none is found, the feature is asked again on every
        /// call while it is alive.
        /// </summary>
        public bool TryGetPattern(out IPattern pattern)
        {
            CheckUpdate();
            if (cachedPattern == null && Feature.IsAlive())
            {
                Feature.TryGetPattern(out cachedPattern);
            }

            pattern = cachedPattern;

            return cachedPattern != null;
        }

        private GeometricCharacteristicSymbol? geometricCharacteristicSymbol;

        /// <summary>
        /// Cached on first read, and a frame that is not alive reports POSITION. Update does not
        /// clear this cache; the setter does, and the setter is ignored on a dead frame.
        /// </summary>
        public GeometricCharacteristicSymbol GeometricCharacteristicSymbol
        {
            get
            {
                if (geometricCharacteristicSymbol == null)
                {
                    geometricCharacteristicSymbol = this.IsAlive() ? Definition.GeometricCharacteristicSymbol : GeometricCharacteristicSymbol.POSITION;
                }

                return geometricCharacteristicSymbol.Value;
            }
            set
            {
                if (this.IsAlive())
                {
                    geometricCharacteristicSymbol = null;
                    Definition.GeometricCharacteristicSymbol = value;

                }
            }
        }

        private IToleranceValue cachedToleranceValue;

        /// <summary>
        /// Cached on first read of a live frame; a dead frame returns null unless a value was
        /// cached earlier. The setter is ignored on a dead frame.
        /// </summary>
        public IToleranceValue ToleranceValue
        {
            get
            {
                if (cachedToleranceValue == null && this.IsAlive())
                {
                    cachedToleranceValue = Definition.ToleranceValue;
                }

                return cachedToleranceValue;
            }
            set
            {
                if (this.IsAlive())
                {
                    cachedToleranceValue = null;
                    Definition.ToleranceValue = value;
                }
            }
        }

        private IDatumSystem cachedDatumSystem;

        /// <summary>
        /// On first read, the definition's datum system is cached and, when it is a DatumSystem,
        /// given this frame as its FeatureControlFrame. The setter clears the cache, so that link
        /// is made again on the next read.
        /// </summary>
        public IDatumSystem DatumSystem
        {
            get
            {
                if (cachedDatumSystem == null)
                {
                    cachedDatumSystem = Definition.DatumSystem;

                    DatumSystem ds = cachedDatumSystem as DatumSystem;

                    if (ds != null && ds.FeatureControlFrame != this)
                    {
                        ds.FeatureControlFrame = this;
                    }
                }

                return cachedDatumSystem;
            }
            set
            {
                cachedDatumSystem = null;
                Definition.DatumSystem = value;
            }
        }

        /// <summary>
        /// An all-around feature forces true whatever the definition holds, so setting false on
        /// such a frame still leaves the getter returning true.
        /// </summary>
        public bool AllAround
        {
            get
            {
                if (Feature is IAllAroundFeature)
                {
                    return true;
                }
                return Definition.AllAround;
            }
            set
            {
                Definition.AllAround = value;
            }
        }

        /// <summary>
        /// An all-over feature forces true whatever the definition holds, so setting false on such
        /// a frame still leaves the getter returning true.
        /// </summary>
        public bool AllOver
        {
            get
            {
                if (Feature is IAllOverFeature)
                {
                    return true;
                }
                return Definition.AllOver;
            }
            set
            {

                Definition.AllOver = value;
            }
        }

        /// <summary>
        /// When the definition has extremities, both are linked back to this frame. Both must be
        /// DesignatedExtremity instances, since the result of each as-cast is dereferenced.
        /// </summary>
        public bool TryGetDesignatedExtremities(out IDesignatedExtremity from, out IDesignatedExtremity to)
        {
            bool result = Definition.TryGetDesignatedExtremities(out from, out to);
            if (result)
            {
                DesignatedExtremity fromS = from as DesignatedExtremity;
                if (fromS.FeatureControlFrame != this)
                {
                    fromS.FeatureControlFrame = this;
                }
                DesignatedExtremity toS = to as DesignatedExtremity;
                if (toS.FeatureControlFrame != this)
                {
                    toS.FeatureControlFrame = this;
                }
            }

            return result;
        }

        public void SetDesignatedExtremities(IDesignatedExtremity from, IDesignatedExtremity to)
        {
            Definition.SetDesignatedExtremities(from, to);
        }

        private List<INominalFace> cachedVisualResponseNominalFaces;

        /// <summary>
        /// Starts from the feature's visual response. AllOver without an all-over feature adds
        /// every face of the bodies involved. Otherwise, AllAround without an all-around feature
        /// tries the shortest all-around loop from the first controlled face, which replaces the
        /// list through the out parameter. On failure the list becomes the first face alone. On
        /// success the loop is kept, and because the else-if then fails, the extremity branch still
        /// runs: with designated extremities, a from/to group across the first face replaces the
        /// list when one can be made.
        /// </summary>
        public ICollection<INominalFace> VisualResponse
        {
            get
            {
                CheckUpdate();
                if (cachedVisualResponseNominalFaces == null)
                {
                    cachedVisualResponseNominalFaces = new List<INominalFace>(Feature.VisualResponse);
                    if (AllOver && !(Feature is IAllOverFeature))
                    {
                        AddAllOverFaces(cachedVisualResponseNominalFaces);
                    }
                    else if (AllAround && !(Feature is IAllAroundFeature) && !TryGetAllAroundFaces(NominalFaces.First(), out cachedVisualResponseNominalFaces))
                    {
                        cachedVisualResponseNominalFaces.Add(NominalFaces.First());
                    }
                    else
                    {
                        IDesignatedExtremity from, to;
                        List<INominalFace> betweenFaces;
                        if (TryGetDesignatedExtremities(out from, out to) && TryMakeLimitedGroup(NominalFaces.First(), from, to, out betweenFaces))
                        {
                            cachedVisualResponseNominalFaces = betweenFaces;
                        }
                    }
                }

                return cachedVisualResponseNominalFaces;
            }
        }

        /// <summary>
        /// The framework enumeration, count, indexers and add/remove methods all pass straight
        /// through to the definition, which holds the zone frameworks.
        /// </summary>
        public IEnumerable<IFeatureRelatingToleranceZoneFramework> FeatureRelatingToleranceZoneFrameworks
        {
            get
            {
                return Definition.FeatureRelatingToleranceZoneFrameworks;
            }
        }
        public int FeatureRelatingToleranceZoneFrameworksCount
        {
            get
            {
                return Definition.FeatureRelatingToleranceZoneFrameworksCount;
            }
        }

        public IFeatureRelatingToleranceZoneFramework this[int index]
        {
            get
            {
                return Definition[index];
            }
            set
            {
                Definition[index] = value;
            }
        }

        public int this[IFeatureRelatingToleranceZoneFramework featureRelatingToleranceZoneFramework]
        {
            get
            {
                return Definition[featureRelatingToleranceZoneFramework];
            }
        }

        public bool AddFeatureRelatingToleranceZoneFramework(IFeatureRelatingToleranceZoneFramework featureRelatingToleranceZoneFramework)
        {
            return Definition.AddFeatureRelatingToleranceZoneFramework(featureRelatingToleranceZoneFramework);
        }

        public bool RemoveFeatureRelatingToleranceZoneFramework(int index)
        {
            return Definition.RemoveFeatureRelatingToleranceZoneFramework(index);
        }

        /// <summary>
        /// Checks, in order, that the frame and feature are alive and valid. A feature without a
        /// pattern, other than non-common composite and datum-target-set features, must resolve one
        /// determinant per moniker. Every datum feature must be alive and valid. It then derives
        /// the controlled geometry (axis, plane, median plane or sphere center), runs symbol-group
        /// checks on it, and dispatches to the per-symbol helper. Any failed step returns false.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (!this.IsAlive() || !this.Feature.IsAlive() || !this.Feature.IsValid)
                {
                    return false;
                }

                IPattern pattern;
                // The out pattern set here is reused below. Example: a feature definition with
                // three monikers whose frame resolves only two faces gives 2 determinants against
                // 3 monikers and fails.
                if (!TryGetPattern(out pattern) && !(Feature is INonCommonCompositeFeature) && !(Feature is IDatumTargetSetFeature) && Feature.Definition.MonikersCount != Determinants.Count)
                {
                    return false;
                }

                foreach (IDatumReference dr in DatumSystem.DatumReferences)
                {
                    foreach (IDatumFeatureWithModifier df in dr)
                    {
                        IDatumFeature datumFeature = df.DatumFeature;
                        if (!datumFeature.IsAlive() || !datumFeature.IsValid)
                        {
                            return false;
                        }
                    }
                }
                
                ILine axis = null;
                IPlane plane = null;
                bool medianPlane = false;
                Point3D? center = null;
                // A pattern frame takes its axis from the pattern and fails without one.
                if (pattern != null)
                {
                    if (!pattern.TryGetPatternAxis(out axis))
                    {
                        return false;
                    }
                }
                // Without a pattern axis, a single face, or a cylindrical or coaxial feature,
                // takes the axis of the first face. Axis geometry with a null axis fails, and a
                // spherical first face supplies center instead. Other faces leave both null.
                if (axis == null)
                {
                    if (NominalFaces.Count == 1 || Feature is ICylindricalSurfaceFeature || Feature is ICoaxialFeature)
                    {
                        IHasAxisGeometry axisGeom = NominalFaces.First().GetGeometry<IHasAxisGeometry>();

                        if (axisGeom != null)
                        {
                            axis = axisGeom.Axis;
                            if (axis == null)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            ISphere sphereGeom = NominalFaces.First().GetGeometry<ISphere>();

                            if (sphereGeom != null)
                            {
                                center = sphereGeom.Origin;
                            }
                        }
                    }
                }

                // Runout, and POSITION with no primary datum, require every controlled face to
                // have an axis coincident with the frame axis. When no axis is known yet, the
                // first face supplies it. Example: two coaxial cylindrical faces pass, while a
                // third with an offset axis fails.
                if (GeometricCharacteristicSymbol.IsRunout() || (GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION && DatumSystem.Primary.IsEmpty))
                {
                    foreach (INominalFace nominalFace in NominalFaces)
                    {
                        if (axis == null)
                        {
                            if (!nominalFace.TryGetAxis(out axis))
                            {
                                return false;
                            }
                        }
                        ILine lineRunoutGeom;
                        if (nominalFace.TryGetAxis(out lineRunoutGeom))
                        {
                            if (Line.Coincident(axis, lineRunoutGeom))
                            {
                                continue;
                            }
                        }
                        return false;
                    }
                }
                else if (GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION && NominalFaces.Count() > 1 && axis == null && NominalFaces.First().TryGetAxis(out axis))
                {
                    foreach (INominalFace nominalFace in NominalFaces)
                    {
                        ILine lineGeom;
                        if (nominalFace.TryGetAxis(out lineGeom))
                        {
                            if (Line.Coincident(axis, lineGeom))
                            {
                                continue;
                            }
                        }
                        return false;
                    }
                }
                else if (!GeometricCharacteristicSymbol.IsProfile() && GeometricCharacteristicSymbol != GeometricCharacteristicSymbol.CIRCULARITY && GeometricCharacteristicSymbol != GeometricCharacteristicSymbol.CONCENTRICITY && axis == null && center == null)
                {
                    List<INominalFace> planarInspectedFaceList = new List<INominalFace>();

                    foreach (INominalFace nominalFace in NominalFaces)
                    {
                        if (nominalFace.GetGeometry<IPlane>() == null)
                        {
                            return false;
                        }
                        planarInspectedFaceList.Add(nominalFace);
                    }

                    if (planarInspectedFaceList.Count == 1)
                    {
                        plane = planarInspectedFaceList[0].GetGeometry<IPlane>();
                    }
                    else if (NominalFaces.Count() == 2)
                    {
                        medianPlane = planarInspectedFaceList[0].TryGetMedianPlane(planarInspectedFaceList[1], out plane);
                    }

                    if (plane == null && NominalFaces.Count() > 1)
                    {
                        List<IFace> facelist = new List<IFace>();
                        foreach (INominalFace face in planarInspectedFaceList)
                        {
                            facelist.Add(face.ModelerFace);
                        }

                        if (!NominalFaceHelper.IsPlanarSet(facelist))
                        {
                            return false;
                        }
                        plane = planarInspectedFaceList[0].GetGeometry<IPlane>();
                    }

                    if (plane == null)
                    {
                        return false;
                    }

                }

                IDatumReference primary = DatumSystem.Primary;
                IDatumReference secondary = DatumSystem.Secondary;
                IDatumReference tertiary = DatumSystem.Tertiary;

                // Helpers receive the geometry derived above, and symbols without a case return
                // false. axis or plane may be null here, depending on which branch above ran.
                switch (GeometricCharacteristicSymbol)
                {
                    case GeometricCharacteristicSymbol.STRAIGHTNESS:
                        return IsValidStraightness();
                    case GeometricCharacteristicSymbol.FLATNESS:
                        return IsValidFlatness(plane);
                    case GeometricCharacteristicSymbol.CIRCULARITY:
                        return IsValidCircularity();
                    case GeometricCharacteristicSymbol.CYLINDRICITY:
                        return IsValidCylindricity();
                    case GeometricCharacteristicSymbol.PROFILE_OF_A_LINE:
                        return IsValidProfileOfLine();
                    case GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE:
                        return IsValidProfileOfSurface();
                    case GeometricCharacteristicSymbol.ANGULARITY:
                        return IsValidAngularity(primary, secondary, tertiary, axis, plane, medianPlane);
                    case GeometricCharacteristicSymbol.PERPENDICULARITY:
                        return IsValidPerpendicularity(primary, secondary, axis, plane);
                    case GeometricCharacteristicSymbol.PARALLELISM:
                        return IsValidParallelism(primary, axis, plane);
                    case GeometricCharacteristicSymbol.POSITION:
                        return IsValidPosition(primary, secondary, tertiary, axis, plane, medianPlane, center);
                    case GeometricCharacteristicSymbol.CONCENTRICITY:
                        return IsValidConcentricity(primary, secondary, tertiary, axis, center);
                    case GeometricCharacteristicSymbol.SYMMETRY:
                        return IsValidSymmetry(primary, secondary, tertiary, plane, medianPlane);
                    case GeometricCharacteristicSymbol.CIRCULAR_RUNOUT:
                        return IsValidCircularRunout(primary, secondary, axis);
                    case GeometricCharacteristicSymbol.TOTAL_RUNOUT:
                        return IsValidTotalRunout(primary, secondary, axis);
                }

                return false;
            }
        }

        public GDTStandard Standard
        {
            get
            {
                return Definition.Standard;
            }
        }

        public bool SpecialSimultaneousRequirements
        {
            get
            {
                return Definition.SpecialSimultaneousRequirements;
            }
            set
            {
                Definition.SpecialSimultaneousRequirements = value;
            }
        }

        #region IsValid Helpers

        /// <summary>
        /// Only a single face qualifies, and only if its geometry is a plane, cylinder or cone.
        /// </summary>
        private bool IsValidStraightness()
        {
            if (NominalFaces.Count != 1)
            {
                return false;
            }

            IGeometry geom = NominalFaces.First().GetGeometry<IGeometry>();
            if (geom is IPlane || geom is ICylinder || geom is ICone)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Valid only when the planar branch of IsValid produced a plane, so a flatness frame on a
        /// face with an axis or sphere center fails.
        /// </summary>
        private bool IsValidFlatness(IPlane plane)
        {
            return plane != null;
        }

        /// <summary>
        /// Needs exactly one face. Geometry with an axis, or a sphere, qualifies directly;
        /// otherwise the face needs exactly two edges, both circles, such as a flat ring.
        /// </summary>
        private bool IsValidCircularity()
        {
            if (NominalFaces.Count != 1)
            {
                return false;
            }

            INominalFace face = NominalFaces.First();
            IGeometry inspectedFaceGeom = face.GetGeometry<IGeometry>();

            if (!(inspectedFaceGeom is IHasAxisGeometry) && !(inspectedFaceGeom is ISphere))
            {
                if (face.Edges.Count == 2)
                {
                    return face.Edges.All(e => e.GetGeometry<ICircle>() != null);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Exactly one face whose geometry is a cylinder.
        /// </summary>
        private bool IsValidCylindricity()
        {
            return NominalFaces.Count == 1 && NominalFaces.First().GetGeometry<ICylinder>() != null;
        }

        /// <summary>
        /// Profile frames add no checks beyond those already made in IsValid.
        /// </summary>
        private bool IsValidProfileOfLine()
        {
            return true;
        }

        private bool IsValidProfileOfSurface()
        {
            return true;
        }

        /// <summary>
        /// Needs a primary reference, and each present reference, in order, must produce a
        /// simulated datum. An empty secondary ends the check, so a tertiary is not examined when
        /// the secondary is empty.
        /// </summary>
        private bool IsValidAngularity(IDatumReference primary, IDatumReference secondary, IDatumReference tertiary, ILine axis, IPlane plane, bool medianPlane)
        {
            if (primary.IsEmpty)
            {
                return false;
            }

            IGeometry simulatedDatum;
            if (!primary.TryGetSimulatedDatum(out simulatedDatum))
            {
                return false;
            }

            if (secondary.IsEmpty)
            {
                return true;
            }

            if (!secondary.TryGetSimulatedDatum(out simulatedDatum))
            {
                return false;
            }

            if (tertiary.IsEmpty)
            {
                return true;
            }

            if (!tertiary.TryGetSimulatedDatum(out simulatedDatum))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// With an axis, the primary must be perpendicular to the axis direction; otherwise it must
        /// be parallel to plane.Direction. A present secondary must be perpendicular or parallel to
        /// that same direction, and a tertiary is not examined.
        /// </summary>
        private bool IsValidPerpendicularity(IDatumReference primary, IDatumReference secondary, ILine axis, IPlane plane)
        {
            if (primary.IsEmpty)
            {
                return false;
            }

            if (!(axis != null ? primary.IsPerpendicularTo(axis.Direction) : primary.IsParallelTo(plane.Direction)))
            {
                return false;
            }

            if (!secondary.IsEmpty)
            {
                return axis != null ? secondary.IsPerpendicularTo(axis.Direction) || secondary.IsParallelTo(axis.Direction) :
                    secondary.IsPerpendicularTo(plane.Direction) || secondary.IsParallelTo(plane.Direction);
            }

            return true;
        }

        /// <summary>
        /// Needs a primary reference. A planar frame needs the primary perpendicular to
        /// plane.Direction, and an axis frame needs it parallel to the axis direction. Secondary
        /// and tertiary references are not checked.
        /// </summary>
        private bool IsValidParallelism(IDatumReference primary, ILine axis, IPlane plane)
        {
            if (primary.IsEmpty)
            {
                return false;
            }

            return axis == null ? primary.IsPerpendicularTo(plane.Direction) : primary.IsParallelTo(axis.Direction);
        }

        /// <summary>
        /// Checks in turn: a fully constrained reference frame passes at once, and with no primary
        /// only an axis frame passes, its coaxiality already tested in IsValid. The primary must
        /// produce a simulated datum, after which a sphere center passes. Otherwise an axis or
        /// median plane is required. The remaining checks depend on which references are present
        /// and on whether the feature has an angularity tolerance, which selects alternative
        /// orientation tests.
        /// </summary>
        private bool IsValidPosition(IDatumReference primary, IDatumReference secondary, IDatumReference tertiary, ILine axis, IPlane plane, bool medianPlane, Point3D? center)
        {
            if (DatumSystem.DatumReferenceFrame.IsFullyConstrained)
            {
                return true;
            }
            if (primary.IsEmpty)
            {
                return axis != null;
            }

            IGeometry simulatedDatumPrimary;
            if (!primary.TryGetSimulatedDatum(out simulatedDatumPrimary))
            {
                return false;
            }

            if (center != null)
            {
                return true;
            }

            if (axis == null && !medianPlane)
            {
                return false;
            }

            IHasAxisGeometry simulatedDatumAxisGeom = simulatedDatumPrimary as IHasAxisGeometry;
            ILine simulatedDatumAxis = simulatedDatumAxisGeom != null ? simulatedDatumAxisGeom.Axis : null;
            bool hasAngularity = Feature.HasAngularityTolerance;

            // Primary only. With an axis-bearing simulated datum, a median-plane frame needs the
            // datum axis perpendicular to plane.Direction. An axis frame passes if the axes
            // intersect or coincide, if the feature has an angularity tolerance, or if the axes
            // are parallel or perpendicular. Without an axis-bearing datum, the primary must be
            // parallel to the median plane's direction, or perpendicular or parallel to the frame
            // axis.
            if (secondary.IsEmpty && tertiary.IsEmpty)
            {
                if (simulatedDatumAxis != null)
                {
                    if (axis == null)
                    {
                        if (!medianPlane)
                        {
                            return false;
                        }

                        return simulatedDatumAxis.Direction.IsPerpendicularTo(plane.Direction);
                    }

                    if (simulatedDatumAxis.IntersectsOrCoincidentTo(axis))
                    {
                        return true;
                    }

                    if (hasAngularity)
                    {
                        return true;
                    }

                    return simulatedDatumAxis.Direction.IsParallelTo(axis.Direction) || simulatedDatumAxis.Direction.IsPerpendicularTo(axis.Direction);
                }

                return medianPlane ? primary.IsParallelTo(plane.Direction) :
                    (primary.IsPerpendicularTo(axis.Direction) || primary.IsParallelTo(axis.Direction));
            }

            // Primary and secondary without tertiary. With angularity, both simulated datums must
            // be planes, and their intersection line must be perpendicular to the axis, or to
            // plane.Direction for a median plane. Without angularity, a median plane needs either
            // reference parallel to its direction. An axis passes when the primary is
            // perpendicular to it and the secondary parallel, or when the primary is parallel and
            // the secondary perpendicular or parallel.
            if (tertiary.IsEmpty)
            {
                if (hasAngularity)
                {
                    IPlane simulatedDatumPrimaryPlane = simulatedDatumPrimary as IPlane;

                    if (simulatedDatumPrimaryPlane == null)
                    {
                        return false;
                    }

                    IGeometry simulatedDatumSecondaryGeom;
                    if (!secondary.TryGetSimulatedDatum(out simulatedDatumSecondaryGeom))
                    {
                        return false;
                    }

                    IPlane simulatedDatumSecondaryPlane = simulatedDatumSecondaryGeom as IPlane;
                    if (simulatedDatumSecondaryPlane == null)
                    {
                        return false;
                    }

                    ILine simulatedDatumTeritaryIntersection = simulatedDatumPrimaryPlane.Intersect(simulatedDatumSecondaryPlane);
                    if (simulatedDatumTeritaryIntersection == null)
                    {
                        return false;
                    }

                    if (axis != null)
                    {
                        return simulatedDatumTeritaryIntersection.Direction.IsPerpendicularTo(axis.Direction);
                    }

                    if (medianPlane)
                    {
                        return simulatedDatumTeritaryIntersection.Direction.IsPerpendicularTo(plane.Direction);
                    }

                    return false;
                }
                else
                {
                    if (medianPlane)
                    {
                        return primary.IsParallelTo(plane.Direction) || secondary.IsParallelTo(plane.Direction);
                    }

                    return (primary.IsPerpendicularTo(axis.Direction) && (secondary.IsParallelTo(axis.Direction) || secondary.IsParallelTo(axis.Direction))) ||
                        (primary.IsParallelTo(axis.Direction) && (secondary.IsPerpendicularTo(axis.Direction) || secondary.IsParallelTo(axis.Direction)));
                }
            }

            // Reached whenever a tertiary is present, including when the secondary is empty. The
            // datum planes of the reference frame are fetched, and failure is invalid; three
            // planes are then indexed.
            List<IPlane> datumPlanesInDatumReferenceFrame;
            if (!this.TryGetDatumReferenceFrame(out datumPlanesInDatumReferenceFrame))
            {
                return false;
            }

            // With angularity, an axis frame passes when, for some datum plane the feature is
            // parallel to, the line where the other two planes meet intersects or coincides with
            // the axis. A median-plane frame passes when the intersection of two datum planes
            // coincides with the line where the median plane cuts one of them.
            if (hasAngularity)
            {
                if (axis != null)
                {
                    if (Feature.IsParallelTo(datumPlanesInDatumReferenceFrame[0]))
                    {
                        if (datumPlanesInDatumReferenceFrame[1].Intersect(datumPlanesInDatumReferenceFrame[2]).IntersectsOrCoincidentTo(axis))
                        {
                            return true;
                        }
                    }
                    if (Feature.IsParallelTo(datumPlanesInDatumReferenceFrame[1]))
                    {
                        if (datumPlanesInDatumReferenceFrame[0].Intersect(datumPlanesInDatumReferenceFrame[2]).IntersectsOrCoincidentTo(axis))
                        {
                            return true;
                        }
                    }

                    if (Feature.IsParallelTo(datumPlanesInDatumReferenceFrame[2]))
                    {
                        if (datumPlanesInDatumReferenceFrame[0].Intersect(datumPlanesInDatumReferenceFrame[1]).IntersectsOrCoincidentTo(axis))
                        {
                            return true;
                        }
                    }
                }
                else if (medianPlane)
                {
                    if (Line.Coincident(datumPlanesInDatumReferenceFrame[1].Intersect(datumPlanesInDatumReferenceFrame[2]), plane.Intersect(datumPlanesInDatumReferenceFrame[1])))
                    {
                        return true;
                    }
                    if (Line.Coincident(datumPlanesInDatumReferenceFrame[0].Intersect(datumPlanesInDatumReferenceFrame[2]), plane.Intersect(datumPlanesInDatumReferenceFrame[0])))
                    {
                        return true;
                    }
                    if (Line.Coincident(datumPlanesInDatumReferenceFrame[0].Intersect(datumPlanesInDatumReferenceFrame[1]), plane.Intersect(datumPlanesInDatumReferenceFrame[0])))
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                // Without angularity, an axis must be parallel to one datum plane's direction and
                // perpendicular to the other two; for example, parallel to plane 0 and
                // perpendicular to planes 1 and 2 passes. A planar frame must be perpendicular to
                // two datum planes and parallel to the remaining one.
                if (axis != null)
                {
                    if (axis.Direction.IsParallelTo(datumPlanesInDatumReferenceFrame[0].Direction))
                    {
                        if (axis.Direction.IsPerpendicularTo(datumPlanesInDatumReferenceFrame[1].Direction) && axis.Direction.IsPerpendicularTo(datumPlanesInDatumReferenceFrame[2].Direction))
                        {
                            return true;
                        }
                    }

                    if (axis.Direction.IsParallelTo(datumPlanesInDatumReferenceFrame[1].Direction))
                    {
                        if (axis.Direction.IsPerpendicularTo(datumPlanesInDatumReferenceFrame[0].Direction) && axis.Direction.IsPerpendicularTo(datumPlanesInDatumReferenceFrame[2].Direction))
                        {
                            return true;
                        }
                    }

                    if (axis.Direction.IsParallelTo(datumPlanesInDatumReferenceFrame[2].Direction))
                    {
                        if (axis.Direction.IsPerpendicularTo(datumPlanesInDatumReferenceFrame[1].Direction) && axis.Direction.IsPerpendicularTo(datumPlanesInDatumReferenceFrame[0].Direction))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    if (Feature.IsPerpendicularTo(datumPlanesInDatumReferenceFrame[0]) && Feature.IsPerpendicularTo(datumPlanesInDatumReferenceFrame[1]) && Feature.IsParallelTo(datumPlanesInDatumReferenceFrame[2]))
                    {
                        return true;
                    }

                    if (Feature.IsPerpendicularTo(datumPlanesInDatumReferenceFrame[0]) && Feature.IsPerpendicularTo(datumPlanesInDatumReferenceFrame[2]) && Feature.IsParallelTo(datumPlanesInDatumReferenceFrame[1]))
                    {
                        return true;
                    }

                    if (Feature.IsPerpendicularTo(datumPlanesInDatumReferenceFrame[1]) && Feature.IsPerpendicularTo(datumPlanesInDatumReferenceFrame[2]) && Feature.IsParallelTo(datumPlanesInDatumReferenceFrame[0]))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Needs an axis or a center, and a primary reference with no secondary or tertiary. A
        /// simulated datum with an axis, other than a bare line, must have that axis coincident
        /// with the frame axis. Otherwise the datum must be a sphere whose origin equals the
        /// frame's sphere center.
        /// </summary>
        private bool IsValidConcentricity(IDatumReference primary, IDatumReference secondary, IDatumReference tertiary, ILine axis, Point3D? center)
        {
            if (axis == null && center == null)
            {
                return false;
            }
            if (primary.IsEmpty || !secondary.IsEmpty || !tertiary.IsEmpty)
            {
                return false;
            }

            IGeometry simulatedDatumGeom;
            if (!primary.TryGetSimulatedDatum(out simulatedDatumGeom))
            {
                return false;
            }

            IHasAxisGeometry simulatedDatumAxisGeom = simulatedDatumGeom as IHasAxisGeometry;
            if (simulatedDatumAxisGeom != null)
            {
                if (axis == null || simulatedDatumGeom is ILine)
                {
                    return false;
                }

                return Line.Coincident(simulatedDatumAxisGeom.Axis, axis);
            }
            else
            {
                if (center == null)
                {
                    return false;
                }

                ISphere sphereGeom = simulatedDatumGeom as ISphere;
                if (sphereGeom == null)
                {
                    return false;
                }

                return sphereGeom.Origin == center.Value;
            }
        }

        /// <summary>
        /// Needs a median plane from two planar faces, and a primary reference with no secondary or
        /// tertiary. The simulated datum must be a plane. The primary must be perpendicular to
        /// plane.Direction, and the median plane must contain the datum plane's origin.
        /// </summary>
        private bool IsValidSymmetry(IDatumReference primary, IDatumReference secondary, IDatumReference tertiary, IPlane plane, bool medianPlane)
        {
            if (!medianPlane)
            {
                return false;
            }
            if (primary.IsEmpty || !secondary.IsEmpty || !tertiary.IsEmpty)
            {
                return false;
            }

            IGeometry simulatedDatumGeom;
            if (!primary.TryGetSimulatedDatum(out simulatedDatumGeom))
            {
                return false;
            }

            IPlane simulatedDatumPlane = simulatedDatumGeom as IPlane;
            if (simulatedDatumPlane == null)
            {
                return false;
            }

            if (!primary.IsPerpendicularTo(plane.Direction) || !plane.ContainsPoint(simulatedDatumPlane.Origin))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The frame axis must coincide with the primary datum axis. That axis comes from a line
        /// simulated datum or from axis geometry. For a planar simulated datum, it comes from the
        /// axis of the first determinant face of the primary's first datum feature. A present
        /// secondary datum axis, derived the same way, must coincide with the primary's, and a
        /// tertiary is not examined.
        /// </summary>
        private bool IsValidCircularRunout(IDatumReference primary, IDatumReference secondary, ILine axis)
        {
            if (primary.IsEmpty || axis == null)
            {
                return false;
            }

            IGeometry simDatum1;
            if (!primary.TryGetSimulatedDatum(out simDatum1))
            {
                return false;
            }

            ILine datumAxis1 = simDatum1 as ILine;

            if (datumAxis1 == null)
            {
                IHasAxisGeometry iaxis = simDatum1 as IHasAxisGeometry;
                if (iaxis != null)
                {
                    datumAxis1 = iaxis.Axis;
                }
            }

            if (datumAxis1 == null)
            {
                if (!(simDatum1 is IPlane))
                {
                    return false;
                }

                INominalFace specDatum1 = primary[0].DatumFeature.Determinants.First();

                if (specDatum1 == null)
                {
                    return false;
                }

                if (!specDatum1.TryGetAxis(out datumAxis1))
                {
                    return false;
                }
            }

            if (datumAxis1 == null)
            {
                return false;
            }

            if (!Line.Coincident(axis, datumAxis1))
            {
                return false;
            }

            if (secondary.IsEmpty)
            {
                return true;
            }

            IGeometry simDatum2;
            if (!secondary.TryGetSimulatedDatum(out simDatum2))
            {
                return false;
            }

            ILine datumAxis2 = simDatum2 as ILine;

            if (datumAxis2 == null)
            {
                IHasAxisGeometry iaxis = simDatum2 as IHasAxisGeometry;
                if (iaxis != null)
                {
                    datumAxis2 = iaxis.Axis;
                }
            }

            if (datumAxis2 == null)
            {
                if (!(simDatum2 is IPlane))
                {
                    return false;
                }

                INominalFace specDatum2 = secondary[0].DatumFeature.Determinants.First();

                if (specDatum2 == null)
                {
                    return false;
                }

                if (!specDatum2.TryGetAxis(out datumAxis2))
                {
                    return false;
                }
            }

            if (datumAxis1 == null)
            {
                return false;
            }

            return Line.Coincident(datumAxis2, datumAxis1);
        }

        /// <summary>
        /// Total runout applies exactly the same datum and axis rules as circular runout.
        /// </summary>
        private bool IsValidTotalRunout(IDatumReference primary, IDatumReference secondary, ILine axis)
        {
            return IsValidCircularRunout(primary, secondary, axis);
        }
        #endregion

        #endregion

        #region ICaptionParent

        private string cachedName;

        /// <summary>
        /// The default name is the datum system string or, when there is none, a resource chosen by
        /// POSITION versus any other symbol. A linked caption name replaces it when it differs and
        /// is not a single space. Cached until Update or a set.
        /// </summary>
        public string Name
        {
            get
            {
                CheckUpdate();
                if (cachedName == null)
                {
                    string name;
                    if (!DatumSystem.TryGetDatumSystemString(out name))
                    {
                        name = GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION ? Properties.Resources.FeatureControlFrameNameCoaxiality : Properties.Resources.FeatureControlFrameNameForm;
                    }
                    string captionName;
                    string groupName;
                    if (CaptionHelper.TryGetName(this, out captionName, out groupName, false, true) && name != captionName && captionName != " ")
                    {
                        name = captionName;
                    }
                    cachedName = name;
                }

                return cachedName;
            }
            // Writes only when no caption name exists or it differs from value. Blank or null
            // values are stored as a single space, which the getter ignores. Example: Name = ""
            // stores " ", and the next read falls back to the datum system string.
            set
            {
                string captionName;
                string groupName;
                if (!CaptionHelper.TryGetName(this, out captionName, out groupName, false, true) || captionName != value)
                {
                    string description;
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        description = value;
                    }
                    else
                    {
                        description = " ";
                    }
                    CaptionHelper.SetNameInLinkedCaption(this, description);
                    cachedName = null;
                }
            }
        }

        #endregion

        #region All Around Helpers

        /// <summary>
        /// Collects each distinct parent body of the given faces and appends every body face not
        /// already listed, so the original faces stay first in the list.
        /// </summary>
        private static void AddAllOverFaces(List<INominalFace> visualResponseNominalFaces)
        {
            List<INominalBody> bodyList = new List<INominalBody>();
            foreach (INominalFace f in visualResponseNominalFaces)
            {
                if (!bodyList.Contains(f.Parent))
                {
                    bodyList.Add(f.Parent);
                }
            }
            foreach (INominalBody body in bodyList)
            {
                foreach (INominalFace face in body.Faces)
                {
                    if (!visualResponseNominalFaces.Contains(face))
                    {
                        visualResponseNominalFaces.Add(face);
                    }
                }
            }
        }

        /// <summary>
        /// For each straight edge of startFace shared by two faces, builds the longest band
        /// crossing that edge and keeps it if it closes into a loop. Among closed loops, the one
        /// found across the shortest edge is returned. Example: on a 10 by 20 side of a box, both
        /// bands close, and the band crossing the 10-long edges wins. A null face or no closed loop
        /// gives false with an empty list.
        /// </summary>
        public static bool TryGetAllAroundFaces(INominalFace startFace, out List<INominalFace> allAroundFaces)
        {
            allAroundFaces = new List<INominalFace>();
            if (startFace == null)
            {
                return false;
            }

            List<Tuple<double, List<INominalFace>>> list = new List<Tuple<double, List<INominalFace>>>();

            foreach (INominalEdge edge in startFace.Edges)
            {
                List<INominalFace> path;
                ITrimmedCurve trimmedCurve;
                // TryGetMaxPathForBetweenModifier also extends the band across the face's opposite
                // matching edge before the closure test is made.
                if (edge.Faces.Count == 2 && edge.GetGeometry<ILine>() != null && TryGetMaxPathForBetweenModifier(startFace, edge, out path) && IsPathAllAround(path, edge) && edge.TryGetTrimmedCurve(out trimmedCurve))
                {
                    LineSegment lineSegment = new LineSegment(trimmedCurve.StartPoint, trimmedCurve.EndPoint);

                    list.Add(new Tuple<double, List<INominalFace>>(lineSegment.Length, path));
                }
            }

            if (list.Count == 0)
            {
                return false;
            }

            // Lengths within Accuracy's tolerance compare as ties; List.Sort is not stable, so
            // among tied loops any one may end up first.
            list.Sort(delegate (Tuple<double, List<INominalFace>> p1, Tuple<double, List<INominalFace>> p2)
            {
                double diff = p1.Item1 - p2.Item1;
                if (!Accuracy.LengthIsZero(diff))
                {
                    if (diff < 0)
                    {
                        return -1;
                    }
                    return 1;
                }
                return 0;
            });

            allAroundFaces = list[0].Item2;
            return true;
        }

        /// <summary>
        /// Requires directionEdge to be a straight edge of face shared by exactly two faces. The
        /// band is walked from face across directionEdge. If face also has a matching opposite edge
        /// (same length, parallel, same projected span), the band is extended backwards across it,
        /// unless it already closes there. Example: walking across e1 gives [F, A, B] and across e2
        /// gives [F, C, D], so the result is [D, C, F, A, B].
        /// </summary>
        public static bool TryGetMaxPathForBetweenModifier(INominalFace face, INominalEdge directionEdge, out List<INominalFace> path)
        {
            path = new List<INominalFace>();
            if (face == null || directionEdge == null || directionEdge.Faces.Count != 2 || !directionEdge.Faces.Contains(face) || ((IGeometric)directionEdge).GetGeometry<ILine>() == null)
            {
                return false;
            }

            path = GetMaxPathsForStartFaceInDirection(face, directionEdge);
            if (path.Count == 0)
            {
                return false;
            }

            ITrimmedCurve trimmedCurve;
            if (directionEdge.TryGetTrimmedCurve(out trimmedCurve))
            {
                LineSegment directionEdgeLS = new LineSegment(trimmedCurve.StartPoint, trimmedCurve.EndPoint);
                foreach (INominalEdge edge in face.Edges)
                {
                    if (edge == directionEdge || edge.Faces.Count != 2 || ((IGeometric)edge).GetGeometry<ILine>() == null || !edge.TryGetTrimmedCurve(out trimmedCurve))
                    {
                        continue;
                    }

                    LineSegment edgeLS = new LineSegment(trimmedCurve.StartPoint, trimmedCurve.EndPoint);
                    if (!Accuracy.EqualLengths(edgeLS.Length, directionEdgeLS.Length))
                    {
                        continue;
                    }

                    if (edgeLS.Direction.IsParallelTo(directionEdgeLS.Direction))
                    {
                        Point3D sp = directionEdgeLS.ProjectPoint(edgeLS.StartPoint).Point;
                        Point3D ep = directionEdgeLS.ProjectPoint(edgeLS.EndPoint).Point;

                        // Matching means the edge's ends project onto the direction edge's ends,
                        // in either order, so both edges span the same range along the direction.
                        if (sp == directionEdgeLS.StartPoint && ep == directionEdgeLS.EndPoint || sp == directionEdgeLS.EndPoint && ep == directionEdgeLS.StartPoint)
                        {
                            // path[0] is face itself, so this holds when the edge's other face is
                            // the band's last face; the band already wraps around and is left
                            // unchanged.
                            if (edge.Faces.Contains(path[0]) && edge.Faces.Contains(path[path.Count - 1]))
                            {
                                break;
                            }
                            List<INominalFace> updatedPath = GetMaxPathsForStartFaceInDirection(face, edge);
                            if(updatedPath.Count <= 0)
                            {
                                break;
                            }
                            // The walk across edge also starts with face, so that copy is removed
                            // before the reversed walk is placed in front of path.
                            updatedPath.RemoveAt(0);
                            updatedPath.Reverse();
                            updatedPath.AddRange(path);
                            path = updatedPath;
                            break;
                        }
                    }
                }
            }            

            return true;
        }

        /// <summary>
        /// Cuts the from-to stretch out of an ordered band, and all three faces must be in it. On
        /// an open band, from and to bound a range that must contain the anchor, which is returned
        /// in from-to order. from equal to to is accepted only when it is the anchor itself.
        /// </summary>
        public static bool TryMakeLimitedGroup(INominalFace anchorNominalFace, List<INominalFace> facesForBetweenModifier, INominalFace from, INominalFace to, out List<INominalFace> limitedGroup)
        {
            limitedGroup = new List<INominalFace>();
            if (anchorNominalFace == null || facesForBetweenModifier == null || from == null || to == null)
            {
                return false;
            }

            int anchorNominalFaceIndex = facesForBetweenModifier.IndexOf(anchorNominalFace);
            if (anchorNominalFaceIndex < 0)
            {
                return false;
            }

            int fromIndex = facesForBetweenModifier.IndexOf(from);
            if (fromIndex < 0)
            {
                return false;
            }

            int toIndex = facesForBetweenModifier.IndexOf(to);
            if (toIndex < 0)
            {
                return false;
            }

            if (!IsPathAllAround(facesForBetweenModifier))
            {
                if (fromIndex == toIndex)
                {
                    if (fromIndex != anchorNominalFaceIndex)
                    {
                        return false;
                    }
                    limitedGroup.Add(from);
                }
                else if (fromIndex < toIndex)
                {
                    if (fromIndex > anchorNominalFaceIndex || toIndex < anchorNominalFaceIndex)
                    {
                        return false;
                    }
                    for (int newIndex = fromIndex; newIndex <= toIndex; newIndex++)
                    {
                        limitedGroup.Add(facesForBetweenModifier[newIndex]);
                    }
                }
                else
                {
                    if (fromIndex < anchorNominalFaceIndex || toIndex > anchorNominalFaceIndex)
                    {
                        return false;
                    }
                    for (int newIndex = fromIndex; newIndex >= toIndex; newIndex--)
                    {
                        limitedGroup.Add(facesForBetweenModifier[newIndex]);
                    }
                }
                return true;
            }

            // On a closed band there are two ways from from to to: firstFaces runs directly
            // between the indices, and secondFaces wraps past the band's ends. With six faces and
            // from 1, to 4, first is [1,2,3,4] and second is [1,0,5,4]. The way containing the
            // anchor wins; if both contain it, the shorter one wins, with first preferred on ties.
            List<INominalFace> firstFaces = new List<INominalFace>();
            List<INominalFace> secondFaces = new List<INominalFace>();
            if (fromIndex < toIndex)
            {
                for (int newIndex = fromIndex; newIndex <= toIndex; newIndex++)
                {
                    firstFaces.Add(facesForBetweenModifier[newIndex]);
                }

                for (int newIndex = fromIndex; newIndex > -1; newIndex--)
                {
                    secondFaces.Add(facesForBetweenModifier[newIndex]);
                }

                for (int newIndex = facesForBetweenModifier.Count - 1; newIndex >= toIndex; newIndex--)
                {
                    secondFaces.Add(facesForBetweenModifier[newIndex]);
                }
            }
            else
            {
                for (int newIndex = fromIndex; newIndex >= toIndex; newIndex--)
                {
                    firstFaces.Add(facesForBetweenModifier[newIndex]);
                }

                for (int newIndex = fromIndex; newIndex < facesForBetweenModifier.Count; newIndex++)
                {
                    secondFaces.Add(facesForBetweenModifier[newIndex]);
                }

                for (int newIndex = 0; newIndex <= toIndex; newIndex++)
                {
                    secondFaces.Add(facesForBetweenModifier[newIndex]);
                }
            }

            if (!firstFaces.Contains(anchorNominalFace))
            {
                limitedGroup = secondFaces;
            }
            else if (!secondFaces.Contains(anchorNominalFace))
            {
                limitedGroup = firstFaces;
            }
            else
            {
                limitedGroup = firstFaces.Count <= secondFaces.Count ? firstFaces : secondFaces;
            }

            return true;
        }

        /// <summary>
        /// Finds the anchor edge that lines up with an edge of from or to, walks the band across
        /// it, and cuts out the stretch between from and to.
        /// </summary>
        public static bool TryMakeLimitedGroup(INominalFace anchorNominalFace, INominalFace from, INominalFace to, out List<INominalFace> limitedGroup)
        {
            limitedGroup = new List<INominalFace>();

            INominalEdge directionEdge;
            if (!TryGetDirectionEdge(anchorNominalFace, from, to, out directionEdge))
            {
                return false;
            }

            List<INominalFace> pathForBetweenModifier;
            if (!TryGetMaxPathForBetweenModifier(anchorNominalFace, directionEdge, out pathForBetweenModifier))
            {
                return false;
            }

            return TryMakeLimitedGroup(anchorNominalFace, pathForBetweenModifier, from, to, out limitedGroup);
        }

        /// <summary>
        /// Tries the face-based lookup first. When it fails, the band is walked across from's own
        /// direction edge, which TryGetMaxPathForBetweenModifier accepts only if that edge lies on
        /// the anchor face.
        /// </summary>
        public static bool TryMakeLimitedGroup(INominalFace anchorNominalFace, IDesignatedExtremity from, IDesignatedExtremity to, out List<INominalFace> limitedGroup)
        {
            if (TryMakeLimitedGroup(anchorNominalFace, from.NominalFace, to.NominalFace, out limitedGroup))
            {
                return true;
            }

            List<INominalFace> facesForBetweenModifier;
            if (!TryGetMaxPathForBetweenModifier(anchorNominalFace, from.DirectionEdge, out facesForBetweenModifier))
            {
                return false;
            }

            return TryMakeLimitedGroup(anchorNominalFace, facesForBetweenModifier, from.NominalFace, to.NominalFace, out limitedGroup);
        }

        /// <summary>
        /// Walks a band face by face: starting from startFace it crosses directionEdge, then on
        /// each new face looks for an edge to an unvisited face. The straight segment the two faces
        /// share must match the original edge's length, be parallel and span the same range. The
        /// walk stops when no such edge exists or the next face was already visited. A null
        /// startFace gives an empty list; other invalid input gives startFace alone.
        /// </summary>
        private static List<INominalFace> GetMaxPathsForStartFaceInDirection(INominalFace startFace, INominalEdge directionEdge)
        {
            List<INominalFace> resultFace = new List<INominalFace>();

            if (startFace == null)
            {
                return resultFace;
            }

            resultFace.Add(startFace);

            if (directionEdge == null)
            {
                return resultFace;
            }

            INominalFace someFace = startFace;

            if (directionEdge == null || directionEdge.Faces.Count != 2 || !directionEdge.Faces.Contains(someFace) || ((IGeometric)directionEdge).GetGeometry<ILine>() == null)
            {
                return resultFace;
            }

            ITrimmedCurve trimmedCurve;
            if (!directionEdge.TryGetTrimmedCurve(out trimmedCurve))
            {
                return resultFace;
            }

            LineSegment directionEdgeLS = new LineSegment(trimmedCurve.StartPoint, trimmedCurve.EndPoint);
            Direction lineDirection = directionEdgeLS.Direction;
            double length = directionEdgeLS.Length;
            INominalFace nextFace = null;

            foreach (INominalFace face in directionEdge.Faces)
            {
                if (face != someFace)
                {
                    nextFace = face;
                    break;
                }
            }

            bool looping = false;

            // Example: from one side of a hexagonal prism across a vertical edge, the loop adds
            // the other five sides and ends when the next face is the start face, giving six
            // faces.
            while (looping == false && !resultFace.Contains(nextFace))
            {
                resultFace.Add(nextFace);
                someFace = nextFace;
                looping = true;

                foreach (INominalEdge edge in someFace.Edges)
                {
                    if (edge == directionEdge || edge.Faces.Count != 2)
                    {
                        continue;
                    }

                    foreach (INominalFace face in edge.Faces)
                    {
                        if (face != someFace)
                        {
                            nextFace = face;
                            break;
                        }
                    }

                    if (resultFace.Contains(nextFace))
                    {
                        continue;
                    }

                    // The segment compared is the first straight edge GetTwoFacesEdgeLineSegment
                    // finds between the two faces, and it is measured against the original
                    // direction edge, not the one just crossed.
                    LineSegment edgeLS;

                    if (!GetTwoFacesEdgeLineSegment(someFace, nextFace, out edgeLS))
                    {
                        continue;
                    }

                    if (directionEdgeLS != null)
                    {
                        if (!Accuracy.EqualLengths(edgeLS.Length, length))
                        {
                            continue;
                        }

                        if (!edgeLS.Direction.IsParallelTo(lineDirection))
                        {
                            continue;
                        }

                        Point3D sp = directionEdgeLS.ProjectPoint(edgeLS.StartPoint).Point;
                        Point3D ep = directionEdgeLS.ProjectPoint(edgeLS.EndPoint).Point;

                        if (sp != directionEdgeLS.StartPoint || ep != directionEdgeLS.EndPoint)
                        {
                            if (sp != directionEdgeLS.EndPoint || ep != directionEdgeLS.StartPoint)
                            {
                                continue;
                            }
                        }
                    }

                    // Storing the crossed edge makes the next face skip it, so the walk does not
                    // step back; the comparison segment stays the original one.
                    directionEdge = edge;
                    looping = false;
                    break;
                }
            }

            return resultFace;
        }

        /// <summary>
        /// Fails for null, equal or non-adjacent faces. Otherwise it returns the segment of the
        /// first straight, trimmable edge of f1 whose two faces are f1 and f2, and false when they
        /// share no such edge.
        /// </summary>
        private static bool GetTwoFacesEdgeLineSegment(INominalFace f1, INominalFace f2, out LineSegment lineSegment)
        {
            lineSegment = null;
            if (f1 == null || f2 == null || f1 == f2)
            {
                return false;
            }

            if (!f1.AdjacentFaces.Contains(f2))
            {
                return false;
            }

            foreach (INominalEdge edge in f1.Edges)
            {
                ITrimmedCurve trimmedCurve;
                if (edge.Faces.Count == 2 && edge.GetGeometry<ILine>() != null && edge.TryGetTrimmedCurve(out trimmedCurve))
                {
                    List<INominalFace> edgeFaces = new List<INominalFace>(edge.Faces);
                    if (edgeFaces[0] == f1 || edgeFaces[1] == f1)
                    {
                        if (edgeFaces[0] == f2 || edgeFaces[1] == f2)
                        {
                            lineSegment = new LineSegment(trimmedCurve.StartPoint, trimmedCurve.EndPoint);
                            break;
                        }
                    }
                }
            }

            return lineSegment != null;
        }

        /// <summary>
        /// All three faces must belong to one body. An anchor equal to from or to drops that face
        /// from matching, and dropping both fails. Anchor edges with a matching edge on from or to
        /// (same length, parallel, same projected span) become candidates. One candidate is taken
        /// as is; two are accepted only if they match each other, and then the first is used.
        /// </summary>
        private static bool TryGetDirectionEdge(INominalFace anchorNominalFace, INominalFace from, INominalFace to, out INominalEdge directionEdge)
        {
            directionEdge = null;

            if (anchorNominalFace == null || from == null || to == null || anchorNominalFace.Parent != from.Parent || anchorNominalFace.Parent != to.Parent)
            {
                return false;
            }

            if (anchorNominalFace == from)
            {
                from = null;
            }

            if (anchorNominalFace == to)
            {
                to = null;
            }

            if (from == null && to == null)
            {
                return false;
            }

            List<INominalEdge> directionEdgeList = new List<INominalEdge>();

            ITrimmedCurve trimmedCurve;
            foreach (INominalEdge edge in anchorNominalFace.Edges)
            {
                if (edge.Faces.Count != 2 || edge.GetGeometry<ILine>() == null || !edge.TryGetTrimmedCurve(out trimmedCurve))
                {
                    continue;
                }
                else
                {
                    LineSegment edgeLS = new LineSegment(trimmedCurve.StartPoint, trimmedCurve.EndPoint);

                    if (from != null)
                    {
                        foreach (INominalEdge fromEdge in from.Edges)
                        {
                            if (fromEdge.Faces.Count != 2 || fromEdge.GetGeometry<ILine>() == null || !fromEdge.TryGetTrimmedCurve(out trimmedCurve))
                            {
                                continue;
                            }
                            else
                            {
                                LineSegment fromEdgeLS = new LineSegment(trimmedCurve.StartPoint, trimmedCurve.EndPoint);
                                if (!Accuracy.EqualLengths(fromEdgeLS.Length, edgeLS.Length))
                                {
                                    continue;
                                }
                                else
                                {
                                    if (fromEdgeLS.Direction.IsParallelTo(edgeLS.Direction))
                                    {
                                        Point3D sp = edgeLS.ProjectPoint(fromEdgeLS.StartPoint).Point;
                                        Point3D ep = edgeLS.ProjectPoint(fromEdgeLS.EndPoint).Point;

                                        if (sp == edgeLS.StartPoint && ep == edgeLS.EndPoint || sp == edgeLS.EndPoint && ep == edgeLS.StartPoint)
                                        {
                                            if (!directionEdgeList.Contains(edge))
                                            {
                                                directionEdgeList.Add(edge);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (to != null)
                    {
                        foreach (INominalEdge toEdge in to.Edges)
                        {
                            if (toEdge.Faces.Count != 2 || toEdge.GetGeometry<ILine>() == null || !toEdge.TryGetTrimmedCurve(out trimmedCurve))
                            {
                                continue;
                            }
                            else
                            {
                                LineSegment toEdgeLS = new LineSegment(trimmedCurve.StartPoint, trimmedCurve.EndPoint);
                                if (!Accuracy.EqualLengths(toEdgeLS.Length, edgeLS.Length))
                                {
                                    continue;
                                }
                                else
                                {
                                    if (toEdgeLS.Direction.IsParallelTo(edgeLS.Direction))
                                    {
                                        Point3D sp = edgeLS.ProjectPoint(toEdgeLS.StartPoint).Point;
                                        Point3D ep = edgeLS.ProjectPoint(toEdgeLS.EndPoint).Point;

                                        if (sp == edgeLS.StartPoint && ep == edgeLS.EndPoint || sp == edgeLS.EndPoint && ep == edgeLS.StartPoint)
                                        {
                                            if (!directionEdgeList.Contains(edge))
                                            {
                                                directionEdgeList.Add(edge);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Example: on a box side face, both parallel vertical edges can match vertical edges
            // of from and become candidates. They match each other, so the first one is chosen;
            // none or more than two fail.
            if (directionEdgeList.Count == 0 || directionEdgeList.Count > 2)
            {
                return false;
            }

            if (directionEdgeList.Count == 1)
            {
                directionEdge = directionEdgeList[0];
            }
            else
            {
                directionEdgeList[0].TryGetTrimmedCurve(out trimmedCurve);
                LineSegment ls1 = new LineSegment(trimmedCurve.StartPoint, trimmedCurve.EndPoint);
                directionEdgeList[1].TryGetTrimmedCurve(out trimmedCurve);
                LineSegment ls2 = new LineSegment(trimmedCurve.StartPoint, trimmedCurve.EndPoint);
                if (!Accuracy.EqualLengths(ls1.Length, ls2.Length) || !ls1.Direction.IsParallelTo(ls2.Direction))
                {
                    return false;
                }
                Point3D sp = ls2.ProjectPoint(ls1.StartPoint).Point;
                Point3D ep = ls2.ProjectPoint(ls1.EndPoint).Point;
                if (sp != ls2.StartPoint || ep != ls2.EndPoint)
                {
                    if (sp != ls2.EndPoint || ep != ls2.StartPoint)
                    {
                        return false;
                    }
                }
                directionEdge = directionEdgeList[0];
            }
            return directionEdge != null;
        }

        /// <summary>
        /// A band is closed when its last face meets its first along an edge that lines up with the
        /// direction edge. With no direction edge given, the straight edge between path[0] and
        /// path[1] is used. Example: [A, B, C, D] around the sides of a box is closed, because D
        /// meets A along a matching vertical edge. Fewer than two faces is never closed.
        /// </summary>
        public static bool IsPathAllAround(List<INominalFace> path, INominalEdge directionEdge = null)
        {
            if (path == null || path.Count < 2)
            {
                return false;
            }

            if (directionEdge == null)
            {
                foreach (INominalEdge edge in path[0].Edges)
                {
                    if (edge.Faces.Count != 2 || edge.GetGeometry<ILine>() == null)
                    {
                        continue;
                    }
                    if (edge.Faces.First() == path[0] && edge.Faces.Last() == path[1] || edge.Faces.First() == path[1] && edge.Faces.Last() == path[0])
                    {
                        directionEdge = edge;
                        break;
                    }
                }
            }

            if (directionEdge == null)
            {
                return false;
            }

            ITrimmedCurve trimmedCurve;
            if (!directionEdge.TryGetTrimmedCurve(out trimmedCurve))
            {
                return false;
            }

            LineSegment directionEdgeLS = new LineSegment(trimmedCurve.StartPoint, trimmedCurve.EndPoint);

            foreach (INominalEdge edge in path[path.Count - 1].Edges)
            {
                if (edge == directionEdge || edge.Faces.Count != 2 || edge.GetGeometry<ILine>() == null || !edge.TryGetTrimmedCurve(out trimmedCurve))
                {
                    continue;
                }

                LineSegment edgeLS = new LineSegment(trimmedCurve.StartPoint, trimmedCurve.EndPoint);
                if (!Accuracy.EqualLengths(edgeLS.Length, directionEdgeLS.Length))
                {
                    continue;
                }


                if (edgeLS.Direction.IsParallelTo(directionEdgeLS.Direction))
                {
                    Point3D sp = directionEdgeLS.ProjectPoint(edgeLS.StartPoint).Point;
                    Point3D ep = directionEdgeLS.ProjectPoint(edgeLS.EndPoint).Point;

                    if (sp == directionEdgeLS.StartPoint && ep == directionEdgeLS.EndPoint || sp == directionEdgeLS.EndPoint && ep == directionEdgeLS.StartPoint)
                    {
                        // Compares the edge's first and last faces with path[0] and the last path
                        // face in either order, which works because the edge has exactly two
                        // faces, as checked above.
                        if (edge.Faces.First() == path[0] && edge.Faces.Last() == path[path.Count - 1] || edge.Faces.First() == path[path.Count - 1] && edge.Faces.Last() == path[0])
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        #endregion
    }
}
