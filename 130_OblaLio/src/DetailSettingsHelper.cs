/*
 * Works out which detail settings apply to an evaluation object by walking up its Parent chain,
 * then falling back to the document's settings from its context, and finally to one process-wide
 * default object. The lookups differ in what they need before they stop: some need an ancestor
 * that only implements the settings interface, and others also need it to hold non-null settings
 * or to pass a filter. A deletion signalled by EvaluationDeletedException during a walk gives null
 * or the defaults, not an error. Default font resolution uses an interlocked flag so the font
 * marshaller sees a first-call signal once. The apply helpers find the right ancestor and write
 * user settings or the override flag into it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using OblaLio.Annotations;
using OblaLio.Fonts;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Utility layer for applying detail settings
    /// </summary>
    public static class DetailSettingsHelper
    {
        #region GlobalDefaultFontSizeInPoints

        /// <summary>
        /// Exposes the application's global default font size in points
        /// </summary>
        public static int GlobalDefaultFontSizeInPoints
        {
            // Every read yields 8; nothing in this class stores or changes a different value.
            get
            {
                // #30668: no notion of user setting at this point,
                // because of dependency issues involved

                const int point = 8;

                return point;
            }
        }

        #endregion GlobalDefaultFontSizeInPoints

        #region user setting private cache

        public static string arialUnicodeMS = "Arial Unicode MS";
        public static string japaneseFont = "ＭＳ ゴシック";
        public static string chineseFont = "长仿宋体";

        /// <summary>
        /// A non-zero value indicates that this is an original first call.
        /// Uses Interlocked compare/exchange. Call once during application
        /// runtime.
        /// </summary>
        private static int firstCall = 1;

        /// <summary>
        /// When Journals running, backup of Settings write a copy to the Journal and this is the signal
        /// that tells the call the Settings are currently under journal control
        /// </summary>
        public static Flag DisableBackupOfDetailSettingsForRunningJournals = false;

        #endregion user setting private cache

        #region DefaultFontFromDefaultGtolFont

        /// <summary>
        /// Gets the effective default font given the specified dynamic gtol
        /// font setting
        /// </summary>
        /// <param name="gtolFont">current gtol font setting</param>
        /// <returns>
        /// if gtolFont is foreign (CJK) that font is returned,
        /// if Arial Unicode MS, then (gtolFont) matching CJK is returned,
        /// else gtolFont is returned
        /// </returns>
        public static string DefaultFontFromDefaultGtolFont(string gtolFont)
        {
            // Passes an empty override, so the override branch below never fires here. The
            // first-call flag is still used up if this is the first call.
            return DefaultFontFromDefaultGtolFont(gtolFont, string.Empty);
        }

        /// <summary>
        /// Gets the effective default font given the specified dynamic gtol
        /// font setting, or an overriding specified font
        /// </summary>
        /// <param name="gtolFont">current gtol font setting</param>
        /// <param name="overrideReplacementFont">if not empty, this font will be returned</param>
        /// <returns>
        /// if gtolFont is foreign (CJK) that font is returned,
        /// if Arial Unicode MS, then (gtolFont) matching CJK is returned,
        /// else gtolFont is returned
        /// </returns>
        public static string DefaultFontFromDefaultGtolFont(
            string              gtolFont,
            string              overrideReplacementFont)
        {
            // The exchange swaps in 0 only when firstCall is still 1, so firstTime is true on the
            // first call only; the exchange runs before the override check, so it happens even
            // when an override font is returned.
            bool firstTime
                = (Interlocked.CompareExchange(ref firstCall, 0, 1) != 0);

            // Null and empty both count as no override, so only a real font name short-circuits
            // the marshaller.
            if (!string.IsNullOrEmpty(overrideReplacementFont))
                return overrideReplacementFont;

            // Any exception from the marshaller is traced and swallowed, so callers get a string
            // back instead of an exception. In that case the string is gtolFont unchanged, which
            // may itself be null.
            try
            {
                // firstTime is true only for the call that won the exchange above. If that call
                // returned an override font, the marshaller never sees true in this process.
                return PresentationStandard.SettingsHelper.MarshallSettings(gtolFont, firstTime);
            }
            catch (Exception ex)
            {
                // defensive -- not even expecting getOption exception
                // OR null gtol font data
                // OR unknown or non-marshallable value of (string) gtol font
                Trace.WriteLine(ex.Message);
            }
            // Reached only after a caught exception. The input font name becomes the answer
            // without change.
            return gtolFont;
        }
        #endregion DefaultFontFromDefaultGtolFont

        #region DefaultGtolFontGdtStandard, GdtStandard, GdtYear exposure

        /// <summary>
        /// Static and constant, apart from any user settings. The nested default object's
        /// DefaultGtolFontGdtStandard instead reads from its UserDetailSettings.
        /// </summary>
        public static GdtStandard DefaultGtolFontGdtStandard
        {
            // gtol -> default --> GdtFont
            get
            {
                const GdtStandard retVal = GdtStandard.GdtStandard2009;
                return retVal;
            }
        }
        #endregion DefaultGtolFontGdtStandard, GdtStandard, GdtYear exposure

        #region IDetailSettings Related helpers

        /// <summary>
        /// Thin overload that keeps only the settings parent and drops the other two outputs of the
        /// four-argument lookup.
        /// </summary>
        internal static void GetParentOfParentDetailSettingsData<TObjectDetailSettings>(
            this IEvaluation obj,
            out IHasDetailSettings<TObjectDetailSettings> settingsParent)
            where TObjectDetailSettings : class, IObjectDetailSettings
        {
            TObjectDetailSettings settingsEval;
            IDetailSettings settings;

            GetParentOfParentDetailSettingsData(obj, out settingsParent, out settingsEval, out settings);
        }

        /// <summary>
        /// Keeps only the typed object settings from the four-argument lookup.
        /// </summary>
        internal static void GetParentOfParentDetailSettingsData<TObjectDetailSettings>(
            this IEvaluation obj,
            out TObjectDetailSettings settingsEval)
            where TObjectDetailSettings : class, IObjectDetailSettings
        {
            IHasDetailSettings<TObjectDetailSettings> settingsParent;
            IDetailSettings settings;

            GetParentOfParentDetailSettingsData(obj, out settingsParent, out settingsEval, out settings);
        }

        /// <summary>
        /// TObjectDetailSettings does not appear in this overload's parameters, so callers must
        /// name it explicitly; it still decides which IHasDetailSettings&lt;T&gt; the walk matches.
        /// </summary>
        internal static void GetParentOfParentDetailSettingsData<TObjectDetailSettings>(
            this IEvaluation obj,
            out IDetailSettings settings)
            where TObjectDetailSettings : class, IObjectDetailSettings
        {
            IHasDetailSettings<TObjectDetailSettings> settingsParent;
            TObjectDetailSettings settingsEval;

            GetParentOfParentDetailSettingsData(obj, out settingsParent, out settingsEval, out settings);
        }

        /// <summary>
        /// Starts the search two levels up, never at obj or its direct parent. Example: for obj → P
        /// → G → R, the effective search starts at G and may continue to R. If obj has no
        /// grandparent, the document's settings from obj.Context are used directly. A null obj
        /// gives the global defaults, with a null parent and null object settings.
        /// </summary>
        internal static void GetParentOfParentDetailSettingsData<TObjectDetailSettings>(
            this IEvaluation obj,
            out IHasDetailSettings<TObjectDetailSettings> settingsParent,
            out TObjectDetailSettings settingsEval,
            out IDetailSettings settings)
            where TObjectDetailSettings : class, IObjectDetailSettings
        {
            try
            {
                if (obj == null)
                {
                    settingsParent = null;
                    settingsEval = null;
                    settings = GlobalInitialDetailSettings.Instance;
                    return;
                }

                // Reading Parent on a deleted evaluation is handled by the
                // EvaluationDeletedException catch at the end, which resets all outputs to the
                // defaults.
                IEvaluation parent = obj.Parent;

                IEvaluation parentOfParent = parent == null ? null : parent.Parent;

                // parentOfParent is an IEvaluation, so this calls the ancestor-walking overload.
                // The else branch calls the context overload, which looks only at document
                // settings.
                if (parentOfParent != null)
                {
                    // search the parent of our parent for a detailSettings communicator
                    GetEffectiveDetailSettingsData(parentOfParent, out settingsParent, out settingsEval, out settings);
                }
                else
                {
                    // search the document for a detailSettings communicator
                    GetEffectiveDetailSettingsData(obj.Context, out settingsParent, out settingsEval, out settings);
                }
            }
            catch (EvaluationDeletedException)
            {
                settingsParent = null;
                settingsEval = null;
                settings = GlobalInitialDetailSettings.Instance;
            }
        }

        /// <summary>
        /// Gets the document settings for the context. settings is the document's detail settings
        /// if present, or else the global defaults, so it is never left unassigned. The other two
        /// outputs are set only when the document objects happen to implement the requested types,
        /// so settings can be non-null while both are null.
        /// </summary>
        internal static void GetEffectiveDetailSettingsData<TObjectDetailSettings>(
            IEvalContext context,
            out IHasDetailSettings<TObjectDetailSettings> settingsParent,
            out TObjectDetailSettings settingsEval,
            out IDetailSettings settings)
            where TObjectDetailSettings : class, IObjectDetailSettings
        {
            IDocumentSettings docSettings
                = DocumentSettings.GetDocumentSettings(context);

            IDocumentDetailSettings documentDetailSettings
                = docSettings == null ? null : docSettings.DocumentDetailSettings;

            if (documentDetailSettings != null)
            {
                settings = documentDetailSettings;
            }
            else
            {
                settings = GlobalInitialDetailSettings.Instance;
            }

            // The as casts give null both when docSettings is null and when it does not implement
            // IHasDetailSettings for this T. The same applies to documentDetailSettings on the
            // next line.
            settingsParent = docSettings as IHasDetailSettings<TObjectDetailSettings>;
            settingsEval = documentDetailSettings as TObjectDetailSettings;
        }

        /// <summary>
        /// Walks from obj itself (not its parent) up the Parent chain and stops at the first
        /// ancestor whose typed settings object and that object's DetailSettings are both non-null.
        /// If no ancestor qualifies, the document lookup replaces all three outputs.
        /// </summary>
        internal static void GetEffectiveDetailSettingsData<TObjectDetailSettings>(
            IEvaluation obj,
            out IHasDetailSettings<TObjectDetailSettings> settingsParent,
            out TObjectDetailSettings settingsEval,
            out IDetailSettings settings)
            where TObjectDetailSettings : class, IObjectDetailSettings
        {
            settingsParent = null;
            settingsEval = null;
            // Preset so that an early return on a null obj leaves the caller with the global
            // defaults and null parent and object settings.
            settings = GlobalInitialDetailSettings.Instance;

            if (obj == null)
                return;

            try
            {
                // Example: obj does not implement the interface, its parent A does but
                // A.DetailSettings is null, and A's parent B has object settings whose
                // DetailSettings is non-null. A is skipped and B's three values are returned.
                // Values seen at A during the walk are overwritten, either by B or by the document
                // fallback.
                for (IEvaluation eval = obj; eval != null; eval = eval.Parent)
                {
                    settingsParent = eval as IHasDetailSettings<TObjectDetailSettings>;
                    if (settingsParent == null)
                        continue;
                    settingsEval = settingsParent.DetailSettings;
                    if (settingsEval == null)
                        continue;
                    // This is the only exit inside the loop, and it is taken only when the
                    // settings are non-null. A found parent whose object settings carry null
                    // DetailSettings does not end the search.
                    settings = settingsEval.DetailSettings;
                    if (settings != null)
                        return;
                }

                // did not find one up the parent hierarchy, so search the
                // document for a detailSettings communicator
                GetEffectiveDetailSettingsData(obj.Context, out settingsParent, out settingsEval, out settings);
            }
            // in case it has been deleted asynchronously
            catch (EvaluationDeletedException)
            {
                settingsParent = null;
                settingsEval = null;
                settings = GlobalInitialDetailSettings.Instance;
            }
        }

        /// <summary>
        /// Same as the filtered overload with no filter, so the first ancestor with non-null typed
        /// settings wins.
        /// </summary>
        public static IHasDetailSettings<TObjectDetailSettings>
            GetEffectiveDetailSettingsParent<TObjectDetailSettings>(
            IEvaluation obj
            ) where TObjectDetailSettings : class, IObjectDetailSettings
        {
            return GetEffectiveDetailSettingsParent<TObjectDetailSettings>(obj, null);
        }

        /// <summary>
        /// Returns the first ancestor, starting at obj itself, that implements
        /// IHasDetailSettings&lt;T&gt;, has non-null DetailSettings and passes filter when a filter
        /// is given. Failing that, it returns the document settings if they implement the
        /// interface. A null obj or a deletion during the walk gives null.
        /// </summary>
        public static IHasDetailSettings<TObjectDetailSettings>
            GetEffectiveDetailSettingsParent<TObjectDetailSettings>(
            IEvaluation obj,
            Predicate<TObjectDetailSettings> filter
            ) where TObjectDetailSettings : class, IObjectDetailSettings
        {
            if (obj == null)
                return null;

            try
            {
                for (IEvaluation eval = obj; eval != null; eval = eval.Parent)
                {
                    IHasDetailSettings<TObjectDetailSettings> settingsParent
                        = eval as IHasDetailSettings<TObjectDetailSettings>;

                    if (settingsParent != null)
                    {
                        TObjectDetailSettings settingsEval
                            = settingsParent.DetailSettings;

                        if (settingsEval != null)
                        {
                            // A null filter accepts every non-null settings object. A rejected
                            // candidate does not stop the walk, so a farther ancestor can still
                            // match.
                            if (filter == null || filter(settingsEval))
                                return settingsParent;
                        }
                    }
                }

                // The document fallback skips the filter and the non-null DetailSettings check, so
                // the returned parent's DetailSettings may be null or may be one the filter would
                // reject.
                return DocumentSettings.GetDocumentSettings(obj.Context) as IHasDetailSettings<TObjectDetailSettings>;
            }
            // in case it has been deleted asynchronously
            catch (EvaluationDeletedException)
            {
                // Deletion gives null here, whereas GetSettings returns the global defaults in the
                // same case.
                return null;
            }
        }

        /// <summary>
        /// Non-generic form that matches any ancestor holding IObjectDetailSettings.
        /// </summary>
        public static IHasDetailSettings<IObjectDetailSettings> GetEffectiveDetailSettingsParent(IEvaluation obj)
        {
            return DetailSettingsHelper.GetEffectiveDetailSettingsParent<IObjectDetailSettings>(obj);
        }

        /// <summary>
        /// Unlike the effective lookup, this returns the nearest implementer even when its
        /// DetailSettings is null.
        /// </summary>
        public static IHasDetailSettings<IObjectDetailSettings> GetImmediateDetailSettingsParent(IEvaluation obj)
        {
            return DetailSettingsHelper.GetDetailSettingsParent<IObjectDetailSettings>(obj);
        }

        /// <summary>
        /// Stops at the first ancestor that implements IHasDetailSettings&lt;T&gt;, whether or not
        /// it holds settings yet. This is why the apply helpers below can reach an object that has
        /// no settings so far.
        /// </summary>
        public static IHasDetailSettings<TObjectDetailSettings>
            GetDetailSettingsParent<TObjectDetailSettings>(IEvaluation obj)
            where TObjectDetailSettings : class, IObjectDetailSettings
        {
            // obj may be null! This is the result of changing a BeamProfile
            // from within the BeamProfile designer. There isn't really a
            // parent object hierarchy there, so the document settings will
            // have to suffice. Parametric units may get used if there isn't a
            // document!?

            if (obj == null)
                return null;
            // The walk and the document lookup share this try, so deletion at any point gives
            // null, matching the null obj case.
            try
            {
                for (IEvaluation eval = obj; eval != null; eval = eval.Parent)
                {
                    IHasDetailSettings<TObjectDetailSettings> settingsParent
                        = eval as IHasDetailSettings<TObjectDetailSettings>;

                    if (settingsParent != null)
                        return settingsParent;
                }

                return DocumentSettings.GetDocumentSettings(obj.Context) as IHasDetailSettings<TObjectDetailSettings>;
            }
            // in case it has been deleted asynchronously
            catch (EvaluationDeletedException)
            {
                return null;
            }
        }

        /// <summary>
        /// Null when no parent is found, and also when the parent came from the document fallback
        /// and has null DetailSettings.
        /// </summary>
        public static TObjectDetailSettings GetEffectiveDetailSettingsEval<TObjectDetailSettings>(IEvaluation obj)
            where TObjectDetailSettings : class, IObjectDetailSettings
        {
            IHasDetailSettings<TObjectDetailSettings> parent
                = GetEffectiveDetailSettingsParent<TObjectDetailSettings>(obj);

            return parent == null ? null : parent.DetailSettings;
        }

        /// <summary>
        /// Like the overload above, but the ancestor's settings must pass filter. The document
        /// fallback's settings are returned without the filter.
        /// </summary>
        public static TObjectDetailSettings GetEffectiveDetailSettingsEval<TObjectDetailSettings>(
            IEvaluation obj,
            Predicate<TObjectDetailSettings> filter)
            where TObjectDetailSettings : class, IObjectDetailSettings
        {
            IHasDetailSettings<TObjectDetailSettings> parent
                = GetEffectiveDetailSettingsParent<TObjectDetailSettings>(obj, filter);

            return parent == null ? null : parent.DetailSettings;
        }

        /// <summary>
        /// Non-generic form of the effective object-settings lookup.
        /// </summary>
        public static IObjectDetailSettings GetEffectiveDetailSettingsEval(IEvaluation obj)
        {
            return GetEffectiveDetailSettingsEval<IObjectDetailSettings>(obj);
        }

        /// <summary>
        /// The same logic as GetEffectiveDetailSettingsEval, but the effective
        /// IDetailSettings is captured; we'll never return an object without
        /// IDetailSettings -- the ponytail factory fallback values, will be
        /// returned if need be.
        /// </summary>
        /// <param name="obj">The evaluation to inquire about</param>
        /// <param name="settingsEval">Effective IObjectDetailSettings</param>
        /// <param name="settings">Effective IDetailSettings</param>
        public static void GetEffectiveDetailSettingsEvalAndSettings(
            IEvaluation obj,
            out IObjectDetailSettings settingsEval,
            out IDetailSettings settings)
        {
            // Uses the effective lookup, so the document's object settings can be returned when no
            // ancestor holds any.
            settingsEval = GetEffectiveDetailSettingsEval(obj);
            if (settingsEval == null)
            {
                settings = GlobalInitialDetailSettings.Instance;
                return;
            }

            // The object settings themselves serve as the IDetailSettings here, rather than their
            // DetailSettings property as in GetEffectiveDetailSettingsData. This relies on
            // IObjectDetailSettings being an IDetailSettings.
            settings = settingsEval;
        }

        /// <summary>
        /// Three-state answer: null when no override-capable parent exists (a null obj, a deleted
        /// object, or no implementer and no matching document settings). false when a parent exists
        /// but holds no override settings. Otherwise it is the stored HasOverrideSettings flag.
        /// </summary>
        public static bool? HasIndependentOverrideSettings(IEvaluation obj)
        {
            IHasDetailSettings<IOverrideDetailSettings> parent
                = GetDetailSettingsParent<IOverrideDetailSettings>(obj);

            if (parent == null)
                return null;

            IOverrideDetailSettings settingsEval = parent.DetailSettings;

            if (settingsEval == null)
                return false;

            return settingsEval.HasOverrideSettings;
        }

        // Finds out if the override color and linestyle settings are linked
        // to main detail settings or not.
        public static bool? HasLinkedOverrideSettings(IEvaluation obj)
        {
            // The null case is passed through unchanged, because 'linked' cannot be decided
            // without a parent.
            bool? hasIndependentOverrideSettings = HasIndependentOverrideSettings(obj);

            if (hasIndependentOverrideSettings == null)
                return null;

            // By this point the value is known to be non-null, so the lifted negation yields plain
            // true or false, wrapped as bool?.
            return !hasIndependentOverrideSettings;
        }

        /// <summary>
        /// Returns the first ancestor's non-null DetailSettings, starting at obj itself. It uses
        /// the non-generic IHasDetailSettings, so no settings type has to be named. Otherwise it
        /// falls back to the document's settings, then to the global defaults.
        /// </summary>
        public static IDetailSettings GetSettings(this IEvaluation obj)
        {
            try
            {
                // Inside the try so that a null obj and a deleted obj both end at the same
                // defaults.
                if (obj == null)
                    return GlobalInitialDetailSettings.Instance;

                for (IEvaluation eval = obj; eval != null; eval = eval.Parent)
                {
                    IHasDetailSettings settingsParent = eval as IHasDetailSettings;
                    if (settingsParent == null)
                        continue;
                    IDetailSettings settings = settingsParent.DetailSettings;
                    if (settings != null)
                        return settings;
                }

                // did not find one up the parent hierarchy
                return GetSettings(obj.Context);
            }
            // in case it has been deleted asynchronously
            catch (EvaluationDeletedException)
            {
                return GlobalInitialDetailSettings.Instance;
            }
        }

        /// <summary>
        /// Two fallback steps: no document settings gives the defaults, and document settings
        /// without detail settings also give the defaults.
        /// </summary>
        public static IDetailSettings GetSettings(IEvalContext context)
        {
            IDocumentSettings docSettings
                = DocumentSettings.GetDocumentSettings(context);

            if (docSettings == null)
                return GlobalInitialDetailSettings.Instance;

            IDetailSettings documentDetailSettings
                = docSettings.DocumentDetailSettings;

            if (documentDetailSettings != null)
                return documentDetailSettings;

            return GlobalInitialDetailSettings.Instance;
        }

        /// <summary>
        /// Looks up the effective parent, so when no ancestor holds settings the user settings are
        /// written into the document's settings object. Failure to find or demand settings throws
        /// instead of returning false, so true is the only value ever returned.
        /// </summary>
        public static bool TryApplySettings(
            IEvaluation windowObject,
            IUserDetailSettings userSettings)
        {
            IHasDetailSettings<IObjectDetailSettings> hasSettings
                = GetEffectiveDetailSettingsParent(windowObject);

            if (hasSettings == null)
                throw Error.UnexpectedCaseException("null hasSettings");

            // DemandSettings is used instead of DetailSettings, so the write is not skipped
            // because the current settings are null. Only a null result from DemandSettings
            // throws.
            IObjectDetailSettings settings = hasSettings.DemandSettings;

            if (settings == null)
                throw Error.UnexpectedCaseException(
                    "null return from hasSettings.DemandSettings!");

            settings.UserSettings = userSettings;

            return true;
        }

        /// <summary>
        /// Uses the immediate parent, so the flag lands on the nearest override-capable ancestor
        /// even if it has no settings yet. Returns false only when no such parent exists.
        /// </summary>
        public static bool TryApplyOverride(
            IEvaluation windowObject,
            bool hasIndependentOverrideSettings)
        {
            IHasDetailSettings<IOverrideDetailSettings> hasSettings
                = GetDetailSettingsParent<IOverrideDetailSettings>(windowObject);

            if (hasSettings == null)
                return false;

            // Turning the override off on a parent with no override settings needs no write, since
            // HasIndependentOverrideSettings already reports false for that case.
            if (hasSettings.DetailSettings == null && !hasIndependentOverrideSettings)
                return true;

            // Reached when turning the override on, or when settings already exist. The first case
            // goes through DemandSettings even though DetailSettings was null.
            hasSettings.DemandSettings.HasOverrideSettings = hasIndependentOverrideSettings;

            return true;
        }
        #endregion IDetailSettings Related helpers

        #region GlobalInitialDetailSettings

        /// <summary>
        /// sometimes we simply don't have a settings context, but still need settings.
        /// in this case, we fall back on the "ponytail" default user settings factory
        /// </summary>
        class GlobalInitialDetailSettings
            : IDetailSettings,
              IUserDetailSettings,
              IEquatable<IUserDetailSettings>
        {
            /// <summary>
            /// Private, so other code cannot create this type with new. Callers reach it through
            /// Instance.
            /// </summary>
            GlobalInitialDetailSettings()
            { }

            /// <summary>
            /// Exposed only as IDetailSettings. Its IUserDetailSettings side needs a cast, and
            /// because the class is nested and private, only this helper can name it.
            /// </summary>
            public static IDetailSettings Instance
            {
                get
                {
                    return Singleton<GlobalInitialDetailSettings>.Instance;
                }
            }

            /// <summary>
            /// Built with UserDetailSettings' default constructor. Nearly every property below
            /// forwards to it, so these defaults are the fallback values everywhere in this class.
            /// </summary>
            UserDetailSettings userSettings
                = new UserDetailSettings();

            #region IDetailSettings Members

            public string DefaultFontName
            {
                // Resolves the font name on each read through DefaultFontFromDefaultGtolFont,
                // using the default GTol font name below. It can therefore be the call that uses
                // up the first-call flag.
                get { return DefaultFontFromDefaultGtolFont(this.DefaultGtolFontName); }
            }

            public LeaderTerminatorPosition DefaultLeaderTerminatorPosition
            {
                // Fixed value, not taken from userSettings.
                get { return LeaderTerminatorPosition.Auto; }
            }

            public double ShoulderHandlesOffsetFactorHitRadius
            {
                // Fixed factor of 1.0, not taken from userSettings.
                get { return 1.0; }
            }

            /// <summary>
            /// From here on, members forward to userSettings except the few fixed values marked at
            /// their own getters.
            /// </summary>
            public ExtensibleEnum<ProjectionArrowStyle> ProjectionArrowsStyle
            {
                get { return userSettings.ProjectionArrowsStyle; }
            }

            public ExtensibleEnum<ChamferDimensionType> ChamferDimensionStyle
            {
                get { return userSettings.ChamferDimensionStyle; }
            }

            public ExtensibleEnum<ChamferDimensionTextFormat> ChamferDimensionTextStyle
            {
                get { return userSettings.ChamferDimensionTextStyle; }
            }

            public bool ShowNotesForProjectedViews
            {
                get { return userSettings.ShowNotesForProjectedViews; }
            }

            public bool ShowNotesForAuxiliaryViews
            {
                get { return userSettings.ShowNotesForAuxiliaryViews; }
            }

            public string ProjectedViewLabelPrefix
            {
                get { return userSettings.ProjectedViewLabelPrefix; }
            }

            public string AuxiliaryViewLabelPrefix
            {
                get { return userSettings.AuxiliaryViewLabelPrefix; }
            }

            public bool ShowProjectedViewArrows
            {
                get { return userSettings.ShowProjectedViewArrows; }
            }

            public bool ShowAuxiliaryViewArrows
            {
                get { return userSettings.ShowAuxiliaryViewArrows; }
            }

            public double ProjectionArrowLength
            {
                get { return userSettings.ProjectionArrowLength; }
            }

            public ExtensibleEnum<MultiViewProjection> DefaultViewProjection
            {
                get { return userSettings.DefaultViewProjection; }
            }

            public ExtensibleEnum<DefaultViewLayout> DefaultViewLayout
            {
                get { return userSettings.DefaultViewLayout; }
            }

            public ExtensibleEnum<VirtualSharpRenderingType> VirtualSharpRendering
            {
                get { return userSettings.VirtualSharpRendering; }
            }

            public double SectionLineArrowSize
            {
                get { return userSettings.SectionLineArrowSize; }
            }

            public double SectionLineLength
            {
                get { return userSettings.SectionLineLength; }
            }

            public double LeaderCircleSize
            {
                get { return userSettings.LeaderCircleSize; }
            }
            public double LeaderArrowLength
            {
                get { return userSettings.LeaderArrowLength; }
            }

            public double LeaderArrowWidth
            {
                get { return userSettings.LeaderArrowWidth; }
            }
            public double DefaultLeaderShoulderLength
            {
                get { return userSettings.DefaultLeaderShoulderLength; }
            }
            public double LeaderTextBoxGap
            {
                get { return userSettings.LeaderTextBoxGap; }
            }
            public ExtensibleEnum<LeaderTerminatorFillStyle> DefaultFillStyle
            {
                get { return userSettings.DefaultFillStyle; }
            }
            public bool EnforceDimensionLine
            {
                get { return userSettings.EnforceDimensionLine; }
            }
            public bool DimensionTextIsHorizontal
            {
                get { return userSettings.DimensionTextIsHorizontal; }
            }
            public ExtensibleEnum<TextSideConnectPointLocation> DefaultDimensionTextLocation
            {
                get { return userSettings.DefaultDimensionTextLocation; }
            }
            public bool TightDimensionTextDistance
            {
                get { return userSettings.TightDimensionTextDistance; }
            }
            public double DimensionTextOffset
            {
                get { return userSettings.DimensionTextOffset; }
            }
            public string DefaultGtolFontName
            {
                get { return userSettings.DefaultGtolFontName; }
            }

            /// <summary>
            /// Reads the user settings default. The static
            /// DetailSettingsHelper.DefaultGtolFontGdtStandard always returns GdtStandard2009
            /// instead.
            /// </summary>
            public GdtStandard DefaultGtolFontGdtStandard
            {
                get { return userSettings.DefaultGtolFontGdtStandard; }
            }

            public double ExtensionLineGap
            {
                get { return userSettings.ExtensionLineGap; }
            }

            public double ExtensionLineExtend
            {
                get { return userSettings.ExtensionLineExtend; }
            }

            public double DimensionLineExtend
            {
                get { return userSettings.DimensionLineExtend; }
            }

            public Color? AnnotationCreationColor
            {
                get { return userSettings.AnnotationCreationColor; }
            }

            public Color DetailViewClippedEdgesColor
            {
                get { return userSettings.DetailViewClippedEdgesColor; }
            }

            public Color BrokenViewClippedEdgesColor
            {
                get { return userSettings.BrokenViewClippedEdgesColor; }
            }

            public ExtensibleEnum<ToleranceVerticalPosition> DefaultToleranceVerticalPosition
            {
                get { return userSettings.DefaultToleranceVerticalPosition; }
            }

            public double MinimumDefaultHatchSpacing
            {
                get { return userSettings.MinimumDefaultHatchSpacing; }
            }

            public double MaximumDefaultHatchSpacing
            {
                get { return userSettings.MaximumDefaultHatchSpacing; }
            }

            public ExtensibleEnum<DetailViewBoundaryRendering> DetailViewBoundaryRendering
            {
                get { return userSettings.DetailViewBoundaryRendering; }
            }

            public ExtensibleEnum<CrossSectionArrowsRendering> CrossSectionArrowsRendering
            {
                get { return userSettings.CrossSectionArrowsRendering; }
            }

            public string DetailViewNoteDetailText
            {
                get { return userSettings.DetailViewNoteDetailText; }
            }

            public string DetailViewNoteScaleText
            {
                get { return userSettings.DetailViewNoteScaleText; }
            }

            public double DetailViewNameTextHeightRatio
            {
                get { return userSettings.DetailViewNameTextHeightRatio; }
            }

            public ExtensibleEnum<DetailViewNoteLayout> DetailViewNoteLayout
            {
                get { return userSettings.DetailViewNoteLayout; }
            }

            public double DefaultTextHeight
            {
                get { return userSettings.DefaultTextHeight; }
            }

            public double DefaultThickLineWeight
            {
                get { return userSettings.DefaultThickLineWeight; }
            }

            public double DefaultMediumLineWeight
            {
                get { return userSettings.DefaultMediumLineWeight; }
            }

            public double DefaultDetailViewClippedEdgeExtent
            {
                get { return userSettings.DefaultDetailViewClippedEdgeExtent; }
            }

            public double DefaultBrokenViewClippedEdgeExtent
            {
                get { return userSettings.DefaultBrokenViewClippedEdgeExtent; }
            }

            public double DefaultForeshortenedCenterSize
            {
                get { return userSettings.DefaultForeshortenedCenterSize; }
            }

            public double DefaultThinLineWeight
            {
                get { return userSettings.DefaultThinLineWeight; }
            }

            public double CenterLinesExtend
            {
                get { return userSettings.CenterLinesExtend; }
            }

            public double CentermarkCrossRadius
            {
                get { return userSettings.CentermarkCrossRadius; }
            }

            /// <summary>
            /// Forwards whatever array userSettings returns, so callers see the same reference it
            /// exposes.
            /// </summary>
            public LineStyleAssignment[] AssignmentArray
            {
                get { return userSettings.AssignmentArray; }
            }

            /// <summary>
            /// Forwards the line style lookup, including its bool result and out value, to
            /// userSettings.
            /// </summary>
            public bool TryGetLineStyleAssignment(
                string key, out LineStyleAssignmentPair assignment)
            {
                return userSettings.TryGetLineStyleAssignment(key, out assignment);
            }

            public bool UseThickLineWeightForAreaCrossSectionBorderLines
            {
                get { return userSettings.UseThickLineWeightForAreaCrossSectionBorderLines; }
            }

            public ExtensibleEnum<DetailViewNoteBoundaryPlacement> DetailViewNotePlacementOnBoundary
            {
                get { return userSettings.DetailViewNotePlacementOnBoundary; }
            }

            public double CrossSectionArrowOutwardDistance
            {
                get { return userSettings.CrossSectionArrowOutwardDistance; }
            }

            public double EffectiveTrimBack
            {
                get { return userSettings.EffectiveTrimBack; }
            }

            public double CrossSectionArrowPenetrationDistance
            {
                get { return userSettings.CrossSectionArrowPenetrationDistance; }
            }

            public bool IsTrimBackProportional
            {
                get { return userSettings.IsTrimBackProportional; }
            }

            public bool? UseCrossSectionArrowPenetrationDistance
            {
                get { return userSettings.UseCrossSectionArrowPenetrationDistance; }
            }

            public ExtensibleEnum<CrossSectionArrowDisplayStyle> CrossSectionArrowDirectionDisplayStyle
            {
                get { return userSettings.CrossSectionArrowDirectionDisplayStyle; }
            }

            public string DefaultSectionNameNotePrefix
            {
                get { return userSettings.DefaultSectionNameNotePrefix; }
            }

            public ExtensibleEnum<ThreadDisplayStandard> ThreadDisplayStandard
            {
                get { return userSettings.ThreadDisplayStandard; }
            }

            /// <summary>
            /// Delegates copying to userSettings, so the copy reflects its defaults and not this
            /// wrapper's fixed values such as DefaultLeaderTerminatorPosition.
            /// </summary>
            public UserDetailSettings CreateLocalCopy()
            {
                return userSettings.CreateLocalCopy();
            }

            #region ExtraItemsUnderSaddle

            public ExtensibleEnum<LeaderTerminatorShape> DefaultDimensionArrowShape
            {
                get { return userSettings.DefaultDimensionArrowShape; }
            }

            public bool OrdinateDimsShowZeroBaseline
            {
                get { return userSettings.OrdinateDimsShowZeroBaseline; }
            }

            public bool OrdinateDimsShowCommonDimensionLine
            {
                get { return userSettings.OrdinateDimsShowCommonDimensionLine; }
            }

            public bool OrdinateDimsRotateText
            {
                get { return userSettings.OrdinateDimsRotateText; }
            }

            public ExtensibleEnum<OrdinateDimAlignTextStyle> OrdinateDimsDimensionLineAndTextOrientation
            {
                get { return userSettings.OrdinateDimsDimensionLineAndTextOrientation; }
            }

            public ExtensibleEnum<DatumSymbolAttachment> DatumSymbolAttachment
            {
                get { return userSettings.DatumSymbolAttachment; }
            }

            public ExtensibleEnum<DatumSymbolFrame> DatumSymbolFrame
            {
                get { return userSettings.DatumSymbolFrame; }
            }

            /// <summary>
            /// Fixed true here, not read from userSettings.
            /// </summary>
            public bool ShowConstructionCurvesOffPlane
            {
                get { return true; }
            }

            public ExtensibleEnum<ThreadDiameterDimensionDesignationTextOption> ThreadDiameterDimensionDesignationTextOption
            {
                get { return userSettings.ThreadDiameterDimensionDesignationTextOption; }
            }

            #endregion

            #region slot F datum def properties

            public double DatumCalloutTextHeightRatio
            {
                get { return userSettings.DatumCalloutTextHeightRatio; }
            }

            public double DatumTargetPointSize
            {
                get { return userSettings.DatumTargetPointSize; }
            }

            public double DatumTargetHatchSpacing
            {
                get { return userSettings.DatumTargetHatchSpacing; }
            }

            public double DatumTargetHatchAngle
            {
                get { return userSettings.DatumTargetHatchAngle; }
            }

            public ExtensibleEnum<LeaderTerminatorShape> DatumCalloutDefaultLeaderArrowShape
            {
                get { return userSettings.DatumCalloutDefaultLeaderArrowShape; }
            }

            public bool DatumTargetShowLineEndPoints
            {
                get { return userSettings.DatumTargetShowLineEndPoints; }
            }

            #endregion

            #region slot F GTol/Welding prettyness

            public ExtensibleEnum<WeldingSymbolStandard> WeldingSymbolStandard
            {
                get { return userSettings.WeldingSymbolStandard; }
            }

            public ExtensibleEnum<GDTStandard> GDTStandard
            {
                get { return userSettings.GDTStandard; }
            }

            #endregion

            #region slot F: We no longer let it be shown behind model
            /// <summary>
            /// Forwarded like the other members, with no extra logic in this getter.
            /// </summary>
            public bool HideAnnotationsBehindModel
            {
                get
                {
                    return userSettings.HideAnnotationsBehindModel;
                }
            }
            #endregion

            #region Tolerancing Slot A

            public SystemOfFits SystemOfFits
            {
                get { return userSettings.SystemOfFits; }
            }

            public FundamentalDeviation HoleFundamentalDeviation
            {
                get { return userSettings.HoleFundamentalDeviation; }
            }

            public FundamentalDeviation ShaftFundamentalDeviation
            {
                get { return userSettings.ShaftFundamentalDeviation; }
            }

            public InternationalToleranceGrade HoleInternationalToleranceGrade
            {
                get { return userSettings.HoleInternationalToleranceGrade; }
            }

            public InternationalToleranceGrade ShaftInternationalToleranceGrade
            {
                get { return userSettings.ShaftInternationalToleranceGrade; }
            }

            public MethodOfDesignating MethodOfDesignatingTolerances
            {
                get { return userSettings.MethodOfDesignatingTolerances; }
            }

            #endregion

            #region Cosmetic spaces

            /// <summary>
            /// Default note cosmetic space, forwarded from userSettings.
            /// </summary>
            public CosmeticSpaceType DefaultNoteSpace
            {
                get { return userSettings.DefaultNoteSpace; }
            }
            
            #endregion

            /// <summary>
            /// Forwarded unchanged from userSettings.
            /// </summary>
            public string FractionalScaleDivider
            {
                get { return userSettings.FractionalScaleDivider; }
            }
            #endregion

            #region IEquatable<IUserDetailSettings> Members

            /// <summary>
            /// object.Equals falls back to this class's inherited reference equality, so only this
            /// same instance compares equal. A null other, or another settings object with
            /// identical values, gives false.
            /// </summary>
            public bool Equals(IUserDetailSettings other)
            {
                // By default we compare by reference -- so only when looking for the
                // Instance property of this class will we return something besides
                // false.
                return object.Equals(this, other);
            }

            #endregion
        }
        #endregion GlobalInitialDetailSettings
    }
}
