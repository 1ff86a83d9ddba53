/*
 * Builds, once per construction, lookup tables that map localized scheme names to scheme values or
 * per-scheme objects, and loads each colour group's current values from UserSettings.Default,
 * keeping what was loaded as the baseline that the ShouldSerialize methods compare with. The
 * public properties hand out the selected group object, and the analysis-mesh and shared-topology
 * setters swap the active colours when a different proxy is chosen, first saving the custom
 * colours so they come back later. Reset moves the highlight choice to Custom and then asks every
 * group to reset itself. ColorsDisplayNameEx resolves a ColorsAttributeByName value to localized
 * text through one static dictionary that is filled by its static constructor and can be rebuilt
 * by UpdateDisplayNames.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace OblaLio
{
    /// <summary>
    /// Owns one settings object per colour group; DesignColorsSettings, HighlightColorsSettings,
    /// ObjectColorsSettings, FacetsColors and both proxy types are given this instance when built,
    /// while MelmedexMeshColors and ShareTopoColors are built without it.
    /// </summary>
    internal class ColorsSettings : IDisposable
    {
        internal AppearanceOptionsControl parent;
        
        /// Колор-схемы внешего вида.
        internal ColorScheme initialColorScheme;
        /// <summary>
        /// Keys are localized resource strings, so two resources with equal text would make the
        /// constructor's Add throw ArgumentException.
        /// </summary>
        internal Dictionary<string, ColorScheme> colorSchemeTable =
            new Dictionary<string, ColorScheme>();

        /// Цветовые схемы подсветки выбранных объектов.
        internal Dictionary<string, HighlightColorsSettings> highlightColorSchemeTable =
            new Dictionary<string, HighlightColorsSettings>();

        /// Цветовые схемы окраски объектов.
        internal Dictionary<string, ObjectColorScheme> objectColorSchemeTable =
            new Dictionary<string, ObjectColorScheme>();

        /// <summary>
        /// Holds Default always and the Custom proxy only when the stored shared-topology colours
        /// differed from ShareTopoColors.DefaultColors at load.
        /// </summary>
        internal Dictionary<string, ShareTopoColorsProxy> shareTopoColorSchemeTable =
            new Dictionary<string, ShareTopoColorsProxy>();
        
        /// <summary>
        /// Always holds exactly the Default and Custom proxies, so lookups by enum value cannot
        /// miss.
        /// </summary>
        internal Dictionary<ShareTopoColorScheme, ShareTopoColorsProxy> shareTopoColorSchemes =
            new Dictionary<ShareTopoColorScheme, ShareTopoColorsProxy>();

        /// Цветовые схемы фонов.
        internal Dictionary<string, SceneBackground> designBackGroundColorSchemeTable =
            new Dictionary<string, SceneBackground>();

        /// <summary>
        /// The instance created here is replaced by InitMelmedexMeshColorSettings during
        /// construction.
        /// </summary>
        internal Dictionary<string, MelmedexMeshColorsProxy> melmedexMeshColorSchemeTable =
            new Dictionary<string, MelmedexMeshColorsProxy>();

        /// <summary>
        /// Keyed by enum value and always holds Part, Blue and Custom; melmedexMeshColorSchemeTable
        /// may leave out Custom.
        /// </summary>
        internal Dictionary<MelmedexMeshColorScheme, MelmedexMeshColorsProxy> melmedexMeshColorSchemes =
            new Dictionary<MelmedexMeshColorScheme, MelmedexMeshColorsProxy>();

        internal DesignColorsSettings designColorsSettings = null;
        /// <summary>
        /// The highlight scheme object selected now; compared by reference with
        /// initialHighlightColorsSettings.
        /// </summary>
        HighlightColorsSettings highlightColorsSettings;
        /// <summary>
        /// The highlight scheme object selected at load, or the Custom one after Reset changed the
        /// choice.
        /// </summary>
        HighlightColorsSettings initialHighlightColorsSettings;
        internal FacetsColors facetsColorSettings;
        /// <summary>
        /// Carries the Part and Blue presets, the active colours, the saved custom colours and the
        /// active and initial proxies used by the MelmedexMesh property.
        /// </summary>
        internal MelmedexMeshColors melmedexMeshColorSettings = null;
        ObjectColorsSettings objectColorsSettings = null;
        internal ShareTopoColors shareTopoColorsSettings = null;
        
        /// <summary>
        /// Fills the scheme tables and reads every colour group from UserSettings; what is read is
        /// also the baseline the ShouldSerialize methods compare with.
        /// </summary>
        internal ColorsSettings(AppearanceOptionsControl parent)
        {
            this.parent = parent;
            colorSchemeTable.Add(Properties.Resources.ColorSchemeWhite, ColorScheme.White);
            colorSchemeTable.Add(Properties.Resources.ColorSchemeBlack, ColorScheme.Black);
            // The background table is filled before DesignColorsSettings receives this, so it is
            // complete if that constructor reads it.
            designBackGroundColorSchemeTable.Add(Properties.Resources.DesignBackgroundColor, SceneBackground.Solid);
            designBackGroundColorSchemeTable.Add(Properties.Resources.DesignBackgroundGradient, SceneBackground.Gradient);
            designBackGroundColorSchemeTable.Add(Properties.Resources.DesignBackgroundEnvironment, SceneBackground.Environment);
            designColorsSettings = new DesignColorsSettings(this);
            // Captured right after creation; ShouldSerializeDesignColorsSettings compares the
            // current Scheme against this value.
            initialColorScheme = designColorsSettings.Scheme;

            // Each scheme object is keyed by the same name GetHighlightColorSchemeName returns, so
            // the lookup on the next statement finds it.
            foreach (HighlightColorScheme scheme in new[] { HighlightColorScheme.Classic, HighlightColorScheme.Default, HighlightColorScheme.Custom })
                highlightColorSchemeTable.Add(GetHighlightColorSchemeName(scheme), new HighlightColorsSettings(this, scheme));
            // A stored scheme value outside the three listed maps to the Classic name, so the
            // lookup still succeeds; current and initial start as the same instance, so nothing
            // counts as changed yet.
            initialHighlightColorsSettings = highlightColorsSettings =
                highlightColorSchemeTable[GetHighlightColorSchemeName(UserSettings.Default.HighlightColorScheme)];

            // The object scheme table is filled before ObjectColorsSettings receives this.
            objectColorSchemeTable.Add(Properties.Resources.ObjectColorSchemeDefault, ObjectColorScheme.Default);
            objectColorSchemeTable.Add(Properties.Resources.ObjectColorSchemeCustom, ObjectColorScheme.Custom);
            objectColorsSettings = new ObjectColorsSettings(this);

            facetsColorSettings = new FacetsColors(this);
            // Mesh and shared-topology groups are set up last; each replaces its own dictionaries
            // and reads its stored colours.
            InitMelmedexMeshColorSettings();
            InitShareTopoColorSettings();
        }

        /// <summary>
        /// Any value other than Classic, Default or Custom yields the Classic name, the same text
        /// as Classic itself.
        /// </summary>
        internal static string GetHighlightColorSchemeName(HighlightColorScheme scheme)
        {
            switch (scheme)
            {
                case HighlightColorScheme.Classic:
                    return Properties.Resources.HighlightColorSchemeClassic;
                case HighlightColorScheme.Default:
                    return Properties.Resources.HighlightColorSchemeDefault;
                case HighlightColorScheme.Custom:
                    return Properties.Resources.HighlightColorSchemeCustom;
                default:
                    return Properties.Resources.HighlightColorSchemeClassic;
            }
        }

        /// <summary>
        /// Returns an empty string for any GradientType other than the two listed.
        /// </summary>
        internal static string GetGradientTypeName(GradientType scheme)
        {
            switch (scheme)
            {
                case GradientType.Lienar:
                    return Properties.Resources.GradientLinear;
                case GradientType.Radial:
                    return Properties.Resources.GradientRadial;
            }
            return string.Empty;
        }

        /// <summary>
        /// Unknown values fall back to the Part name. The value returned is also the key of
        /// melmedexMeshColorSchemeTable, so it has to be the same string in both places.
        /// </summary>
        internal static string GetMelmedexMeshColorSchemeName(MelmedexMeshColorScheme scheme)
        {
            switch (scheme)
            {
                case MelmedexMeshColorScheme.Part:
                    return Properties.Resources.MelmedexMeshColorSchemePart;
                case MelmedexMeshColorScheme.Blue:
                    return Properties.Resources.MelmedexMeshColorSchemeBlue;
                case MelmedexMeshColorScheme.Custom:
                    return Properties.Resources.MelmedexMeshColorSchemeCustom;
                default:
                    return Properties.Resources.MelmedexMeshColorSchemePart;
            }
        }

        /// <summary>
        /// Any value other than Default or Custom yields the Default name.
        /// </summary>
        internal static string GetShareTopoColorSchemeName(ShareTopoColorScheme scheme)
        {
            switch (scheme)
            {
                case ShareTopoColorScheme.Default:
                    return Properties.Resources.ShareTopoColorSchemeDefault;
                case ShareTopoColorScheme.Custom:
                    return Properties.Resources.ShareTopoColorSchemeCustom;
                default:
                    return Properties.Resources.ShareTopoColorSchemeDefault;
            }
        }

        /// <summary>
        /// Builds the presets, fills both mesh dictionaries, reads the five stored analysis-mesh
        /// colours and picks the proxy whose preset they match; it runs from the constructor only.
        /// </summary>
        void InitMelmedexMeshColorSettings()
        {
            melmedexMeshColorSettings = new MelmedexMeshColors();
            // Part and Blue presets are built from static colours; of the five, only the good face
            // colour differs between them (goodMeshFaceColor versus goodMeshFaceColorBlue).
            melmedexMeshColorSettings.amiColorsPart.goodMeshFaceColor = MelmedexMeshColors.goodMeshFaceColor;
            melmedexMeshColorSettings.amiColorsPart.failedMeshFaceColor = MelmedexMeshColors.failedMeshFaceColor;
            melmedexMeshColorSettings.amiColorsPart.modifiedMeshFaceColor = MelmedexMeshColors.modifiedMeshFaceColor;
            melmedexMeshColorSettings.amiColorsPart.defeaturedMeshFaceColor = MelmedexMeshColors.defeaturedMeshFaceColor;
            melmedexMeshColorSettings.amiColorsPart.sectionedMeshFaceColor = MelmedexMeshColors.sectionedMeshFaceColor;
            melmedexMeshColorSettings.amiColorsBlue.goodMeshFaceColor = MelmedexMeshColors.goodMeshFaceColorBlue;
            melmedexMeshColorSettings.amiColorsBlue.failedMeshFaceColor = MelmedexMeshColors.failedMeshFaceColor;
            melmedexMeshColorSettings.amiColorsBlue.modifiedMeshFaceColor = MelmedexMeshColors.modifiedMeshFaceColor;
            melmedexMeshColorSettings.amiColorsBlue.defeaturedMeshFaceColor = MelmedexMeshColors.defeaturedMeshFaceColor;
            melmedexMeshColorSettings.amiColorsBlue.sectionedMeshFaceColor = MelmedexMeshColors.sectionedMeshFaceColor;

            // Fresh dictionaries, so entries from any earlier fill are gone before the Add calls
            // below, which would otherwise throw on duplicate keys.
            melmedexMeshColorSchemes = new Dictionary<MelmedexMeshColorScheme, MelmedexMeshColorsProxy>();
            melmedexMeshColorSchemeTable = new Dictionary<string, MelmedexMeshColorsProxy>();
            // Part and Blue go into both dictionaries; Custom goes only into the enum-keyed one
            // here and reaches the name table further down only when the stored colours are
            // custom.
            MelmedexMeshColorsProxy item = new MelmedexMeshColorsProxy(this, MelmedexMeshColorScheme.Part);
            melmedexMeshColorSchemes.Add(MelmedexMeshColorScheme.Part, item);
            melmedexMeshColorSchemeTable.Add(GetMelmedexMeshColorSchemeName(MelmedexMeshColorScheme.Part), item);
            item = new MelmedexMeshColorsProxy(this, MelmedexMeshColorScheme.Blue);
            melmedexMeshColorSchemes.Add(MelmedexMeshColorScheme.Blue, item);
            melmedexMeshColorSchemeTable.Add(GetMelmedexMeshColorSchemeName(MelmedexMeshColorScheme.Blue), item);
            item = new MelmedexMeshColorsProxy(this, MelmedexMeshColorScheme.Custom);
            melmedexMeshColorSchemes.Add(MelmedexMeshColorScheme.Custom, item);

            // The active colours come from the five stored UserSettings values, not from either
            // preset.
            melmedexMeshColorSettings.amiColors.goodMeshFaceColor =
                UserSettings.Default.AnalysisGoodMeshFaceColor;
            melmedexMeshColorSettings.amiColors.failedMeshFaceColor = 
                UserSettings.Default.AnalysisFailedMeshFaceColor;
            melmedexMeshColorSettings.amiColors.modifiedMeshFaceColor = 
                UserSettings.Default.AnalysisModifiedMeshFaceColor;
            melmedexMeshColorSettings.amiColors.defeaturedMeshFaceColor = 
                UserSettings.Default.AnalysisDefeaturedMeshFaceColor;
            melmedexMeshColorSettings.amiColors.sectionedMeshFaceColor = 
                UserSettings.Default.AnalysisSectionedMeshFaceColor;

            // Recorded as the loaded baseline of the active colours.
            melmedexMeshColorSettings.initialAmiColors = melmedexMeshColorSettings.amiColors;

            MelmedexMeshColorScheme scheme;
            // Chooses the scheme by comparing the loaded colours with each preset in turn: equal
            // to Part picks Part, else equal to Blue picks Blue, else Custom; Part is tested
            // first, so colours equal to both would pick Part.
            if (melmedexMeshColorSettings.amiColors == melmedexMeshColorSettings.amiColorsPart) 
                scheme = MelmedexMeshColorScheme.Part;
            else if (melmedexMeshColorSettings.amiColors == melmedexMeshColorSettings.amiColorsBlue) 
                scheme = MelmedexMeshColorScheme.Blue;
            else
            {
                scheme = MelmedexMeshColorScheme.Custom;
                // item still refers to the Custom proxy created last above, so the name table
                // gains Custom only in this branch.
                melmedexMeshColorSchemeTable.Add(GetMelmedexMeshColorSchemeName(MelmedexMeshColorScheme.Custom), item);
            }
            // initialProxy and proxy start out as the same object; ShouldSerializeMelmedexMesh
            // reports a change only once they differ.
            melmedexMeshColorSettings.initialProxy = 
                melmedexMeshColorSettings.proxy = 
                melmedexMeshColorSchemes[scheme];
        }

        /// <summary>
        /// Mirrors the mesh setup with two schemes: Default and Custom proxies, nine stored
        /// colours, and a match against ShareTopoColors.DefaultColors.
        /// </summary>
        void InitShareTopoColorSettings()
        {
            shareTopoColorSchemes = new Dictionary<ShareTopoColorScheme, ShareTopoColorsProxy>();
            shareTopoColorSchemeTable = new Dictionary<string, ShareTopoColorsProxy>();
            ShareTopoColorsProxy item = new ShareTopoColorsProxy(this, ShareTopoColorScheme.Default);
            shareTopoColorSchemes.Add(ShareTopoColorScheme.Default, item);
            shareTopoColorSchemeTable.Add(GetShareTopoColorSchemeName(ShareTopoColorScheme.Default), item);
            item = new ShareTopoColorsProxy(this, ShareTopoColorScheme.Custom);
            shareTopoColorSchemes.Add(ShareTopoColorScheme.Custom, item);

            shareTopoColorsSettings = new ShareTopoColors();
            // Each stored setting is cast to ColorValue before being put into the active colour
            // set.
            shareTopoColorsSettings.colors.sharedMultipleFaceColor = 
                (ColorValue)UserSettings.Default.SharedFaceColor;
            shareTopoColorsSettings.colors.sharedDoubleEdgeColor =
                (ColorValue)UserSettings.Default.DoubleSharedEdgeColor;
            shareTopoColorsSettings.colors.sharedTripleEdgeColor =
                (ColorValue)UserSettings.Default.TripleSharedEdgeColor;
            shareTopoColorsSettings.colors.sharedMultipleEdgeColor =
                (ColorValue)UserSettings.Default.MultiSharedEdgeColor;
            shareTopoColorsSettings.colors.notSharedSingleEdgeColor =
                (ColorValue)UserSettings.Default.LaminarEdgeColor;
            shareTopoColorsSettings.colors.notSharedMultipleEdgeColor = 
                (ColorValue)UserSettings.Default.NotSharedEdgeColor;
            shareTopoColorsSettings.colors.freeBeamCurveColor =
                (ColorValue)UserSettings.Default.FreeBeamCurveColor;
            shareTopoColorsSettings.colors.onePointBeamCurveColor =
                (ColorValue)UserSettings.Default.OnePointBeamCurveColor;
            shareTopoColorsSettings.colors.twoPointBeamCurveColor =
                (ColorValue)UserSettings.Default.TwoPointBeamCurveColor;
            // Recorded as the loaded baseline of the active shared-topology colours.
            shareTopoColorsSettings.initialColors = shareTopoColorsSettings.colors;

            ShareTopoColorScheme scheme;
            // Only a match with DefaultColors selects Default; any other stored combination
            // selects Custom.
            if (shareTopoColorsSettings.colors == ShareTopoColors.DefaultColors)
                scheme = ShareTopoColorScheme.Default;
            else
            {
                scheme = ShareTopoColorScheme.Custom;
                // item is the Custom proxy from the lines above; the name table gets the Custom
                // entry only here.
                shareTopoColorSchemeTable.Add(GetShareTopoColorSchemeName(ShareTopoColorScheme.Custom), item);
            }
            // Current and initial proxy start identical, so ShouldSerializeShareTopoColorsSettings
            // is false until another proxy is assigned.
            shareTopoColorsSettings.initialProxy = 
                shareTopoColorsSettings.proxy = 
                shareTopoColorSchemes[scheme];
        }

        [ColorsDescriptionEx(ColorsAttributeByName.MelmedexMesh)]
        [ColorsDisplayNameEx(ColorsAttributeByName.MelmedexMesh)]
        public MelmedexMeshColorsProxy MelmedexMesh
        {
            get { return melmedexMeshColorSettings.proxy; }
            // Switching proxies first saves the active colours if the old scheme was Custom, then
            // loads the colours of the new scheme. Example: Custom to Blue stores amiColors into
            // amiColorsCustom and sets amiColors to amiColorsBlue; going back to Custom restores
            // amiColorsCustom.
            set
            {
                // Assigning the already selected proxy changes nothing, so the custom colours are
                // not overwritten by a repeated assignment.
                if (melmedexMeshColorSettings.proxy != value)
                {
                    if (melmedexMeshColorSettings.proxy.scheme == MelmedexMeshColorScheme.Custom)
                        melmedexMeshColorSettings.amiColorsCustom = melmedexMeshColorSettings.amiColors;
                    melmedexMeshColorSettings.proxy = value;
                    // The new proxy's scheme is read after the assignment, so a null value throws
                    // NullReferenceException; any scheme other than Part or Blue loads the saved
                    // custom colours.
                    if (melmedexMeshColorSettings.proxy.scheme == MelmedexMeshColorScheme.Part)
                        melmedexMeshColorSettings.amiColors = melmedexMeshColorSettings.amiColorsPart;
                    else if (melmedexMeshColorSettings.proxy.scheme == MelmedexMeshColorScheme.Blue)
                        melmedexMeshColorSettings.amiColors = melmedexMeshColorSettings.amiColorsBlue;
                    else
                        melmedexMeshColorSettings.amiColors = melmedexMeshColorSettings.amiColorsCustom;
                }
            }
        }
        
        /// <summary>
        /// Compares the selected proxy with the one chosen at load, so editing colours while
        /// staying on the same proxy does not count here.
        /// </summary>
        public bool ShouldSerializeMelmedexMesh()
        {
            return melmedexMeshColorSettings.proxy != melmedexMeshColorSettings.initialProxy;
        }

        [ColorsDisplayNameEx(ColorsAttributeByName.Design)]
        [ColorsDescriptionEx(ColorsAttributeByName.Design)]
        [System.ComponentModel.ReadOnly(false)]
        public DesignColorsSettings DesignColorsSettings
        {
            get { return designColorsSettings; }
            // The value is discarded; the instance created in the constructor always stays in
            // place.
            set
            { }
        }
        
        /// <summary>
        /// True once the design scheme differs from the one read at construction; Reset does not
        /// move this baseline.
        /// </summary>
        public bool ShouldSerializeDesignColorsSettings()
        {
            return !(initialColorScheme == designColorsSettings.Scheme);
        }

        [ColorsDescriptionEx(ColorsAttributeByName.FacetedMesh)]
        [ColorsDisplayNameEx(ColorsAttributeByName.FacetedMesh)]
        public FacetsColors Facets
        {
            get { return facetsColorSettings; }
            // The value is discarded; the FacetsColors instance from the constructor always stays.
            set { }
        }

        /// <summary>
        /// Always false, whatever the facet colours are.
        /// </summary>
        public bool ShouldSerializeFacets()
        {
            return false;
        }

        [ColorsDescriptionEx(ColorsAttributeByName.BodyHighlight)]
        [System.ComponentModel.ReadOnly(false)]
        [ColorsDisplayNameEx(ColorsAttributeByName.BodyHighlight)]
        public HighlightColorsSettings HighlightColorsSettings
        {
            get { return highlightColorsSettings; }
            // Accepts any instance; only one taken from highlightColorSchemeTable can ever compare
            // equal to the initial reference.
            set { highlightColorsSettings = value; }
        }

        public bool ShouldSerializeHighlightColorsSettings()
        {
            // Reference comparison: true whenever a different scheme object is selected than the
            // baseline.
            return highlightColorsSettings != initialHighlightColorsSettings;
        }

        [ColorsDisplayNameEx(ColorsAttributeByName.ObjectColors)]
        [ColorsDescriptionEx(ColorsAttributeByName.ObjectColors)]
        [System.ComponentModel.ReadOnly(false)]
        public ObjectColorsSettings ObjectColorsSettings
        {
            get { return objectColorsSettings; }
            // The value is discarded; the ObjectColorsSettings instance from the constructor
            // always stays.
            set { }
        }

        public bool ShouldSerializeObjectColorsSettings()
        {
            // The change check is left entirely to the object group itself.
            return objectColorsSettings.ShouldSerializeObjectColorsSettings();
        }
        
        [ColorsDescriptionEx(ColorsAttributeByName.ShareTopoColors)]
        [System.ComponentModel.ReadOnly(false)]
        [ColorsDisplayNameEx(ColorsAttributeByName.ShareTopoColors)]
        public ShareTopoColorsProxy ShareTopoColorsSettings
        {
            get { return shareTopoColorsSettings.proxy; }
            // Same swap rule as MelmedexMesh with two schemes: leaving Custom saves the active
            // colours into customColors, Default loads DefaultColors and any other scheme loads
            // customColors.
            set
            {
                // Re-assigning the selected proxy is a no-op, which keeps customColors from being
                // replaced by preset colours.
                if (shareTopoColorsSettings.proxy != value)
                {
                    if (shareTopoColorsSettings.proxy.scheme == ShareTopoColorScheme.Custom)
                        shareTopoColorsSettings.customColors = shareTopoColorsSettings.colors;
                    shareTopoColorsSettings.proxy = value;
                    if (shareTopoColorsSettings.proxy.scheme == ShareTopoColorScheme.Default)
                        shareTopoColorsSettings.colors = ShareTopoColors.DefaultColors;
                    else
                        shareTopoColorsSettings.colors = shareTopoColorsSettings.customColors;
                }
            }
        }
        
        /// <summary>
        /// True only when a different proxy is selected than the one picked at load.
        /// </summary>
        public bool ShouldSerializeShareTopoColorsSettings()
        {
            return shareTopoColorsSettings.proxy != shareTopoColorsSettings.initialProxy;
        }
        
        /// <summary>
        /// Returns true if anything was reset; the highlight choice becomes Custom and turns into
        /// the new baseline, then each group resets its own colours.
        /// </summary>
        internal bool Reset()
        {
            bool result = false;
            // Only a non-Custom selection moves the choice; an already Custom selection just has
            // its colours reset below.
            if (highlightColorsSettings.scheme != HighlightColorScheme.Custom)
            {
                // After this block the stored scheme is Custom, so the lookup below yields the
                // Custom instance.
                if (UserSettings.Default.HighlightColorScheme != HighlightColorScheme.Custom)
                {
                    UserSettings.Default.HighlightColorScheme = HighlightColorScheme.Custom;
                }
                // Baseline and current are set to the same object, so
                // ShouldSerializeHighlightColorsSettings reports no change after Reset.
                initialHighlightColorsSettings =
                    highlightColorSchemeTable[GetHighlightColorSchemeName(UserSettings.Default.HighlightColorScheme)];
                highlightColorsSettings = initialHighlightColorsSettings;
                result = true;
            }
            // The non-short-circuit |= runs every group's Reset even when result is already true.
            result |= highlightColorsSettings.Reset();
            result |= facetsColorSettings.Reset();
            // Only the currently selected mesh proxy is reset; the other proxies are left as they
            // are.
            result |= melmedexMeshColorSettings.proxy.Reset();
            result |= objectColorsSettings.Reset();
            // Likewise only the selected shared-topology proxy is reset.
            result |= shareTopoColorsSettings.proxy.Reset();
            return result;
        }

        /// <summary>
        /// Holds nothing to release; the body is empty.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Supplies a property's display text from the static names table by enum value instead of a
    /// fixed string.
    /// </summary>
    public class ColorsDisplayNameEx : System.ComponentModel.DisplayNameAttribute
    {
        internal readonly ColorsAttributeByName name;
        /// <summary>
        /// Shared by every attribute instance; replaced as a whole each time UpdateDisplayNames
        /// runs.
        /// </summary>
        static Dictionary<ColorsAttributeByName, string> names;

        /// <summary>
        /// Only the key is stored; the text is looked up on each DisplayName read, so a rebuilt
        /// table applies to attributes already created.
        /// </summary>
        public ColorsDisplayNameEx(ColorsAttributeByName name)
        {
            this.name = name;
        }
        
        /// <summary>
        /// Runs before the first use of the type, so names is filled before any DisplayName read.
        /// </summary>
        static ColorsDisplayNameEx()
        {
            UpdateDisplayNames();
        }

        /// <summary>
        /// Reads every resource string again into a new table, so text resolved afterwards reflects
        /// the culture the resource lookups use at that moment; each enum value may appear only
        /// once or Add throws ArgumentException.
        /// </summary>
        internal static void UpdateDisplayNames()
        {
            names = new Dictionary<ColorsAttributeByName, string>();
            names.Add(ColorsAttributeByName.Design, Properties.Resources.DisplayNameDesign);
            names.Add(ColorsAttributeByName.Drawing, Properties.Resources.DisplayNameDrawing);
            names.Add(ColorsAttributeByName.BackGroundColor, Properties.Resources.DisplayNameBackGroundColor);
            names.Add(ColorsAttributeByName.DesignBackGroundColor, Properties.Resources.DisplayNameDesignBackGroundColor);
            names.Add(ColorsAttributeByName.DrawingBackGroundColor, Properties.Resources.DisplayNameDrawingBackGroundColor);
            names.Add(ColorsAttributeByName.DesignBackGroundEnvironment, Properties.Resources.DisplayNameDesignBackGroundEnvironment);
            names.Add(ColorsAttributeByName.DesignBackGroundColorColor, Properties.Resources.DisplayNameDesignBackGroundColorColor);
            names.Add(ColorsAttributeByName.DesignGradientColor1, Properties.Resources.DisplayNameGradientColor1);
            names.Add(ColorsAttributeByName.DesignGradientColor2, Properties.Resources.DisplayNameGradientColor2);
            names.Add(ColorsAttributeByName.DesignBackGroundColorAdjustColors, Properties.Resources.DisplayNameDesignBackGroundColorAdjustColors);
            names.Add(ColorsAttributeByName.DrawingBackGroundColorColor, Properties.Resources.DisplayNameDrawingBackGroundColorColor);
            names.Add(ColorsAttributeByName.DrawingBackGroundColorAdjustColors, Properties.Resources.DisplayNameDrawingBackGroundColorAdjustColors);
            names.Add(ColorsAttributeByName.GridColor, Properties.Resources.DisplayNameGridColor);
            // The grid entries reuse the Design and Drawing display names.
            names.Add(ColorsAttributeByName.DesignGridColor, Properties.Resources.DisplayNameDesign);
            names.Add(ColorsAttributeByName.DrawingGridColor, Properties.Resources.DisplayNameDrawing);
            names.Add(ColorsAttributeByName.DesignGridColorColor, Properties.Resources.DisplayNameDesignGridColorColor);
            names.Add(ColorsAttributeByName.DrawingGridColorColor, Properties.Resources.DisplayNameDrawingGridColorColor);
            names.Add(ColorsAttributeByName.DesignGridColorXAxisColor, Properties.Resources.DisplayNameDesignGridColorXAxisColor);
            names.Add(ColorsAttributeByName.DesignGridColorYAxisColor, Properties.Resources.DisplayNameDesignGridColorYAxisColor);
            names.Add(ColorsAttributeByName.DrawingGridColorXAxisColor, Properties.Resources.DisplayNameDrawingGridColorXAxisColor);
            names.Add(ColorsAttributeByName.DrawingGridColorYAxisColor, Properties.Resources.DisplayNameDrawingGridColorYAxisColor);
            names.Add(ColorsAttributeByName.RulerDimensionColor, Properties.Resources.DisplayNameRulerDimensionsColor);
            names.Add(ColorsAttributeByName.ClipFaceColor, Properties.Resources.DisplayNameClipFaceColor);
            names.Add(ColorsAttributeByName.FirstLayerColor, Properties.Resources.DisplayNameFirstLayerColor);
            names.Add(ColorsAttributeByName.BodyHighlight, Properties.Resources.DisplayNameHighlight);
            names.Add(ColorsAttributeByName.Gradient, Properties.Resources.DisplayNameGradient);
            names.Add(ColorsAttributeByName.MeshHighlight, Properties.Resources.DisplayNameMeshHighlight);
            names.Add(ColorsAttributeByName.Lighting, Properties.Resources.DisplayNameLighting);
            names.Add(ColorsAttributeByName.FacetedMesh, Properties.Resources.DisplayNameFacetedMesh);
            names.Add(ColorsAttributeByName.MeshBackFace, Properties.Resources.DisplayNameMeshBackFace);
            names.Add(ColorsAttributeByName.MeshBackFaceColor, Properties.Resources.DisplayNameMeshBackFaceColor);
            names.Add(ColorsAttributeByName.MelmedexMesh, Properties.Resources.DisplayNameAnalysisMesh);
            names.Add(ColorsAttributeByName.MelmedexGoodMeshFaceColor, Properties.Resources.DisplayNameGoodMeshFaceColor);
            names.Add(ColorsAttributeByName.MelmedexGoodMeshEdgeColor, Properties.Resources.DisplayNameGoodMeshEdgeColor);
            names.Add(ColorsAttributeByName.MelmedexModifiedMeshFaceColor, Properties.Resources.DisplayNameModifiedMeshFaceColor);
            names.Add(ColorsAttributeByName.MelmedexModifiedMeshEdgeColor, Properties.Resources.DisplayNameModifiedMeshEdgeColor);
            names.Add(ColorsAttributeByName.MelmedexFailedMeshFaceColor, Properties.Resources.DisplayNameFailedMeshFaceColor);
            names.Add(ColorsAttributeByName.MelmedexFailedMeshEdgeColor, Properties.Resources.DisplayNameFailedMeshEdgeColor);
            names.Add(ColorsAttributeByName.MelmedexDefeaturedMeshFaceColor, Properties.Resources.DisplayNameDefeaturedMeshFaceColor);
            names.Add(ColorsAttributeByName.MelmedexDefeaturedMeshEdgeColor, Properties.Resources.DisplayNameDefeaturedMeshEdgeColor);
            names.Add(ColorsAttributeByName.MelmedexSectionedMeshFaceColor, Properties.Resources.DisplayNameSectionedMeshFaceColor);
            names.Add(ColorsAttributeByName.FacePrimaryHighlightColor, Properties.Resources.DisplayNameFacePrimaryHighlightColor);
            names.Add(ColorsAttributeByName.FacePrimarySelectColor, Properties.Resources.DisplayNameFacePrimarySelectColor);
            names.Add(ColorsAttributeByName.FacePrimaryHighlightSelectColor, Properties.Resources.DisplayNameFacePrimaryHighlightSelectColor);
            names.Add(ColorsAttributeByName.FaceSecondaryHighlightColor, Properties.Resources.DisplayNameFaceSecondaryHighlightColor);
            names.Add(ColorsAttributeByName.FaceSecondarySelectColor, Properties.Resources.DisplayNameFaceSecondarySelectColor);
            names.Add(ColorsAttributeByName.FaceSecondaryHighlightSelectColor, Properties.Resources.DisplayNameFaceSecondaryHighlightSelectColor);
            names.Add(ColorsAttributeByName.MeshPrimaryHighlightColor, Properties.Resources.DisplayNameMeshPrimaryHighlightColor);
            names.Add(ColorsAttributeByName.MeshPrimarySelectColor, Properties.Resources.DisplayNameMeshPrimarySelectColor);
            names.Add(ColorsAttributeByName.MeshPrimaryHighlightSelectColor, Properties.Resources.DisplayNameMeshPrimaryHighlightSelectColor);
            names.Add(ColorsAttributeByName.MeshSecondaryHighlightColor, Properties.Resources.DisplayNameMeshSecondaryHighlightColor);
            names.Add(ColorsAttributeByName.MeshSecondarySelectColor, Properties.Resources.DisplayNameMeshSecondarySelectColor);
            names.Add(ColorsAttributeByName.MeshSecondaryHighlightSelectColor, Properties.Resources.DisplayNameMeshSecondaryHighlightSelectColor);
            names.Add(ColorsAttributeByName.ObjectColors, Properties.Resources.DisplayNameObjectColors);
            names.Add(ColorsAttributeByName.StandardHoleColor, Properties.Resources.DisplayNameStandardHoleColor);
            names.Add(ColorsAttributeByName.ShareTopoColors, Properties.Resources.DescriptionShareTopoColors);
            names.Add(ColorsAttributeByName.SharedFaceColor, Properties.Resources.DisplaySharedFaceColor);
            names.Add(ColorsAttributeByName.DoubleSharedEdgeColor, Properties.Resources.DisplayDoubleSharedEdgeColor);
            names.Add(ColorsAttributeByName.TripleSharedEdgeColor, Properties.Resources.DisplayTripleSharedEdgeColor);
            names.Add(ColorsAttributeByName.MultiSharedEdgeColor, Properties.Resources.DisplayMultiSharedEdgeColor);
            names.Add(ColorsAttributeByName.NotSharedSingleEdgeColor, Properties.Resources.DisplayLaminarEdgeColor);
            names.Add(ColorsAttributeByName.NotSharedMultipleEdgeColor, Properties.Resources.DescriptionNotSharedMultipleEdgeColor);
            names.Add(ColorsAttributeByName.FreeBeamCurveColor, Properties.Resources.DisplayShareTopoFreeBeamCurves);
            names.Add(ColorsAttributeByName.OnePointBeamCurveColor, Properties.Resources.DisplayShareTopoOnePointBeamCurve);
            names.Add(ColorsAttributeByName.TwoPointBeamCurveColor, Properties.Resources.DisplayShareTopoTwoPointBeamCurve);
        }

        public override string DisplayName
        {
            get
            {
                // An enum value missing from the table makes this indexer throw
                // KeyNotFoundException.
                return names[name];
            }
        }
    }
}
