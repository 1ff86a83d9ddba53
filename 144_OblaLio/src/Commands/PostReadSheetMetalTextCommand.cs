using OblaLio;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using System;
using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// Custom post read processing for SheetMetalText.
    /// </summary>
    public partial class PostReadSheetMetalTextCommand : ICommand, ICompressibleCommand
    {
        /// <summary>
        /// Documents touched by the conversion; a set, so each is cleared once.
        /// </summary>
        OblaLio.Collections.Set<IDocument> documents;
        List<OblaLio.Collections.Pair<ISheetMetalTextDef, Dictionary<ObjectId, SheetMetalTextType>>> typeList;

        /// <summary>
        /// Command constructor
        /// </summary>
        public PostReadSheetMetalTextCommand(List<OblaLio.Collections.Pair<ISheetMetalTextDef, Dictionary<ObjectId, SheetMetalTextType>>> typeList)
        {
            this.typeList = typeList;
            documents = new OblaLio.Collections.Set<IDocument>();
        }

        /// <summary>
        /// Name of the command
        /// </summary>
        public string Name
        {
            get { return "PostReadSheetMetalTextCommand"; }
        }

        /// <summary>
        /// The prepare phase of the command allows decoration of data structures,
        /// but be careful as changes to the model are forbidden and documents
        /// in general should not be activated by the prepare.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// This method is where the bulk of the action takes place.
        /// </summary>
        public void Apply()
        {
            ProcessOldFormat();
        }

        /// <summary>
        /// This calls occurs after all the views are initialized, so all Windows are now
        /// in their final state and this is the chance to move them around or put them into
        /// fullscreen.
        /// </summary>
        public void Complete()
        {
        }

        /// <summary>
        /// This call is made after the Complete method succeeds and is usually
        /// used to record some information about what was done.  
        /// Warning: allocating objects ahead of time is not compatible with undo
        /// </summary>
        /// <param name="succeeded"></param>
        public void Finally(bool succeeded)
        {
            // Only documents in this set lose their modified flag; the conversion alone should not
            // make a freshly opened file look changed. If nothing was added, nothing is cleared.
            foreach (var doc in documents)
            {
                // Runs whether or not the command succeeded, since the flag is ignored here.
                doc.ClearModified(ClearModifiedReason.Conversion);
            }
        }

        /// <summary>
        /// Allows the command to signal an abort.  If this is true, the command will
        /// be undone and the application will return to ready.
        /// </summary>
        public bool IsAborted
        {
            // This command never asks to be aborted, so it is never undone through this path.
            get { return false; }
        }

        /// <summary>
        /// Command compression currently allows OpenDocumentCommand and RestoreDocumentCommand
        /// to be combined with their prior commands in the OpenDocument history, so a series of
        /// opens or restores will only have one node in the history tree. Check for that situation
        /// and allow the merger by returning true.
        /// </summary>
        public bool IsCompressibleWith(ICommand previousCommand)
        {
            // Merging into a preceding OpenDocumentCommand keeps the open and its conversion as
            // one history node, so a single undo removes both.
            return (previousCommand is OpenDocumentCommand);
        }

        /// <summary>
        /// Gives each text read in the older format, which kept a type for each of its evaluations,
        /// the one type its definition holds now: the type kept for the definition's own evaluation
        /// (the definition's id) or, when none was kept for it, the first type kept. The documents
        /// changed are noted so that Finally clears their modified flag.
        /// </summary>
        private void ProcessOldFormat()
        {
            if (typeList == null)
            {
                return;
            }

            foreach (var pair in typeList)
            {
                ISheetMetalTextDef def = pair.First;
                Dictionary<ObjectId, SheetMetalTextType> types = pair.Second;
                if (def == null || def.IsDeleted || types == null || types.Count == 0)
                {
                    continue;
                }

                SheetMetalTextType type;
                if (!types.TryGetValue(def.Id, out type))
                {
                    foreach (SheetMetalTextType keptType in types.Values)
                    {
                        type = keptType;
                        break;
                    }
                }

                def.Type = type;
                documents.Add(def.Document);
            }
        }

        #region event handlers
        /// <summary>
        /// Runs on the background-loading thread's event; finds older-format text features and
        /// queues one conversion command only when some exist, so a file with none adds nothing to
        /// the history.
        /// </summary>
        public static void BackgroundLoadingCompleted(Object sender, EventArgs e)
        {
            if (SheetMetalText.TryGetOldFormatTypes(out List<OblaLio.Collections.Pair<ISheetMetalTextDef, Dictionary<ObjectId, SheetMetalTextType>>> typeList))
            {
                PostReadSheetMetalTextCommand command = new PostReadSheetMetalTextCommand(typeList);

                // The command is run through BeginInvoke rather than here, so it executes later on
                // the user interface thread instead of inside the loading event.
                InvokeHelper.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                    UserInterface.Session.Current.ExecuteCommand(command)));
            }
        }
        #endregion
    }
}
