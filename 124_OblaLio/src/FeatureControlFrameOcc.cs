using System.Collections.Generic;

namespace OblaLio
{
    /// <summary> Represents a FeatureControlFrameOcc </summary>
    public class FeatureControlFrameOcc : TransformOcc, IFeatureControlFrameOcc, IOccurrence<IHasVisibility>
    {
#pragma warning disable S2694 // Class implements 'IOccurrence<IHasVisibility>', but does not have Occurrence as a base type
        /// <summary> Constructor </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="original">The original.</param>
        public FeatureControlFrameOcc(ITransformInstance instance, IFeatureControlFrame original) : base(instance, original) { }
        #region IFeatureControlFrame properties
        /// <summary> Gets the Feature from this frame.</summary>
        /// <value>The Feature.</value>
        public IFeature Feature => GetOccurrence(Original.Feature);
        /// <summary> Pushes a Feature onto the Feature stack.</summary>
        /// <param name="feature">The Feature to push; ignored if it is not a Feature occurrence.</param>
        public void PushFeature(IFeature feature) { if (!(feature is IFeatureOcc x)) return; Original.PushFeature(x.Original); }
        /// <summary> Removes and returns the Feature at the top of the Feature stack.</summary>
        /// <param name="feature">The first Feature from the Feature stack.</param>
        /// <returns><c>true</c> if the Feature stack is successfully popped; <c>false</c> if the Feature stack is empty.</returns>
        public bool TryPopFeature(out IFeature feature)
        {
            // The out value must be assigned before the early false return, so it starts as null
            // and a failed pop never hands back a stale feature.
            feature = null;
            // The pop runs on Original, so the feature stack changes there and not in a copy held
            // by this occurrence.
            if (!Original.TryPopFeature(out IFeature ftr))
                return false;
            // The popped feature is mapped into this instance's context. True is returned whatever
            // the mapping yields, unlike TryGetPattern, which also checks the mapped result.
            feature = GetOccurrence(ftr);
            return true;
        }
        /// <summary> Gets the Alternative Feature stack.</summary>
        /// <value>A new list holding the occurrences of the alternative Features.</value>
        public IList<IFeature> AltFeatures
        {
            // Each get builds a fresh list, so adding to or removing from the result never changes
            // the alternative Features of Original.
            get
            {
                var r = new List<IFeature>();
                // Null entries are kept as null rather than skipped, so each position still
                // matches the same position in Original's list. GetOccurrence is only called for
                // non-null entries.
                foreach (IFeature feat in Original.AltFeatures)
                    r.Add(feat == null ? null : GetOccurrence(feat));
                return r;
            }
        }
        /// <summary>Gets the determinant features list for this <c>IFeatureControlFrame</c>.</summary>
        /// <value> A List of determinant features(<see cref="IEvaluation"/>).</value>
        public System.Collections.Generic.ICollection<IEvaluation> Determinants => GetOccurrences<IEvaluation>(Original.Determinants);
        /// <summary>Gets the Nominal Faces collection</summary>
        public System.Collections.Generic.ICollection<INominalFace> NominalFaces => GetOccurrences<INominalFace>(Original.NominalFaces);
        /// <summary>Gets a pattern in which some of this control frame's properties are defined.</summary>
        /// <param name="pattern">When this method returns, contains the <see cref="IPattern"/> interface
        /// that defines this control frame's properties, if there is one.</param>
        /// <returns><c>true</c> if this control frame is defined by a pattern; otherwise, <c>false</c>.</returns>
        public bool TryGetPattern(out IPattern pattern)
        {
            // Cleared first so that a false return always leaves pattern null.
            pattern = null;
            if (!Original.TryGetPattern(out IPattern pat))
                return false;
            // The pattern Original reports is mapped into this instance's context before it is
            // returned.
            pattern = GetOccurrence(pat);
            // True only when the mapped occurrence is non-null. A pattern found on Original can
            // still give false here if its mapping yields null.
            return pattern != null;
        }
        /// <summary>Gets or sets the GeometricCharacteristicSymbol value (enumerated type).</summary>
        /// <value> The geometric characteristic symbol.</value>
        public GeometricCharacteristicSymbol GeometricCharacteristicSymbol { get { return Master.GeometricCharacteristicSymbol; } set { Master.GeometricCharacteristicSymbol = value; } }
        /// <summary>Gets the ToleranceValue for this IFeatureControlFrame</summary>
        public IToleranceValue ToleranceValue { get { return Master.ToleranceValue; } set { Master.ToleranceValue = value; } }
        /// <summary>Gets the DatumSystem for this IFeatureControlFrame
        /// <value>The datum system.</value></summary>
        public IDatumSystem DatumSystem { get { return Master.DatumSystem; } set { Master.DatumSystem = value; } }
        /// <summary>
        /// When this Boolean property is <c>true</c>, it indicates that this control
        /// frame's geometric tolerance must be satisfied at all points along the boundary
        /// of the (perhaps composite) feature.
        /// </summary>
        /// <value> <see langword="true"/> if all around; otherwise, <see langword="false"/>.</value>
        public bool AllAround { get { return Master.AllAround; } set { Master.AllAround = value; } }
        /// <summary>
        /// When this Boolean property is <c>true</c>, it indicates that this control
        /// frame's geometric tolerance must be satisfied at all points across the entire
        /// surface of the (perhaps composite) feature.
        /// </summary>
        /// <value> <see langword="true"/> if [all over]; otherwise, <see langword="false"/>.</value>
        public bool AllOver { get { return Master.AllOver; } set { Master.AllOver = value; } }
        /// <summary>
        /// Gets the <c>DesignatedExtremity</c> objects of this control frame. </summary>
        /// <param name="from">When this method returns, contains the "from" <see cref="IDesignatedExtremity"/>.</param>
        /// <param name="to">When this method returns, contains the "to" <see cref="IDesignatedExtremity"/>.</param>
        /// <returns> <c>true</c> if "from"  and "to" extremities were assigned; otherwise <c>false</c>.</returns>
        public bool TryGetDesignatedExtremities(out IDesignatedExtremity from, out IDesignatedExtremity to) { return Master.TryGetDesignatedExtremities(out from, out to); }
        /// <summary> Sets designated extremities</summary>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        public void SetDesignatedExtremities(IDesignatedExtremity from, IDesignatedExtremity to) { Master.SetDesignatedExtremities(from, to); }
        /// <summary> Gets the visual response collection.</summary>
        /// <value> The visual response.</value>
        public System.Collections.Generic.ICollection<INominalFace> VisualResponse { get { return GetOccurrences<INominalFace>(Original.VisualResponse); } }
        /// <summary>Gets the feature relating tolerance zone frameworks collection for this <c>IFeatureControlFrame</c>.</summary>
        public System.Collections.Generic.IEnumerable<IFeatureRelatingToleranceZoneFramework> FeatureRelatingToleranceZoneFrameworks { get { return Master.FeatureRelatingToleranceZoneFrameworks; } }
        /// <summary>Gets the number of feature relating tolerance zone frameworks for this <c>IFeatureControlFrame</c>.</summary>
        public int FeatureRelatingToleranceZoneFrameworksCount { get { return Master.FeatureRelatingToleranceZoneFrameworksCount; } }
        /// <summary> Gets or sets the <see cref="IFeatureRelatingToleranceZoneFramework" />
        /// at the specified index.</summary>
        /// <param name="index">The index.</param>
        public IFeatureRelatingToleranceZoneFramework this[int index]
        {
            // Frameworks are read from and written to Master by raw index, with no mapping into
            // this instance's context, unlike the Feature and pattern links above.
            get { return Master[index]; }
            // Writing here changes the shared master, so every occurrence built on the same master
            // sees the new framework at this index.
            set { Master[index] = value; }
        }
        /// <summary>  Gets index of the featureRelatingToleranceZoneFramework.</summary>
        /// <param name="featureRelatingToleranceZoneFramework">The IFeatureRelatingToleranceZoneFramework index  value to get.</param>
        /// <value>The index of the featureRelatingToleranceZoneFramework.</value>
        public int this[IFeatureRelatingToleranceZoneFramework featureRelatingToleranceZoneFramework] { get { return Master[featureRelatingToleranceZoneFramework]; } }
        /// <summary> Adds the feature relating tolerance zone framework.</summary>
        /// <param name="featureRelatingToleranceZoneFramework">The feature relating tolerance zone framework.</param>
        /// <returns>True is successfull, false otherwise.</returns>
        public bool AddFeatureRelatingToleranceZoneFramework(IFeatureRelatingToleranceZoneFramework featureRelatingToleranceZoneFramework) { return Master.AddFeatureRelatingToleranceZoneFramework(featureRelatingToleranceZoneFramework); }
        /// <summary> Removes the feature relating tolerance zone framework at a specified index.</summary>
        /// <param name="index">The index.</param>
        /// <returns>True is successfull, false otherwise.</returns>
        public bool RemoveFeatureRelatingToleranceZoneFramework(int index) { return Master.RemoveFeatureRelatingToleranceZoneFramework(index); }
        /// <summary>Gets a value indicating whether this instance is valid.</summary>
        /// <value> True if this instance is valid; otherwise, False.</value>
        public bool IsValid => Master.IsValid;
        /// <summary>Gets the GDTStandard value (enumerated type).</summary>
        /// <value> The standard.</value>
        public GDTStandard Standard => Master.Standard;
        /// <summary>Gets a value indicating whether [special requirements].</summary>
        /// <value><see langword="true"/> if [special requirements]; otherwise, <see langword="false"/>.</value>
        public bool SpecialSimultaneousRequirements
        {
            // Like the other tolerance settings, this reads and writes the master, so a change
            // made through one instance applies to all of them.
            get { return Master.SpecialSimultaneousRequirements; }
            set { Master.SpecialSimultaneousRequirements = value; }
        }
        #endregion
        #region IHasName Members
        /// <summary> Gets or sets name</summary>
        public string Name { get { return ((IHasName)Master).Name; } set { ((IHasName)Master).Name = value; } }
        #endregion
        #region IOccurrence<IFeatureControlFrame> Members
        /// <summary>Gets the Original object</summary>
        public new IFeatureControlFrame Original => (IFeatureControlFrame)base.Original;
        /// <summary>Gets the master.</summary>
        /// <value>The master.</value>
        public new IFeatureControlFrame Master => (IFeatureControlFrame)base.Master;
        #endregion
        #region IHasMoniker<IFeatureControlFrame> Members
        /// <summary>Gets IMoniker</summary>
        /// <param name="sourceContext">IEvalContext Resource Context</param>
        /// <returns>IMoniker</returns>
        public IMoniker<IFeatureControlFrame> GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IFeatureControlFrame>(sourceContext); }
        /// <summary>Gets the IMoniker of this interface.</summary>
        public new IMoniker<IFeatureControlFrame> Moniker => GetMoniker<IFeatureControlFrame>(Context);
        #endregion
        /// <summary>Gets the IFeatureControlFrameDef.</summary>
        public new IFeatureControlFrameDef Definition => (IFeatureControlFrameDef)base.Definition;
        /// <summary>Gets the parent part; setting it is not supported.</summary>
        public new IPart Parent
        {
            // The parent comes from the base occurrence, cast to IPart, and depends on the
            // instance this occurrence was built for.
            get { return (IPart)base.Parent; }
            // An occurrence's place is fixed by its instance, so reassigning the parent always
            // throws.
            set { throw Occurrence.ErrorNotSupported; }
        }
        #region Abstract Member Implementation(s)
        /// <summary>Promotes this Original Occurrence to the next level in the drill-down hierarchy.</summary>
        /// <param name="instance">An instance in the parent context of this occurrence.</param>
        public override IOccurrence CreateOccurrence(IInstance instance) { return new FeatureControlFrameOcc((ITransformInstance)instance, this); }
        #endregion
        #region IHasLayer implementation
        /// <summary>Gets a value indicating whether this instance is layer read only. True if it cannot be changed otherwise, false. </summary>
        /// <value><see langword="true"/> if this instance is layer read only; otherwise, <see langword="false"/>.</value>
        public bool IsLayerReadOnly => ((IHasLayer)Master).IsLayerReadOnly;
        /// <summary> Gets a value indicating whether this instance is locked.</summary>
        /// <value><see langword="true"/> if this instance is locked; otherwise, <see langword="false"/>.</value>
        public bool IsLocked
        {
            // Locking is a master setting, so locking through this occurrence locks the annotation
            // in every instance that shares the master.
            get { return ((IHasLayer)Master).IsLocked; }
            set { ((IHasLayer)Master).IsLocked = value; }
        }
        /// <summary>
        /// Explicit implementations let this class satisfy IOccurrence&lt;IHasVisibility&gt;
        /// without Occurrence as a base type. They return the same Original and Master objects as
        /// the typed properties, seen through the visibility interface.
        /// </summary>
        IHasVisibility IOccurrence<IHasVisibility>.Original => Original;
        IHasVisibility IOccurrence<IHasVisibility>.Master => Master;
        #endregion // IHasLayer
        #region IHasVisibility Members
        /// <summary> Gets or sets the layer.</summary>
        /// <value>The layer.</value>
        public ILayer Layer { get { return ((IHasLayer)Master).Layer; } set { ((IHasLayer)Master).Layer = value; } }
        /// <summary> Gets or sets the line style.</summary>
        /// <value>The line style.</value>
        public ILineStyle LineStyle { get { return ((IHasLayer)Master).LineStyle; } set { ((IHasLayer)Master).LineStyle = value; } }
        /// <summary> Gets or sets the width of the line.</summary>
        /// <value>The width of the line.</value>
        public LineWeight LineWeight { get { return ((IHasLayer)Master).LineWeight; } set { ((IHasLayer)Master).LineWeight = value; } }
        #endregion // IHasVisibility
#pragma warning restore S2694
    }
}
