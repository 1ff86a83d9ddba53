using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using OblaLio.Commands.SheetMetal;

namespace OblaLio.Commands
{
    /// <summary>
    /// Post read processing for sheet metal documents saved by an older release: the unfolded
    /// parts of each document are brought up to date (their cached unfold is dropped so the next
    /// unfold builds it anew, and the folded parts' update states are recorded), without the
    /// document counting as changed.
    /// </summary>
    public class PostReadSheetMetalDocCommand : ICommand, ICompressibleCommand
    {
        private readonly IList<IDocument> documents;

        public PostReadSheetMetalDocCommand(IList<IDocument> documents)
        {
            Argument.IsNotNull("documents", documents);
            this.documents = documents;
        }

        public string Name
        {
            get { return "PostReadSheetMetalDocCommand"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IDocument doc in documents)
            {
                IEvalContext context = DocManager.GetEvalContext(doc);
                if (context == null)
                    continue;
                foreach (ISheetMetalUnfoldInfoDef unfoldInfoDef in Walk.Filter<ISheetMetalUnfoldInfoDef>(doc.Definitions))
                    SheetMetalUnfoldUpdater.ApplyUpdate(unfoldInfoDef.GetEvaluation(context), null, SheetMetalUnfoldMode.Create, true);
            }
        }

        public void Complete()
        {
        }

        /// <summary>
        /// The documents lose their modified flag: bringing a file just opened up to date does not
        /// make it look changed.
        /// </summary>
        public void Finally(bool succeeded)
        {
            foreach (IDocument doc in documents)
                doc.ClearModified(ClearModifiedReason.Conversion);
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// Merges into a preceding OpenDocumentCommand, so the open and its post read are one node
        /// of the history.
        /// </summary>
        public bool IsCompressibleWith(ICommand previousCommand)
        {
            return (previousCommand is OpenDocumentCommand);
        }

        /// <summary>
        /// When background loading ends: one command for the documents kept by the post read, run
        /// later on the user interface thread; nothing when there are none.
        /// </summary>
        public static void BackgroundLoadingCompleted(Object sender, EventArgs e)
        {
            IList<IDocument> documents;
            if (SheetMetalPostReadHelper.TryGetDocuments(out documents))
            {
                PostReadSheetMetalDocCommand command = new PostReadSheetMetalDocCommand(documents);
                InvokeHelper.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                    UserInterface.Session.Current.ExecuteCommand(command)));
            }
        }
    }
}
