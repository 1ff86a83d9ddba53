/*
 * Opens a design for an embedded host and then prepares its windows, taking the AIM or the Disco
 * path according to ApplicationHelper. Both paths call the base OpenDesignCommand.Apply and wait
 * for background loading to finish. When the document has no window, both create, zoom and
 * activate a design window on its root part. The Disco path also closes the windows of other
 * documents, removes components and beams through RemoveUnsupported, and can internalize all
 * parts. Complete passes the opened document to an optional callback.
 */
using Unity;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands
{
    public sealed class EmbeddedOpenDesignCommand : OpenDesignCommand
    {
        /// <summary>
        /// internalizeAll is read only on the Disco path, and the callback may be null.
        /// </summary>
        public EmbeddedOpenDesignCommand(string name, bool internalizeAll = false, EmbeddedOpenDesignCompleteDelegate openFileCompleteDelegate = null) : base(name)
        {
            this.internalizeAll = internalizeAll;
            this.openFileCompleteDelegate = openFileCompleteDelegate;
        }

        /// <summary>
        /// When the host is neither AIM nor Disco, nothing is opened, so the document key stays
        /// empty and Success reports false.
        /// </summary>
        public override void Apply()
        {
            if (ApplicationHelper.Instance.IsAIM)
            {
                ApplyForAIM();
            }
            else if (ApplicationHelper.Instance.IsDisco)
            {
                ApplyForDisco(internalizeAll);
            }
        }

        /// <summary>
        /// The callback receives Document, which is null when no document was opened.
        /// </summary>
        public override void Complete()
        {
            base.Complete();

            openFileCompleteDelegate?.Invoke(Document);
        }

        /// <summary>
        /// The loop body ends in break on every pass, so it runs once.
        /// </summary>
        void ApplyForAIM()
        {
            while (true)
            {
                base.Apply();

                // Blocks until background loading finishes, so the window and root part lookups
                // below happen after it.
                BackgroundLoading.WaitForCompleted();

                IEvalContext context = Context;
                // A window is created only when the opened document has none; if one exists, the
                // active window is left as it is.
                if (!InteractionWindow.GetDocumentWindows(context.Document).Any())
                {
                    IPart rootPart;
                    // The default layer check and the root part read run under a traversal lock,
                    // which is released before the window is created.
                    using (new OblaLio.Document.TraversalLock())
                    {
                        Presentation.GetPresentation(context).CheckDefaultLayer();

                        rootPart = Design.GetDesign(context).RootPart;
                    }

                    DesignWindow window;
                    // The window is created and made active inside both the undo block and a
                    // traversal lock.
                    using (new GraphicsWindow.WindowCreationUndoBlock())
                    using (new OblaLio.Document.TraversalLock())
                    {
                        window = MainForm.MainFormManager.CreateDesignWindow(new CreateDesignWindowInfo(rootPart), false);

                        InteractionWindow.ActiveWindow = window;
                    }

                    // For lightweight assemblies the root part is completed outside any traversal
                    // lock, between window creation and zooming.
                    if (UserSettings.Default.LightweightAssemblies)
                        PartHelper.CompletePart(rootPart, false);

                    using (new OblaLio.Document.TraversalLock())
                    {
                        window.ZoomExtents(false, false, false);
                        // Zoom extents stays locked on unless legacy behavior applies for the
                        // given threshold.
                        if (!LegacyBehavior.IsLegacy(1.149))
                            window.KeepZoomExtents(true);
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Takes the same steps as the AIM path, then closes other documents' windows, removes
        /// unsupported content and optionally internalizes parts; the loop runs once.
        /// </summary>
        void ApplyForDisco(bool internalizeAll)
        {
            while (true)
            {
                try
                {
                    base.Apply();
                }
                catch (NotPossibleException ex)
                {
                    // If we got a FutureFileException douing the open design then the operation has been aborted due to having opened a file created by a 
                    // future (greater version) of OblaLio and regular OblaLio would not be able to open it but Discovery may be able to open it. 
                    if (ex.InnerException?.InnerException is FutureFileException)
                        IsAbortedDueToFutureFile = true;

                    // The exception is rethrown after the flag is set, so callers still see the
                    // failure and can then read IsAbortedDueToFutureFile.
                    throw;
                }

                BackgroundLoading.WaitForCompleted();

                IEvalContext context = Context;
                IList<IInteractionWindow> documentWindows = InteractionWindow.GetDocumentWindows(context.Document);
                // Iterates a copy of the window list because closing windows changes it; every
                // window that does not belong to the opened document is closed.
                foreach (IInteractionWindow window in MainForm.InteractionWindows.ToArray())
                {
                    if (!documentWindows.Contains(window))
                        MainForm.MainFormManager.CloseWindow(window);
                }

                IInteractionWindow interactionWindow;
                if (IncubatorOptions.DiscoMultipleWindows)
                {
                    // Ordering descending by the negated Id puts the lowest Id first: ids 3, 1, 2
                    // become 1, 2, 3, so window 1 is picked.
                    interactionWindow = documentWindows.Any()
                        ? documentWindows.OrderByDescending(w => -w.Id).ToList()[0]
                        : null;
                }
                else
                    interactionWindow = documentWindows.Any() ? documentWindows[0] : null;

                // With no window for the document, one is created the same way as on the AIM path
                // and becomes the window to activate.
                if (interactionWindow == null)
                {
                    IPart rootPart;
                    using (new OblaLio.Document.TraversalLock())
                    {
                        Presentation.GetPresentation(context).CheckDefaultLayer();

                        rootPart = Design.GetDesign(context).RootPart;
                    }

                    GraphicsWindow window;
                    using (new GraphicsWindow.WindowCreationUndoBlock())
                    using (new OblaLio.Document.TraversalLock())
                        window = MainForm.MainFormManager.CreateDesignWindow(new CreateDesignWindowInfo(rootPart), false);

                    if (UserSettings.Default.LightweightAssemblies)
                        PartHelper.CompletePart(rootPart, false);

                    using (new OblaLio.Document.TraversalLock())
                    {
                        window.ZoomExtents(false, false, false);
                        if (!LegacyBehavior.IsLegacy(1.149))
                            window.KeepZoomExtents(true);
                    }
                    interactionWindow = window;
                }

                // RemoveUnsupported takes its root part from the active window, so activation must
                // come first.
                InteractionWindow.ActiveWindow = interactionWindow;

                RemoveUnsupported();

                if (internalizeAll)
                {
                    // Internalizes the parts under the chosen window's root part as one undoable
                    // step, without showing errors.
                    var rootPart = CurrentPartHelper.GetRootPart(interactionWindow);
                    var tuple = new Tuple<IEvalContext, IPart>(rootPart.Context, rootPart);
                     SeparatePartHelper.InternalizeParts(new[] { tuple }, allowUndo: true, taskTracker: TaskTracker.Instance, showErrors: false);
                }

                break;
            }
        }
        /// <summary>
        /// Set only on the Disco path, when the open failed with a FutureFileException two levels
        /// down.
        /// </summary>
        public bool IsAbortedDueToFutureFile { get; private set; }

        /// <summary>
        /// Works on the active window's root part in three passes. It deletes master components
        /// chosen by source type, converts Surface, MSetSurface and Beam parts to Solid, and
        /// deletes master beams when DiscoBeams is off. With DiscoBeams on, only masters whose
        /// source is a Beam are deleted; with it off, any master whose source is neither Solid nor
        /// Surface is deleted.
        /// </summary>
        internal static void RemoveUnsupported()
        {
            var rootPart = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);

            // Occurrences share a master, so the set holds each master once and each master is
            // deleted once.
            var masterComps = new HashSet<IComponent>();
            foreach (var comp in ComponentHelper.WalkComponents(rootPart))
            {
                var masterComp = Occurrence.GetMaster(comp);
                if (masterComp.Source != null)
                {
                    if (IncubatorOptions.DiscoBeams)
                    {
                        if (masterComp.Source.Type == PartType.Beam
                          && !masterComps.Contains(masterComp))
                        {
                            masterComps.Add(masterComp);
                        }
                    }
                    else if (masterComp.Source.Type != PartType.Solid
                      && masterComp.Source.Type != PartType.Surface
                      && !masterComps.Contains(masterComp))
                    {
                        masterComps.Add(masterComp);
                    }
                    
                }
            }
            foreach (var comp in masterComps)
            {
                // Masters that are no longer alive are skipped. Each deletion sets the static
                // sheet-metal flag, which OpenDesignCommand.Apply reads when it reports warnings.
                if (comp.IsAlive())
                {
                    comp.Delete();
                    RuntimeHelper.SheetMetalPropertiesHaveBeenRemoved = true;
                }
            }

            // This conversion runs whether or not DiscoBeams is on, so Beam parts become Solid in
            // both modes.
            foreach (var part in rootPart.WalkParts)
            {
                if (part.Type == PartType.Surface || part.Type == PartType.MSetSurface || part.Type == PartType.Beam)
                {
                    part.Type = PartType.Solid;
                }
            }

            if (!IncubatorOptions.DiscoBeams)
            {
                // Beams are collected as masters too, so each shared beam is deleted once.
                var masterDonuts = new HashSet<IBeam>();
                foreach (var donut in BeamReferenceHelper.WalkBeamsInPart(rootPart, true))
                {
                    var masterComp = Occurrence.GetMaster(donut);
                    if (!masterDonuts.Contains(masterComp))
                        masterDonuts.Add(masterComp);
                }
                foreach (var donutComp in masterDonuts)
                {
                    if (donutComp.IsAlive())
                    {
                        donutComp.Delete();
                    }
                }
            }
        }


        /// <summary>
        /// Assigned in the constructor and only read afterwards.
        /// </summary>
        private bool internalizeAll;
        private EmbeddedOpenDesignCompleteDelegate openFileCompleteDelegate;
    }
}
