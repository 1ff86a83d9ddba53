/*
 * Gives the shared-topology colour settings a property-grid face. ShareTopoColorsProxy turns each
 * ColorValue in parent.shareTopoColorsSettings.colors into a Color property, and every proxy of
 * the same parent reads and writes those same fields. A setter stores a new value only when it
 * differs, then calls Update. Update switches the settings between the Default and Custom scheme
 * proxies, keeps the Custom entry in the scheme table only while the colours differ from the
 * defaults, and refreshes the grid when the active proxy changes. Reset reloads every colour from
 * UserSettings, takes that result as the new baseline, and selects Default again.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable 0618,0612,1591

namespace OblaLio {
    /// <summary>
    /// Keeps only a reference to its ColorsSettings, and its grid display is left to
    /// DrawingColorsSettingsConverter.
    /// </summary>
    [TypeConverter(typeof(DrawingColorsSettingsConverter))]
    internal class DrawingColorsSettings {
        private ColorsSettings parent;
        
        public DrawingColorsSettings(ColorsSettings parent) {
            this.parent = parent;
        }
    }

    /// <summary>
    /// One proxy object per ShareTopoColorScheme, held in parent.shareTopoColorSchemes; the scheme
    /// field only labels the proxy, because the colour getters never read it.
    /// </summary>
    [TypeConverter(typeof(ShareTopoColorsSettingsConverter))]
    internal class ShareTopoColorsProxy {
        private ColorsSettings parent;
        internal ShareTopoColorScheme scheme;

        /// <summary>
        /// Derived each time from the scheme through ColorsSettings, so it follows any change to
        /// the scheme field.
        /// </summary>
        internal string SchemeName {
            get { return ColorsSettings.GetShareTopoColorSchemeName(scheme); }
        }

        public ShareTopoColorsProxy(ColorsSettings parent, ShareTopoColorScheme scheme) {
            this.parent = parent;
            this.scheme = scheme;
        }

        /// <summary>
        /// Each colour property follows this pattern: the getter unwraps the live ColorValue, and
        /// the setter converts the incoming Color back to a ColorValue.
        /// </summary>
        [ColorsDescriptionEx(ColorsAttributeByName.FreeBeamCurveColor)]
        [ReadOnly(false)]
        [ColorsDisplayNameEx(ColorsAttributeByName.FreeBeamCurveColor)]
        public Color FreeBeamColor {
            get {
                return parent.shareTopoColorsSettings.colors.freeBeamCurveColor.Color;
            }
            set {
                ColorValue color = ColorValue.FromColor(value);
                // Setting a colour to its current value returns here without calling Update, so it
                // neither swaps the scheme nor refreshes the grid.
                if (parent.shareTopoColorsSettings.colors.freeBeamCurveColor != color) {
                    parent.shareTopoColorsSettings.colors.freeBeamCurveColor = color;
                    Update();
                }
            }
        }

        /// <summary>
        /// By the ShouldSerialize&lt;Property&gt; convention of System.ComponentModel, the property
        /// counts as changed, and the grid shows it in bold, only while the current value differs
        /// from initialColors.
        /// </summary>
        public bool ShouldSerializeFreeBeamColor() {
            return (parent.shareTopoColorsSettings.initialColors.freeBeamCurveColor != parent.shareTopoColorsSettings.colors.freeBeamCurveColor);
        }

        [ColorsDescriptionEx(ColorsAttributeByName.OnePointBeamCurveColor)]
        [ReadOnly(false)]
        [ColorsDisplayNameEx(ColorsAttributeByName.OnePointBeamCurveColor)]
        public Color OnePointBeamColor {
            get {
                return parent.shareTopoColorsSettings.colors.onePointBeamCurveColor.Color;
            }
            set {
                ColorValue color = ColorValue.FromColor(value);
                if (parent.shareTopoColorsSettings.colors.onePointBeamCurveColor != color) {
                    parent.shareTopoColorsSettings.colors.onePointBeamCurveColor = color;
                    Update();
                }
            }
        }

        public bool ShouldSerializeOnePointBeamColor() {
            return (parent.shareTopoColorsSettings.initialColors.onePointBeamCurveColor != parent.shareTopoColorsSettings.colors.onePointBeamCurveColor);
        }

        [ColorsDescriptionEx(ColorsAttributeByName.TwoPointBeamCurveColor)]
        [ReadOnly(false)]
        [ColorsDisplayNameEx(ColorsAttributeByName.TwoPointBeamCurveColor)]
        public Color TwoPointBeamColor {
            get {
                return parent.shareTopoColorsSettings.colors.twoPointBeamCurveColor.Color;
            }
            set {
                ColorValue color = ColorValue.FromColor(value);
                if (parent.shareTopoColorsSettings.colors.twoPointBeamCurveColor != color) {
                    parent.shareTopoColorsSettings.colors.twoPointBeamCurveColor = color;
                    Update();
                }
            }
        }

        public bool ShouldSerializeTwoPointBeamColor() {
            return parent.shareTopoColorsSettings.initialColors.twoPointBeamCurveColor != parent.shareTopoColorsSettings.colors.twoPointBeamCurveColor;
        }

        /// <summary>
        /// Backed by notSharedSingleEdgeColor; Reset loads this field from the "LaminarEdgeColor"
        /// setting.
        /// </summary>
        [ColorsDescriptionEx(ColorsAttributeByName.NotSharedSingleEdgeColor)]
        [ReadOnly(false)]
        [ColorsDisplayNameEx(ColorsAttributeByName.NotSharedSingleEdgeColor)]
        public Color LaminarEdgeColor {
            get {
                return parent.shareTopoColorsSettings.colors.notSharedSingleEdgeColor.Color;
            }
            set {
                ColorValue color = ColorValue.FromColor(value);
                if (parent.shareTopoColorsSettings.colors.notSharedSingleEdgeColor != color) {
                    parent.shareTopoColorsSettings.colors.notSharedSingleEdgeColor = color;
                    Update();
                }
            }
        }

        public bool ShouldSerializeLaminarEdgeColor() {
            return parent.shareTopoColorsSettings.initialColors.notSharedSingleEdgeColor != parent.shareTopoColorsSettings.colors.notSharedSingleEdgeColor;
        }

        /// <summary>
        /// Backed by notSharedMultipleEdgeColor and loaded by Reset from "NotSharedEdgeColor"; the
        /// ShouldSerialize method below must keep this exact spelling to stay bound to the
        /// property.
        /// </summary>
        [ColorsDescriptionEx(ColorsAttributeByName.NotSharedMultipleEdgeColor)]
        [ReadOnly(false)]
        [ColorsDisplayNameEx(ColorsAttributeByName.NotSharedMultipleEdgeColor)]
        public Color NotSharedMaltipleEdgeColor {
            get {
                return parent.shareTopoColorsSettings.colors.notSharedMultipleEdgeColor.Color;
            }
            set {
                ColorValue color = ColorValue.FromColor(value);
                if (parent.shareTopoColorsSettings.colors.notSharedMultipleEdgeColor != color) {
                    parent.shareTopoColorsSettings.colors.notSharedMultipleEdgeColor = color;
                    Update();
                }
            }
        }

        public bool ShouldSerializeNotSharedMaltipleEdgeColor() {
            return parent.shareTopoColorsSettings.initialColors.notSharedMultipleEdgeColor != parent.shareTopoColorsSettings.colors.notSharedMultipleEdgeColor;
        }

        [ColorsDescriptionEx(ColorsAttributeByName.DoubleSharedEdgeColor)]
        [ReadOnly(false)]
        [ColorsDisplayNameEx(ColorsAttributeByName.DoubleSharedEdgeColor)]
        public Color DoubleSharedEdgeColor {
            get {
                return parent.shareTopoColorsSettings.colors.sharedDoubleEdgeColor.Color;
            }
            set {
                ColorValue color = ColorValue.FromColor(value);
                if (parent.shareTopoColorsSettings.colors.sharedDoubleEdgeColor != color) {
                    parent.shareTopoColorsSettings.colors.sharedDoubleEdgeColor = color;
                    Update();
                }
            }
        }

        public bool ShouldSerializeDoubleSharedEdgeColor() {
            return parent.shareTopoColorsSettings.initialColors.sharedDoubleEdgeColor != parent.shareTopoColorsSettings.colors.sharedDoubleEdgeColor;
        }

        [ColorsDescriptionEx(ColorsAttributeByName.TripleSharedEdgeColor)]
        [ReadOnly(false)]
        [ColorsDisplayNameEx(ColorsAttributeByName.TripleSharedEdgeColor)]
        public Color TripleSharedEdgeColor {
            get {
                return parent.shareTopoColorsSettings.colors.sharedTripleEdgeColor.Color;
            }
            set {
                ColorValue color = ColorValue.FromColor(value);
                if (parent.shareTopoColorsSettings.colors.sharedTripleEdgeColor != color) {
                    parent.shareTopoColorsSettings.colors.sharedTripleEdgeColor = color;
                    Update();
                }
            }
        }

        public bool ShouldSerializeTripleSharedEdgeColor() {
            return parent.shareTopoColorsSettings.initialColors.sharedTripleEdgeColor != parent.shareTopoColorsSettings.colors.sharedTripleEdgeColor;
        }

        [ColorsDescriptionEx(ColorsAttributeByName.MultiSharedEdgeColor)]
        [ReadOnly(false)]
        [ColorsDisplayNameEx(ColorsAttributeByName.MultiSharedEdgeColor)]
        public Color MultiSharedEdgeColor {
            get {
                return parent.shareTopoColorsSettings.colors.sharedMultipleEdgeColor.Color;
            }
            set {
                ColorValue color = ColorValue.FromColor(value);
                if (parent.shareTopoColorsSettings.colors.sharedMultipleEdgeColor != color) {
                    parent.shareTopoColorsSettings.colors.sharedMultipleEdgeColor = color;
                    Update();
                }
            }
        }

        public bool ShouldSerializeMultiSharedEdgeColor() {
            return parent.shareTopoColorsSettings.initialColors.sharedMultipleEdgeColor != parent.shareTopoColorsSettings.colors.sharedMultipleEdgeColor;
        }

        /// <summary>
        /// Backed by sharedMultipleFaceColor, the only face colour here; the other fields hold edge
        /// or beam colours.
        /// </summary>
        [ColorsDescriptionEx(ColorsAttributeByName.SharedFaceColor)]
        [ReadOnly(false)]
        [ColorsDisplayNameEx(ColorsAttributeByName.SharedFaceColor)]
        public Color SharedFaceColor {
            get {
                return parent.shareTopoColorsSettings.colors.sharedMultipleFaceColor.Color;
            }
            set {
                ColorValue color = ColorValue.FromColor(value);
                if (parent.shareTopoColorsSettings.colors.sharedMultipleFaceColor != color) {
                    parent.shareTopoColorsSettings.colors.sharedMultipleFaceColor = color;
                    Update();
                }
            }
        }

        public bool ShouldSerializeSharedFaceColor() {
            return parent.shareTopoColorsSettings.initialColors.sharedMultipleFaceColor != parent.shareTopoColorsSettings.colors.sharedMultipleFaceColor;
        }

        /// <summary>
        /// Chooses the active proxy from the whole colour set and keeps the scheme table in step
        /// with it. For example, if FreeBeamColor is changed away from its default while Default is
        /// active, the colours no longer equal DefaultColors, so Custom is chosen, its name is
        /// added to the table and the grid refreshes. If the colour is later set back so that all
        /// nine match the defaults, Default is chosen again and the Custom entry is removed.
        /// </summary>
        internal void Update() {
            ShareTopoColorsProxy proxy;
            string shareTopoSchemeName = ColorsSettings.GetShareTopoColorSchemeName(ShareTopoColorScheme.Custom);
            // The whole set is compared at once, so a single differing colour is enough to select
            // Custom.
            if (parent.shareTopoColorsSettings.colors == ShareTopoColors.DefaultColors) {
                proxy = parent.shareTopoColorSchemes[ShareTopoColorScheme.Default];
                parent.shareTopoColorSchemeTable.Remove(shareTopoSchemeName);
            } else {
                proxy = parent.shareTopoColorSchemes[ShareTopoColorScheme.Custom];
                // The check prevents Dictionary-style Add from failing on a second edit while
                // Custom is already listed.
                if (!parent.shareTopoColorSchemeTable.ContainsKey(shareTopoSchemeName)) {
                    ShareTopoColorsProxy newcustomshareTopoColor = parent.shareTopoColorSchemes[ShareTopoColorScheme.Custom];
                    parent.shareTopoColorSchemeTable.Add(shareTopoSchemeName, newcustomshareTopoColor);
                }
            }

            // The casts force a reference comparison, so the grid is rebuilt only when the active
            // proxy object actually switches, not on every edit within the Custom scheme.
            if ((object)parent.shareTopoColorsSettings.proxy != (object)proxy) {
                parent.shareTopoColorsSettings.proxy = proxy;
                parent.parent.RefreshGrid();
            }
        }

        /// <summary>
        /// Returns true when at least one of the nine colours ends up different from its value
        /// before the call; the thickness resets never affect the result.
        /// </summary>
        internal bool Reset() {
            bool changed = false;
            ShareTopoColors colors = parent.shareTopoColorsSettings;

            // Each setting is reset by name before it is read, so the value copied in is the one
            // the reset leaves.
            UserSettings.Default.Reset("SharedFaceColor");
            ColorValue col = ColorValue.FromColor(UserSettings.Default.SharedFaceColor);
            if (colors.colors.sharedMultipleFaceColor != col) {
                colors.colors.sharedMultipleFaceColor = col;
                changed = true;
            }
            UserSettings.Default.Reset("FreeBeamCurveColor");
            col = ColorValue.FromColor(UserSettings.Default.FreeBeamCurveColor);
            if (colors.colors.freeBeamCurveColor != col) {
                colors.colors.freeBeamCurveColor = col;
                changed = true;
            }
            UserSettings.Default.Reset("DoubleSharedEdgeColor");
            col = ColorValue.FromColor(UserSettings.Default.DoubleSharedEdgeColor);
            if (colors.colors.sharedDoubleEdgeColor != col) {
                colors.colors.sharedDoubleEdgeColor = col;
                changed = true;
            }
            UserSettings.Default.Reset("TripleSharedEdgeColor");
            col = ColorValue.FromColor(UserSettings.Default.TripleSharedEdgeColor);
            if (colors.colors.sharedTripleEdgeColor != col) {
                colors.colors.sharedTripleEdgeColor = col;
                changed = true;
            }
            UserSettings.Default.Reset("MultiSharedEdgeColor");
            col = ColorValue.FromColor(UserSettings.Default.MultiSharedEdgeColor);
            if (colors.colors.sharedMultipleEdgeColor != col) {
                colors.colors.sharedMultipleEdgeColor = col;
                changed = true;
            }
            UserSettings.Default.Reset("LaminarEdgeColor");
            col = ColorValue.FromColor(UserSettings.Default.LaminarEdgeColor);
            if (colors.colors.notSharedSingleEdgeColor != col) {
                colors.colors.notSharedSingleEdgeColor = col;
                changed = true;
            }
            // The setting names here do not always match the proxy property names:
            // "LaminarEdgeColor" and "NotSharedEdgeColor" feed the two not-shared edge fields.
            UserSettings.Default.Reset("NotSharedEdgeColor");
            col = ColorValue.FromColor(UserSettings.Default.NotSharedEdgeColor);
            if (colors.colors.notSharedMultipleEdgeColor != col) {
                colors.colors.notSharedMultipleEdgeColor = col;
                changed = true;
            }
            UserSettings.Default.Reset("OnePointBeamCurveColor");
            col = ColorValue.FromColor(UserSettings.Default.OnePointBeamCurveColor);
            if (colors.colors.onePointBeamCurveColor != col) {
                colors.colors.onePointBeamCurveColor = col;
                changed = true;
            }
            UserSettings.Default.Reset("TwoPointBeamCurveColor");
            col = ColorValue.FromColor(UserSettings.Default.TwoPointBeamCurveColor);
            if (colors.colors.twoPointBeamCurveColor != col) {
                colors.colors.twoPointBeamCurveColor = col;
                changed = true;
            }

            // The edge thickness settings are reset together with the colours, but none of them is
            // stored in the colour set or counted in changed.
            UserSettings.Default.Reset("NotSharedDoubleEdgeThickness");
            UserSettings.Default.Reset("NotSharedSingleEdgeThickness");
            UserSettings.Default.Reset("SharedTripleEdgeThickness");
            UserSettings.Default.Reset("SharedDoubleEdgeThickness");
            UserSettings.Default.Reset("SharedMultipleEdgeThickness");

            // The baseline becomes the reset values, so every ShouldSerialize method returns false
            // afterwards and the grid marks nothing as modified.
            colors.initialColors = colors.colors;

            // Unlike Update, this sets Default and drops the Custom entry without comparing
            // against DefaultColors and without calling RefreshGrid.
            colors.proxy = parent.shareTopoColorSchemes[ShareTopoColorScheme.Default];
            parent.shareTopoColorSchemeTable.Remove(ColorsSettings.GetShareTopoColorSchemeName(ShareTopoColorScheme.Custom));
            return changed;
        }
    }
}
