/*
 * Opens a file as a separate document and exposes the blocks found under the presentation of that
 * document's root part. Apply does all the work: the file is opened only when
 * FileName.IsOblaLioFile accepts its name. The opened document is then kept by a temporary holder
 * until ReleaseDocument disposes it. Each failed step (opening, finding the design, finding the
 * presentation) throws the same import failure. The static CopyBlock overloads hand a block to
 * CopyBlockHelper for a target presentation. Signature and IsJournaledBeforeExecuted decide how
 * the command is journaled.
 */
using OblaLio.Journal;
using OblaLio.UserInterface;

using System;
using System.Collections.Generic;
using System.IO;
using OblaLio.Collections;

namespace OblaLio.Commands
{
    /// <summary>
    /// Prepare, Complete and Finally are empty, so a run consists only of Apply. The imported
    /// document stays held after the run until ReleaseDocument is called.
    /// </summary>
    public sealed class ImportBlocksCommand : WindowCommand, ICommand, IJournalCommand
    {
        /// <summary>
        /// Holds the shared empty default until LoadBlocks gets a non-null child list, so readers
        /// never see null here.
        /// </summary>
        public IList<IBlock> Blocks
        {
            get { return blocks; }
        }
        public IEvalContext EvalContext
        {
            get { return evalContext; }
        }
        public ImportBlocksCommand(IInteractionWindow window, string filename, bool journal)
            : base(window)
        {
            this.filename = filename;
            this.journal = journal;
        }
        
        /// <summary>
        /// Disposes the holder that LoadBlocks creates once the document has opened, which ends the
        /// hold on the imported document.
        /// </summary>
        public void ReleaseDocument()
        {
            this.temporaryDocumentHolder.Dispose();
        }

        public string Name
        {
            get { return Properties.Resources.ImportBlocksCommandName; }
        }
        public void Prepare()
        {
        }
        public void Apply()
        {
            LoadBlocks();
        }

        private void LoadBlocks()
        {
            // A filename that is not accepted is never opened, so evalContext stays null and the
            // check below throws the import failure.
            if (FileName.IsOblaLioFile(filename))
            {
                // The using block keeps DisableBackgroundLoading set only for the OpenDocument
                // call.
                using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                {
                    evalContext = Session.Current.OpenDocument(filename);
                }
            }
            
            if (evalContext == null)
                throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, filename));

            // The holder is created as soon as opening succeeds, so the design or presentation
            // checks below can still throw while the document is already held.
            temporaryDocumentHolder = new TemporaryDocumentHolder(evalContext.Document);

            IDesign design = Design.GetDesign(evalContext);
            if (design == null)
                throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, filename));

            IPresentation presentation = Presentation.GetPresentation(design.RootPart);
            if (presentation == null)
                throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, filename));

            // do this afterwards to make sure that nothing bad has happened while doing the CreateDocument and so on above
            var blocks = presentation.GetChildren<IBlock>();
            // A null child list leaves the previous value, which is the empty default on a first
            // run.
            if (blocks != null)
            {
                this.blocks = blocks;
            }
        }

        private IList<IBlock>
            blocks = EmptyList<IBlock>.Default;

        /// <summary>
        /// Returns null at the first missing link in the chain: the window, its root context, that
        /// context's object, or the object's presentation. Only a full chain reaches
        /// CopyBlockHelper.
        /// </summary>
        public static IBlock CopyBlock(IInteractionWindow window, IBlock inputBlock)
        {
            if (window == null)
            {
                return null;
            }

            var rootContext = window.RootContext;
            if (rootContext == null)
            {
                return null;
            }

            var evaluation = rootContext.Object;
            if (evaluation == null)
            {
                return null;
            }

            var presentation = Presentation.GetPresentation(evaluation);                        
            if (presentation == null)
            {
                return null;
            }

            return CopyBlockHelper.CopyBlock(presentation, inputBlock);
        }

        /// <summary>
        /// Same copy, but into a presentation the caller already has, so none of the null checks of
        /// the window overload apply.
        /// </summary>
        public static IBlock CopyBlock(IPresentation presentation, IBlock inputBlock)
        {
            return CopyBlockHelper.CopyBlock(presentation, inputBlock);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #region IJournalCommand Members

        /// <summary>
        /// With journaling off this returns null; with it on, only the filename goes into the
        /// options string.
        /// </summary>
        public string Signature
        {
            get
            {
                if (journal)
                {
                    return JournalHelper.BuildOptionsString(filename);
                }

                return null;
            }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }

        #endregion
        /// <summary>
        /// Both fields are assigned only in LoadBlocks, so they stay null until Apply runs.
        /// </summary>
        IDocHolder temporaryDocumentHolder;
        IEvalContext evalContext;

        private readonly string filename;
        private readonly bool journal;

    }
}
