#region Using directives



#endregion


namespace OblaLio.Drawing
{
    using OblaLio.Geometry;
    using OblaLio.UserInterface;

    /// <summary>
    /// Wraps a view hatch settings proxy and forwards every IHatchSettings member to it. While that
    /// proxy is null or deleted, all calls go to the drawing window defaults, so every member
    /// returns a usable value.
    /// </summary>
    internal class DrawingViewHatchSettingsProxyProxy : IHatchSettings
    {
        private readonly DrawingViewHatchSettingsProxy proxy;

        /// <summary>
        /// Construct a proxy from a view and cross section info
        /// </summary>
        /// <param name="view">Drawing view</param>
        /// <param name="xsecInfo">Cross section info</param>
        public DrawingViewHatchSettingsProxyProxy(IDrawingView view, ICrossSectionInfo xsecInfo)
            : this(new DrawingViewHatchSettingsProxy(view, xsecInfo)) { }

        /// <summary>
        /// Construct a proxy from another proxy
        /// </summary>
        /// <param name="proxy">Drawing view hatch settings proxy</param>
        public DrawingViewHatchSettingsProxyProxy(DrawingViewHatchSettingsProxy proxy)
        {
            this.proxy = proxy;
        }

        /// <summary>
        /// Checked on every access, not cached, so a proxy deleted after construction switches
        /// later calls to the defaults.
        /// </summary>
        private IHatchSettings EffectiveSettings
        {
            get
            {
                if (this.proxy != null && !this.proxy.IsDeleted)
                {
                    return this.proxy;
                }

                // Calls made while the defaults are used, including RecordHatchCosmeticsUsed and
                // ExcludeBodyFromHatching, act on the shared default settings, not on the view.
                return DrawingWindow.DefaultDrawingHatchSettings;
            }
        }

        /// <summary>
        /// Generate the hatch angle for a specific design body
        /// </summary>
        /// <param name="body">Design body</param>
        /// <returns>angle</returns>
        public double GenerateHatchAngle(IDesignBody body)
        {
            return this.EffectiveSettings.GenerateHatchAngle(body);
        }

        /// <summary>
        /// Generate the hatch phase
        /// </summary>
        /// <param name="body">Design body</param>
        /// <returns>hatch phase</returns>
        public double GenerateHatchPhase(IDesignBody body)
        {
            return this.EffectiveSettings.GenerateHatchPhase(body);
        }

        /// <summary>
        /// Generate the hatch cosmetic properties from the cross section body
        /// </summary>
        /// <param name="nomBody">Nominal body</param>
        /// <param name="plane">Plane you intersect with</param>
        /// <param name="exclude">Whether to exclude from hatching</param>
        /// <param name="ignoreHatchLines">Ignore hatch lines</param>
        /// <param name="angle">angle of the hatch lines</param>
        /// <param name="spacing">Spacing between lines</param>
        /// <param name="phase">Phase offset of lines</param>
        /// <param name="shouldWrite">Whether to write the cosmetic for recording</param>
        /// <param name="initialization">hatch initialization</param>
        /// <returns></returns>
        public bool GenerateHatchCosmetics(INominalBody nomBody, IPlane plane, out bool exclude, out bool ignoreHatchLines, out double angle,
            out double spacing,
            out double phase, out bool shouldWrite, out bool initialization)
        {
            // All out values come from whichever settings are in effect at the moment of this
            // call.
            return this.EffectiveSettings.GenerateHatchCosmetics(nomBody, plane, out exclude, out ignoreHatchLines, out angle, out spacing, out phase,
                out shouldWrite, out initialization);
        }

        /// <summary>
        /// Record hatch cosmetics used
        /// </summary>
        /// <param name="nomBody">Nominal body</param>
        /// <param name="plane">Plane intersection</param>
        /// <param name="exclude">Whether to exclude hatching</param>
        /// <param name="ignoreHatchLines">Ignore hatch lines</param>
        /// <param name="angle">Angle of hatch lines</param>
        /// <param name="spacing">Spacing between hatch lines</param>
        /// <param name="phase">Phase of the hatch lines</param>
        public void RecordHatchCosmeticsUsed(INominalBody nomBody, IPlane plane, bool exclude, bool ignoreHatchLines, double angle, double spacing,
            double phase)
        {
            this.EffectiveSettings.RecordHatchCosmeticsUsed(nomBody, plane, exclude, ignoreHatchLines, angle, spacing, phase);
        }

        /// <summary>
        /// Whether we need to hatch coincident faces
        /// </summary>
        public bool HatchCoincidentFaces
        {
            get { return this.EffectiveSettings.HatchCoincidentFaces; }
        }

        /// <summary>
        /// Minimum distance between hatch lines
        /// </summary>
        /// <param name="nomBody">Nominal body</param>
        /// <returns>distance</returns>
        public double MinimumHatchSpacing(INominalBody nomBody)
        {
            return this.EffectiveSettings.MinimumHatchSpacing(nomBody);
        }

        /// <summary>
        /// Max distance between hatch lines
        /// </summary>
        /// <param name="nomBody">Nominal body</param>
        /// <returns>distance</returns>
        public double MaximumHatchSpacing(INominalBody nomBody)
        {
            return this.EffectiveSettings.MaximumHatchSpacing(nomBody);
        }

        /// <summary>
        /// Get the scale factor of the hatch pattern
        /// </summary>
        public double Scale
        {
            get { return this.EffectiveSettings.Scale; }
        }

        /// <summary>
        /// Whether to show hole to surface intersections
        /// </summary>
        public bool ShowEdgeIntersections
        {
            get { return this.EffectiveSettings.ShowEdgeIntersections; }
        }

        /// <summary>
        /// Should we hatch based on intersection with solid or other surface with certain depth
        /// </summary>
        /// <param name="nomBody">Nominal body</param>
        /// <returns>whether to hatch a body based on proximamity not actual intersection with the view plane</returns>
        public bool ShouldDisplayHatchFilling(INominalBody nomBody)
        {
            return this.EffectiveSettings.ShouldDisplayHatchFilling(nomBody);
        }

        /// <summary>
        /// Get the update state for hatching
        /// </summary>
        /// <param name="updateState">Update state id</param>
        /// <returns>whether the operation was successful or not</returns>
        public bool TryGetBodyExclusionFromHatchingUpdateState(out ObjectId updateState)
        {
            return this.EffectiveSettings.TryGetBodyExclusionFromHatchingUpdateState(out updateState);
        }

        /// <summary>
        /// Exclude body from hatching
        /// </summary>
        /// <param name="desBody">Design body</param>
        /// <returns>whether to exclude operation was successful or not</returns>
        public bool ExcludeBodyFromHatching(IDesignBody desBody)
        {
            return this.EffectiveSettings.ExcludeBodyFromHatching(desBody);
        }
        /// <summary>
        /// The hatch algorithm to use
        /// </summary>
        public int DefaultHatchAlgorithmVersion
        {
            get { return this.EffectiveSettings.DefaultHatchAlgorithmVersion; }
        }
    }
}
