/*
 * Loads an external OblaLio document for a drawing sheet and exposes its root part and a temporary
 * document holder, so a caller can add a view from that document. Apply opens the file only when
 * it is recognised as an OblaLio file. It throws a command exception when neither the document nor
 * its design can be obtained, and otherwise fills RootPart and TemporaryHolder. Both of these stay
 * null until Apply succeeds. Finally writes a journal validation entry, and Signature gives the
 * compressed file path as the journal options string.
 */
using System.Windows;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using OblaLio.Properties;
using OblaLio.Geometry;
using OblaLio.Tools;

namespace OblaLio.Commands
{
    #region AddViewFromExternalDocumentCommand
    public sealed class AddViewFromExternalDocumentCommand : ICommand, IJournalCommand
    {
        IDrawingSheet sheet;
        string filename;
        /// <summary>
        /// rootPart and temporaryHolder are set only by Apply, while sheet and filename come from
        /// the constructor.
        /// </summary>
        IPart rootPart;
        IDocHolder temporaryHolder;

        public AddViewFromExternalDocumentCommand(IDrawingSheet sheet, string filename)
        {
            this.sheet = sheet;
            this.filename = filename;
        }

        public string Name { get { return Resources.AddViewFromExternalDocument; } }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IEvalContext ctx = null;
            // Only a file recognised as a OblaLio file is opened; for any other name the context
            // stays null and the command fails below.
            if (FileName.IsOblaLioFile(filename, false))
                ctx = Session.Current.OpenDocument(filename);
            if (ctx == null)
                throw CommandException.Create(Resources.CouldNotLoadExternalDocumentError);
            // The document tree is completed in the background before the design is read, and the
            // root part is then completed through PartHelper.CompletePart.
            Session.Current.CompleteDocumentTreeInBackground(ctx.Document);
            IDesign design = Design.GetDesign(ctx);
            if (design == null)
                throw CommandException.Create(Resources.CouldNotLoadExternalDocumentError);
            rootPart = design.RootPart;
            PartHelper.CompletePart(rootPart, false);
            // The holder is created last, so TemporaryHolder is set only when every earlier step
            // has passed without throwing.
            temporaryHolder = new TemporaryDocumentHolder(ctx.Document);
        }

        public IDocHolder TemporaryHolder { get { return temporaryHolder; } }

        public IPart RootPart { get { return rootPart; } }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
            // The journal manager is handed this command before the header is built; the header
            // and its contents are then combined and written as one entry.
            JournalManager.Instance.JournalValidateClass = this;
            string headerString = JournalManager.Instance.BuildJournalValidateHeader(GetType().Name);
            headerString = JournalManager.BuildJournalValidateContents(this, headerString, "Success", false, new object[] { });
            JournalManager.Instance.WriteToJournal(headerString, null);
        }

        #region IJournalCommad Members

        public bool IsAborted { get { return false; } }

        public string Signature
        {
            get
            {
                string compressPath = FileSettings.CompressFormatPath(this.filename);
                return JournalHelper.BuildOptionsString(compressPath);
            }
        }

        public bool IsJournaledBeforeExecuted
        {
            get
            {
                return true;
            }
        }
        #endregion
    }
    #endregion
}
