/*
 * Keeps the main window's quick-access unit badge, special-results renderer setup, command-event
 * reactions, design opening and shutdown in step with the session. OpenDesignAndDrawingSheets
 * first looks for an already open document and only falls through to OpenDesign, which creates
 * design and drawing windows and waits for background loading. When the form closes, OnFormClosing
 * collects modified documents and scripts and passes them to the static SaveHandler, which
 * filters, prompts and saves them inside session commands. OnFormClosed then tears down add-ins,
 * statistics, settings and event hooks in a fixed order.
 */
using DevComponents.DotNetBar;
using Unity;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ScriptEditorContracts.ViewModels;
using ScriptEditorControls.HelperTypes;
using OblaLio.AddIns;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.Win32;
using System.Threading.Tasks;

namespace OblaLio
{
    public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, ILoupe, IScreenKeys, IRadialMenu, IMainForm
    {
        /// <summary>
        /// Adds, redraws or removes the quick-access toolbar badge that shows the document's
        /// length-unit text. A null or empty argument removes the badge and drops both field
        /// references, so the next non-empty call builds it anew. A non-empty argument builds the
        /// badge once and afterwards redraws only when the text differs from activeDocLengthType.
        /// For example, calls with "mm", "mm", "in" draw the image twice.
        /// </summary>
        private void UpdateSmallUnitsMark(string docLengthType)
        {
            if (string.IsNullOrEmpty(docLengthType))
            {
                if (smallUnitsButtonContainer != null)
                {
                    // The container, not the button, is the item in QuickToolbarItems, so it is
                    // the one removed.
                    RibbonControl.QuickToolbarItems.Remove(smallUnitsButtonContainer);
                    smallUnitsButtonContainer = null;
                    smallUnitsButton = null;
                }
            }
            else
            {
                if (smallUnitsButtonContainer == null)
                {
                    // activeDocLengthType must be set before UpdateSmallUnitsButtonImage runs,
                    // because that method draws this string.
                    activeDocLengthType = docLengthType;

                    smallUnitsButton = new ButtonItem();
                    smallUnitsButton.Name = "qat_smallUnitsButton";
                    smallUnitsButton.ImagePaddingHorizontal = 0;
                    smallUnitsButton.ImagePaddingVertical = 0;
                    smallUnitsButton.ButtonStyle = eButtonStyle.Default;
                    smallUnitsButton.HotTrackingStyle = eHotTrackingStyle.Color;
                    // The 24 by 16 bitmap is the area UpdateSmallUnitsButtonImage fills and
                    // centres text in. Later redraws paint into this same bitmap rather than
                    // replacing it.
                    smallUnitsButton.Image = new Bitmap(24, 16);
                    UpdateSmallUnitsButtonImage();

                    smallUnitsButtonContainer = new ItemContainer();
                    smallUnitsButtonContainer.Name = "qat_smallUnitsButtonContainer";
                    smallUnitsButtonContainer.ItemAlignment = eItemAlignment.Far;
                    smallUnitsButtonContainer.VerticalItemAlignment = eVerticalItemsAlignment.Top;
                    smallUnitsButtonContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
                    // The fixed 50 by 16 slot is wider than the 24-pixel image, and Far alignment
                    // decides where in that slot the button sits.
                    smallUnitsButtonContainer.FixedSize = new Size(50, 16);
                    smallUnitsButtonContainer.SubItems.Add(smallUnitsButton);

                    RibbonControl.QuickToolbarItems.Add(smallUnitsButtonContainer);
                }
                else
                {
                    if (activeDocLengthType != docLengthType)
                    {
                        activeDocLengthType = docLengthType;
                        UpdateSmallUnitsButtonImage();
                    }
                }
            }
        }

        /// <summary>
        /// Redraws the unit text onto the button's existing bitmap. It first fills the whole 24 by
        /// 16 area with a mostly opaque red, then draws the text in white, centred horizontally and
        /// placed near the bottom. It requires smallUnitsButton and its Image to exist, which
        /// UpdateSmallUnitsMark sets up before calling.
        /// </summary>
        private void UpdateSmallUnitsButtonImage()
        {
            using (System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(smallUnitsButton.Image))
            {
                gfx.SmoothingMode = SmoothingMode.HighQuality;
                gfx.CompositingQuality = CompositingQuality.HighQuality;

                using (Font unitTypeFont = new Font("Tahoma", 8))
                {
                    SizeF unitTypeStringSize = gfx.MeasureString(activeDocLengthType, unitTypeFont);
                    // Centres the text horizontally: a string measured 14 pixels wide starts at
                    // (24 - 14) / 2 = 5. Text wider than 24 gives a negative start and is cut off
                    // on both sides.
                    int unitTypeStringPosition = (int)((24 - unitTypeStringSize.Width) / 2);
                    // Places the text near the bottom: a measured height of 13 gives 16 - 13 - 1 =
                    // 2, which leaves one pixel below the text box.
                    int unitTypeStringVerticalPosition = (int)(16 - unitTypeStringSize.Height - 1);

                    using (Brush backBrush = new SolidBrush(Color.FromArgb(220, 255, 50, 50)))
                    {
                        // The bitmap is reused on every redraw, so filling the full area first
                        // erases the previous unit text.
                        gfx.FillRectangle(backBrush, 0, 0, 24, 16);
                    }

                    gfx.DrawString(activeDocLengthType, unitTypeFont, Brushes.White, unitTypeStringPosition, unitTypeStringVerticalPosition);
                }
            }
        }

        /// <summary>
        /// NoInlining keeps this method and AssignSRProxy as separately JIT-compiled methods. As a
        /// result, the special-results types referenced in AssignSRProxy are only loaded when that
        /// branch actually runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitSRProxy(Renderer renderer)
        {
            // The proxy is initialized only when the device vendor is the one checked here and the
            // renderer just created is the special-results renderer. Otherwise, on a
            // special-results installation that is not in the alternate build mode, -1 is recorded
            // as the last error without attempting initialization.
            if (DxWrapper.Gx.Device.Vendor == DxWrapper.Vendor.NVIDIA && Renderer.SpecialResults == renderer)
                AssignSRProxy();
            else if (License.Instance.IsSpecialResultsInstallation && !CommandLine.Instance.RunApolloBuildAsOblaLio)
            {
                specialResultsLastError = -1;
            }
        }

        /// <summary>
        /// Gets the proxy, applies the configured log level and initializes it. Only a return of 0
        /// publishes the proxy to GraphicsSceneContext. Any other code stays in
        /// specialResultsLastError, and the feature is switched off in both the license and the
        /// command line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssignSRProxy()
        {
            UserInterface.ISpecialResultsProxy proxy = global::SpecialResults.SpecialResultsProxy.GetProxy();
            proxy.SetLogLevel((int)Properties.Settings.Default.ApolloLogLevel);
            specialResultsLastError = proxy.InitializeRh();
            if (specialResultsLastError == 0)
                GraphicsSceneContext.SpecialResultsProxy = proxy;
            else
            {
                License.Instance.UnsetSpecialResults();
                CommandLine.Instance.DisableSpecialResults();
            }
        }

        /// <summary>
        /// Runs after every successful device creation, but trySpecialResults limits
        /// special-results setup to one completed attempt. If InitSRProxy throws, the flag is not
        /// cleared, so the next successful creation tries again. The exception's message only goes
        /// to the trace log.
        /// </summary>
        private void GraphicsDevice_CreateDeviceSucceeded(Renderer renderer)
        {
            try
            {
                if (trySpecialResults)
                {
                    InitSRProxy(renderer);
                    trySpecialResults = false;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        private void GraphicsDevice_CreateDeviceFailed(Renderer renderer)
        {
            // The format simply appends the renderer's string form to the resource text. The
            // result is reported as a warning rather than thrown.
            var message = string.Format("{0}{1}", Properties.Resources.FailedToCreateRenderer, renderer);
            Session.Current.StatusQueue.ReportStatus(message, StatusMessageType.warning);
        }

        /// <summary>
        /// Refreshes the MRU menus after an aborted command, the same as after a completed one.
        /// </summary>
        private void Session_CommandAborted(object sender, EventArgs e)
        {
            UpdateMruMenus();
        }

        private void Session_CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            // Journal output is flushed only at nesting level 0. Commands nested inside another
            // command therefore add to the buffer, and the outermost command writes it once.
            if (Session.Current.NestingLevel == 0)
                JournalManager.Instance.OutputItemBuffer.Write();

            UpdateMruMenus();
            // This handler only sets the flag and does not refresh the layer buttons itself.
            this.updateLayerButtons = true;
        }

        /// <summary>
        /// For most commands, takes a snapshot of the currently locked features and attaches a
        /// one-shot BeforeCommitChanges handler that validates that snapshot when the command
        /// commits. If validation fails, the commit is cancelled and the text from ValidateFeatures
        /// is shown as a warning. The listed command types, and a modify command whose name equals
        /// the unlock-feature command text, skip the check.
        /// </summary>
        private void Session_CheckFeaturesBeforeExecuteCommand(object sender, EventArgs ea)
        {
            ICommand currentCommand = Session.Current.CurrentCommand;
            if (currentCommand is SetToolCommand || currentCommand is SetViewProjectionCommand || currentCommand is OpenDocumentCommand || currentCommand is SaveDesignCommand || currentCommand is CloseWindowCommand || (currentCommand is ModifyCommand && (currentCommand.Name == commandContainer.unlockFeatureCommand.Text)))
            {
                //Don't verify before these commands
                return;
            }
            else
            {
                // Copying into a new list freezes the set as it was before the command, so later
                // changes to AllLockedFeatures do not change what gets validated.
                List<IFeature> validLockedFeaturesBeforeCommand = new List<IFeature>(Feature.AllLockedFeatures);
                if (validLockedFeaturesBeforeCommand.Count == 0)
                {
                    // With no locked features there is nothing to validate, so no handler is
                    // attached.
                    return;
                }
                // The variable is declared as null first so the lambda can refer to itself when it
                // unsubscribes.
                EventHandler<CancelEventArgs> commitHandler = null;
                commitHandler = (s, e) =>
                    {
                        // A commit that another handler has already cancelled is not validated
                        // again, but the handler still unsubscribes below.
                        if (!e.Cancel)
                        {
                            string feature;
                            if (!Feature.ValidateFeatures(validLockedFeaturesBeforeCommand, out feature))
                            {
                                e.Cancel = true;
                                Session.Current.StatusQueue.ReportStatus(feature, StatusMessageType.warning);
                            }
                        }
                        // Because the handler removes itself on its first call, each snapshot is
                        // checked at most once and handlers do not pile up across commands.
                        Session.Current.BeforeCommitChanges-=commitHandler;
                    };
                Session.Current.BeforeCommitChanges += commitHandler;
            }
        }

        /// <summary>
        /// Outside a running journal and with an active window, copies the real Alt, Ctrl and Shift
        /// state into ModifierKeyHelper when the form is activated. Only keys whose tracked state
        /// differs from the keyboard are set.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            if (!Session.Current.IsJournalRunning && ActiveWindow != null)
            {
                // This early return also skips base.OnActivated.
                if (JournalManager.Instance.JournalStepNumber == 0)
                    return; // hack to work around problems with alt-tab in the script editor

                Keys modifierKeys = Control.ModifierKeys;
                bool altPressed = (modifierKeys & Keys.Alt) == Keys.Alt;
                if ((modifierKeys & Keys.Tab) == Keys.Tab) // work around for 166011
                    altPressed = false;
                bool ctrlPressed = (modifierKeys & Keys.Control) == Keys.Control;
                bool shiftPressed = (modifierKeys & Keys.Shift) == Keys.Shift;
                if (ModifierKeyHelper.IsPressed(Keys.Alt) != altPressed)
                    ModifierKeyHelper.SetAlt(altPressed);
                if (ModifierKeyHelper.IsPressed(Keys.Control) != ctrlPressed)
                    ModifierKeyHelper.SetCtrl(ctrlPressed);
                if (ModifierKeyHelper.IsPressed(Keys.Shift) != shiftPressed)
                    ModifierKeyHelper.SetShift(shiftPressed);
            }

            base.OnActivated(e);
        }

        /// <summary>
        /// Copies the legacy-behaviour options from the command line into LegacyBehavior. A legacy
        /// version of 0 leaves LatestVersion unchanged, while the two flags below are always
        /// overwritten.
        /// </summary>
        private static void CheckCommandLineArguments()
        {
            if (CommandLine.Instance.LegacyVersion != 0)
                LegacyBehavior.LatestVersion = CommandLine.Instance.LegacyVersion;
            LegacyBehavior.ForceCurrentBehavior = CommandLine.Instance.ForceCurrentBehavior;
            LegacyBehavior.IgnoreLegacy = CommandLine.Instance.IgnoreLegacy;
        }

        internal IEvalContext OpenDesignAndDrawingSheets(string fileName)
        {
           // Uses the defaults: no configuration or layout name, create a new design, non-strict
           // import, not a template.
           return OpenDesignAndDrawingSheets(fileName, null, null, true, false, false);
        }

        internal static IEvalContext OpenDesignAndDrawingSheets(string fileName, string configName, string layoutName, bool createNewDesign, bool strictImport, bool isTemplate, ImportFilePersistenceData melmedexIdToObjectId = null)
        {
            // With FastImport on, the open-document lookup uses the path with the native
            // extension. OpenDesign below still receives the original fileName.
            var checkedFilename = UserSettings.Default.FastImport ?
                PathHelper.ChangeExtension(fileName, FileName.OblaLioFileExtension) : fileName;

            IDocument document = DocManager.Instance.GetDocument(checkedFilename);
            // An open non-template document that already has at least one graphics window is just
            // activated and its context returned. Templates, and open documents without windows,
            // go through OpenDesign.
            if (!isTemplate && document != null)
            {
                // file user wants is already open, just display its graphics window
                IList<GraphicsWindow> documentWindows = GetDocumentWindows(document);
                if (documentWindows.Count > 0)
                {
                    // Only the first window found is activated.
                    InteractionWindow.ActiveWindow = documentWindows[0];
                    return DocManager.Instance.GetContext(document);
                }
            }
            return OpenDesign(fileName, configName, layoutName, createNewDesign, strictImport, isTemplate, melmedexIdToObjectId);
        }

        /// <summary>
        /// Opens the file with graphics suspended, then makes sure the document is shown. Existing
        /// windows are reused; otherwise a design window and one drawing window per sheet are
        /// created and zoomed to fit. It then starts background completion for native files, waits
        /// for background loading and times the open, possibly queuing a slow-load dialog. It
        /// returns null when FileHelper.OpenFile does.
        /// </summary>
        static IEvalContext OpenDesign(string fileName, string configName, string layoutName, bool createNewDesign, bool strictImport, bool isTemplate, ImportFilePersistenceData melmedexIdToObjectId = null)
        {
            using (Session.Current.SuspendGraphics())
            {
                IDocument document = null;

                // is the current window the DesignWindow for a new document that has not been modified? If so,
                // OpenDesign will replace that document with the one the user selected.
                bool closeEmptyNewDocument = false;
                IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                // Only a non-creating open of a .txt file checks whether the active window holds
                // an unmodified document without a path. That flag later only decides whether the
                // active design window is zoomed.
                if (!createNewDesign && Path.GetExtension(fileName).Equals(".txt", System.StringComparison.OrdinalIgnoreCase))
                {
                    IDocument activeDocument = ((IHostWindow)activeWindow).Object.Context.Document;
                    if (!activeDocument.IsModified && PathHelper.IsPathEmpty(DocManager.Instance.GetDocumentPath(activeDocument)))
                        closeEmptyNewDocument = true;
                }
                // The start time for the duration that is traced and passed to ShouldShowDialog at
                // the end.
                double openStartTime = SwissClock.SecondsTick;
                IPart rootPart;
                DesignWindow designWindow;
                // OpenFile may return a design window it created. In that case the search for
                // existing windows is skipped and windows stays empty, so the creation branch
                // below still runs its zoom and drawing-window steps.
                IEvalContext context = FileHelper.OpenFile(InteractionWindow.ActiveWindow, fileName, configName, layoutName, null, createNewDesign, strictImport, out rootPart, out designWindow, melmedexIdToObjectId);

                if (context == null)
                    return null;
                BackgroundLoading.WaitForCompleted();
                document = context.Document;

                // The shared empty array gives a Count of 0 for the case where OpenFile returned a
                // design window.
                IList<GraphicsWindow> windows = EmptyArray<GraphicsWindow>.Default;
                if (designWindow == null)
                {
                    windows = GetDocumentWindows(document);
                }
                IDesign design = null;
                using (Document.ReadLock()) // don't let background loading interrupt a traversal in the UI!
                {
                    if (windows.Count > 0)
                    {
                        // A preview dock bar is created only once, and only when the active view
                        // has a redline context.
                        if (previewDockBar == null &&
                            InteractionWindow.ActiveWindow != null &&
                            InteractionWindow.ActiveWindow.ActiveView != null &&
                            InteractionWindow.ActiveWindow.GetActiveContext<IRedlineContext>() != null)
                        {
                            CreatePreviewDockBar();
                            previewDockBar.UpdateThumbnails();
                        }
                        if (closeEmptyNewDocument)
                        {
                            DesignWindow defaultWindow = InteractionWindow.ActiveWindow as DesignWindow;
                            if (defaultWindow != null)
                            {
                                defaultWindow.UpdateDisplays();
                                defaultWindow.ZoomExtents(false, false, false);
                                if (!LegacyBehavior.IsLegacy(1.149))
                                    defaultWindow.KeepZoomExtents(true);
                            }
                        }
                    }
                    else
                    {
                        // With no windows, the design and its root part are fetched here for the
                        // window creation below. This replaces the rootPart returned by OpenFile,
                        // and design is assigned only in this branch, which is the same case that
                        // uses it.
                        Presentation.GetPresentation(context).CheckDefaultLayer();
                        design = Design.GetDesign(context);
                        rootPart = design.RootPart;
                    }
                }

                if (windows.Count == 0)
                {
                    // All window creation and zooming for a freshly opened document happen inside
                    // one WindowCreationUndoBlock scope.
                    using (new GraphicsWindow.WindowCreationUndoBlock())
                    {
                        // If no windows were found matching this document, create one.
                        if (designWindow == null)
                        {
                            using (Document.ReadLock())
                            {
                                designWindow = MainFormManager.CreateDesignWindow(new CreateDesignWindowInfo(rootPart), false) as DesignWindow;
                            }
                        }

                        // NOTE: Currently, when in lightweight mode, we still show the window to user even if no body is loaded
                        if (UserSettings.Default.LightweightAssemblies)
                        {
                            PartHelper.CompletePart(rootPart, false);
                        }

                        using (Document.ReadLock())
                        {
                            // Zooming runs under a read lock, the same as the other traversals
                            // here. KeepZoomExtents is turned on unless
                            // LegacyBehavior.IsLegacy(1.149) is true.
                            designWindow.ZoomExtents(false, false, false);
                            if (!LegacyBehavior.IsLegacy(1.149))
                                designWindow.KeepZoomExtents(true);
                        }

                        TranslatorUtilities.TranUtil.SuffixAndType suffixAndType;
                        TranslatorUtilities.TranUtil.SuffixAndType.FindType(fileName, out suffixAndType);
                        // For this one source file type, the new window is switched to the top
                        // projection and a section view is shown right after opening.
                        if (suffixAndType.Type == FileTypes.Catia5)
                        {
                            SetViewProjectionCommand.Execute(designWindow.ActiveView, designWindow.ViewProjection.Top, true);
                            ShowSectionCommand.Execute(designWindow, true);
                        }

                        using (Document.ReadLock())
                        {
                            // Each sheet of each drawing in the design gets its own drawing
                            // window, zoomed to fit.
                            foreach (IDrawing drawing in design.GetChildren<IDrawing>())
                            {
                                foreach (var drawingSheet in drawing.Sheets)
                                {
                                    ((GraphicsWindow)MainFormManager.CreateDrawingWindow(new CreateDrawingWindowInfo(drawingSheet))).ZoomExtents(false, false, false);
                                }
                            }
                        }
                    }
                }

                // Load linked documents in the background
                if (FileName.IsOblaLioFile(fileName))
                {
                    Session.Current.CompleteDocumentTreeInBackground(document);
                }

                // With per-document undo, the opened document is the undo manager's active
                // document and target only while waiting for background loading. The previous
                // document and its key are restored afterwards.
                if (UndoManager.Instance.DocumentLevelUndoRedo)
                {
                    IDocument activeDocument = UndoManager.Instance.ActiveDocument;
                    UndoManager.Instance.ActiveDocument = document;
                    UndoManager.Instance.ActiveTarget = (int)document.RuntimeKey;
                    BackgroundLoading.WaitForCompleted();
                    UndoManager.Instance.ActiveDocument = activeDocument;
                    UndoManager.Instance.ActiveTarget = (int)activeDocument.RuntimeKey;
                }
                else
                    BackgroundLoading.WaitForCompleted();

                using (Document.ReadLock()) // don't let background loading interrupt a traversal in the UI!
                {
                    if (FileName.IsOblaLioFile(fileName))
                    {
                        // diff is the number of seconds since openStartTime. For example, 12.347
                        // is traced as "12.347 s" and reaches ShouldShowDialog as 12 after the int
                        // cast.
                        double diff = SwissClock.SecondsTick - openStartTime;
                        Trace.WriteLine(String.Format("OpenDesign: in {0:F3} s.\n", diff));

                        Document dv = document as Document;
                        if (dv != null)
                        {
                            // A LoadTime of 0 makes ShouldShowDialog fall back to comparing the
                            // initial load time.
                            int fullLoadTime = dv.LoadTime;
                            string msg = "Initial loading took " + diff.ToString("F2") + " seconds. Last complete OpenDesign took " +
                                fullLoadTime.ToString() + " seconds";

                            if (ShouldShowDialog((int)diff, fullLoadTime))
                            {
                                var bdf = new BigDesignForm((int)diff, fullLoadTime);
                                // BeginInvoke defers showing the modal dialog, so OpenDesign
                                // returns its context without waiting for the user.
                                InvokeHelper.BeginInvoke(new MethodInvoker(() => { bdf.ShowDialog(); }));
                            }
                            Trace.WriteLine(msg);
                        }
                    }
                }
                return context;
            }
        }

        /// <summary>
        /// Decides whether to warn about a slow load. Any of these suppresses the warning:
        /// journal-exit mode, a running journal, lightweight assemblies, background loading off,
        /// autosave off, an autosave interval of 60 or more, or load-time checking off. Otherwise
        /// the full load time is compared with its threshold; when it is 0, the initial load time
        /// is compared with its own threshold instead. For example, a full time of 0 and an initial
        /// time of 40 against an initial threshold of 30 shows the dialog. Both comparisons are
        /// strict.
        /// </summary>
        private static bool ShouldShowDialog(int initialLoadTime, int fullLoadTime)
        {
            if (CommandLine.Instance.JournalExitWhenDone ||
                UserInterface.Session.Current.IsJournalRunning ||
                UserSettings.Default.LightweightAssemblies ||
                !UserSettings.Default.UseBackgroundLoading ||
                !UserSettings.Default.Autosave)
            {
                return false;
            }
            if (UserSettings.Default.AutosaveInterval >= 60 ||
                !UserSettings.Default.CheckLoadTime)
            {
                return false;
            }

            if (fullLoadTime == 0)
            {
                return initialLoadTime > UserSettings.Default.InitialLoadTimeThreshold;
            }
            return fullLoadTime > UserSettings.Default.FullLoadTimeThreshold;
        }
        
        /// <summary>
        /// Swaps one modeler name for the other in both the window title and defaultAppTitle when
        /// the title shows the name that does not match the current modeler. If the title lacks
        /// that name, nothing changes, so a repeated call has no effect.
        /// </summary>
        public static void SetBanner(ModelerImplementation currentModeler)
        {
            Form window = ApplicationHelper.Instance.MainForm;
            string oldTitle = window.Text;

            if (currentModeler == ModelerImplementation.SMB_Parasolid && oldTitle.Contains("Acis"))
            {
                defaultAppTitle = defaultAppTitle.Replace("Acis", "Parasolid");
                window.Text = oldTitle.Replace("Acis", "Parasolid");
                
            }
            else if (currentModeler == ModelerImplementation.SMB_Acis && oldTitle.Contains("Parasolid"))
            {
                defaultAppTitle = defaultAppTitle.Replace("Parasolid", "Acis");
                window.Text = oldTitle.Replace("Parasolid", "Acis");
            }
        }

        /// <summary>
        /// Handler that prompts user about modified documents, determines if they should be saved and then does so.
        /// </summary>
        /// <param name="documents"></param>
        /// <returns>The return value is only used for the scripting SaveModified command.
        /// It has the opposite meaning in UI code (there, true means save was cancelled).
        /// </returns>
        /// It's here instead of in DocManager because it needs the UI and will throw off the build
        public bool SaveHandler(ICollection<IDocument> documents, ICollection<IDocumentEditorViewModel> scripts = null)
        {
            // Calls the static overload and discards its saved flag.
            bool anyDocumentsSaved;
            return SaveHandler(documents, out anyDocumentsSaved, scripts);
        }

        // This handler needs to be static for script add-ins that register the model manager at automation.Startup.
        // It can't write anything to the UI.
        public static bool SaveHandler(ICollection<IDocument> documents, out bool anyDocumentsSaved, ICollection<IDocumentEditorViewModel> scripts = null)
        {
            // Returns true to let closing go on and false when the user cancels or a save command
            // reports failure. anyDocumentsSaved becomes true once saving is attempted for
            // anything, before it is known whether those saves succeed.
            anyDocumentsSaved = false;
            // While a journal runs, or in either unattended exit mode, nothing is prompted or
            // saved and closing may proceed.
            if (Session.Current.IsJournalRunning)
            {
                return true;
            }
            if (CommandLine.Instance.JournalExitWhenDone)
                return true;
            if (CommandLine.Instance.ExitAfterScript)
                return true;

            // With special results active, its sample model is dropped from the list, so it is
            // never offered for saving.
            if (ApplicationHelper.Instance.SpecialResultsActive)
            {
                var newDocumentsCollection = new List<IDocument>();

                foreach (IDocument document in documents)
                {
                    if (!SpecialResultsModule.IsSampleModel(document)) // do not save the Special Results sample model
                    {
                        newDocumentsCollection.Add(document);
                    }
                }
                documents = newDocumentsCollection;
            }

            if (promptedDocuments != null) // primarily for mock testing
                documents = documents.Except(promptedDocuments).ToArray(); // don't prompt the same thing twice (this sometimes happens due to "Save Backup" in the journal editor)

            // An empty list with no scripts means there is nothing to do. Empty documents with
            // some scripts still continue.
            if (documents.Count == 0)
                if (scripts == null || scripts.Count == 0)
                    return true;

            // prompt user about the modified documents, and the nested transaction allows that and the actual saves on those documents to undo at once
            if (promptedDocuments != null)
                foreach (IDocument document in documents)
                    promptedDocuments.Add(document);

            // During end-of-session processing the prompt is skipped and everything passed in is
            // saved. Cancel stops closing, and No lets closing proceed without saving.
            if (!Session.Current.ProcessingEndSession)
            {
                DialogResult result = ShowSaveModifiedForm(documents, scripts);
                if (result == DialogResult.Cancel)
                    return false;
                if (result == DialogResult.No)
                    return true;
            }
            // This is set before saving starts, so it stays true even if a save then fails.
            anyDocumentsSaved = documents.Count > 0 || (scripts != null && scripts.Count > 0);

            var notCancelled = true;

            if (documents.Count > 0)
            {
                 // All documents are saved inside one command. The first document that
                 // SaveDocument rejects throws a CommandException naming it, so later documents in
                 // the loop are not reached. The ExecuteCommand result becomes notCancelled.
                 notCancelled =
                    Session.Current.ExecuteCommand(
                        Properties.Resources.SaveModifiedCommandName,
                        new Task(() =>
                                 {
                                     foreach (IDocument document in documents)
                                     {
                                         if (!SaveDocument(document))
                                         {
                                             throw CommandException.Create(string.Format(Properties.Resources.CannotSaveFile,
                                                 DocManager.Instance.GetDocumentName(document)));
                                         }
                                     }
                                 }), false);
            }

            if (scripts != null && scripts.Count > 0)
            {
                // Scripts are saved in a second command. ExecuteCommand sits on the left of &&, so
                // it runs even when the document command failed, and the result is false if either
                // command failed.
                notCancelled = Session.Current.ExecuteCommand(
                        Properties.Resources.SaveModifiedCommandName,
                        new Task(() =>
                        {
                            foreach (var scriptVM in scripts)
                            {
                                if (!scriptVM.TrySave())
                                    throw CommandException.Create(string.Format(Properties.Resources.CannotSaveScript, scriptVM.Name));
                            }
                        }))
                        && notCancelled;
            }

            return notCancelled;
        }

        /// <summary>
        /// Decides whether the main window may close. Outside journals, the application's exiting
        /// hook can veto first. Otherwise, unless Task Manager is closing the window, a
        /// non-headless session collects modified documents and scripts for SaveHandler, whose
        /// false return cancels. Autosave cleanup can also cancel, and exit is agreed only when
        /// nothing cancelled.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!Session.Current.IsJournalRunning && !CommandLine.Instance.JournalExitWhenDone && !OblaLio.Application.Instance.OnApplicationExiting())
            {
                e.Cancel = true;
            }
            else if (e.CloseReason != CloseReason.TaskManagerClosing)
            {
                if (!headless)
                {
                    IList<IDocument> docs = DocManager.GetModifiedDocumentsInSession();
                    var scripts = new List<IDocumentEditorViewModel>();
                   
                    // Check for scripts that are modified
                    try
                    {
                        // Modified scripts are collected, the script editor is told about the exit
                        // and script buttons are saved only when a scripting environment exists.
                        // These steps run even if closing is cancelled later. Any exception here
                        // is swallowed, and whatever was gathered up to that point still goes to
                        // SaveHandler.
                        if (Session.Current.ScriptingContext.ScriptingEnvironment != null)
                        {
                            foreach (var script in Session.Current.ScriptingContext.ScriptEditorViewModel.DocumentTabs)
                            {
                                var scriptViewModel = script.DataObject as IDocumentEditorViewModel;
                                if (scriptViewModel != null)
                                {
                                    if (scriptViewModel.IsModified)
                                        scripts.Add(scriptViewModel);
                                }
                            }

                            // Call the OnExit method to "close" the script streaming service
                            ScriptEditorControls.HelperTypes.ApplicationHelper.OnExit();

                            // clean up out-of-date files before shutting down 
                            OblaLio.Scripting.ScriptButtonManager.Instance.SaveAllScripts(true);
                        }
                    }
                    catch { }
                    // False means the user cancelled or a save failed, which keeps the form open.
                    if (!SaveHandler(docs, scripts))
                        e.Cancel = true;
                }
            }

            // The DocManager save handler is cleared whether or not closing is cancelled.
            DocManager.Instance.SaveHandler = null;
            // This clears the closing mark on the form again when the close is cancelled.
            if (e.Cancel)
                IsClosing = false;

            // Autosave cleanup runs even when closing is already cancelled, because only the close
            // reason is checked. A Cancel from it also cancels closing.
            if (e.CloseReason != CloseReason.TaskManagerClosing) 
            {
                if (Program.CleanAutosaveFiles(false) == DialogResult.Cancel)
                {
                    IsClosing = false;
                    e.Cancel = true;
                }
            }

            // OnApplicationExitAgreed is reached only when every step above allowed closing.
            if (!e.Cancel)
            {
                OblaLio.Application.Instance.OnApplicationExitAgreed();
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// A switch of the Windows session (lock, unlock, remote connect...) is written to the trace
        /// log, beside the open and close lines. Closing the form unhooks it.
        /// </summary>
        private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            Trace.WriteLine("######### OblaLio Session switch (" + e.Reason + ") - " + DateTime.Now);
        }

        /// <summary>
        /// Tears down after the window has closed, in this order: mark closing, detach the device
        /// hook, reset command UIs and write optional statistics. It then stops animations,
        /// disconnects add-ins, closes the AVI recording and saves window and renderer settings.
        /// Last, it writes the closing trace and journal end time, unhooks the session-switch
        /// handler and marks the program closed.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            IsClosing = true;

            // The device hook is detached only when not embedded, or when the embedded window is
            // visible.
            if (!ApplicationHelper.Instance.IsEmbedded || FullEmbedding.EmbeddedWindowVisible)
                ThreeDConnexion.Detach(Handle);

            // Command UIs to execute their OnClose method before exit.
            try { ScriptHelper.Reset(true); }
            catch { }

            // Output statistics
            string msg;
            try
            {
                // Statistics are optional, and any exception is swallowed so shutdown continues.
                if (IncubatorOptions.CollectOnidleStatistics)
                {
                    msg = UICommands.UICommandManager.Instance.CreateOnidleStatisticsReport();
                    if (!string.IsNullOrEmpty(msg))
                        Trace.WriteLine(msg);
                }
            }
            catch (Exception)
            {
            }

            OblaLio.Win32.UnsafeNativeMethods.PROCESS_MEMORY_COUNTERS processInfo = new OblaLio.Win32.UnsafeNativeMethods.PROCESS_MEMORY_COUNTERS();
            try
            {
                // With a statistics file given on the command line, four memory counters are
                // written one per line as "value; label". The StreamWriter replaces any existing
                // file.
                if (!string.IsNullOrEmpty(CommandLine.Instance.MemoryStatisticsFile))
                {
                    // cb must hold the structure size before the call, as GetProcessMemoryInfo
                    // requires.
                    processInfo.cb = (uint)Marshal.SizeOf(processInfo);
                    OblaLio.Win32.UnsafeNativeMethods.GetProcessMemoryInfo(Process.GetCurrentProcess().Handle, out processInfo,
                      (uint)Marshal.SizeOf(processInfo));
                    StreamWriter file = new StreamWriter(CommandLine.Instance.MemoryStatisticsFile);
                    file.WriteLine(processInfo.PagefileUsage.ToString() + "; PageFileUsage");
                    file.WriteLine(processInfo.PeakPagefileUsage.ToString() + "; PeakPageFileUsage");
                    file.WriteLine(processInfo.WorkingSetSize.ToString() + "; WorkingSet");
                    file.WriteLine(processInfo.PeakWorkingSetSize.ToString() + "; PeakWorkingSet");
                    file.Close();
                }
            }
            catch (Exception)
            {
            }

            // Animations are stopped before add-ins are disconnected and before the active
            // window's settings are saved.
            Animator.TryStopAll(1000);
            AddInManager.Instance.DisconnectAddIns();
            if (Session.Current.AviController.IsOpen)
                Session.Current.AviController.CloseAvi();
            if (ActiveWindow != null)
                ActiveWindow.SaveSettings();

            using (new SetFlag(InteractionWindow.IsExiting, true, true))
                ActiveWindow = null; // ActiveWindow.set saves view settings (such as field-of-view), so the IsExiting flag is set around it so OnWindowClosing won't clobber the active window's settings

            // The renderer setting is saved only outside special-results mode and only when the
            // active renderer is the default one.
            if (!License.Instance.SpecialResults &&
                GraphicsDevice.DefaultRenderer == GraphicsDevice.ActiveRenderer)
            {
                UserSettings.Default.Renderer = GraphicsDevice.DefaultRenderer;
            }
            // Hands the recorded settings-save and configuration-write times to Application.
            Application.SetLastSaveTime(UserSettings.Default.LastSettingsSaveTime);
            Application.SetConfigWriteTime(UserSettings.Default.ConfigurationWriteTime);

            if (structureDockItem != null)
            {
                // The structure view's tree sets its own IsExiting flag while the form's settings
                // are saved.
                using (new SetFlag(((JournalTreeView)structureDockItem.StructureViewPanel.TreeView).IsExiting, true, true))
                    SaveSettings();
            }

            DeinitializeInterruptButton();

            Trace.WriteLine("######### OblaLio Closing - " + DateTime.Now);
            Session.WriteJournalTime(ShortCutJournalLines.EndTime);
            // A new delegate for the same method still removes the earlier subscription, because
            // delegate equality compares the target and the method.
            SystemEvents.SessionSwitch -= new SessionSwitchEventHandler(SystemEvents_SessionSwitch);

            commandContainer.CheckDisposeConnectProgress();
            // Program.IsClosed is set only after all the teardown above, right before the base
            // call raises FormClosed.
            Program.IsClosed = true;
            base.OnFormClosed(e);
        }
    }
}
