/*
 * Presents one mesh color scheme in a property grid as five editable face colors backed by the
 * parent ColorsSettings' melmedexMeshColorSettings.amiColors. Each setter converts the Color to a
 * ColorValue, stores it only if it differs, and calls Update. Update works out whether the current
 * colors match the Part or Blue preset or are custom, keeps the Custom entry in the scheme table
 * only while they are custom, and refreshes the grid when the selected proxy changes. The
 * ShouldSerialize methods compare against initialAmiColors, the baseline that Reset rewrites after
 * restoring the defaults.
 */
namespace OblaLio
{
    using DevComponents.DotNetBar;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The scheme field only feeds SchemeName; the color properties ignore it and always act on the
    /// parent's current amiColors, so editing through any proxy changes the same stored colors.
    /// </summary>
    [TypeConverter(typeof(MelmedexMeshColorsProxyConverter))]
    internal class MelmedexMeshColorsProxy
    {
        private ColorsSettings parent;
        internal MelmedexMeshColorScheme scheme;

        internal string SchemeName
        {
            get
            {
                return ColorsSettings.GetMelmedexMeshColorSchemeName(this.scheme);
            }
        }

        public MelmedexMeshColorsProxy(ColorsSettings parent, MelmedexMeshColorScheme scheme)
        {
            this.parent = parent;
            this.scheme = scheme;
        }

        /// <summary>
        /// ReadOnly(false) keeps the color editable in the grid; the getter unwraps the stored
        /// ColorValue and the setter wraps the new Color into one.
        /// </summary>
        [ColorsDescriptionEx(ColorsAttributeByName.MelmedexDefeaturedMeshFaceColor), ReadOnly(false), ColorsDisplayNameEx(ColorsAttributeByName.MelmedexDefeaturedMeshFaceColor)]
        public Color MelmedexDefeaturedMeshFaceColor
        {
            get
            {
                return this.parent.melmedexMeshColorSettings.amiColors.defeaturedMeshFaceColor.Color;
            }
            set
            {
                var color = ColorValue.FromColor(value);
                // Skipping equal values means Update, and with it a possible grid refresh, does
                // not run when the user picks the same color again.
                if (this.parent.melmedexMeshColorSettings.amiColors.defeaturedMeshFaceColor != color)
                {
                    this.parent.melmedexMeshColorSettings.amiColors.defeaturedMeshFaceColor = color;
                    this.Update();
                }
            }
        }

        /// <summary>
        /// True once the color differs from initialAmiColors, so the grid shows it in bold as
        /// changed since the last baseline.
        /// </summary>
        public bool ShouldSerializeMelmedexDefeaturedMeshFaceColor()
        {
            return (this.parent.melmedexMeshColorSettings.initialAmiColors.defeaturedMeshFaceColor != this.parent.melmedexMeshColorSettings.amiColors.defeaturedMeshFaceColor);
        }

        [ColorsDisplayNameEx(ColorsAttributeByName.MelmedexFailedMeshFaceColor), ColorsDescriptionEx(ColorsAttributeByName.MelmedexFailedMeshFaceColor), ReadOnly(false)]
        public Color MelmedexFailedMeshFaceColor
        {
            get
            {
                return this.parent.melmedexMeshColorSettings.amiColors.failedMeshFaceColor.Color;
            }
            set
            {
                var color = ColorValue.FromColor(value);
                if (this.parent.melmedexMeshColorSettings.amiColors.failedMeshFaceColor != color)
                {
                    this.parent.melmedexMeshColorSettings.amiColors.failedMeshFaceColor = color;
                    this.Update();
                }
            }
        }

        public bool ShouldSerializeMelmedexFailedMeshFaceColor()
        {
            return (this.parent.melmedexMeshColorSettings.initialAmiColors.failedMeshFaceColor != this.parent.melmedexMeshColorSettings.amiColors.failedMeshFaceColor);
        }

