using OblaLio;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OblaLio.Commands
{
    /// <summary>
    /// Command for importing a design document.
    /// </summary>
    /// <seealso cref="OblaLio.ICommand" />
    [CLSCompliant(false)]
    public sealed class EmbeddedImportDesignCommand : ICommand
    {
        #region private values

        private string filename;
        private string configName;
        private ImportFilePersistenceData melmedexIdToObjectId;
        /// <summary>
        /// Set by OpenFile, or by the creation branch in Apply. Finally reads it to attach the
        /// persistence data.
        /// </summary>
        private IPart _rootPart; //export the _rootPart outside

        #endregion
        public EmbeddedImportDesignCommand(string filename, ImportFilePersistenceData melmedexIdToObjectId, string configName = null)
        {
            this.filename = filename;
            // A null configuration becomes an empty string before it is passed to OpenFile.
            this.configName = configName ?? string.Empty;
            this.melmedexIdToObjectId = melmedexIdToObjectId;
        }

        /// <summary>
        /// Gets the name of the command.
        /// </summary>
        /// <value>The name.</value>
        public string Name => string.Format(Properties.Resources.OpenDocumentCommandName2,
            Path.GetFileName(filename));

        #region ICommand
        /// <summary>
        /// Prepares this instance.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Applies this instance.
        /// </summary>
        public void Apply()
        {
            if (ApplicationHelper.Instance.IsDisco && melmedexIdToObjectId == null)
            {
                // In Disco, missing persistence data is built from the file itself so identifiers
                // can still be mapped in Finally.
                melmedexIdToObjectId = ImportFilePersistenceData.CreatePersistenceData(filename);
            }

            string cadTranslationOptions = null;
            bool updateLastImportDirectory = false;
            IEvalContext evalContext = FileHelper.OpenFile(InteractionWindow.ActiveWindow, filename, configName,
                cadTranslationOptions, null, true,
                updateLastImportDirectory, out _rootPart, out var designWindow, melmedexIdToObjectId);
            // OpenFile may continue loading in the background. This waits for it to finish before
            // the document's windows are queried.
            BackgroundLoading.WaitForCompleted();

            IList<IInteractionWindow> docWindows = InteractionWindow.GetDocumentWindows(evalContext.Document);

            // The first window of the opened document is used. When it has none, activeWindow
            // stays null, which can trigger window creation in Disco.
            IInteractionWindow activeWindow = docWindows.Any() ? docWindows[0] : null;

            // Close leftover windows that do not belong to the opened document
            foreach (var window in MainForm.InteractionWindows.ToArray())
            {
                if (!docWindows.Contains(window))
                    MainForm.MainFormManager.CloseWindow(window);
            }

            // In Disco, in case there's no window created, we need to create a new one
            if (designWindow is null || (activeWindow is null && ApplicationHelper.Instance.IsDisco))
            {
                {
                    using (Document.TraversalLock designLoadingPartBuilding = new Document.TraversalLock())
                    {
                        Presentation.GetPresentation(evalContext).CheckDefaultLayer();
                        // Create the root part since we didn't have a window to put it in.
                        _rootPart = Design.GetDesign(evalContext).RootPart;
                    }

                    // The undo block keeps window creation apart from the command's undo steps.
                    using (new GraphicsWindow.WindowCreationUndoBlock())
                    {
                        using (Document.TraversalLock graphicsHydraBuilding = new Document.TraversalLock())
                        {
                            designWindow =
                                MainForm.MainFormManager.CreateDesignWindow(new CreateDesignWindowInfo(_rootPart), false);
                        }
                    }

                    // With lightweight assemblies the root part is completed before zooming, so
                    // that the zoom uses its full geometry.
                    if (UserSettings.Default.LightweightAssemblies)
                    {
                        PartHelper.CompletePart(_rootPart, false);
                    }

                    using (new Document.TraversalLock())
                    {
                        designWindow.ZoomExtents(false, false, false);

                        // Keeping zoom extents is turned on only when legacy behaviour for 1.149
                        // is not in effect.
                        if (!LegacyBehavior.IsLegacy(1.149))
                        {
                            designWindow.KeepZoomExtents(true);
                        }
                    }
                }
            }

            // If designWindow is still null here, no window was created, and the active window is
            // set to null.
            InteractionWindow.ActiveWindow = designWindow;
        }

        /// <summary>
        /// Completes this instance.
        /// </summary>
        public void Complete()
        {
        }

        /// <summary>
        /// Finalizes the specified result.
        /// </summary>
        /// <param name="succeeded"> True if succeeded, false if not.</param>
        public void Finally(bool succeeded)
        {
            // Associates the ImportFilePersistenceData with the imported model.
            if (succeeded && melmedexIdToObjectId != null && _rootPart != null)
            {
                UserInterface.Session.CommandDataManager.AddToMap(Collections.ListHelper.List<IEvaluation>(_rootPart), melmedexIdToObjectId);
            }
        }

        #endregion

        /// <summary>
        /// True if the file was aborted.
        /// </summary>
        public bool IsAborted
        {
            get { return false; }
        }
    }
}
