/*
 * Holds the design view's colour options as objects a property grid can edit, and tracks for each
 * value whether it differs from what was loaded. DesignColorsSettings owns every value. Its
 * constructor reads each one from UserSettings.Default together with a baseline copy for the
 * ShouldSerialize checks and, for the scheme colours, a custom copy. GradientSettings and
 * DesignBackGroundColor keep no colours of their own and forward every get and set to their
 * DesignColorsSettings parent, so editing a nested object changes the parent. The parent's
 * Color-typed property setters call UpdateTheme, which re-derives Scheme from the live colours,
 * while Update(scheme) goes the other way and pushes a scheme's preset colours into the live
 * fields.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using OblaLio.Geometry;
using OblaLio;
using OblaLio.Ribbon;

namespace OblaLio
{
    /// <summary>
    /// An editable pair of gradient colours tagged with a GradientType. Both colours live in the
    /// parent, so the Linear and Radial instances the parent creates show and change the same two
    /// colours and differ only in type.
    /// </summary>
    [TypeConverter(typeof(GradientSettingsConverter))]
    class GradientSettings
    {
        private DesignColorsSettings parent;
        internal GradientType type;

        [ColorsDescriptionEx(ColorsAttributeByName.DesignGradientColor1)]
        [ColorsDisplayNameEx(ColorsAttributeByName.DesignGradientColor1)]
        public Color Color1
        {
            get { return parent.gradientColor1; }
            set 
            { 
                parent.gradientColor1 = value; 
            }
        }

        /// <summary>
        /// True once Color1 no longer equals the colour loaded at construction. Color equality
        /// compares name and known-colour state as well as ARGB, so a colour that looks the same
        /// but is given a different name still counts as changed.
        /// </summary>
        public bool ShouldSerializeColor1()
        {
            return (parent.gradientColor1 != parent.gradientColorInitial1);
        }

        [ColorsDescriptionEx(ColorsAttributeByName.DesignGradientColor2)]
        [ColorsDisplayNameEx(ColorsAttributeByName.DesignGradientColor2)]
        public Color Color2
        {
            get { return parent.gradientColor2; }
            set 
            { 
                parent.gradientColor2 = value; 
            }
        }

        public bool ShouldSerializeColor2()
        {
            return (parent.gradientColor2 != parent.gradientColorInitial2);
        }

        /// <summary>
        /// The same string the parent uses as this instance's key in gradientSchemeTable.
        /// </summary>
        internal string GradientTypeName
        {
            get { return ColorsSettings.GetGradientTypeName(type); }
        }

        public GradientSettings(DesignColorsSettings parent, GradientType type)
        {
            this.parent = parent;
            this.type = type;
        }
    }

    /// <summary>
    /// Groups the background colour, the environment and the gradient for the property grid. Each
    /// property and each ShouldSerialize check forwards to the parent, so this object holds no
    /// state beyond the parent reference.
    /// </summary>
    [TypeConverter(typeof(DesignBackGroundColorConverter))]
    class DesignBackGroundColor
    {
        internal DesignColorsSettings parent;

        public DesignBackGroundColor(DesignColorsSettings parent)
        {
            this.parent = parent;
        }

        [ColorsDescriptionEx(ColorsAttributeByName.DesignBackGroundColorColor)]
        [ColorsDisplayNameEx(ColorsAttributeByName.DesignBackGroundColorColor)]
        public Color Color
        {
            get { return parent.BackGroundColor; }
            set { parent.BackGroundColor = value; }
        }

        public bool ShouldSerializeColor()
        {
            return parent.ShouldSerializeBackGround;
        }

        [ColorsDisplayNameEx(ColorsAttributeByName.DesignBackGroundEnvironment)]
        [ColorsDescriptionEx(ColorsAttributeByName.DesignBackGroundEnvironment)]
        public EnvironmentProxy Environment
        {
            get { return parent.Environment; }
            set { parent.Environment = value; }
        }

        public bool ShouldSerializeEnvironment()
        {
            return parent.ShouldSerializeEnvironment;
        }

        [ColorsDescriptionEx(ColorsAttributeByName.Gradient)]
        [ColorsDisplayNameEx(ColorsAttributeByName.Gradient)]
        public GradientSettings GradientSettings
        {
            get { return parent.gradientSettings; }
            set { parent.gradientSettings = value; }
        }

        /// <summary>
        /// Compares references, not colours. Editing a colour in place keeps the same instance, so
        /// it does not make this true; selecting the other table entry does, and selecting the
        /// original entry again makes it false.
        /// </summary>
        public bool ShouldSerializeGradientSettings()
        {
            return (!ReferenceEquals(parent.gradientSettings, parent.initialGradientSettings));
        }
    }

    /// <summary>
    /// Owns all design colour values and keeps Scheme consistent with them through UpdateTheme.
    /// GradientSettings and DesignBackGroundColor read and write its internal fields directly.
    /// </summary>
    [TypeConverter(typeof(DesignColorsSettingsConverter))]
    class DesignColorsSettings
    {
        internal ColorsSettings parent;
        internal ColorScheme Scheme;

        /// <summary>
        /// Unlisted ColorScheme values fall back to the White label.
        /// </summary>
        internal string SchemeName
        {
            get
            {
                switch (Scheme)
                {
                    case ColorScheme.White:
                        return OblaLio.Properties.Resources.ColorSchemeWhite;
                    case ColorScheme.Black:
                        return OblaLio.Properties.Resources.ColorSchemeBlack;
                    case ColorScheme.Custom:
                        return OblaLio.Properties.Resources.ColorSchemeCustom;
                    default:
                        return OblaLio.Properties.Resources.ColorSchemeWhite;
                }
            }
        }
        internal SceneBackground Background;
        internal SceneBackground backgroundInitial;
        internal string BackgroundName
        {
            get
            {
                switch (Background)
                {
                    case SceneBackground.Solid:
                        return OblaLio.Properties.Resources.DesignBackgroundColor;
                    case SceneBackground.Gradient:
                        return OblaLio.Properties.Resources.DesignBackgroundGradient;
                    case SceneBackground.Environment:
                        return OblaLio.Properties.Resources.DesignBackgroundEnvironment;
                    default:
                        return OblaLio.Properties.Resources.DesignBackgroundColor;
                }
            }
        }

        /// <summary>
        /// Each scheme colour has three fields. The first is the live value. The second is a custom
        /// copy that Update(Custom) restores after a preset has overwritten the live value. The
        /// third is the value loaded at construction, which ShouldSerialize compares against.
        /// </summary>
        private Color backGroundColor;
        private Color backGroundColorCustom;
        private Color backGroundColorInitial;

        /// <summary>
        /// The setter also writes the custom copy, so a colour the user picks survives a switch to
        /// a preset and back again. UpdateTheme then decides whether the new value still matches a
        /// preset.
        /// </summary>
        internal Color BackGroundColor
        {
            set
            {
                backGroundColor = value; // make sure you can get back the custom
                backGroundColorCustom = value; 
                this.UpdateTheme();
            }
            get { return backGroundColor; }
        }

        internal bool ShouldSerializeBackGround
        {
            get { return (backGroundColor != backGroundColorInitial); }
        }

        internal Dictionary<string, GradientSettings> gradientSchemeTable;

        internal GradientSettings gradientSettings;
        internal GradientSettings initialGradientSettings;

        internal Color gradientColor1;
        internal Color gradientColorInitial1;

        internal Color gradientColor2;
        internal Color gradientColorInitial2;

        EnvironmentProxy environment;
        string environmentInitial;
        internal EnvironmentProxy Environment
        {
            get
            {
                return environment;
            }
            set
            {
                // environment is assigned by SetEnvironment in the constructor, so it can be
                // dereferenced here. A null or empty value resets the current proxy in place, and
                // the theme is refreshed only if the proxy held something. Any other value is
                // verified and converted to a native path, and a new proxy is made only when that
                // path differs, which avoids a needless refresh. Any exception is discarded, so
                // the steps before it stand and the rest are skipped.
                try
                {
                    if (value == null || value.IsEmpty)
                    {
                        if (!environment.IsEmpty)
                        {
                            environment.Reset();
                            this.UpdateTheme();
                        }
                    }
                    else
                    {
                        string nativePath;
                        OblaLio.UserInterface.GraphicsSceneContext.VerifyDesignEnvironment(value.Path, out nativePath);
                        if (environment.Path != nativePath)
                        {
                            environment = new EnvironmentProxy(nativePath);
                            this.UpdateTheme();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Compares the live proxy's path with the path string recorded by SetEnvironment.
        /// </summary>
        internal bool ShouldSerializeEnvironment
        {
            get
            {
                return environment.Path != environmentInitial;
            }
        }

        /// <summary>
        /// Sets both the live environment and its baseline without verification or UpdateTheme,
        /// which suits loading. The constructor calls it before anything reads environment.
        /// </summary>
        internal void SetEnvironment(string path)
        {
            environment = new EnvironmentProxy(path);
            environmentInitial = path;
        }

        //grid
        private Color gridColor;
        private Color gridColorCustom;
        private Color gridColorInitial;

        internal Color GridColor
        {
            set
            {
                gridColor = value; // make sure you can get back the custom
                gridColorCustom = value; 
                this.UpdateTheme();
            }
            get { return gridColor; }
        }

        internal bool ShouldSerializeGridColor()
        {
            return (gridColor != gridColorInitial);
        }

        private Color xAxisColor;
        private Color xAxisColorCustom;
        private Color xAxisColorInitial;

        internal Color GridXAxisColor
        {
            set
            {
                xAxisColor = value; // make sure you can get back the custom
                xAxisColorCustom = value; 
                this.UpdateTheme();
            }
            get { return xAxisColor; }
        }

        internal bool ShouldSerializeGridXAxisColor()
        {
            return (xAxisColor != xAxisColorInitial);
        }

        private Color yAxisColor;
        private Color yAxisColorCustom;
        private Color yAxisColorInitial;

        internal Color GridYAxisColor
        {
            set
            {
                yAxisColor = value; // make sure you can get back the custom
                yAxisColorCustom = value; 
                this.UpdateTheme();
            }
            get { return yAxisColor; }
        }

        internal bool ShouldSerializeGridYAxisColor()
        {
            return (yAxisColor != yAxisColorInitial);
        }

        private DesignBackGroundColor designBackGroundColor;
        /// <summary>
        /// The setter ignores assignment. The grid edits the returned object, and that object's
        /// properties write straight into this instance.
        /// </summary>
        [ColorsDescriptionEx(ColorsAttributeByName.BackGroundColor)]
        [ColorsDisplayNameEx(ColorsAttributeByName.BackGroundColor)]
        public DesignBackGroundColor DesignBackGroundColor
        {
            get { return designBackGroundColor; }
            set { }
        }
        /// <summary>
        /// Reports a change of background mode compared with the mode loaded at construction, not a
        /// change of any colour.
        /// </summary>
        public bool ShouldSerializeDesignBackGroundColor()
        {
            return !(Background == backgroundInitial);
        }

        private Color clipFaceColor;
        private Color sectionFaceColorInitial;
        [ColorsDescriptionEx(ColorsAttributeByName.ClipFaceColor)]
        [ColorsDisplayNameEx(ColorsAttributeByName.ClipFaceColor)]
        public Color ClipFaceColor
        {
            get { return clipFaceColor; }
            // No custom copy is kept because this colour takes no part in the scheme test;
            // UpdateTheme runs only to refresh Scheme.
            set 
            { 
                clipFaceColor = value;
                this.UpdateTheme();
            }
        }

        public bool ShouldSerializeSectionFaceColor()
        {
            return (clipFaceColor != sectionFaceColorInitial);
        }

        /// <summary>
        /// Named after the ClipFaceColor property so that the ShouldSerialize naming convention
        /// finds it. The comparison itself is done by ShouldSerializeSectionFaceColor.
        /// </summary>
        public bool ShouldSerializeClipFaceColor()
        {
            return ShouldSerializeSectionFaceColor();
        }
        
        internal DesignGridColor designGridColor;
        /// <summary>
        /// The setter ignores assignment, and ShouldSerializeDesignGridColor always reports no
        /// change to serialize.
        /// </summary>
        [ColorsDescriptionEx(ColorsAttributeByName.GridColor)]
        [ColorsDisplayNameEx(ColorsAttributeByName.GridColor)]
        public DesignGridColor DesignGridColor
        {
            get { return designGridColor; }
            set { }
        }
        public bool ShouldSerializeDesignGridColor()
        {
            return false;
        }

        private Color firstLayerColor;
        private Color firstLayerColorInitial;

        /// <summary>
        /// Shows the presentation default while firstLayerColor is empty, so the grid never
        /// displays an empty colour.
        /// </summary>
        [ColorsDescriptionEx(ColorsAttributeByName.FirstLayerColor)]
        [ColorsDisplayNameEx(ColorsAttributeByName.FirstLayerColor)]
        public Color FirstLayerColorToShow
        {
            get
            {
                if (firstLayerColor.IsEmpty) return Presentation.OblaLioFirstLayerColor;
                return firstLayerColor;
            }
            set { FirstLayerColor = value; }
        }

        /// <summary>
        /// Compares the stored field. If the loaded value was Empty and the user picks the default
        /// colour, the setter stores Empty again, so no change is reported.
        /// </summary>
        public bool ShouldSerializeFirstLayerColorToShow()
        {
            return (firstLayerColor != firstLayerColorInitial);
        }
        internal Color FirstLayerColor
        {
            set
            {
                
                // Color.Empty stands for "use the default". A value whose ARGB matches
                // Presentation.OblaLioFirstLayerColor is stored as Empty. ToArgb is used so that a
                // named colour and an unnamed colour with the same ARGB are treated as equal.
                if (value.ToArgb() == Presentation.OblaLioFirstLayerColor.ToArgb())
                    firstLayerColor = Color.Empty;
                else
                    firstLayerColor = value; 
                this.UpdateTheme(); 
            }
            get { return firstLayerColor; }
        }

        private Color rulerDimensionColor;
        private Color rulerDimensionColorCustom;
        private Color rulerDimensionColorInitial;

        [ColorsDescriptionEx(ColorsAttributeByName.RulerDimensionColor)]
        [ColorsDisplayNameEx(ColorsAttributeByName.RulerDimensionColor)]
        public Color RulerDimensionColor
        {
            get { return rulerDimensionColor; }
            set 
            { 
                rulerDimensionColor = value; // make sure you can get back the custom
                rulerDimensionColorCustom = value; 
                this.UpdateTheme(); 
            }
        }

        public bool ShouldSerializeRulerDimensionColor()
        {
            return (rulerDimensionColor != rulerDimensionColorInitial);
        }

        /// <summary>
        /// Starts from the design colours saved in UserSettings; each one is also its baseline and
        /// its custom copy, then the scheme is worked out from them.
        /// </summary>
        internal DesignColorsSettings(ColorsSettings parent)
        {
            this.parent = parent;
            UserSettings settings = UserSettings.Default;
            // Chained assignment gives each colour its live value, custom copy and baseline from a
            // single read, so nothing counts as changed right after construction.
            backgroundInitial = Background = settings.DesignBackground;
            backGroundColorInitial = backGroundColorCustom = backGroundColor = settings.DesignBackGroundColor;
            gridColorInitial = gridColorCustom = gridColor = settings.DesignGridLineColor;
            xAxisColorInitial = xAxisColorCustom = xAxisColor = settings.DesignGridXAxisColor;
            yAxisColorInitial = yAxisColorCustom = yAxisColor = settings.DesignGridYAxisColor;
            rulerDimensionColorInitial = rulerDimensionColorCustom = rulerDimensionColor = settings.DesignRulerDimensionColor;
            sectionFaceColorInitial = clipFaceColor = settings.ClipFaceColor;
            firstLayerColorInitial = firstLayerColor = settings.FirstLayerColor;
            gradientColorInitial1 = gradientColor1 = settings.DesignBgGradientColor1;
            gradientColorInitial2 = gradientColor2 = settings.DesignBgGradientColor2;

            gradientSchemeTable = new Dictionary<string, GradientSettings>();
            gradientSchemeTable.Add(ColorsSettings.GetGradientTypeName(GradientType.Lienar), new GradientSettings(this, GradientType.Lienar));
            gradientSchemeTable.Add(ColorsSettings.GetGradientTypeName(GradientType.Radial), new GradientSettings(this, GradientType.Radial));
            // A saved gradient type with no table entry falls back to the linear instance.
            if (!gradientSchemeTable.TryGetValue(ColorsSettings.GetGradientTypeName(settings.DesignBackgroundGradient), out gradientSettings))
                gradientSettings = gradientSchemeTable[ColorsSettings.GetGradientTypeName(GradientType.Lienar)];
            // This is the same reference as gradientSettings, and ShouldSerializeGradientSettings
            // compares against it.
            initialGradientSettings = gradientSettings;

            // Must run before anything reads environment, because the Environment setter and
            // ShouldSerializeEnvironment dereference it.
            SetEnvironment(OblaLio.UserInterface.GraphicsSceneContext.GetDesignEnvironmentPath());
            designBackGroundColor = new DesignBackGroundColor(this);
            designGridColor = new DesignGridColor(this);
            // Runs last so the scheme is worked out from the fully loaded colours. If they match
            // no preset, the Custom entry is added to the parent's colorSchemeTable.
            UpdateTheme();
        }

        /// <summary>
        /// Pushes a scheme's colours into the live fields without calling UpdateTheme. It leaves
        /// the custom copies untouched, so a later Update(Custom) can restore them. White and Black
        /// also force a solid background, while Custom keeps the current background mode. Any other
        /// value changes only Scheme.
        /// </summary>
        internal void Update(ColorScheme scheme)
        {
            this.Scheme = scheme;
            switch (scheme)
            {
                case ColorScheme.White:
                    Background = SceneBackground.Solid;
                    this.backGroundColor = UserSettings.Default.DesignBackGroundColorWhiteScheme;
                    this.gridColor = UserSettings.Default.DesignGridLineColorWhiteScheme;
                    this.xAxisColor = UserSettings.Default.DesignGridXAxisColorWhiteScheme;
                    this.yAxisColor = UserSettings.Default.DesignGridYAxisColorWhiteScheme;
                    this.rulerDimensionColor = UserSettings.Default.DesignRulerDimensionColorWhiteScheme;
                    break;
                case ColorScheme.Black:
                    Background = SceneBackground.Solid;
                    this.backGroundColor = UserSettings.Default.DesignBackGroundColorBlackScheme;
                    this.gridColor = UserSettings.Default.DesignGridLineColorBlackScheme;
                    this.xAxisColor = UserSettings.Default.DesignGridXAxisColorBlackScheme;
                    this.yAxisColor = UserSettings.Default.DesignGridYAxisColorBlackScheme;
                    this.rulerDimensionColor = UserSettings.Default.DesignRulerDimensionColorBlackScheme;
                    break;
                case ColorScheme.Custom:
                    this.backGroundColor = backGroundColorCustom;
                    this.gridColor = gridColorCustom;
                    this.xAxisColor = xAxisColorCustom;
                    this.yAxisColor = yAxisColorCustom;
                    this.rulerDimensionColor = rulerDimensionColorCustom;
                    break;
            }
        }

        /// <summary>
        /// Works in the opposite direction to Update and derives Scheme from the live colours. The
        /// background colour picks a candidate preset. The grid, X axis, Y axis and ruler colours
        /// must each equal that preset's value, or the result drops to Custom. Example: the
        /// background and grid equal the white-scheme values but the ruler colour differs, so
        /// Scheme becomes Custom and all five live colours are copied into the custom fields.
        /// </summary>
        internal void UpdateTheme()
        {
            UserSettings settings = UserSettings.Default; // so I don't have to write this all the time

            // =================================================
            // Figure out what Scheme we are in
            if (backGroundColor == settings.DesignBackGroundColorWhiteScheme)
                Scheme = ColorScheme.White;
            else if (backGroundColor == settings.DesignBackGroundColorBlackScheme)
                Scheme = ColorScheme.Black;
            else Scheme = ColorScheme.Custom;

            if (Scheme == ColorScheme.White && gridColor != settings.DesignGridLineColorWhiteScheme)
                Scheme = ColorScheme.Custom;
            else if (Scheme == ColorScheme.Black && gridColor != settings.DesignGridLineColorBlackScheme)
                Scheme = ColorScheme.Custom;

            if (Scheme == ColorScheme.White && xAxisColor != settings.DesignGridXAxisColorWhiteScheme)
                Scheme = ColorScheme.Custom;
            else if (Scheme == ColorScheme.Black && xAxisColor != settings.DesignGridXAxisColorBlackScheme)
                Scheme = ColorScheme.Custom;

            if (Scheme == ColorScheme.White && yAxisColor != settings.DesignGridYAxisColorWhiteScheme)
                Scheme = ColorScheme.Custom;
            else if (Scheme == ColorScheme.Black && yAxisColor != settings.DesignGridYAxisColorBlackScheme)
                Scheme = ColorScheme.Custom;

            if (Scheme == ColorScheme.White && rulerDimensionColor != settings.DesignRulerDimensionColorWhiteScheme)
                Scheme = ColorScheme.Custom;
            else if (Scheme == ColorScheme.Black && rulerDimensionColor != settings.DesignRulerDimensionColorBlackScheme)
                Scheme = ColorScheme.Custom;

            // White and Black are defined only with a solid background, so a gradient or
            // environment background always classifies as Custom.
            if (Scheme != ColorScheme.Custom && Background != SceneBackground.Solid)
            {
                Scheme = ColorScheme.Custom;
            }
            // if custom SAVE it
            if (Scheme == ColorScheme.Custom)
            {
                backGroundColorCustom = backGroundColor;
                gridColorCustom = gridColor;
                xAxisColorCustom = xAxisColor;
                yAxisColorCustom = yAxisColor;
                rulerDimensionColorCustom = rulerDimensionColor;
                // Adds the Custom choice to the parent's scheme list the first time a custom state
                // is seen; the key check stops repeated calls from adding it twice.
                if (!parent.colorSchemeTable.ContainsKey(OblaLio.Properties.Resources.ColorSchemeCustom))
                {
                    parent.colorSchemeTable.Add(OblaLio.Properties.Resources.ColorSchemeCustom, ColorScheme.Custom);
                }
            }
            // =================================================      
        }

        /// <summary>
        /// Setting a non-solid mode always leaves Scheme as Custom after the refresh, because
        /// UpdateTheme forces Custom for any background that is not solid.
        /// </summary>
        internal void UpdateBackGroundColor(SceneBackground scheme)
        {
            Background = scheme;
            UpdateTheme(); // make sure its right
        }
    }
}