        [ReadOnly(false), ColorsDisplayNameEx(ColorsAttributeByName.MelmedexGoodMeshFaceColor), ColorsDescriptionEx(ColorsAttributeByName.MelmedexGoodMeshFaceColor)]
        public Color MelmedexGoodMeshFaceColor
        {
            get
            {
                return this.parent.melmedexMeshColorSettings.amiColors.goodMeshFaceColor.Color;
            }
            set
            {
                var color = ColorValue.FromColor(value);
                if (this.parent.melmedexMeshColorSettings.amiColors.goodMeshFaceColor != color)
                {
                    this.parent.melmedexMeshColorSettings.amiColors.goodMeshFaceColor = color;
                    this.Update();
                }
            }
        }

        public bool ShouldSerializeMelmedexGoodMeshFaceColor()
        {
            return (this.parent.melmedexMeshColorSettings.initialAmiColors.goodMeshFaceColor != this.parent.melmedexMeshColorSettings.amiColors.goodMeshFaceColor);
        }

        [ReadOnly(false), ColorsDisplayNameEx(ColorsAttributeByName.MelmedexModifiedMeshFaceColor), ColorsDescriptionEx(ColorsAttributeByName.MelmedexModifiedMeshFaceColor)]
        public Color MelmedexModifiedMeshFaceColor
        {
            get
            {
                return this.parent.melmedexMeshColorSettings.amiColors.modifiedMeshFaceColor.Color;
            }
            set
            {
                var color = ColorValue.FromColor(value);
                if (this.parent.melmedexMeshColorSettings.amiColors.modifiedMeshFaceColor != color)
                {
                    this.parent.melmedexMeshColorSettings.amiColors.modifiedMeshFaceColor = color;
                    this.Update();
                }
            }
        }

        public bool ShouldSerializeMelmedexModifiedMeshFaceColor()
        {
            return (this.parent.melmedexMeshColorSettings.initialAmiColors.modifiedMeshFaceColor != this.parent.melmedexMeshColorSettings.amiColors.modifiedMeshFaceColor);
        }

        [ReadOnly(false), ColorsDescriptionEx(ColorsAttributeByName.MelmedexSectionedMeshFaceColor), ColorsDisplayNameEx(ColorsAttributeByName.MelmedexSectionedMeshFaceColor)]
        public Color MelmedexSectionedMeshFaceColor
        {
            get
            {
                return this.parent.melmedexMeshColorSettings.amiColors.sectionedMeshFaceColor.Color;
            }
            set
            {
                var color = ColorValue.FromColor(value);
                if (this.parent.melmedexMeshColorSettings.amiColors.sectionedMeshFaceColor != color)
                {
                    this.parent.melmedexMeshColorSettings.amiColors.sectionedMeshFaceColor = color;
                    this.Update();
                }
            }
        }

        public bool ShouldSerializeMelmedexSectionedMeshFaceColor()
        {
            return (this.parent.melmedexMeshColorSettings.initialAmiColors.sectionedMeshFaceColor != this.parent.melmedexMeshColorSettings.amiColors.sectionedMeshFaceColor);
        }

        /// <summary>
        /// Picks the proxy whose preset equals the whole current color set. For example, changing
        /// the good-face color away from the Part preset makes amiColors equal neither
        /// amiColorsPart nor amiColorsBlue, so Custom is chosen, added to
        /// melmedexMeshColorSchemeTable if missing, and becomes the selected proxy with a grid
        /// refresh. Changing the color back to the Part value removes the Custom entry and switches
        /// the selection to Part.
        /// </summary>
        internal void Update()
        {
            MelmedexMeshColorsProxy item;
            string customName = ColorsSettings.GetMelmedexMeshColorSchemeName(MelmedexMeshColorScheme.Custom);
            if (this.parent.melmedexMeshColorSettings.amiColors == this.parent.melmedexMeshColorSettings.amiColorsPart)
            {
                item = this.parent.melmedexMeshColorSchemes[MelmedexMeshColorScheme.Part];
                this.parent.melmedexMeshColorSchemeTable.Remove(customName);
            }
            else if (this.parent.melmedexMeshColorSettings.amiColors == this.parent.melmedexMeshColorSettings.amiColorsBlue)
            {
                item = this.parent.melmedexMeshColorSchemes[MelmedexMeshColorScheme.Blue];
                this.parent.melmedexMeshColorSchemeTable.Remove(customName);
            }
            else
            {
                item = this.parent.melmedexMeshColorSchemes[MelmedexMeshColorScheme.Custom];
                if (!this.parent.melmedexMeshColorSchemeTable.ContainsKey(customName))
                {
                    // This is the same proxy already held in item; adding it keeps the Custom
                    // entry in the table only while the colors match neither preset.
                    MelmedexMeshColorsProxy customProxy = this.parent.melmedexMeshColorSchemes[MelmedexMeshColorScheme.Custom];
                    this.parent.melmedexMeshColorSchemeTable.Add(customName, customProxy);
                }
            }
            // The reference comparison refreshes the grid only when the selected scheme changes,
            // not on every color edit; RefreshGrid is called on the ColorsSettings' own parent.
            if (!object.ReferenceEquals(this.parent.melmedexMeshColorSettings.proxy, item))
            {
                this.parent.melmedexMeshColorSettings.proxy = item;
                this.parent.parent.RefreshGrid();
            }
        }

