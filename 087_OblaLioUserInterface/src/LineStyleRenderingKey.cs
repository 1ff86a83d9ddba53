/*
 * Builds a value key that identifies how line styles should be rendered: the detail settings'
 * default line weights and trim back, a view scale, a view id and a visual override. The detail
 * settings and scale are stored as interned key objects, so equal values share one instance and
 * the struct's equality and hash only combine four field comparisons. The shared key objects come
 * from static WeakList caches searched through LiveItems on each demand. A key built from the
 * visual override alone has no detail settings or scale, reports IsDrafting as false and falls
 * back to sentinel values.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public partial struct LineStyleRenderingKey
    {
        /// <summary>
        /// Non-drafting key: both interned keys stay null, so ViewScale reads 1, every default
        /// weight and trim back reads -1, and IsDrafting is false.
        /// </summary>
        public LineStyleRenderingKey(IHasVisualOverride visualOverride)
        {
            this.detailSettingsKey = null;
            this.viewScaleKey = null;
            this.viewIdKey = PersistentId.Empty;
            this.visualOverride = visualOverride;
        }

        /// <summary>
        /// The key of drafting line styles drawn at a scale (a block or annotation's accumulated
        /// transform): as the view form, with the scale given.
        /// </summary>
        public LineStyleRenderingKey(double scale, IEvaluation context, IEvaluation evalForDetailSettings, IHasVisualOverride visualOverride)
            : this(scale, context, evalForDetailSettings, visualOverride, 1.0)
        {
        }

        /// <summary>
        /// The scale is scale times instanceScale, so line styles inside nested blocks keep their size.
        /// </summary>
        public LineStyleRenderingKey(double scale, IEvaluation context, IEvaluation evalForDetailSettings, IHasVisualOverride visualOverride, double instanceScale)
            : this(scale, context, evalForDetailSettings, visualOverride, instanceScale, PersistentId.Empty)
        {
        }

        /// <summary>
        /// Full form that the shorter drafting constructors chain into, with instanceScale 1.0 and
        /// an empty view id by default.
        /// </summary>
        public LineStyleRenderingKey(double scale, IEvaluation context, IEvaluation evalForDetailSettings, IHasVisualOverride visualOverride, double instanceScale, PersistentId viewId)
        {
            // evalForDetailSettings, when non-null, takes precedence over context as the source of
            // the detail settings.
            this.detailSettingsKey = DetailSettingsKey.DemandDetailSettingsKey(DetailSettingsHelper.GetSettings(evalForDetailSettings ?? context));
            // Only the product is stored, so scale 0.5 with instanceScale 2 yields the same
            // interned key as scale 1 with instanceScale 1, and the two keys compare equal.
            this.viewScaleKey = ViewScaleKey.DemandViewScaleKey(scale * instanceScale);
            this.viewIdKey = viewId;
            this.visualOverride = visualOverride;
        }

        /// <summary>
        /// Copies every part but the scale. If other came from the override-only constructor,
        /// detailSettingsKey stays null, so the copy still reports IsDrafting as false even though
        /// it now has a scale.
        /// </summary>
        public LineStyleRenderingKey(LineStyleRenderingKey other, double replacementViewScale)
        {
            this.detailSettingsKey = other.detailSettingsKey;
            this.visualOverride = other.visualOverride;
            this.viewIdKey = other.viewIdKey;
            this.viewScaleKey = ViewScaleKey.DemandViewScaleKey(replacementViewScale);
        }

        private readonly DetailSettingsKey detailSettingsKey;
        private readonly IHasVisualOverride visualOverride;
        private readonly ViewScaleKey viewScaleKey;
        private readonly PersistentId viewIdKey;

        public IHasVisualOverride VisualOverride
        {
            get { return this.visualOverride; }
        }

        public double ViewScale
        {
            // A missing scale key reads as scale 1 rather than 0.
            get { return this.viewScaleKey == null ? 1 : this.viewScaleKey.ViewScale; }
        }

        public bool IsDrafting
        {
            // Both parts are needed; the drafting constructors always set both, while the
            // override-only constructor sets neither.
            get { return this.detailSettingsKey != null && this.viewScaleKey != null; }
        }

        public double DefaultThickWeight
        {
            // -1 marks the absence of detail settings for this and the three weight and trim
            // properties below.
            get { return this.detailSettingsKey == null ? -1 : this.detailSettingsKey.DefaultThickWeight; }
        }

        public double DefaultMediumWeight
        {
            get { return this.detailSettingsKey == null ? -1 : this.detailSettingsKey.DefaultMediumWeight; }
        }

        public double DefaultThinWeight
        {
            get { return this.detailSettingsKey == null ? -1 : this.detailSettingsKey.DefaultThinWeight; }
        }

        public double DefaultTrimBack
        {
            get { return this.detailSettingsKey == null ? -1 : this.detailSettingsKey.DefaultTrimBack; }
        }

        private partial class DetailSettingsKey
        {
            /// <summary>
            /// Cache shared across all keys; lookups walk only the items LiveItems yields, so the
            /// search is linear in the number of cached entries.
            /// </summary>
            private static readonly WeakList<DetailSettingsKey> detailSettingsKeys = new WeakList<DetailSettingsKey>();
            private readonly double defaultThickWeight;
            private readonly double defaultMediumWeight;
            private readonly double defaultThinWeight;
            private readonly double defaultTrimBack;

            /// <summary>
            /// Parameter order is medium, thick, thin, trim, unlike the property order; callers
            /// must match it.
            /// </summary>
            private DetailSettingsKey(double defaultMediumWeight, double defaultThickWeight, double defaultThinWeight, double defaultTrimBack)
            {
                this.defaultMediumWeight = defaultMediumWeight;
                this.defaultThickWeight = defaultThickWeight;
                this.defaultThinWeight = defaultThinWeight;
                this.defaultTrimBack = defaultTrimBack;
            }

            public double DefaultThickWeight
            {
                get { return this.defaultThickWeight; }
            }

            public double DefaultMediumWeight
            {
                get { return this.defaultMediumWeight; }
            }

            public double DefaultThinWeight
            {
                get { return this.defaultThinWeight; }
            }

            public double DefaultTrimBack
            {
                get { return this.defaultTrimBack; }
            }

            /// <summary>
            /// Returns a cached key whose four values all match by Accuracy.EqualDoubles, otherwise
            /// creates, caches and returns a new one, so repeated calls with equal settings give
            /// one instance.
            /// </summary>
            public static DetailSettingsKey DemandDetailSettingsKey(IDetailSettings detailSettings)
            {
                var dtl = detailSettings.DefaultThickLineWeight;
                var dtn = detailSettings.DefaultThinLineWeight;
                var trim = detailSettings.EffectiveTrimBack;
                var dmd = detailSettings.DefaultMediumLineWeight;
                foreach (var keyCandidate in detailSettingsKeys.LiveItems)
                {
                    if (Accuracy.EqualDoubles(keyCandidate.defaultThickWeight, dtl) &&
                        Accuracy.EqualDoubles(keyCandidate.defaultThinWeight, dtn) &&
                        Accuracy.EqualDoubles(keyCandidate.defaultMediumWeight, dmd) &&
                        Accuracy.EqualDoubles(keyCandidate.defaultTrimBack, trim))
                        return keyCandidate;
                }

                // Argument order follows the constructor's medium-first signature.
                var key = new DetailSettingsKey(dmd, dtl, dtn, trim);
                detailSettingsKeys.Add(key);
                return key;
            }
        }

        private class ViewScaleKey
        {
            /// <summary>
            /// Same caching scheme as the detail settings cache, keyed on a single scale value.
            /// </summary>
            private static readonly WeakList<ViewScaleKey> viewScaleKeys = new WeakList<ViewScaleKey>();
            private readonly double viewScale;

            private ViewScaleKey(double viewScale)
            {
                this.viewScale = viewScale;
            }

            public double ViewScale
            {
                get { return this.viewScale; }
            }

            /// <summary>
            /// Two scales that Accuracy.EqualDoubles treats as equal share the first cached key
            /// found, and its stored scale is what ViewScale later reports.
            /// </summary>
            public static ViewScaleKey DemandViewScaleKey(double viewScale)
            {
                foreach (var key in viewScaleKeys.LiveItems)
                {
                    if (Accuracy.EqualDoubles(key.viewScale, viewScale))
                        return key;
                }

                var newKey = new ViewScaleKey(viewScale);
                viewScaleKeys.Add(newKey);
                return newKey;
            }
        }

        /// <summary>
        /// Relies on the caches: equal settings and scales resolve to the same key object, so
        /// comparing the key objects compares the values behind them.
        /// </summary>
        public bool Equals(LineStyleRenderingKey other)
        {
            return Equals(other.detailSettingsKey, this.detailSettingsKey) &&
                   Equals(other.visualOverride, this.visualOverride) &&
                   Equals(other.viewScaleKey, this.viewScaleKey) &&
                   Equals(other.viewIdKey, this.viewIdKey);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            // Boxed values of any other type, including other key kinds, are never equal.
            if (obj.GetType() != typeof(LineStyleRenderingKey)) return false;
            return Equals((LineStyleRenderingKey)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the four parts with the usual multiply-by-397 and xor pattern; null
                // parts and an empty view id contribute 0, keeping the hash consistent with
                // Equals.
                return ((((((this.detailSettingsKey != null ? this.detailSettingsKey.GetHashCode() : 0) * 397) ^
                        (this.visualOverride != null ? this.visualOverride.GetHashCode() : 0)) * 397) ^
                        (this.viewScaleKey != null ? this.viewScaleKey.GetHashCode() : 0)) * 397) ^
                        (this.viewIdKey != PersistentId.Empty ? this.viewIdKey.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// Delegates to the typed Equals, so == and != follow the same field-by-field comparison.
        /// </summary>
        public static bool operator ==(LineStyleRenderingKey left, LineStyleRenderingKey right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(LineStyleRenderingKey left, LineStyleRenderingKey right)
        {
            return !left.Equals(right);
        }
    }
}
