/*
 * Builds Teamcenter bills of materials from a CAD part assembly as a journal-replayable window
 * command. MakeBOMTree walks parts and their components and grows a tree of Teamcenter items,
 * adding a node whenever a component lies in a different document from its parent. MakeBOMFromTree
 * then walks that tree bottom-up through the connection, attaching child revisions and recreating
 * each parent's BOM view, and records finished subtrees in processedBOMs so a repeated subassembly
 * is built once. Apply runs Save, on a new thread normally and inline while a journal is running.
 */
namespace OblaLio.Commands
{
    using OblaLio.Journal;
    using OblaLio.Properties;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using MELMEDEX.CAD.Teamcenter.DataStructure;

    using MELMEDEX.CAD.Teamcenter;
    using MELMEDEX.CAD.Teamcenter.Utilities;
    using OblaLio;
    public sealed class SaveToTeamcenterCommand : WindowCommand, ICommand, ICommandBase, ICommandReplayable, IJournalCommand, ICustomInterruptibleCommand
    {
        /// <summary>
        /// Teamcenter items keyed by the document path from DocManager.GetDocumentPath; set only by
        /// the second constructor, so MakeBOMTree needs that constructor or its lookup meets a null
        /// map.
        /// </summary>
        private Dictionary<string, MELMEDEX.CAD.Teamcenter.DataStructure.Item> tcItems;
        /// <summary>
        /// Items whose BOM this instance has already rebuilt; the set lives as long as the command.
        /// </summary>
        private HashSet<MELMEDEX.CAD.Teamcenter.DataStructure.Item> processedBOMs = new HashSet<MELMEDEX.CAD.Teamcenter.DataStructure.Item>();

        //Arguments available as properties for running via Journal
        public string ItemName;
        public string ItemUID;
        public string ItemRevision;
        public string ItemRevisionUID;
        public string DatasetDescription;
        public string DatasetName = "";
        public string DatasetType;
        internal string DatasetRevisionOptionInternal = "NEW";
        public string FilePath;
        public string ToolUsed;
        public string NamedReferenceType;
        public MELMEDEX.CAD.Teamcenter.Connection Connection;

        /// <summary>
        /// Blank, null or whitespace input resets the option to "NEW"; anything else is stored
        /// upper-cased, so "minor" becomes "MINOR".
        /// </summary>
        public string DatasetRevisionOption
        {
            get { return DatasetRevisionOptionInternal; }
            set
            {
                if (TCUtilities.IsNullEmptyOrSpaces(value))
                {
                    DatasetRevisionOptionInternal = "NEW";
                }
                else
                {
                    DatasetRevisionOptionInternal = value.ToUpper();
                }
            }
        }

        public static bool Execute(IInteractionWindow window)
        {
            if (window != null)
            {
                IDocument activeDocument = window.Document;
            }
            return true;
        }

        public static bool Execute()
        {
            SaveToTeamcenterCommand command = new SaveToTeamcenterCommand(InteractionWindow.ActiveWindow);
            return Session.Current.ExecuteCommand(command);
        }

        public SaveToTeamcenterCommand(IInteractionWindow window)
          : base(window)
        {
        }

        public SaveToTeamcenterCommand(IInteractionWindow window, Dictionary<string, MELMEDEX.CAD.Teamcenter.DataStructure.Item> items, MELMEDEX.CAD.Teamcenter.Connection connection)
            : base(window)
        {
            this.Connection = connection;
            this.tcItems = items;
        }

        public void Save()
        {
            if (this.Connection == null)
            {
                return;
            }
        }

