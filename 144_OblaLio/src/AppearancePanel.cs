/*
 * Shows the background settings of the active graphics window in a PropertyGrid and sends edits
 * back to that window. Window and user-setting events call UpdateSettings, which points
 * AppearanceSettings at the window, copies its background kind, color and environment path into
 * AppearanceLocalSettings, locks or unlocks properties and refreshes the grid; session and option
 * events only refresh it. Grid edits pass through the nested converters and editor into the
 * setters of AppearanceLocalSettings, which cache the new value and run
 * ChangeWindowBackgroundCommand on the active window. Display names and descriptions come from
 * static localized tables that UpdateLanguage rebuilds.
 */
using OblaLio.UserInterface;
using OblaLio.SessionCore;
using OblaLio.UIFoundation;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using UpdatedEventArgs = OblaLio.SessionCore.UpdatedEventArgs;
using OblaLio.Commands;
using Unity;

#pragma warning disable 1591
namespace OblaLio
{
	public class AppearancePanel : BasePanel
	{
		private readonly ISession session;
		/// <summary>
		/// Shared state read by the nested types: AppearanceLocalSettings reaches the active window
		/// and the name-to-background map through its parent link to this object.
		/// </summary>
		private AppearanceSettings displaySettings;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PropertyGrid displayPropertyGrid;

		public AppearancePanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A window that is not a GraphicsWindow arrives as null, and Update then locks every grid
		/// property.
		/// </summary>
		private void ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs args)
		{
			UpdateSettings(( InteractionWindow.ActiveWindow as GraphicsWindow));
		}

		/// <summary>
		/// The user-level design background settings decide what the grid shows for a Default kind
		/// and for an empty environment, so each change to them re-reads the active window.
		/// </summary>
		void UserSettings_DesignBackgroundChanged(object sender, EventArgs e)
		{
			UpdateSettings((InteractionWindow.ActiveWindow as GraphicsWindow));
		}
		void UserSettings_DesignBackgroundEnvironmentChanged(object sender, EventArgs e)
		{
			UpdateSettings((InteractionWindow.ActiveWindow as GraphicsWindow));
		}
		void UserSettings_DesignBackgroundColorChanged(object sender, EventArgs e)
		{
			UpdateSettings((InteractionWindow.ActiveWindow as GraphicsWindow));
		}
		/// <summary>
		/// The map keys are localized names, the same strings GetSceneBackgroundName returns and
		/// LocalBackGroundConverter.ConvertFrom looks up, so they are rebuilt after a language
		/// switch; otherwise a name picked in the new language would miss the map and fall back to
		/// Default. Each entry is a fresh LocalBackGround bound to localSettings with a fixed kind,
		/// serving only as a choice in the drop-down.
		/// </summary>
		void ApplicationHelper_LanguageChanged()
		{
			displaySettings.localSceneBackGroundMap.Clear();
			displaySettings.localSceneBackGroundMap.Add(Properties.Resources.DesignBackgroundColor, new LocalBackGround(displaySettings.localSettings, SceneBackground.Color));
			displaySettings.localSceneBackGroundMap.Add(Properties.Resources.DesignBackgroundGradient, new LocalBackGround(displaySettings.localSettings, SceneBackground.Gradient));
			displaySettings.localSceneBackGroundMap.Add(Properties.Resources.DesignBackgroundEnvironment, new LocalBackGround(displaySettings.localSettings, SceneBackground.Environment));
		}

		/// <summary>
		/// activeWindow is set before Update because Update reads the Color property, whose getter
		/// goes through BackGroundColor and consults activeWindow; Refresh comes last so the grid
		/// redraws with the new values and read-only flags.
		/// </summary>
		public void UpdateSettings(GraphicsWindow window)
		{
			displaySettings.activeWindow = window;
			displaySettings.localSettings.Update(window);
			displayPropertyGrid.Refresh();
		}

