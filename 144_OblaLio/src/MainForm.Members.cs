using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Members of the main window that the other pieces call and none declares.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// The command of the item whose super tooltip was shown last, or null when the item has
        /// no command or no tooltip has been shown.
        /// </summary>
        internal UICommand GetUICommandFromSuperTooltip()
        {
            System.ComponentModel.IComponent component = tooltipEventArgs?.Source as System.ComponentModel.IComponent;
            if (component == null)
                return null;
            return UICommandManager.Instance.GetUICommand(component);
        }

        /// <summary>
        /// Caches the screen location and size of the interrupt placeholder on the status bar and
        /// the status bar's colors, so the interrupt thread can show its button there without
        /// touching this form's controls.
        /// </summary>
        private void SetCachedInterruptButtonLocation()
        {
            // The form is resized and moved while it is being built, before the status bar and
            // its window exist.
            if (statusBar == null || !IsHandleCreated)
                return;

            cachedLocation = ButtonLocation;
            cachedSize = ButtonSize;
            cachedColor1 = statusBar.ColorScheme.BarBackground;
            cachedColor2 = statusBar.ColorScheme.BarBackground2;
        }

        /// <summary>
        /// Detaches the interrupt button from the session's interruptible operations and stops
        /// the interrupt thread, when the window closes.
        /// </summary>
        private void DeinitializeInterruptButton()
        {
            Session.Current.BeginInterruptibleOperation -= Session_BeginInterruptibleOperation;
            Session.Current.EndInterruptibleOperation -= Session_EndInterruptibleOperation;
            StopInterruptThread();
        }

        /// <summary>
        /// Opens the files as one command, with the persistence data of the first file.
        /// </summary>
        private void OpenFiles(ICollection<string> fileNames)
        {
            Session.Current.ExecuteCommand(new OpenDocumentCommand(fileNames, ImportFilePersistenceData.CreatePersistenceData(fileNames.FirstOrDefault()), null));
        }
        /// <summary>
        /// Whether a help video is registered for the command.
        /// </summary>
        public bool CommandHasHelpVideo(string uiCommandName)
        {
            return helpVideoManager.HasVideo(uiCommandName);
        }

        private static string helpFileName;

        /// <summary>
        /// The support help file: OblaLioSupport.chm in the common application data's help folder,
        /// in the UI culture's name where that file exists. Kept until InvalidateHelpFileName.
        /// </summary>
        internal static string HelpFileName
        {
            get
            {
                if (helpFileName == null)
                {
                    string helpFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\OblaLio\Help\OblaLioSupport.chm";
                    helpFileName = ShouldLocalizeName(helpFile) ? helpFile.Replace(".chm", "." + Application.Instance.UICultureName + ".chm") : helpFile;
                }
                return helpFileName;
            }
        }

        /// <summary>
        /// Forgets the help file's name (the UI culture changed), so the next help shown opens the
        /// new culture's file.
        /// </summary>
        internal void InvalidateHelpFileName()
        {
            helpFileName = null;
        }

        /// <summary>
        /// Shows the help page of the help id (the page "helpId.htm" of the support help file).
        /// </summary>
        public static void ShowHelp(string helpId)
        {
            System.Windows.Forms.Help.ShowHelp(Instance, HelpFileName, System.Windows.Forms.HelpNavigator.Topic, helpId + ".htm");
        }

        /// <summary>
        /// Shows the command's help page, or the contents when the command has no help id.
        /// </summary>
        public static void ShowHelp(UICommand command)
        {
            if (string.IsNullOrEmpty(command.HelpId))
                ShowHelpToc();
            else
                ShowHelp(command.HelpId);
        }

        /// <summary>
        /// Shows the support help file at its table of contents.
        /// </summary>
        public static void ShowHelpToc()
        {
            System.Windows.Forms.Help.ShowHelp(Instance, HelpFileName, System.Windows.Forms.HelpNavigator.TableOfContents);
        }

        /// <summary>
        /// The Help command: the help of the command whose tooltip shows, else the contents.
        /// </summary>
        internal static void helpCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = Instance?.GetUICommandFromSuperTooltip();
            if (command != null)
                ShowHelp(command);
            else
                ShowHelpToc();
        }

        /// <summary>
        /// Maps the help videos again once the UI commands exist, so each video file is keyed by
        /// the command its name finds.
        /// </summary>
        private void InitializeHelpVideos()
        {
            helpVideoManager = new HelpVideoManager();
        }
        private string appTitlePrefix;
        private string appTitleSuffix;

        /// <summary>
        /// Text shown before the product title in the title bar.
        /// </summary>
        public string AppTitlePrefix
        {
            get { return appTitlePrefix; }
            set
            {
                appTitlePrefix = value;
                SetWindowTitle();
            }
        }

        /// <summary>
        /// Text shown after the product title in the title bar.
        /// </summary>
        public string AppTitleSuffix
        {
            get { return appTitleSuffix; }
            set
            {
                appTitleSuffix = value;
                SetWindowTitle();
            }
        }

        /// <summary>
        /// Sets the title bar to the licensed product title with the prefix and suffix, followed
        /// by the display name of the active window, if there is one.
        /// </summary>
        public void SetWindowTitle()
        {
            string title = appTitlePrefix + defaultAppTitle + appTitleSuffix;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window != null && !string.IsNullOrEmpty(window.DisplayName))
                title += " - " + window.DisplayName;
            Text = title;
        }

        /// <summary>
        /// Raised once the window's UI and commands are set up (at the end of its load).
        /// </summary>
        public event EventHandler Ready;

        /// <summary>
        /// The color scheme and base color of the user's settings, which the ribbon shows while no scheme is
        /// previewed over them.
        /// </summary>
        internal void GetDefaultColorScheme(out RibbonColorScheme scheme, out Color baseColor)
        {
            scheme = (RibbonColorScheme)UserSettings.Default.ColorScheme;
            baseColor = UserSettings.Default.ColorSchemeBaseColor;
        }

        /// <summary>
        /// Drops a previewed style and color scheme: the ribbon goes back to the user's settings.
        /// </summary>
        internal void SetDefaultColorScheme()
        {
            SetRibbonStyleAndColorScheme(null, null, null, null, true);
        }

        /// <summary>
        /// F1 from an embedding host: the help of the command whose tooltip shows, else the help request of
        /// the window at that point.
        /// </summary>
        public void RequestHelp(System.Windows.Forms.HelpEventArgs e)
        {
            UICommand command = GetUICommandFromSuperTooltip();
            if (command != null)
                ShowHelp(command);
            else
                OnHelpRequested(e);
        }

        /// <summary>
        /// Plays the help video of the command.
        /// </summary>
        public void ShowHelpVideo(UICommand command)
        {
            helpVideoManager.ShowVideo(command);
        }

        /// <summary>
        /// Feature tracking is checked while it is on (as trackFeaturesCommand_Execute tests it), and offered
        /// while a window is open.
        /// </summary>
        internal static void trackFeaturesCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = InteractionWindow.ActiveWindow != null;
            command.Checked = _replayInitialized && (OblaLio.ViewModels.Script.FeatureTrackEditorViewModel.Instance?.FeatureTrackEnvironment?.IsActive ?? false);
        }

        /// <summary>
        /// The sheet metal and sketch ribbon tabs are switched by the ribbon itself; their tab commands do
        /// nothing more (as the redline tab's).
        /// </summary>
        internal static void SheetMetalRibbonTabCommand_Execute(object sender, UICommandEventArgs e)
        {
        }

        internal static void EditSketchRibbonTabCommand_Execute(object sender, UICommandEventArgs e)
        {
        }

        private bool canUpdateOptionsPanelCommands;

        /// <summary>
        /// Whether the options panels' commands may be updated: the window's UI and commands are set up (its load
        /// has run). The host container reports it as IsReady.
        /// </summary>
        internal bool CanUpdateOptionsPanelCommands => canUpdateOptionsPanelCommands;

        /// <summary>
        /// After a language change, puts the OEM's own branding back where the new language's texts replaced it:
        /// the application icon and the title bar (its product title goes through OEMConfig.AdjustTitle).
        /// </summary>
        private void UpdateOEMResources()
        {
            Icon = OEMConfig.Instance.AdjustOEMApplicationIcon(Icon);
            SetWindowTitle();
        }

        /// <summary>
        /// Turns the incubator options on and off that the command line names (/Incubator and /NoIncubator, each a
        /// comma-separated list of option names), before anything reads them.
        /// </summary>
        internal static void SetIncubatorOptions()
        {
            IncubatorOptions.Default.SetOptionsFromString(CommandLine.Instance.EnabledIncubatorOptions, true);
            IncubatorOptions.Default.SetOptionsFromString(CommandLine.Instance.DisabledIncubatorOptions, false);
        }

        /// <summary>
        /// Records, when the main window has closed, the edition this version ran as (the edition string of the
        /// settings folder Application.SaveConfigFile saves to), under the key the next start reads to tell whether
        /// the settings file it finds is this edition's. Only where that start reads it: a Melmedex licence with the
        /// settings swapped by edition.
        /// </summary>
        public void SaveDiscoveryEdition()
        {
            if (!License.Instance.IsMelmedex || !CommandLine.Instance.SwapConfig)
                return;
            License.SaveStringToRegistry(@"Software\OblaLio\DiscoveryEdition" + BuildVersion.Instance.MelmedexVersionString, "Edition",
                Application.GetDiscoveryEditionString(false));
        }

        /// <summary>
        /// Whether the command line names a file to open (then the welcome screen is not shown).
        /// </summary>
        internal bool IsFilePathInCommandLine
        {
            get { return !string.IsNullOrEmpty(CommandLine.Instance.OpenFileName); }
        }

        /// <summary>
        /// Whether the support help file is installed on this machine (the file the start copies the edition's help
        /// file over, in the culture's name where there is one).
        /// </summary>
        public bool LocalChmFileExists()
        {
            string helpFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\OblaLio\Help\OblaLioSupport.chm";
            return File.Exists(helpFile) || ShouldLocalizeName(helpFile);
        }

        /// <summary>
        /// Builds the options dialog once the main window has first painted (the timer started then), so that the
        /// first time the user opens the options it is ready.
        /// </summary>
        private void InitializeOptionsForm(object sender, EventArgs e)
        {
            optionsTimer.Stop();
            optionsTimer.Dispose();
            optionsTimer = null;
            CreateOptionsForm(string.Empty);
        }
    }
}