        // Call this after all the singledoc items have been checked in
        // it needs to be called outside the check-in loops because
        // the new bom will only use the latest revision of single docs
        // so they must be added to the database first
        public int MakeBOMFromTree(MELMEDEX.CAD.Teamcenter.DataStructure.Tree<MELMEDEX.CAD.Teamcenter.DataStructure.Item> tree)
        {
            Queue<MELMEDEX.CAD.Teamcenter.DataStructure.Item> childrenItems = new Queue<MELMEDEX.CAD.Teamcenter.DataStructure.Item>();
            int nRet = 0;
            // Children are handled before this tree's own BOM; the first nonzero code from a
            // subtree stops the whole walk, leaving later siblings untouched.
            foreach (MELMEDEX.CAD.Teamcenter.DataStructure.Tree<MELMEDEX.CAD.Teamcenter.DataStructure.Item> child in tree)
            {
                childrenItems.Enqueue(child.Value);
                // Leaf children have no BOM of their own, and a subtree already in processedBOMs
                // is not rebuilt; only children are checked, so calling this directly on a
                // processed tree rebuilds it.
                if (child.Count != 0 && !processedBOMs.Contains(child.Value))
                {
                    nRet = this.MakeBOMFromTree(child);
                    if (nRet != 0)
                    {
                        return nRet;
                    }
                }
            }
            // Each child's revision is located by UID and then added with the argument-free
            // AddChildRevision, in that order per child; any nonzero code is returned at once.
            foreach (MELMEDEX.CAD.Teamcenter.DataStructure.Item item in childrenItems)
            {
                nRet = this.Connection.FindRevisionCreated(item.Revision.UID);
                if (nRet != 0)
                {
                    return nRet;
                }
                nRet = this.Connection.AddChildRevision();
                if (nRet != 0)
                {
                    return nRet;
                }
            }
            // A leaf tree skips both loops and returns 0 without touching the connection.
            // Otherwise the parent's revision is located after all children are added, then its
            // BOM view is deleted, created again and the child list cleared, each step stopping on
            // a nonzero code.
            if (tree.Count != 0)
            {
                nRet = this.Connection.FindRevisionCreated(tree.Value.Revision.UID);
                if (nRet != 0)
                {
                    return nRet;
                }
                nRet = this.Connection.DeleteBomViewRevision();
                if (nRet != 0)
                {
                    return nRet;
                }
                nRet = this.Connection.CreateBomViewRevision();
                if (nRet != 0)
                {
                    return nRet;
                }
                nRet = this.Connection.ClearChildRevisions();
                if (nRet != 0)
                {
                    return nRet;
                }

                // Marked only after every step returned 0, so a failed subtree is tried again on a
                // later call.
                processedBOMs.Add(tree.Value);
            }
            return nRet;
        }

        /// <summary>
        /// Counts the part visits that start a document: the root once, plus each component whose
        /// document differs from its parent's. Root A holding B in another document and C in A's
        /// own, with C holding D in a third, gives 1 + 1 + 0 + 1 = 3.
        /// </summary>
        public int MakeBOMTree(IPart parentPart, IPart part, MELMEDEX.CAD.Teamcenter.DataStructure.Tree<MELMEDEX.CAD.Teamcenter.DataStructure.Item> parentTree)
        {
            MELMEDEX.CAD.Teamcenter.DataStructure.Tree<MELMEDEX.CAD.Teamcenter.DataStructure.Item> newBOM = parentTree;

            IDocument doc = part.Context.Document;
            IDocument parentDoc = null;
            if (parentPart != null)
            {
                parentDoc = parentPart.Context.Document;
            }
            string docPath = DocManager.Instance.GetDocumentPath(doc);
            // Looked up for every part, even those in the parent's document; a path missing from
            // the map throws.
            MELMEDEX.CAD.Teamcenter.DataStructure.Item childTcItem = this.tcItems[docPath];
            // Parts in the same document as their parent add no node, so their components attach
            // to the parent's node directly.
            if (parentDoc != null && doc != parentDoc)
            {
                newBOM = new MELMEDEX.CAD.Teamcenter.DataStructure.Tree<MELMEDEX.CAD.Teamcenter.DataStructure.Item>();
                newBOM.Value = childTcItem;
                parentTree.Add(newBOM);
            }
            
            IList<IComponent> comps = part.Components;
            int nRet = 0;
            // A component with no source part is skipped; one source reached through several
            // components is walked and counted each time.
            foreach (IComponent comp in comps)
            {
                IPart compSource = comp.Source;
                if (compSource != null)
                {
                    nRet += this.MakeBOMTree(part, compSource, newBOM);
                }
            }

            if (parentDoc == null || doc != parentDoc)
            {
                nRet++;
            }
            return nRet;
        }

        // IJournalCommand Members
        public static string CommandName
        {
            get
            {
                return "SaveToTeamcenter";
            }
        }

        public string Name
        {
            get
            {
                return SaveToTeamcenterCommand.CommandName;
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (!JournalManager.Instance.IsJournalRunning)
            {
                Thread backgroundThread = new Thread(this.Save);
                backgroundThread.Start();
            }
            else
            {
                this.Save();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public string Signature
        {
            get
            {
                return "";
            }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return false; }
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            return null;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return null;
        }

        bool ICustomInterruptibleCommand.CanInterrupt
        {
            get
            {
                return true;
            }
        }
    }
}