		/// <summary>
		/// The tables are rebuilt before Refresh because the attached attribute instances look up
		/// their text on each read, so the grid picks up the new language without new attributes.
		/// </summary>
		public void UpdateLanguage()
		{
			AppearancePropDisplayName.UpdateDisplayNames();
			AppearancePropDescription.UpdateDescriptions();
			displayPropertyGrid.Refresh();
		}
        /// <summary>
        /// Keys for the display-name and description tables; a value used in an attribute but
        /// absent from either table makes the indexer throw KeyNotFoundException when the grid
        /// reads it.
        /// </summary>
        public enum AppearancePropByName
        {
            SceneBackGround,
            DesignBackGroundColor,
            DesignBackGroundEnvironment,
            ActiveWindow
        }
        /// <summary>
        /// Plain holder with no logic; the nested classes read and write its fields directly.
        /// </summary>
        private class AppearanceSettings
        {
            internal Dictionary<string, LocalBackGround> localSceneBackGroundMap;
            internal AppearanceLocalSettings localSettings;
            internal GraphicsWindow activeWindow;
        }

        /// <summary>
        /// Display-name attribute whose text is looked up by enum key at read time rather than
        /// fixed at construction, so one attached instance can change language.
        /// </summary>
        public class AppearancePropDisplayName : DisplayNameAttribute
        {
            private readonly AppearancePropByName att;
            private static Dictionary<AppearancePropByName, string> names;
            public AppearancePropDisplayName(AppearancePropByName att)
            {
                this.att = att;
            }
            static AppearancePropDisplayName()
            {
                UpdateDisplayNames();
            }

            /// <summary>
            /// Replaces the whole table with a new dictionary instead of editing it, so Add never
            /// meets a duplicate key when this runs a second time.
            /// </summary>
            internal static void UpdateDisplayNames()
            {
                names = new Dictionary<AppearancePropByName, string>();
                names.Add(AppearancePropByName.SceneBackGround, Properties.Resources.DisplayNameBackGroundColor);
                names.Add(AppearancePropByName.DesignBackGroundEnvironment, Properties.Resources.DisplayNameDesignBackGroundEnvironment);
                names.Add(AppearancePropByName.DesignBackGroundColor, Properties.Resources.DisplayNameDesignBackGroundColorColor);
                names.Add(AppearancePropByName.ActiveWindow, Properties.Resources.ActiveWindow);
            }

            public override string DisplayName
            {
                get
                {
                    return names[att];
                }
            }
        }

        /// <summary>
        /// Description counterpart of AppearancePropDisplayName, with the same static table and the
        /// same rebuild rule.
        /// </summary>
        public class AppearancePropDescription : DescriptionAttribute
        {
            private readonly AppearancePropByName att;
            private static Dictionary<AppearancePropByName, string> descriptions;
            public AppearancePropDescription(AppearancePropByName att)
            {
                this.att = att;
            }

            static AppearancePropDescription()
            {
                UpdateDescriptions();
            }

            internal static void UpdateDescriptions()
            {
                descriptions = new Dictionary<AppearancePropByName, string>();
                descriptions.Add(AppearancePropByName.SceneBackGround, Properties.Resources.DescriptionBackGroundColor);
                descriptions.Add(AppearancePropByName.DesignBackGroundEnvironment, Properties.Resources.DescriptionDesignBackGroundEnvironment);
                descriptions.Add(AppearancePropByName.DesignBackGroundColor, Properties.Resources.DescriptionDesignBackGroundColorColor);
                descriptions.Add(AppearancePropByName.ActiveWindow, Properties.Resources.ActiveWindow);
            }
            public override string Description
            {
                get
                {
                    return descriptions[att];
                }
            }
        }
        /// <summary>
        /// Editor behind the ellipsis button of environment properties: it lets the user pick a
        /// file and returns a new LocalEnvironmentProxy for it.
        /// </summary>
        public class LocalEnvironmentEditor : UITypeEditor
        {
            /// <summary>
            /// Captures the shared file-dialog initial directory on construction and writes it back
            /// on Dispose, so browsing for an environment does not move the folder that other open
            /// dialogs start in.
            /// </summary>
            private class RestoreFileOpenDialogInitialDirectory : IDisposable
            {
                private string path;
                public RestoreFileOpenDialogInitialDirectory()
                {
                    this.path = UserSettings.Default.FileOpenDialogInitialDirectory;
                }

