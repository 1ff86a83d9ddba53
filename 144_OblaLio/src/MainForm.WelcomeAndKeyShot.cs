/*
 * Wires the special-results side of the main form: toolbar commands that open and close side
 * panels and display-option panels, the welcome screen with its file, template and sample-model
 * commands, and the ribbon handling for the KeyShot camera setting, the two KeyShot tabs and the
 * materials bar. SetupWelcomeScreenCommands creates or binds UICommands by name, and
 * InitializeWpfSrWelcome and SetTemplateButtons then wrap those same names in CommandViewModel
 * objects for the welcome screen. Welcome visibility is shared state, changed by the close
 * command, by graphics windows being added or removed, by startup conditions and by the static
 * discoveryWelcomeShown flag. Language changes re-read the titles and call Update on each command
 * view model so the text follows the new language.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using RalvoLio.ViewModels;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.Ribbon;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OblaLio
{
    public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, IDisposable, OblaLio.UserInterface.ILoupe, OblaLio.UserInterface.IScreenKeys, IRadialMenu, IMainForm
    {
        /// <summary>
        /// Opens or closes the LIC display-options panel. The local flip of Checked is replaced on
        /// the next Update, which recomputes it from the view model.
        /// </summary>
        private void srLICPanelCommand_Execute(object sender, UICommandEventArgs e)
        {
            // A direct cast, so any sender that is not a UICommand throws InvalidCastException.
            UICommand uICommand = (UICommand)sender;
            uICommand.Checked = !uICommand.Checked;
            SetActiveOptionsPanel(this.SpecialResults.LICDispOptions);
        }

        /// <summary>
        /// Runs the shared display-options update first, then closes the LIC panel if the command
        /// has become disabled and syncs the check mark with the active container.
        /// </summary>
        private void srLICPanelPanelCommand_Update(object sender, System.EventArgs e)
        {
            UICommand uICommand = (UICommand)sender;
            UpdateDisplayOptionsCommand(uICommand);
            UpdateOptionsPanelCommand(uICommand, this.ViewModels.SpecialResults, this.SpecialResults.LICDispOptions);
        }

        /// <summary>
        /// Works as a toggle on the single DisplayOptionsContainer slot. If LIC is showing and LIC
        /// is passed again, the slot becomes null and the panel closes. If another container is
        /// passed, it replaces the current one, so at most one options panel is active at a time.
        /// </summary>
        private void SetActiveOptionsPanel(OptionContainerViewModel containerViewModel)
        {
            ISpecialResultsViewModel specialResults = this.ViewModels.SpecialResults;

            if (specialResults.DisplayOptionsContainer != null && specialResults.DisplayOptionsContainer == containerViewModel)
            {
                specialResults.DisplayOptionsContainer = null;
            }
            else
            {
                specialResults.DisplayOptionsContainer = containerViewModel;
            }
        }

        /// <summary>
        /// Keeps the button and the panel consistent. A disabled command cannot leave its own panel
        /// open, and Checked is true only while this exact container occupies the slot.
        /// </summary>
        private void UpdateOptionsPanelCommand(UICommand command, ISpecialResultsViewModel vm, OptionContainerViewModel containerViewModel)
        {
            // The panel is cleared only when it belongs to this command, so disabling one button
            // never closes a different panel.
            if (!command.Enabled && vm.DisplayOptionsContainer != null && vm.DisplayOptionsContainer == containerViewModel)
            {
                vm.DisplayOptionsContainer = null;
            }
            command.Checked = (vm.DisplayOptionsContainer != null) && (vm.DisplayOptionsContainer == containerViewModel);
        }

        /// <summary>
        /// Only ever opens the structure panel. The execute handler toggles, so calling it while
        /// the panel is already checked would close the tree instead of showing it.
        /// </summary>
        public void ShowModelTree()
        {
            if (commandContainer.srStructurePanelCommand.Checked)
            {
                return;
            }

            // Calls the execute handler directly with an empty argument object, as if the user had
            // clicked the button.
            srStructurePanelCommand_Execute(commandContainer.srStructurePanelCommand, UICommandEventArgs.Empty);
        }

        /// <summary>
        /// Toggles the structure panel. The check state is flipped here and the panel handler then
        /// acts on SpecialResultsPanels.Structure.
        /// </summary>
        private void srStructurePanelCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand uICommand = (UICommand)sender;
            uICommand.Checked = !uICommand.Checked;
            PanelToolBarButtonExecute(SpecialResultsPanels.Structure, true);
        }

        /// <summary>
        /// Lets the shared panel logic set the button state for the structure panel on each UI
        /// update.
        /// </summary>
        private void srStructurePanelCommand_Update(object sender, System.EventArgs e)
        {
            UICommand uICommand = (UICommand)sender;
            UpdatePanelToolBarButtonState(uICommand, SpecialResultsPanels.Structure);
        }

        /// <summary>
        /// Same toggle pattern as the structure panel, for the PowerSelect panel.
        /// </summary>
        private void srPowerSelectionPanelCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand uICommand = (UICommand)sender;
            uICommand.Checked = !uICommand.Checked;
            PanelToolBarButtonExecute(SpecialResultsPanels.PowerSelect, true);
        }

        private void srPowerSelectionPanelCommand_Update(object sender, System.EventArgs e)
        {
            UICommand uICommand = (UICommand)sender;
            UpdatePanelToolBarButtonState(uICommand, SpecialResultsPanels.PowerSelect);
        }

        /// <summary>
        /// Same toggle pattern as the structure panel, for the Groups panel.
        /// </summary>
        private void srGroupsPanelCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand uICommand = (UICommand)sender;
            uICommand.Checked = !uICommand.Checked;
            PanelToolBarButtonExecute(SpecialResultsPanels.Groups, true);
        }

        private void srGroupsPanelCommand_Update(object sender, System.EventArgs e)
        {
            UICommand uICommand = (UICommand)sender;
            UpdatePanelToolBarButtonState(uICommand, SpecialResultsPanels.Groups);
        }

        /// <summary>
        /// Builds the UICommands the welcome screen depends on. Template commands get execute
        /// handlers, the close, new, help and sample commands are created with language-aware text,
        /// and the show-welcome button is made visible and bound.
        /// </summary>
        private void SetupWelcomeScreenCommands()
        {
            // Each template command is bound by its name with an execute handler only. The update
            // handler argument is null.
            UICommandHelper.SetCommandHandlers("SpecialResultsWindTunnel", new UICommandEventHandler(SpecialResultsWindTunnel_Execute), null, true);
            UICommandHelper.SetCommandHandlers("SpecialResultsPartCooling", new UICommandEventHandler(SpecialResultsPartCooling_Execute), null, true);
            UICommandHelper.SetCommandHandlers("SpecialResultsInternalFluidFlow", new UICommandEventHandler(SpecialResultsInternalFluidFlow_Execute), null, true);
            UICommandHelper.SetCommandHandlers("SpecialResultsStartNewDesign", new UICommandEventHandler(SpecialResultsStartNewDesign_Execute), null, true);
            UICommandHelper.SetCommandHandlers("SpecialResultsStructuralTemplate", new UICommandEventHandler(SpecialResultsStructuralTemplate_Execute), null, true);
            UICommandHelper.SetCommandHandlers("SpecialResultsStructuralTopoOptTemplate", new UICommandEventHandler(SpecialResultsStructuralTopoOptTemplate_Execute), null, true);
            UICommandHelper.SetCommandHandlers("SpecialResultsModalTemplate", new UICommandEventHandler(SpecialResultsModalTemplate_Execute), null, true);

            // Sample thumbnails are read from an SrModels folder under the library folder.
            string sampleModelFolder = System.IO.Path.Combine(LoadDocumentWorker.OblaLioLibraryFolder, "SrModels");
            // A missing file falls back to the built-in placeholder image, so a partial install
            // still shows a thumbnail. Image.FromFile keeps the file open for the life of the
            // image and throws on an unreadable file.
            Func<string, Image> imageLoader = delegate (string filename)
            {
                string fullPath = System.IO.Path.Combine(sampleModelFolder, filename);

                if (!System.IO.File.Exists(fullPath))
                {
                    return ImageResources.SrSampleModelPlaceholder;
                }

                return Image.FromFile(fullPath);
            };

            // Local factory for welcome commands. Text and hint are computed once now and again on
            // every ChangeLanguage event, so providers must stay callable for the life of the
            // command. A null provider leaves that property null and untouched on language change.
            Func<string, Func<string>, Image, Func<string>, UICommand> CreateSrWelcomeCommand = delegate (string cmdName, Func<string> textProvider, Image image, Func<string> hintProvider)
            {
                string text = (textProvider != null) ? textProvider() : null;
                string hint = (hintProvider != null) ? hintProvider() : null;

                UICommand c = UICommandHelper.CreateInvariantCommand(cmdName, text, image, hint, null);
                // The handler captures c and the providers, which keeps both alive as long as the
                // command raises ChangeLanguage.
                c.ChangeLanguage += delegate (object o, UICommandEventArgs e)
                {
                    if (textProvider != null)
                    {
                        c.Text = textProvider();
                    }

                    if (hintProvider != null)
                    {
                        c.Hint = hintProvider();
                    }
                };

                return c;

            };

            // The close command has no image and only hides the welcome screen through
            // Close_Execute.
            UICommand closeCmd = CreateSrWelcomeCommand("SrWelcomeClose", () => Properties.Resources.SrWelcomeCloseText, null, () => Properties.Resources.SrWelcomeCloseHint);
            closeCmd.Visible = true;
            closeCmd.Execute += Close_Execute;

            // The hint is borrowed from the ordinary new command and read through a lambda, so it
            // is fetched again whenever the language changes. Execution goes to the shared OnNew
            // handler.
            UICommandHelper.SetCommandHandlers(CreateSrWelcomeCommand("SrWelcomeNewDesign", () => Properties.Resources.SrWelcomeNewText, null, () => MainForm.commandContainer.newCommand.Hint), new UICommandEventHandler(MainForm.commandContainer.OnNew), null, true);
            // Reuses the main help command's hint with one product name swapped for another. The
            // swap runs on each language change because it sits inside the provider.
            UICommandHelper.SetCommandHandlers(CreateSrWelcomeCommand("SrWelcomeHelp", () => Properties.Resources.SrWelcomeHelpText, null, () => MainForm.commandContainer.helpCommand.Hint.Replace("OblaLio", "Discovery Live")), new UICommandEventHandler(helpCommand_Execute), null, true);

            // HelpId is this prefix joined to a per-sample suffix. Samples 5 and 6 are given no
            // HelpId.
            string helpUrl = "DiscoveryLive/";
            // Every sample command shares OpenSampleModelCommand_Execute. The thumbnail is loaded
            // once here, while the text is re-read on language change.
            UICommand openSampleModel1 = CreateSrWelcomeCommand("SrSampleSrModel1", () => Properties.Resources.SrWelcomeSampleModel1, imageLoader("SampleModel1.png"), null);
            openSampleModel1.Execute += OpenSampleModelCommand_Execute;
            openSampleModel1.HelpId = helpUrl + "SampleModelBracket";

            UICommand openSampleModel2 = CreateSrWelcomeCommand("SrSampleSrModel2", () => Properties.Resources.SrWelcomeSampleModel2, imageLoader("SampleModel2.png"), null);
            openSampleModel2.Execute += OpenSampleModelCommand_Execute;
            openSampleModel2.HelpId = helpUrl + "SampleModelDumpTruck";

            UICommand openSampleModel3 = CreateSrWelcomeCommand("SrSampleSrModel3", () => Properties.Resources.SrWelcomeSampleModel3, imageLoader("SampleModel3.png"), null);
            openSampleModel3.Execute += OpenSampleModelCommand_Execute;
            openSampleModel3.HelpId = helpUrl + "SampleModelHeatSink";

            UICommand openSampleModel4 = CreateSrWelcomeCommand("SrSampleSrModel4", () => Properties.Resources.SrWelcomeSampleModel4, imageLoader("SampleModel4.png"), null);
            openSampleModel4.Execute += OpenSampleModelCommand_Execute;
            openSampleModel4.HelpId = helpUrl + "SampleModelPipe";

            UICommand openSampleModel5 = CreateSrWelcomeCommand("SrSampleSrModel5", () => Properties.Resources.SrWelcomeSampleModel5, imageLoader("SampleModel5.png"), null);
            openSampleModel5.Execute += OpenSampleModelCommand_Execute;

            UICommand openSampleModel6 = CreateSrWelcomeCommand("SrSampleSrModel6", () => Properties.Resources.SrWelcomeSampleModel6, imageLoader("SampleModel6.png"), null);
            openSampleModel6.Execute += OpenSampleModelCommand_Execute;

            // Both the ribbon button item and its command are made visible before the command gets
            // its execute handler.
            this.specialResultsShowWelcomeButtonItem.Visible = true;
            commandContainer.specialResultsShowWelcomeScreenCommand.Visible = true;

            UICommandHelper.SetCommandHandlers(commandContainer.specialResultsShowWelcomeScreenCommand, SpecialResultsShowWelcomeScreen_Execute, null, true);
        }

        // Set once the Discovery welcome has been gone through (its Start button) in this session.
        private static bool discoveryWelcomeShown;

        /// <summary>
        /// Reports the static flag set by DiscoveryWelcomeStartCommand_Execute. The flag is per
        /// process and is not stored.
        /// </summary>
        private static bool HaveShownDiscoveryWelcome()
        {
            return discoveryWelcomeShown;
        }

        // The Discovery welcome's Start button: the welcome has been shown, so the special-results
        // welcome screen that waited on it comes up.
        internal static void DiscoveryWelcomeStartCommand_Execute(object sender, UICommandEventArgs e)
        {
            // The flag is set even when no form exists yet. In that case InitializeWpfSrWelcome
            // sees it later and shows the welcome itself.
            discoveryWelcomeShown = true;
            // The null-conditional makes the whole chain null when Instance is null. A null
            // SpecialResultsWelcome is skipped rather than dereferenced.
            if (Instance?.ViewModels.SpecialResults.SpecialResultsWelcome != null)
                Instance.ViewModels.SpecialResults.SpecialResultsWelcome.Visible = true;
        }

        /// <summary>
        /// Fills the welcome view model with localized titles and command view models that refer to
        /// commands by name. It decides initial visibility and subscribes to window, settings and
        /// language events.
        /// </summary>
        private void InitializeWpfSrWelcome()
        {
            this.ViewModels.SpecialResults.SpecialResultsWelcome.Title = Properties.Resources.SrWelcomeScreenTitle;
            this.ViewModels.SpecialResults.SpecialResultsWelcome.TitleSampleModel = Properties.Resources.SrWelcomeScreenTitleSampleModel;
            this.ViewModels.SpecialResults.SpecialResultsWelcome.TitleRecentDocuments = Properties.Resources.SrWelcomeScreenTitleRecentDocuments;
            // Refers to the SrWelcomeClose command created in SetupWelcomeScreenCommands by its
            // name.
            this.ViewModels.SpecialResults.SpecialResultsWelcome.CloseCommand = CommandViewModel.Create("SrWelcomeClose");
            this.ViewModels.SpecialResults.SpecialResultsWelcome.FileCommands = new System.Collections.ObjectModel.ObservableCollection<ICommandViewModel>()
            {
                CommandViewModel.Create("SrWelcomeNewDesign"),
                CommandViewModel.Create("Open"),
                CommandViewModel.Create("SrWelcomeHelp"),
                CommandViewModel.Create("SrShareTutorials"),
                CommandViewModel.Create("SrShareForum")
            };

            // Fills the template and sample-model collections. It runs again whenever BetaOptions
            // changes.
            SetTemplateButtons();

            // The welcome stays hidden at startup when a file path came on the command line or a
            // journal is running. Later window events can still show it.
            if (!this.IsFilePathInCommandLine && !JournalManager.Instance.IsJournalRunning)
            {
                // Welcome Dialog is visible only in following case:
                //      1) Discovery Welcome Dialog is enabled and has already been shown or
                //      2) Discovery Welcome Dialog is disabled.
                if (!IncubatorOptions.DiscoveryWelcome || HaveShownDiscoveryWelcome())
                {
                    this.ViewModels.SpecialResults.SpecialResultsWelcome.Visible = true;
                }
            }

            // These are static events holding delegates to this form. The form therefore stays
            // reachable from them until they are unsubscribed.
            UserInterface.GraphicsWindow.WindowAdded += new EventHandler<SubjectEventArgs<UserInterface.GraphicsWindow>>(this.GraphicsWindowOnWindowAdded);
            UserInterface.GraphicsWindow.AfterLastWindowRemoved += new EventHandler<SubjectEventArgs<UserInterface.GraphicsWindow>>(this.GraphicsWindowOnAfterLastWindowRemoved);

            // Any change of the BetaOptions setting rebuilds the template and sample collections.
            // Other property names are ignored.
            UserSettings.Default.PropertyChanged += delegate (object o, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == "BetaOptions")
                {
                    this.SetTemplateButtons();
                }
            };

            // Titles are plain strings and must be reassigned. The command view models only need
            // Update to re-read their text from the underlying commands.
            ApplicationHelper.LanguageChanged += delegate ()
            {
                this.ViewModels.SpecialResults.SpecialResultsWelcome.Title = Properties.Resources.SrWelcomeScreenTitle;
                this.ViewModels.SpecialResults.SpecialResultsWelcome.TitleSampleModel = Properties.Resources.SrWelcomeScreenTitleSampleModel;
                this.ViewModels.SpecialResults.SpecialResultsWelcome.TitleRecentDocuments = Properties.Resources.SrWelcomeScreenTitleRecentDocuments;
                this.ViewModels.SpecialResults.SpecialResultsWelcome.CloseCommand.Update();
                foreach (ICommandViewModel command in this.ViewModels.SpecialResults.SpecialResultsWelcome.FileCommands)
                {
                    command.Update();
                }

                // The list includes ModalTemplate and SampleModel5 even though SetTemplateButtons
                // does not put them in the displayed collections, so they are refreshed too.
                foreach (ICommandViewModel command in new[]
                {
                    MainForm.PartCoolingTemplate,
                    MainForm.WindTunnelTemplate,
                    MainForm.InternalFlowTemplate,
                    MainForm.StructuralTemplate,
                    MainForm.TopoOptTemplate,
                    MainForm.ModalTemplate,
                    MainForm.SampleModel1,
                    MainForm.SampleModel2,
                    MainForm.SampleModel3,
                    MainForm.SampleModel4,
                    MainForm.SampleModel5,
                    MainForm.SampleModel6
                })
                {
                    command.Update();
                }
            };
        }

        /// <summary>
        /// The command view models live in static MainForm members and are created at most once per
        /// process, on the first call that finds each one null. The two ObservableCollections are
        /// new instances on every call, which replaces whatever the welcome screen was bound to.
        /// </summary>
        private void SetTemplateButtons()
        {
            if (PartCoolingTemplate is null)
            {
                PartCoolingTemplate = CommandViewModel.Create("SpecialResultsPartCooling");
            }

            if (WindTunnelTemplate is null)
            {
                WindTunnelTemplate = CommandViewModel.Create("SpecialResultsWindTunnel");
            }

            if (InternalFlowTemplate is null)
            {
                InternalFlowTemplate = CommandViewModel.Create("SpecialResultsInternalFluidFlow");
            }

            if (StructuralTemplate is null)
            {
                StructuralTemplate = CommandViewModel.Create("SpecialResultsStructuralTemplate");
            }

            if (TopoOptTemplate is null)
            {
                TopoOptTemplate = CommandViewModel.Create("SpecialResultsStructuralTopoOptTemplate");
            }

            if (ModalTemplate is null)
            {
                // ModalTemplate is created here but is not added to AnalysisTemplateCommands
                // below.
                ModalTemplate = CommandViewModel.Create("SpecialResultsModalTemplate");
            }

            if (SampleModel1 is null)
            {
                SampleModel1 = CommandViewModel.Create("SrSampleSrModel1");
            }
            if (SampleModel2 is null)
            {
                SampleModel2 = CommandViewModel.Create("SrSampleSrModel2");
            }
            if (SampleModel3 is null)
            {
                SampleModel3 = CommandViewModel.Create("SrSampleSrModel3");
            }
            if (SampleModel4 is null)
            {
                SampleModel4 = CommandViewModel.Create("SrSampleSrModel4");
            }
            if (SampleModel5 is null)
            {
                SampleModel5 = CommandViewModel.Create("SrSampleSrModel5");
            }
            if (SampleModel6 is null)
            {
                SampleModel6 = CommandViewModel.Create("SrSampleSrModel6");
            }

            // Shows five analysis templates in the order part cooling, wind tunnel, internal flow,
            // structural and topology optimisation.
            this.ViewModels.SpecialResults.SpecialResultsWelcome.AnalysisTemplateCommands = new System.Collections.ObjectModel.ObservableCollection<ICommandViewModel>()
            {
                PartCoolingTemplate,
                WindTunnelTemplate,
                InternalFlowTemplate,
                StructuralTemplate,
                TopoOptTemplate
            };

            // The display order is 3, 2, 4, 1, 6, not numeric order. SampleModel5 is created but
            // left out of the collection.
            this.ViewModels.SpecialResults.SpecialResultsWelcome.SampleModelCommands = new System.Collections.ObjectModel.ObservableCollection<ICommandViewModel>()
            {
                SampleModel3,
                SampleModel2,
                SampleModel4,
                SampleModel1,
                SampleModel6
            };
        }

        /// <summary>
        /// Only hides the welcome screen. It does not dispose or reset the view model, so later
        /// events can show it again.
        /// </summary>
        private void Close_Execute(object sender, UICommandEventArgs e)
        {
            this.ViewModels.SpecialResults.SpecialResultsWelcome.Visible = false;
        }

        /// <summary>
        /// Brings the welcome back once the last graphics window closes. This is skipped while the
        /// application is closing, when no welcome view model exists, or while an interaction
        /// window is still active.
        /// </summary>
        private void GraphicsWindowOnAfterLastWindowRemoved(object sender, SubjectEventArgs<UserInterface.GraphicsWindow> subjectEventArgs)
        {
            if (!MainForm.IsClosing && (this.ViewModels.SpecialResults.SpecialResultsWelcome != null) && (InteractionWindow.ActiveWindow == null))
            {
                this.ViewModels.SpecialResults.SpecialResultsWelcome.Visible = true;
            }
        }

        /// <summary>
        /// Any new graphics window hides the welcome, whether it came from a template, a sample or
        /// an open.
        /// </summary>
        private void GraphicsWindowOnWindowAdded(object sender, SubjectEventArgs<UserInterface.GraphicsWindow> subjectEventArgs)
        {
            if (this.ViewModels.SpecialResults.SpecialResultsWelcome != null)
            {
                this.ViewModels.SpecialResults.SpecialResultsWelcome.Visible = false;
            }
        }

        /// <summary>
        /// Stores the camera choice in user settings. The matching Update handlers derive their
        /// check marks from this value.
        /// </summary>
        internal static void keyShot3CameraPerspectiveCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.HyperShotCamera = HyperShotCamera.Perspective;
        }

        internal static void keyShot3CameraOrthographicCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.HyperShotCamera = HyperShotCamera.Orthographic;
        }

        /// <summary>
        /// Uses an as-cast, so a sender that is not a UICommand is ignored instead of throwing.
        /// With the orthographic handler, exactly one of the two camera buttons is checked for
        /// either setting value.
        /// </summary>
        internal static void keyShot3CameraPerspectiveCommand_Update(object sender, System.EventArgs e)
        {
            UICommand uICommand = sender as UICommand;
            if (uICommand != null)
            {
                uICommand.Checked = (UserSettings.Default.HyperShotCamera == HyperShotCamera.Perspective);
            }
        }

        internal static void keyShot3CameraOrthographicCommand_Update(object sender, System.EventArgs e)
        {
            UICommand uICommand = sender as UICommand;
            if (uICommand != null)
            {
                uICommand.Checked = (UserSettings.Default.HyperShotCamera == HyperShotCamera.Orthographic);
            }
        }

        /// <summary>
        /// Chooses a redirect URL from the command name and opens it. For example, the name
        /// AboutKeyShot picks KeyshotAboutRedirectUrl. A name outside the three handled ones leaves
        /// url as it was initialised.
        /// </summary>
        internal static void getKeyShotCommand_Execute(object sender, System.EventArgs e)
        {
            UICommand uICommand = sender as UICommand;
            string url = string.Empty;
            if (uICommand != null)
            {
                string commandName = uICommand.CommandName;
                if (commandName != null)
                {
                    if (!(commandName == "GetKeyShot"))
                    {
                        if (!(commandName == "AboutKeyShot"))
                        {
                            if (commandName == "SampleKeyShotGallery")
                            {
                                url = Properties.Resources.KeyshotGalleryRedirectUrl;
                            }
                        }
                        else
                        {
                            url = Properties.Resources.KeyshotAboutRedirectUrl;
                        }
                    }
                    else
                    {
                        // The download URL depends on whether the process is 64-bit. Only this
                        // branch also reports an informational status message.
                        url = (ApplicationHelper.Is64Bit ? Properties.Resources.KeyshotDownload64RedirectUrl : Properties.Resources.KeyshotDownload32RedirectUrl);
                        ApplicationManager.Application.ReportStatus(Properties.Resources.KeyShotRestartOblaLioMessage, StatusMessageType.Information, null);
                    }
                }
            }
            MainFormHelper.StartBrowser(url);
        }

        /// <summary>
        /// Closes the get-KeyShot tab. It switches back to the previous ribbon tab, hides the tab
        /// command, and records the tab as False in the customized-tab settings so it stays hidden.
        /// </summary>
        internal static void closeGetKeyShotTabCommand_Execute(object sender, System.EventArgs e)
        {
            OblaLio.Ribbon.RibbonManager.Instance.ActivateRibbonTab(OblaLio.Ribbon.RibbonManager.Instance.PreviousRibbonTabCommand, true, false, false);
            MainForm.commandContainer.getKeyShotRibbonTabCommand.Visible = false;
            // Removing any existing entry first keeps the Add below from meeting a key that is
            // already present.
            if (UserSettings.Default.CustomizedRibbonTabs.ContainsKey(MainForm.commandContainer.getKeyShotRibbonTabCommand.CommandName))
            {
                UserSettings.Default.CustomizedRibbonTabs.Remove(MainForm.commandContainer.getKeyShotRibbonTabCommand.CommandName);
            }
            UserSettings.Default.CustomizedRibbonTabs.Add(MainForm.commandContainer.getKeyShotRibbonTabCommand.CommandName, bool.FalseString);
        }

        /// <summary>
        /// Syncs KeyShot tab visibility with the installed state, picks the render command hint for
        /// the license tier and registers the journal action for setting a colour material.
        /// </summary>
        internal void InitializeKeyShot(bool tryShow)
        {
            int keyShotVersion = CommandLine.Instance.KeyShotVersion;

            if (tryShow && (keyShotVersion < 0 || keyShotVersion > 1))
            {
                keyShotVersion = (KeyShot.KeyShotInstalled ? KeyShot.MajorVersion : -1);
            }

            // Runs only when the install state differs from the stored one. For example, stored
            // false and now installed gives ShowKeyShotTab true and ShowGetKeyShotTab false, and
            // stores true so the reset happens once per change.
            if (KeyShot.KeyShotInstalled != UserSettings.Default.KeyShotInstalled)
            {
                UserSettings.Default.ShowKeyShotTab = KeyShot.KeyShotInstalled;
                UserSettings.Default.ShowGetKeyShotTab = false;
                UserSettings.Default.KeyShotInstalled = KeyShot.KeyShotInstalled;
            }
            // The two tabs depend on opposite install states, so they can never both be visible.
            // Both are hidden when the relevant Show setting is false.
            MainForm.commandContainer.keyShotRibbonTabCommand.Visible = (KeyShot.KeyShotInstalled && UserSettings.Default.ShowKeyShotTab);
            MainForm.commandContainer.getKeyShotRibbonTabCommand.Visible = (!KeyShot.KeyShotInstalled && UserSettings.Default.ShowGetKeyShotTab);

            // Pro is checked before HD, so a license with both gets the Pro hint. Anything else
            // gets the Lite hint.
            if (License.Instance.KeyShotPro)
            {
                MainForm.commandContainer.keyShotCreateCommand.Hint = Properties.Resources.KeyShot3RenderCommandProHint;
            }
            else if (License.Instance.KeyShotHD)
            {
                MainForm.commandContainer.keyShotCreateCommand.Hint = Properties.Resources.KeyShot3RenderCommandHdHint;
            }
            else
            {
                MainForm.commandContainer.keyShotCreateCommand.Hint = Properties.Resources.KeyShot3RenderCommandLiteHint;
            }

            // Registers a journal action named SetColorMaterialCommand whose execution is handled
            // by SetSurfaceColorCommand.JournalExecute, and keeps it in the journalAction field.
            this.journalAction = new JournalExecutableAction("SetColorMaterialCommand", false);
            this.journalAction.Execute += new JournalActionEventHandler(OblaLio.Commands.SetSurfaceColorCommand.JournalExecute);
            JournalManager.Instance.JournalActionManager.Add(this.journalAction);
        }

        /// <summary>
        /// Does nothing when the materials path is null or empty. Otherwise it clears the default
        /// materials and the repository, empties the materials ribbon bar, shows one disabled
        /// placeholder button, and hands the form, path and icon to a KeyShot3MaterialsReader.
        /// </summary>
        public void StartUpdateKeyShot3Ribbon()
        {
            if (string.IsNullOrEmpty(KeyShot.MaterialsPath))
            {
                return;
            }

            ColorMaterials.KeyShot3DefaultMaterials.Clear();
            ColorMaterialRepository.Clear();
            // A direct cast, so it throws if the component found for this command is not a
            // RibbonBar.
            RibbonBar ribbonBar = (RibbonBar)UICommandHelper.GetSingleComponent(MainForm.commandContainer.keyShotMaterialsRibbonBarCommand);
            ribbonBar.Items.Clear();
            this.keyShot3ItemContainer = new ItemContainer();
            this.keyShot3ItemContainer.Name = "keyShot3ItemContainer";
            this.keyShot3ItemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
            ButtonItem buttonItem = this.CreateCategoryButton("Retrieving materials...", null, null);
            buttonItem.Enabled = false;
            ribbonBar.Items.Add(this.keyShot3ItemContainer);
            this.keyShot3ItemContainer.SubItems.Add(buttonItem);
            // The container is measured before the bar width is set, so the bar is sized to fit
            // the single placeholder button.
            this.keyShot3ItemContainer.RecalcSize();
            ribbonBar.Width = this.keyShot3ItemContainer.Size.Width;
            KeyShot3MaterialsReader keyShot3MaterialsReader = new KeyShot3MaterialsReader(this, KeyShot.MaterialsPath, ImageResources.KeyShot32);
            keyShot3MaterialsReader.Read();
        }

        /// <summary>
        /// Rebuilds the materials bar and resets the render hint only when KeyShot is installed.
        /// The hint follows the same Pro, then HD, then Lite order as InitializeKeyShot.
        /// </summary>
        public void RefreshKeyshotRibbon()
        {
            if (KeyShot.KeyShotInstalled)
            {
                this.StartUpdateKeyShot3Ribbon();
                if (License.Instance.KeyShotPro)
                {
                    MainForm.commandContainer.keyShotCreateCommand.Hint = Properties.Resources.KeyShot3RenderCommandProHint;
                    return;
                }
                if (License.Instance.KeyShotHD)
                {
                    MainForm.commandContainer.keyShotCreateCommand.Hint = Properties.Resources.KeyShot3RenderCommandHdHint;
                    return;
                }
                MainForm.commandContainer.keyShotCreateCommand.Hint = Properties.Resources.KeyShot3RenderCommandLiteHint;
            }
        }

        /// <summary>
        /// Builds a popup category button. The name serves as text, tooltip and part of the control
        /// name, with spaces replaced by underscores, so "Retrieving materials..." becomes
        /// "categoryRetrieving_materials...ButtonItem". A null name throws at Replace.
        /// </summary>
        private ButtonItem CreateCategoryButton(string name, Image image, Dictionary<string, Pair<Image, short>> materials)
        {
            string text = name;
            ButtonItem buttonItem = new ButtonItem();
            buttonItem.AutoCollapseOnClick = false;
            buttonItem.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItem.ImagePosition = eImagePosition.Left;
            buttonItem.Text = text;
            buttonItem.Name = string.Format("category{0}ButtonItem", name.Replace(' ', '_'));
            buttonItem.Tooltip = name;
            if (image != null)
            {
                buttonItem.Image = image;
            }
            buttonItem.PopupType = ePopupType.Toolbar;
            buttonItem.SubItemsExpandWidth = 14;
            buttonItem.AutoExpandOnClick = true;
            buttonItem.AutoExpandMenuItem = false;
            buttonItem.CanCustomize = false;
            // The popup open handler is attached to every category button, including the disabled
            // placeholder.
            buttonItem.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(OnCategoryButtonPopupOpen);
            // Without materials the button has no popup content. With materials, a
            // ControlContainerItem hosts the panel built by InitialiseMaterialPanel.
            if (materials != null)
            {
                ControlContainerItem controlContainerItem = new ControlContainerItem();
                controlContainerItem.AllowItemResize = true;
                controlContainerItem.CanCustomize = false;
                controlContainerItem.MenuVisibility = eMenuVisibility.VisibleAlways;
                controlContainerItem.Name = string.Format("category{0}ControlContainerItem", name.Replace(' ', '_'));
                buttonItem.SubItems.Add(controlContainerItem);
                controlContainerItem.Control = InitialiseMaterialPanel(buttonItem, text, materials);
                // An as-cast, so UpdateButtons receives null if the control is not an ItemPanel.
                UpdateButtons(controlContainerItem.Control as ItemPanel);
            }
            // The tag marks the button so key-tip validation skips it.
            buttonItem.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
            return buttonItem;
        }
    }
}
