using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <inheritdoc/>
    public abstract class DatumFeature : Evaluation, IDatumFeature
    {
        /// <summary>
        /// Used by CheckUpdate to decide when the cached feature, determinants and simulated datums
        /// are stale.
        /// </summary>
        private CachedDataStateInDefAndEvalAndDocManager cachedDataState;
        /// <summary>
        /// Guards RecordUpdateState against re-entry while it is running. The Update it may trigger
        /// can lead back here.
        /// </summary>
        private bool recordUpdateStateInProgress;
        private ILayer cachedLayer;
        protected IFeature feature;
        /// <summary>
        /// Lazily filled from Feature.NominalFaces and cleared by Update. An empty list means "not
        /// yet computed".
        /// </summary>
        private List<INominalFace> determinants = new List<INominalFace>();
        /// <summary>
        /// Lazily filled by SimulatedDatums; cleared together with determinants.
        /// </summary>
        private List<IGeometry> simulatedDatums = new List<IGeometry>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="def"></param>
        protected internal DatumFeature(IEvalContext context, IDatumFeatureDef def) : base(context, def) { }

        /// <inheritdoc/>
        public IMoniker<IDatumFeature> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumFeature>(sourceContext);
        }

        /// <inheritdoc/>
        public IMoniker<IDatumFeature> Moniker
        {
            get { return this.GetMoniker<IDatumFeature>(this.Context); }
        }

        /// <inheritdoc/>
        public IDatumFeatureDef Definition
        {
            get { return (IDatumFeatureDef)base.Definition; }
        }

        /// <inheritdoc/>
        public IPart Parent
        {
            get { return (IPart)base.Parent; }
            set { base.Parent = (IEvaluation)value; }
        }

        /// <summary>
        /// Checks or updates the cached state if necessary.
        /// </summary>
        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        /// <inheritdoc/>
        public void RecordUpdateState(IUpdateState state)
        {
            if (this.recordUpdateStateInProgress)
            {
                return;
            }
            // Recalculation is deferred to the finally block. It then runs once, after the flag is
            // set, whichever early return is taken.
            bool needsToRecalc = false;
            try
            {
                this.recordUpdateStateInProgress = true;
                base.RecordUpdateState(state);
                // A dead feature contributes no update state. The caches are reset instead of
                // recording the feature's state.
                IFeature currentFeature = this.Feature;
                if (NominalHelper.IsAlive(currentFeature))
                {
                    state.AddState(((IEvaluation)currentFeature).UpdateState);
                }
                else
                {
                    needsToRecalc = true;
                    return;
                }
                // A single dead determinant face is enough to invalidate all cached data.
                foreach (INominalFace nomFace in determinants)
                {
                    if (!NominalHelper.IsAlive(nomFace))
                    {
                        needsToRecalc = true;
                        return;
                    }
                }
            }
            finally
            {
                if (needsToRecalc)
                {
                    // Runs while recordUpdateStateInProgress is still true, so a nested
                    // RecordUpdateState call returns at once. The flag is cleared afterwards.
                    Update();
                }
                this.recordUpdateStateInProgress = false;
            }
        }

        /// <inheritdoc/>
        public virtual void Update()
        {
            base.Update();
            // Nulling the feature forces the Feature getter to resolve the moniker again on its
            // next access.
            feature = null;
            determinants.Clear();
            simulatedDatums.Clear();
        }

        /// <inheritdoc/>
        public bool IsLayerReadOnly => false;

        /// <summary>
        /// Gets or sets the layer the datum feature lies on.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException"><paramref name="value"/> is not valid for this <see cref="IHasLayerReadOnly"/>.</exception>
        public ILayer Layer
        {
            get
            {
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // When a layer is already assigned and the value is unchanged, nothing is done.
                // With an empty LayerId the assignment always runs.
                if (!this.Definition.LayerId.IsEmpty && this.Layer == value)
                {
                    return;
                }
                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        #region Missing IHasLayer implementation
        bool IHasLayer.IsLocked { get => false; set { } } // added to remove interface conformance warning
        ILineStyle IHasLayer.LineStyle { get => null; set { } } // added to remove interface conformance warning
        LineWeight IHasLayer.LineWeight { get => LineWeight.None; set { } } // added to remove interface conformance warning
        #endregion
        #region IDatumFeature

        /// <summary>
        /// Finds the IDatumFeature of the chosen face.
        /// </summary>
        /// <param name="nominalFaces">The selected boundary representation face.</param>
        /// <param name="datumFeature">OUT: The created IDatumFeature or null.</param>
        /// <param name="patternMemberOnly"> 
        /// A value indicating whether to return only pattern member features.
        /// Default is false</param>
        /// <returns>True if successful.</returns>
        public static bool TryGetDatumFeature(ICollection<INominalFace> nominalFaces, out IDatumFeature datumFeature, bool patternMemberOnly = false)
        {
            datumFeature = null;
            IFeature feature;
            // Fails when the faces do not belong to an existing feature. The out value stays null.
            if (!OblaLio.Feature.TryGetFeature(nominalFaces, out feature, patternMemberOnly))
            {
                return false;
            }
            return feature.TryGetDatumFeature(out datumFeature);
        }

        /// <summary>
        /// Wraps the given faces in a datum feature.
        /// </summary>
        /// <param name="nominalFaces">The nominal faces to wrap in a datum feature.</param>
        /// <param name="datumFeature">OUT: The resulting datum feature.</param>
        /// <param name="patternMemberOnly">
        /// A value indicating whether to return only pattern member features.
        /// Default is false</param>
        /// <returns>True if successful.</returns>
        public static bool TryCreate(ICollection<INominalFace> nominalFaces, out IDatumFeature datumFeature, bool patternMemberOnly = false)
        {
            Argument.IsNotNull("nominalFaces", nominalFaces);
            Argument.IsGreaterThan("nominalFaces", nominalFaces.Count, 0);
            datumFeature = null;
            // Repeats the argument checks so that a first element of null also yields false
            // instead of an exception.
            if (nominalFaces == null || nominalFaces.Count == 0 || nominalFaces.First() == null)
            {
                return false;
            }
            try
            {
                INominalFace nominalFace = nominalFaces.First();
                // A planar first face decides the planar branch. The remaining faces are not
                // type-checked here.
                if (nominalFace.GetGeometry<IPlane>() != null)
                {
                    if (1 == nominalFaces.Count)
                    {
                        if (!PlanarSurfaceDatumFeature.TryCreate(nominalFace, out IPlanarSurfaceDatumFeature planarDatum))
                        {
                            return false;
                        }
                        datumFeature = planarDatum;
                    }
                    else
                    {
                        // With two or more planar faces, a width datum built from the first two is
                        // tried first. Only if it fails is a multi-face planar datum tried over
                        // all faces.
                        INominalFace face2 = nominalFaces.ElementAt(1);
                        if (WidthDatumFeature.TryCreate(nominalFace, face2, out IWidthDatumFeature widthDatum))
                        {
                            datumFeature = widthDatum;
                        }
                        else if (PlanarSurfaceDatumFeature.TryCreate(nominalFaces, out IPlanarSurfaceDatumFeature multiPlanarDatum))
                        {
                            datumFeature = multiPlanarDatum;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else
                {
                    // Any face of sphere, cylinder, torus or cone geometry that belongs to a
                    // pattern becomes a pattern datum, unless patternMemberOnly is set. In that
                    // case it falls through to the single-surface branches. A torus has no branch
                    // of its own, so outside this case it fails.
                    if (!patternMemberOnly
                        && Pattern.TryGetPattern(nominalFace, out IPattern pattern)
                        && (nominalFace.GetGeometry<ISphere>() != null
                            || nominalFace.GetGeometry<ICylinder>() != null
                            || nominalFace.GetGeometry<ITorus>() != null
                            || nominalFace.GetGeometry<ICone>() != null))
                    {
                        if (!PatternDatumFeature.TryCreate(pattern, out IPatternDatumFeature patternDatum))
                        {
                            return false;
                        }
                        datumFeature = patternDatum;
                    }
                    else if (nominalFace.GetGeometry<ISphere>() != null)
                    {
                        if (!SphericalSurfaceDatumFeature.TryCreate(nominalFace, out ISphericalSurfaceDatumFeature sphereDatum))
                        {
                            return false;
                        }
                        datumFeature = sphereDatum;
                        return true;
                    }
                    else if (nominalFace.GetGeometry<ICylinder>() != null)
                    {
                        ICylindricalSurfaceDatumFeature cylDatum;
                        // One cylindrical face goes to the single-face overload, which honours
                        // patternMemberOnly. Several faces go to the collection overload, which
                        // does not take that flag.
                        if (1 == nominalFaces.Count)
                        {
                            if (!CylindricalSurfaceDatumFeature.TryCreate(nominalFace, out cylDatum, patternMemberOnly))
                            {
                                return false;
                            }
                        }
                        else if (!CylindricalSurfaceDatumFeature.TryCreate(nominalFaces, out cylDatum))
                        {
                            return false;
                        }
                        datumFeature = cylDatum;
                        return true;
                    }
                    else if (nominalFace.GetGeometry<ICone>() != null
                        && ConicalSurfaceDatumFeature.TryCreate(nominalFace, out IConicalSurfaceDatumFeature conDatum))
                    {
                        datumFeature = conDatum;
                    }
                    else
                    {
                        return false;
                    }
                    return true;
                }
            }
            finally
            {
                // Update the created IDatumFeature after attempted creation, since no updates are
                // triggered by adding the feature directly.
                if (NominalHelper.IsAlive(datumFeature))
                    ((IEvaluation)datumFeature.Feature).Update();
            }
        }

        /// <summary>
        /// Copies datum features from the specified nominal body into a copy nominal body.
        /// </summary>
        /// <param name="nomBody">The nominal body of the copy.</param>
        /// <param name="copyBody">The nominal body to be copied.</param>
        /// <param name="copyTracker">The CopyTracker used to obtain copy face mappings.</param>
        /// <param name="featuresMap">The mapping between original feature and copied feature.</param>
        /// <param name="datumFeaturesMap">OUT: The mapping between the original datum feature and the copied datum feature.</param>
        public static void CopyNominalBodyDatumFeatures(INominalBody nomBody, INominalBody copyBody, CopyTracker copyTracker, Dictionary<IFeature, IFeature> featuresMap, out Dictionary<IDatumFeature, IDatumFeature> datumFeaturesMap)
        {
            datumFeaturesMap = new Dictionary<IDatumFeature, IDatumFeature>();
            // Iterates every datum feature on the body's parent, not only those on this body.
            // Features not found in the copy mapping are skipped below.
            foreach (IDatumFeature datumFeature in ((IEvaluation)nomBody.Parent).GetChildren<IDatumFeature>())
            {
                bool success = false;
                IDatumFeature copyDatumFeature = null;
                if (datumFeature is IDatumTargetSetDatumFeature)
                {
                    // Datum target sets are copied through the feature mapping rather than through
                    // face mapping, because they are built from datum targets.
                    if (!featuresMap.TryGetValue(datumFeature.Feature, out IFeature copyFeature)) // get the features of the datum feature
                    {
                        continue; // datum feature not part of original body. Skip.
                    }
                    if (!(copyFeature is IDatumTargetSetFeature copyDatumTargetSetFeature))
                    {
                        continue;
                    }
                    success = DatumTargetSetDatumFeature.TryCreate(
                                                                new List<IDatumTarget>(copyDatumTargetSetFeature.DatumTargets), 
                                                                out IDatumTargetSetDatumFeature datumDatumTargetSetFeature);
                    copyDatumFeature = datumDatumTargetSetFeature;
                }
                else
                {
                    ICollection<INominalFace> copyFaces = null;
                    // For a pattern datum, the first pattern member whose faces map into the copy
                    // body is used. The remaining members are not tried.
                    if (datumFeature.TryGetPattern(out IPattern pattern))
                    {
                        foreach (IPatternMember patternMember in pattern.Members)
                        {
                            if (success = NominalBody.TryGetNewFaces(nomBody, copyBody, copyTracker, patternMember.Faces, out copyFaces))
                            {
                                break;
                            }
                        }                        
                    }
                    else
                    {
                        ICollection<INominalFace> determinants = datumFeature.Determinants;
                        if (determinants.Count == 0)
                        {
                            continue; // Empty determinant? Don't know how this is possible, but skipping this feature if it has no determinants
                        }
                        success = NominalBody.TryGetNewFaces(nomBody, copyBody, copyTracker, determinants, out copyFaces);
                    }
                    
                       
                    // An existing datum feature on the copied faces is reused first. A new one is
                    // created only if none is found. For pattern datums, patternMemberOnly is
                    // false, so a pattern datum can be matched or created.
                    if (!success
                        || (!TryGetDatumFeature(copyFaces, out copyDatumFeature, !(datumFeature is IPatternDatumFeature))
                           // if it is not possible to find a created Datum feature, then create a new one.
                           && !TryCreate(copyFaces, out copyDatumFeature, !(datumFeature is IPatternDatumFeature))))
                    {
                        continue;
                    }
                }                
                if (success) // add to map and put label only if datum feauture was created
                {
                    datumFeaturesMap[datumFeature] = copyDatumFeature;
                    IDatumFeature copyipd = copyDatumFeature;
                    // An occurrence is captioned through its master, so the label is placed on the
                    // defining datum feature.
                    if (copyDatumFeature is IDatumFeatureOcc copyDefined)
                    {
                        copyipd = copyDefined.Master;
                    }
                    Caption.Demand(Presentation.GetPresentation(copyipd.Parent), copyipd, copyipd.Label);
                }
            }
        }

        #endregion
        #region IEvaluation       

        /// <inheritdoc/>
        public bool IsValid
        {
            get
            {
                if (!NominalHelper.IsAlive(this.Feature))
                {
                    return false;
                }
                // A non-pattern datum is invalid when the number of its determinant faces differs
                // from the monikers count in the feature definition. For example, 2 monikers with
                // 1 surviving face makes it invalid.
                if (!this.TryGetPattern(out IPattern nomPattern) && this.Feature.Definition.MonikersCount != this.Determinants.Count)
                {
                    return false;
                }
                return this.TryGetSimulatedDatum(out IGeometry datum);
            }
        }

        #endregion  
        #region Overrides

        /// <inheritdoc/>
        public GDTStandard Standard { get => this.Definition.Standard; }

        /// <inheritdoc/>
        public string Name
        {
            get { return Label; }
            set
            {
                if (Label != value)
                {
                    Label = value;
#pragma warning disable CS0612 // Type or member is obsolete
                    // Label setter may reject the value, so the caption receives the label
                    // actually stored.
                    CaptionHelper.SetNameInLinkedCaption(this, Label == value ? value : Label, CaptionType.Name);
#pragma warning restore CS0612 // Type or member is obsolete
                }
            }
        }

        /// <inheritdoc/>
        public abstract bool TryGetSimulatedDatum(out IGeometry geometry);
        #endregion
        #region IDatumFeature

        /// <summary>
        /// The label for the DatumFeature.
        /// </summary>
        public string Label
        {
            get
            {
                return this.Definition.Label;
            }
            set
            {
                // Invalid labels are ignored silently. The getter then still returns the previous
                // label.
                if (LabelGenerator.IsValidLabel(this.Parent, value))
                {
                    this.Definition.Label = value;
                }
            }
        }

        /// <summary>
        /// The underlying nominal feature from which the datum feature was created.
        /// </summary>
        public IFeature Feature
        {
            get
            {
                // CheckUpdate runs first, so a stale cached feature is cleared before it is
                // returned.
                CheckUpdate();
                if (this.feature == null && this.Definition.FeatureMoniker != null)
                {
                    this.feature = this.Definition.FeatureMoniker.Resolve(this.Context);
                }
                return this.feature;
            }
        }

        /// <summary>
        /// One or more nominal faces used to initially determine the datum feature. 
        /// This is used for the datum feature only if it is not pattern-based.
        /// </summary>
        public virtual ICollection<INominalFace> Determinants
        {
            get
            {
                CheckUpdate();
                // An empty list triggers a refill on every access. A feature without faces is
                // therefore queried again each time.
                if (this.determinants.Count == 0)
                {
                    if (NominalHelper.IsAlive(this.Feature))
                    {
                        foreach (INominalFace nominalFace in this.Feature.NominalFaces)
                        {
                            determinants.Add(nominalFace);
                        }
                    }
                }
                return determinants;
            }
        }

        /// <summary>
        /// The geometry or geometries resulting from the datum feature.
        /// </summary>
        public virtual IEnumerable<IGeometry> SimulatedDatums
        {
            get
            {
                CheckUpdate();
                if (simulatedDatums.Count == 0)
                {
                    if (TryGetSimulatedDatum(out IGeometry simulatedDatum))
                    {
                        // An ellipse datum is expanded into two planes through its origin, one
                        // built from DirX and one from DirY. All other geometry is kept as a
                        // single datum.
                        if (!(simulatedDatum is IEllipse))
                        {
                            simulatedDatums.Add(simulatedDatum);
                        }
                        else
                        { // for ellipses, the two datum planes (major and minor)
                            IEllipse simulatedDatumAsEllipse = (IEllipse)simulatedDatum;
                            simulatedDatums.Add(new Plane(simulatedDatumAsEllipse.Origin, simulatedDatumAsEllipse.DirX));
                            simulatedDatums.Add(new Plane(simulatedDatumAsEllipse.Origin, simulatedDatumAsEllipse.DirY));
                        }
                    }
                }
                // Yields from the cached list. Because this getter is an iterator, CheckUpdate and
                // the filling run only when enumeration begins.
                foreach (IGeometry datum in simulatedDatums)
                {
                    yield return datum;
                }
            }
        }

        /// <summary>
        /// Determines whether the underlying feature was created through a pattern and, if it was,
        /// gets the pattern.
        /// </summary>
        /// <param name="pattern">OUT: The pattern of a pattern datum feature, or null.</param>
        /// <returns>True if the datum feature is a pattern datum feature.</returns>
        public virtual bool TryGetPattern(out IPattern pattern)
        {
            pattern = null;
            return false;
        }

        /// <summary>
        /// Gets the datum axis created from an axisymmetric datum feature, or null if it
        /// is not axisymmetric.
        /// </summary>
        /// <param name="datumAxis">OUT: The datum axis, or null.</param>
        /// <returns>True if successful.</returns>
        public virtual bool TryGetDatumAxis(out IDatumAxis datumAxis)
        {
            datumAxis = null;
            return false;
        }
         
        #endregion    
    }
}