        /// <summary>
        /// Restores the five face colors from UserSettings defaults and returns whether any of them
        /// changed; it does not call RefreshGrid itself.
        /// </summary>
        internal bool Reset()
        {
            bool changed = false;
            var melmedexMeshColors = this.parent.melmedexMeshColorSettings;
            var defaults = UserSettings.Default;
            // Each color follows the same pattern: reset the named UserSettings entry, then copy
            // its value into amiColors only when it differs, setting changed.
            defaults.Reset("AnalysisGoodMeshFaceColor");
            if (melmedexMeshColors.amiColors.goodMeshFaceColor != defaults.AnalysisGoodMeshFaceColor)
            {
                melmedexMeshColors.amiColors.goodMeshFaceColor = defaults.AnalysisGoodMeshFaceColor;
                changed = true;
            }
            defaults.Reset("AnalysisModifiedMeshFaceColor");
            if (melmedexMeshColors.amiColors.modifiedMeshFaceColor != defaults.AnalysisModifiedMeshFaceColor)
            {
                melmedexMeshColors.amiColors.modifiedMeshFaceColor = defaults.AnalysisModifiedMeshFaceColor;
                changed = true;
            }
            defaults.Reset("AnalysisFailedMeshFaceColor");
            if (melmedexMeshColors.amiColors.failedMeshFaceColor != defaults.AnalysisFailedMeshFaceColor)
            {
                melmedexMeshColors.amiColors.failedMeshFaceColor = defaults.AnalysisFailedMeshFaceColor;
                changed = true;
            }
            defaults.Reset("AnalysisDefeaturedMeshFaceColor");
            if (melmedexMeshColors.amiColors.defeaturedMeshFaceColor != defaults.AnalysisDefeaturedMeshFaceColor)
            {
                melmedexMeshColors.amiColors.defeaturedMeshFaceColor = defaults.AnalysisDefeaturedMeshFaceColor;
                changed = true;
            }
            defaults.Reset("AnalysisSectionedMeshFaceColor");
            if (melmedexMeshColors.amiColors.sectionedMeshFaceColor != defaults.AnalysisSectionedMeshFaceColor)
            {
                melmedexMeshColors.amiColors.sectionedMeshFaceColor = defaults.AnalysisSectionedMeshFaceColor;
                changed = true;
            }
            // Making the restored colors the new baseline makes every ShouldSerialize check return
            // false, so none of the five shows as changed afterwards.
            melmedexMeshColors.initialAmiColors = melmedexMeshColors.amiColors;
            // Selects Part and removes the Custom entry directly rather than through Update, so no
            // comparison with amiColorsPart or amiColorsBlue is made here.
            melmedexMeshColors.proxy = this.parent.melmedexMeshColorSchemes[MelmedexMeshColorScheme.Part];
            this.parent.melmedexMeshColorSchemeTable.Remove(ColorsSettings.GetMelmedexMeshColorSchemeName(MelmedexMeshColorScheme.Custom));
            return changed;
        }
    }
}