                public void Dispose()
                {
                    UserSettings.Default.FileOpenDialogInitialDirectory = this.path;
                }
            }
            private IWindowsFormsEditorService editorService;
            /// <summary>
            /// Without a context, instance, provider or editor service, or when the user cancels
            /// and the file name is empty, the incoming value is returned unchanged.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                if (context != null && context.Instance != null && provider != null)
                {
                    this.editorService = (provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService);
                    if (this.editorService != null)
                    {
                        // The dialog starts in RenderingEnvironmentsFolder, not in the general
                        // initial directory.
                        using (new RestoreFileOpenDialogInitialDirectory())
                        {
                            string openFileName = FileHelper.GetOpenFileNameFromUser(delegate(OpenFileDialogEx dialog)
                            {
                                FileDialogHelper.SetInitialDirectory(dialog, UserSettings.Default.RenderingEnvironmentsFolder);
                                dialog.Title = (Properties.Resources.OpenDesignEnvironmentDialogTitle);
                                dialog.Filter = Properties.Resources.OpenDesignEnvironmentDialogFilter;
                            });

                            if (!String.IsNullOrEmpty(openFileName))
                            {
                                // The general initial directory is read here, inside the using
                                // block, before Dispose puts back the earlier value, and is saved
                                // as the environments folder for the next browse.
                                UserSettings.Default.RenderingEnvironmentsFolder = UserSettings.Default.FileOpenDialogInitialDirectory;
                                // A new proxy rather than an edited one, so the Environment setter
                                // receives a distinct object and compares its verified path with
                                // the cached one.
                                return new LocalEnvironmentProxy(openFileName);
                            }
                        }
                    }
                }
                return value;
            }
            /// <summary>
            /// None hides the button while the property is locked; IsReadOnly reflects the ReadOnly
            /// attribute that AppearanceLocalSettings.Update switches at run time.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                if (context.PropertyDescriptor.IsReadOnly)
                {
                    return UITypeEditorEditStyle.None;
                }
                else
                {
                    return UITypeEditorEditStyle.Modal;
                }
            }
        }
        /// <summary>
        /// Mutable wrapper for an environment file path; a null or empty Path means no per-window
        /// environment, which the converter displays as the user default.
        /// </summary>
        [Editor(typeof(LocalEnvironmentEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(LocalEnvironmentConverter))]
        public class LocalEnvironmentProxy
        {
            public string Path;

            public LocalEnvironmentProxy(string path)
            {
                this.Path = path;
            }
            public bool IsEmpty
            {
                get
                {
                    return string.IsNullOrEmpty(this.Path);
                }
            }
            /// <summary>
            /// Clears to an empty string rather than null; IsEmpty treats both the same.
            /// </summary>
            public void Reset()
            {
                this.Path = string.Empty;
            }
        }
        public class LocalEnvironmentConverter : TypeConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                if (sourceType == typeof(string))
                {
                    return true;
                }
                return base.CanConvertFrom(context, sourceType);
            }
            /// <summary>
            /// Text shown for a proxy: its own path, or for an empty proxy the user's
            /// DesignEnvironment setting, or, if that is empty too, the localized default label.
            /// For example, an empty proxy while DesignEnvironment holds "studio.env" displays
            /// "studio.env".
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(string) && value is LocalEnvironmentProxy)
                {
                    LocalEnvironmentProxy localEnvironment = value as LocalEnvironmentProxy;
                    if (localEnvironment.IsEmpty)
                    {
                        string path = UserSettings.Default.DesignEnvironment;
                        if (!String.IsNullOrEmpty(path))
                        {
                            return path;
                        }
                        else
                        {
                            return Properties.Resources.EnvironmentDeafult;
                        }
                    }
                    else
                    {
                        return localEnvironment.Path;
                    }
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
            /// <summary>
            /// Typed text becomes an unverified proxy; the path is checked only when the
            /// Environment setter passes it to VerifyDesignEnvironment.
            /// </summary>
            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                if (value is string)
                {
                    return new LocalEnvironmentProxy(value as string);
                }
                return base.ConvertFrom(context, culture, value);
            }
        }
        /// <summary>
        /// Lets the background row show its kind as a localized name, offer the map entries in a
        /// drop-down, and expand into the Color and Environment sub-properties.
        /// </summary>
        public class LocalBackGroundConverter : ExpandableObjectConverter
        {
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(string))
                {
                    LocalBackGround localBG = value as LocalBackGround;
                    if (localBG != null)
                    {
                        return localBG.GetSceneBackgroundName();
                    }
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
            /// <summary>
            /// Requires the grid context's instance to be an AppearanceLocalSettings with a parent,
            /// since the map is reached only through it.
            /// </summary>
            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                string name = value as string;
                if (name != null)
                {
                    AppearanceLocalSettings local = context.Instance as AppearanceLocalSettings;
                    LocalBackGround localBG;
                    // A name not in the map, such as free text typed into the editable box or a
                    // name in the previous language, yields a Default-kind background; the setter
                    // then switches the window to Default if it held another kind.
                    if (!local.parent.localSceneBackGroundMap.TryGetValue(name, out localBG))
                    {
                        localBG = new LocalBackGround(local, SceneBackground.Default);
                    }
                    return localBG;
                }
                return base.ConvertFrom(context, culture, value);
            }
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                if (sourceType == typeof(string))
                {
                    return true;
                }
                return base.CanConvertFrom(context, sourceType);
            }

            public override System.ComponentModel.PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, System.Attribute[] attributes)
            {
                return base.GetProperties(context, value, attributes);
            }

            /// <summary>
            /// Each map value is listed and rendered through ConvertTo, so the drop-down shows the
            /// three localized names.
            /// </summary>
            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return new StandardValuesCollection((context.Instance as AppearanceLocalSettings).parent.localSceneBackGroundMap.Values);
            }
            /// <summary>
            /// False keeps the box editable, so typed text also reaches ConvertFrom.
            /// </summary>
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return false;
            }
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }
        }
        /// <summary>
        /// One selectable background kind tied to an AppearanceLocalSettings; Color and Environment
        /// pass through to that parent, so every instance sharing a parent shows the same color and
        /// environment.
        /// </summary>
        [TypeConverter(typeof(LocalBackGroundConverter))]
        class LocalBackGround
        {
            internal AppearanceLocalSettings parent;
            internal SceneBackground sceneBackground;
            public LocalBackGround(AppearanceLocalSettings parent, SceneBackground scheme)
            {
                this.parent = parent;
                this.sceneBackground = scheme;
            }

            /// <summary>
            /// Default resolves through the user's DesignBackground setting, and any kind without a
            /// case, including a setting that is itself Default, falls back to the color name. For
            /// example, Default with the setting Gradient yields the gradient name.
            /// </summary>
            internal string GetSceneBackgroundName()
            {
                SceneBackground scene = sceneBackground;
                if (scene == SceneBackground.Default)
                {
                    scene = UserSettings.Default.DesignBackground;
                }
                switch (scene)
                {
                    case SceneBackground.Color:
                        return Properties.Resources.DesignBackgroundColor;
                    case SceneBackground.Gradient:
                        return Properties.Resources.DesignBackgroundGradient;
                    case SceneBackground.Environment:
                        return Properties.Resources.DesignBackgroundEnvironment;
                    default:
                        return Properties.Resources.DesignBackgroundColor;
                }
            }

            /// <summary>
            /// Starts locked; Update rewrites this attribute's flag at run time.
            /// </summary>
            [ReadOnly(true)]
            [AppearancePropDisplayName(AppearancePropByName.DesignBackGroundColor)]
            [AppearancePropDescription(AppearancePropByName.DesignBackGroundColor)]
            public System.Drawing.Color Color
            {
                get
                {
                    return parent.BackGroundColor;
                }
                set
                {
                    parent.BackGroundColor = value;
                }
            }
            /// <summary>
            /// Follows the ShouldSerialize naming the grid looks for, so the color shows in bold
            /// only when a window is active and a color has been cached.
            /// </summary>
            public bool ShouldSerializeColor()
            {
                return parent.ShouldSerializeBackGroundColor();
            }


            [ReadOnly(true)]
            [AppearancePropDisplayName(AppearancePropByName.DesignBackGroundEnvironment)]
            [AppearancePropDescription(AppearancePropByName.DesignBackGroundEnvironment)]
            public LocalEnvironmentProxy Environment
            {
                get
                {
                    return parent.Environment;
                }
                set
                {
                    parent.Environment = value;
                }
            }
            /// <summary>
            /// Bold only when a per-window environment path is set.
            /// </summary>
            public bool ShouldSerializeEnvironment()
            {
                return parent.ShouldSerializeEnvironment();
            }


            /// <summary>
            /// Writes the path straight into the shared proxy, bypassing the setter's verification
            /// and the window command.
            /// </summary>
            internal void SetEnvironment(string path)
            {
                parent.Environment.Path = path;
            }
        }

        /// <summary>
        /// Per-window background state behind the grid. Only LocalSceneBackGround is public, so it
        /// is the one property TypeDescriptor exposes here; the internal color and environment
        /// properties are reached through LocalBackGround's pass-throughs.
        /// </summary>
        [TypeConverter(typeof(LocalSettingsConverter))]
        class AppearanceLocalSettings
        {
            internal AppearanceSettings parent;
            internal System.Drawing.Color backGroundColor;
            internal LocalEnvironmentProxy environment;
            internal LocalBackGround localBackGround;

            /// <summary>
            /// With no active window the color is Empty; an Empty cache means the window's own
            /// color is read live; otherwise the cached color wins.
            /// </summary>
            internal System.Drawing.Color BackGroundColor
            {
                get
                {
                    if (parent.activeWindow == null)
                    {
                        return System.Drawing.Color.Empty;
                    }
                    else if (backGroundColor == System.Drawing.Color.Empty)
                    {
                        return parent.activeWindow.GetBackgroundColor();
                    }
                    return backGroundColor;
                }
                // The cached value is stored first, then the command carries it to the window
                // returned by InteractionWindow.ActiveWindow.
                set
                {
                    backGroundColor = value;
                    ChangeWindowBackgroundCommand.Execute(InteractionWindow.ActiveWindow, backGroundColor);
                }
            }
            /// <summary>
            /// False with no window even when a color is cached.
            /// </summary>
            internal bool ShouldSerializeBackGroundColor()
            {
                if (parent.activeWindow == null)
                {
                    return false;
                }
                return backGroundColor != System.Drawing.Color.Empty;
            }

            /// <summary>
            /// Clearing and changing are handled separately, and the window command runs only when
            /// the cached path actually changes.
            /// </summary>
            internal LocalEnvironmentProxy Environment
            {
                get
                {
                    return environment;
                }
                set
                {
                    // Kept so the catch block can restore it.
                    string previousPath = environment.Path;
                    try
                    {
                        string changePath = null;
                        // A null or empty value clears a set path and tells the window with an
                        // empty string; clearing an already empty path sends nothing.
                        if (value == null || value.IsEmpty)
                        {
                            if (!environment.IsEmpty)
                            {
                                environment.Reset();
                                changePath = String.Empty;
                            }
                        }
                        else
                        {
                            string verifiedPath;
                            // The verified path, not the typed one, is compared and stored. For
                            // example, if the cache already holds the path that verification
                            // returns, changePath stays null and no command runs.
                            GraphicsSceneContext.VerifyDesignEnvironment(value.Path, out verifiedPath);
                            if (environment.Path != verifiedPath)
                            {
                                environment.Path = verifiedPath;
                                changePath = verifiedPath;
                            }
                        }

                        // null means nothing changed; String.Empty means clear the environment.
                        if (changePath != null)
                        {
                            ChangeWindowBackgroundCommand.Execute(InteractionWindow.ActiveWindow, changePath);
                        }
                    }
                    catch (Exception)
                    {
                        // Put the cached path back so the grid matches the window, then let the
                        // grid report the error to the user.
                        environment.Path = previousPath;
                        throw;
                    }
                }
            }
            internal bool ShouldSerializeEnvironment()
            {
                return !environment.IsEmpty;
            }


            /// <summary>
            /// The expandable row in the grid; its drop-down picks a kind and its children edit
            /// color and environment.
            /// </summary>
            [ReadOnly(true)]
            [AppearancePropDisplayName(AppearancePropByName.SceneBackGround)]
            [AppearancePropDescription(AppearancePropByName.SceneBackGround)]
            public LocalBackGround LocalSceneBackGround
            {
                get
                {
                    return this.localBackGround;
                }
                set
                {
                    // Only the kind is copied into the existing localBackGround, so the grid keeps
                    // the same instance and the map entries that supply value are never rebound or
                    // changed. Choosing the current kind again sends no command.
                    if (localBackGround.sceneBackground != value.sceneBackground)
                    {
                        this.localBackGround.sceneBackground = value.sceneBackground;
                        ChangeWindowBackgroundCommand.Execute(InteractionWindow.ActiveWindow, this.localBackGround.sceneBackground);
                    }
                }
            }
            /// <summary>
            /// Bold whenever a kind other than Default is cached.
            /// </summary>
            public bool ShouldSerializeLocalSceneBackGround()
            { 
                return localBackGround.sceneBackground != SceneBackground.Default;
            }

            /// <summary>
            /// Copies the window's state into the cache and sets each grid property's read-only
            /// flag by writing the private isReadOnly field of the ReadOnlyAttribute on its
            /// descriptor. Every public property of this class and of LocalBackGround must
            /// therefore carry [ReadOnly], or the attribute lookup yields null.
            /// </summary>
            internal void Update(IInteractionWindow window)
            {
                if (window == null)
                {
                    // No window: nothing is copied and every property of both objects is locked.
                    foreach (object obj in new object[] { this, localBackGround })
                    {
                        foreach (System.ComponentModel.PropertyDescriptor props in TypeDescriptor.GetProperties(obj))
                        {
                            ReadOnlyAttribute attr = props.Attributes[typeof(ReadOnlyAttribute)] as ReadOnlyAttribute;
                            attr.GetType().GetField("isReadOnly", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                                .SetValue(attr, true);
                        }
                    }
                }
                else
                {
                    // While the licence is view-only, properties stay locked even for a window
                    // that could be edited.
                    bool isViewOnly = License.Instance.IsViewOnly;
                    // A design window supplies kind, environment path and color, and every
                    // property follows the view-only flag. A window that is neither a design nor a
                    // drawing window leaves the cache and the flags as they were.
                    if(window is DesignWindow)
                    {
                        localBackGround.sceneBackground = (window as IHostWindow).Background;
                        environment.Path = (window as IHostWindow).BackgroundEnvironment;
                        backGroundColor = (window as IHostWindow).BackgroundColor;


                        foreach (object obj in new object[] { this, localBackGround })
                        {
                            foreach (System.ComponentModel.PropertyDescriptor props in TypeDescriptor.GetProperties(obj))
                            {
                                ReadOnlyAttribute attr = props.Attributes[typeof(ReadOnlyAttribute)] as ReadOnlyAttribute;
                                attr.GetType().GetField("isReadOnly", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                                    .SetValue(attr, isViewOnly);
                            }

                        }
                    }
                    else if(window is IDrawingWindow)
                    {
                        // A drawing window fills the same fields, but the color property stays
                        // locked whatever the licence.
                        localBackGround.sceneBackground = (window as IHostWindow).Background;
                        environment.Path = (window as IHostWindow).BackgroundEnvironment;
                        backGroundColor = (window as IHostWindow).BackgroundColor;
                       
                        
                        foreach (object obj in new object[]{ this, localBackGround })
                        {
                            foreach (System.ComponentModel.PropertyDescriptor props in TypeDescriptor.GetProperties(obj))
                            {
                                ReadOnlyAttribute attr = props.Attributes[typeof(ReadOnlyAttribute)] as ReadOnlyAttribute;
                                System.Reflection.FieldInfo isReadOnly = attr.GetType().GetField("isReadOnly",
                                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                                // The Color property is the only one whose type is
                                // System.Drawing.Color, so this test singles it out.
                                if (props.PropertyType == this.localBackGround.Color.GetType())
                                {
                                    isReadOnly.SetValue(attr, true);
                                }
                                else
                                {                                   
                                    isReadOnly.SetValue(attr, isViewOnly);
                                }
                            }                          
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converter for the settings object itself; ConvertTo returns an empty string so its row
        /// shows no summary text beside the expander.
        /// </summary>
        public class LocalSettingsConverter : ExpandableObjectConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                if (sourceType == typeof(string))
                {
                    return true;
                }
                return base.CanConvertFrom(context, sourceType);
            }
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(string))
                {
                    return string.Empty;
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                return base.ConvertFrom(context, culture, value);
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return new StandardValuesCollection((context.Instance as ColorsSettings).colorSchemeTable.Keys);
            }
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }
        }

		/// <summary>
		/// An options change only needs a redraw of the current values.
		/// </summary>
		void AppearanceOptionsControl_AppearanceOptionsChanged(object sender, EventArgs e)
		{
			this.displayPropertyGrid.Refresh();
		}

		/// <summary>
		/// Expands each item and then its children, depth first, so the whole tree opens.
		/// </summary>
		private void ExpandGrid(GridItemCollection items)
		{
			foreach (GridItem item in items)
			{
				item.Expanded = true;
				ExpandGrid(item.GridItems);
			}

		}

		/// <summary>
		/// A session change redraws without re-reading the window.
		/// </summary>
		void SessionUpdated(object sender, UpdatedEventArgs e)
		{
			this.displayPropertyGrid.Refresh();
		}

		private void displayPropertyGrid_Click(object sender, EventArgs e)
		{
		}

		private void displayPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
		}

		private void displayPropertyGrid_DoubleClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Detaches every handler from the session and the static event sources; otherwise those
		/// events would keep the disposed panel reachable and keep calling into its grid.
		/// </summary>
		private void AppearancePanel_Disposed(object sender, EventArgs e)
		{
			((ISessionCore)Session.Current).Updated -= SessionUpdated;
			AppearanceOptionsControl.AppearanceOptionsChanged -= AppearanceOptionsControl_AppearanceOptionsChanged;
			InteractionWindow.ActiveWindowChanged -= ActiveWindowChanged;
			UserSettings.DesignBackgroundChanged -= UserSettings_DesignBackgroundChanged;
			UserSettings.DesignEnvironmentChanged -= UserSettings_DesignBackgroundEnvironmentChanged;
			UserSettings.DesignBackGroundColorChanged -= UserSettings_DesignBackgroundColorChanged;
			ApplicationHelper.LanguageChanged -= ApplicationHelper_LanguageChanged;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup: the grid sorts alphabetically and hides its toolbar.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppearancePanel));
			this.displayPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// displayPropertyGrid
			// 
			resources.ApplyResources(this.displayPropertyGrid, "displayPropertyGrid");
			this.displayPropertyGrid.Name = "displayPropertyGrid";
			this.displayPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.displayPropertyGrid.ToolbarVisible = false;
			this.displayPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.displayPropertyGrid_PropertyValueChanged);
			this.displayPropertyGrid.Click += new System.EventHandler(this.displayPropertyGrid_Click);
			this.displayPropertyGrid.DoubleClick += new System.EventHandler(this.displayPropertyGrid_DoubleClick);
			// 
			// AppearancePanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.displayPropertyGrid);
			this.Name = "AppearancePanel";
			this.ResumeLayout(false);
		}
	}
}

#pragma warning restore 1591
