/*
 * Folder nodes of a group tree, each rebuilding its child nodes from one kind of stored data in
 * the current context. Update(true) resolves the context's object to its master occurrence, or the
 * root part for face groups. It then looks for the single stored selection table under that
 * object, filters the table's children and passes the resulting GroupNode list to
 * FolderNode.Update. If TryGetSingleMember fails, the list stays empty and is still passed on. The
 * proxy, contact and flag folders share one filter chain and differ only in the last test on the
 * selection's tool proxy.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Lists live, non-fillet named selections whose tool proxy type is BaseObject.
    /// </summary>
    internal class NamedProxySelectionFolderNode : FolderNode
    {
        public NamedProxySelectionFolderNode(IInteractionContext context) : base(context, Resources.NamedProxySelectionsFolderName)
        {
        }

        /// <summary>
        /// The base update always runs first; children are rebuilt only when updateChildren is true
        /// and a context exists.
        /// </summary>
        public override void Update(bool updateChildren)
        {
            base.Update(updateChildren);
            if (updateChildren && base.Context != null)
            {
                this.UpdateChildren(base.Context.Object);
            }
        }

        private void UpdateChildren(IEvalSpace space)
        {
            // Reads stored selections from the master of the space rather than from the occurrence
            // passed in.
            space = Occurrence.GetMaster<IEvalSpace>(space);
            IStoredSelectionTable storedSelectionTable;
            List<GroupNode> list = new List<GroupNode>();
            // If no single table is found, nothing is collected and base.Update still receives the
            // empty list.
            if (CollectionHelper.TryGetSingleMember<IStoredSelectionTable>(((IEvaluation)space).GetChildren<IStoredSelectionTable>(), out storedSelectionTable))
            {
                foreach (INamedSelection namedSelection in ((IEvaluation)storedSelectionTable).GetChildren<INamedSelection>())
                {
                    // Fillet selections are left out here because NamedFilletSelectionFolderNode
                    // lists them.
                    if (!(namedSelection is INamedFilletSelection))
                    {
                        // A selection is kept if its primary selection is alive or it holds stored
                        // objects, so a selection whose geometry is gone still appears while it
                        // has stored objects.
                        if (NominalHelper.AreAlive<IEvaluation>(namedSelection.PrimarySelection) || namedSelection.HasStoredObjects)
                        {
                            // Only BaseObject proxies belong here; Contacts proxies go to
                            // AmiMeshSizingProxySelectionFolderNode, and selections with no proxy
                            // but a flag go to FlagNamedSelectionFolderNode.
                            if (namedSelection.ToolProxy != null && namedSelection.ToolProxy.ToolProxyType == ToolProxyType.BaseObject)
                            {
                                list.Add(new NamedProxySelectionNode(base.Context, namedSelection));
                            }
                        }
                    }
                }
            }
            base.Update(list);
        }
    }

    /// <summary>
    /// Same filters as NamedProxySelectionFolderNode, but it keeps selections whose tool proxy type
    /// is Contacts.
    /// </summary>
    internal class AmiMeshSizingProxySelectionFolderNode : FolderNode
    {
        public AmiMeshSizingProxySelectionFolderNode(IInteractionContext context) : base(context, Resources.AmiMeshSizingProxySelectionFolderName)
        {
        }

        public override void Update(bool updateChildren)
        {
            base.Update(updateChildren);
            if (updateChildren && base.Context != null)
            {
                this.UpdateChildren(base.Context.Object);
            }
        }

        private void UpdateChildren(IEvalSpace space)
        {
            space = Occurrence.GetMaster<IEvalSpace>(space);
            IStoredSelectionTable storedSelectionTable;
            List<GroupNode> list = new List<GroupNode>();
            if (CollectionHelper.TryGetSingleMember<IStoredSelectionTable>(((IEvaluation)space).GetChildren<IStoredSelectionTable>(), out storedSelectionTable))
            {
                foreach (INamedSelection namedSelection in ((IEvaluation)storedSelectionTable).GetChildren<INamedSelection>())
                {
                    if (!(namedSelection is INamedFilletSelection))
                    {
                        if (NominalHelper.AreAlive<IEvaluation>(namedSelection.PrimarySelection) || namedSelection.HasStoredObjects)
                        {
                            if (namedSelection.ToolProxy != null && namedSelection.ToolProxy.ToolProxyType == ToolProxyType.Contacts)
                            {
                                list.Add(new NamedProxySelectionNode(base.Context, namedSelection));
                            }
                        }
                    }
                }
            }
            base.Update(list);
        }
    }

    /// <summary>
    /// Collects live, non-fillet named selections that have no tool proxy but carry a
    /// NamedSelectionFlag, and wraps each in a FlagNamedSelectionNode.
    /// </summary>
    internal class FlagNamedSelectionFolderNode : FolderNode
    {
        public FlagNamedSelectionFolderNode(IInteractionContext context) : base(context, Resources.FlagGroupsFolderLabel)
        {
        }

        public override void Update(bool updateChildren)
        {
            base.Update(updateChildren);
            if (updateChildren && base.Context != null)
            {
                this.UpdateChildren(base.Context.Object);
            }
        }

        private void UpdateChildren(IEvalSpace space)
        {
            space = Occurrence.GetMaster<IEvalSpace>(space);
            IStoredSelectionTable storedSelectionTable;
            List<GroupNode> list = new List<GroupNode>();
            if (CollectionHelper.TryGetSingleMember<IStoredSelectionTable>(((IEvaluation)space).GetChildren<IStoredSelectionTable>(), out storedSelectionTable))
            {
                foreach (INamedSelection namedSelection in ((IEvaluation)storedSelectionTable).GetChildren<INamedSelection>())
                {
                    if (!(namedSelection is INamedFilletSelection))
                    {
                        if (NominalHelper.AreAlive<IEvaluation>(namedSelection.PrimarySelection) || namedSelection.HasStoredObjects)
                        {
                            // A selection that has both a proxy and a flag is excluded here; the
                            // proxy folders take it on proxy type alone.
                            if (namedSelection.ToolProxy == null && namedSelection.NamedSelectionFlag != null)
                            {
                                list.Add(new FlagNamedSelectionNode(base.Context, namedSelection));
                            }
                        }
                    }
                }
            }
            base.Update(list);
        }
    }

    /// <summary>
    /// Lists every fillet selection in the table, with none of the liveness or proxy checks that
    /// the other selection folders apply.
    /// </summary>
    internal class NamedFilletSelectionFolderNode : FolderNode
    {
        public NamedFilletSelectionFolderNode(IInteractionContext context) : base(context, Resources.NamedFilletSelectionsFolderName)
        {
        }

        public override void Update(bool updateChildren)
        {
            base.Update(updateChildren);
            if (updateChildren && base.Context != null)
            {
                this.UpdateChildren(base.Context.Object);
            }
        }

        private void UpdateChildren(IEvalSpace space)
        {
            space = Occurrence.GetMaster<IEvalSpace>(space);
            IStoredSelectionTable storedSelectionTable;
            List<GroupNode> list = new List<GroupNode>();
            if (CollectionHelper.TryGetSingleMember<IStoredSelectionTable>(((IEvaluation)space).GetChildren<IStoredSelectionTable>(), out storedSelectionTable))
            {
                foreach (INamedFilletSelection data in ((IEvaluation)storedSelectionTable).GetChildren<INamedFilletSelection>())
                {
                    list.Add(new NamedFilletSelectionNode(base.Context, data));
                }
            }
            base.Update(list);
        }
    }

    #region Face Group
    /// <summary>
    /// Unlike the other folders, this one reads face groups from the root part of a design context
    /// instead of from the stored selection table.
    /// </summary>
    internal class FaceGroupFolderNode : FolderNode
    {
        public FaceGroupFolderNode(IInteractionContext context) : base(context, Resources.FaceGroupsFolderName)
        {
        }

        public override void Update(bool updateChildren)
        {
            base.Update(updateChildren);
            if (updateChildren)
            {
                // No separate null check on Context is needed: the as-cast yields null for a null
                // context or a non-design context, and the child rebuild is then skipped.
                IDesignContext designContext = base.Context as IDesignContext;
                if (designContext != null)
                {
                    this.UpdateChildren(designContext.RootPart);
                }
            }
        }

        private void UpdateChildren(IPart part)
        {
            part = Occurrence.GetMaster<IPart>(part);
            ICollection<IFaceGroup> groups = FaceGroupHelper.GetGroups<IFaceGroup>(part);
            List<GroupNode> list = new List<GroupNode>();
            foreach (IFaceGroup data in groups)
            {
                // A group is listed only when NominalHelper.AreAlive reports its faces as alive.
                if (NominalHelper.AreAlive<INominalFace>(data.Faces))
                    list.Add(new FaceGroupNode(base.Context, data));
            }
            base.Update(list);
        }
        #endregion
    }

    /// <summary>
    /// Lists every named script parameter in the stored selection table, without filtering.
    /// </summary>
    internal class NamedScriptParameterFolderNode : FolderNode
    {
        public NamedScriptParameterFolderNode(IInteractionContext context) : base(context, Resources.NamedScriptParameterFolderName)
        {
        }

        public override void Update(bool updateChildren)
        {
            base.Update(updateChildren);
            if (updateChildren && base.Context != null)
            {
                this.UpdateChildren(base.Context.Object);
            }
        }

        private void UpdateChildren(IEvalSpace space)
        {
            space = Occurrence.GetMaster<IEvalSpace>(space);
            IStoredSelectionTable storedSelectionTable;
            List<GroupNode> list = new List<GroupNode>();
            if (CollectionHelper.TryGetSingleMember<IStoredSelectionTable>(((IEvaluation)space).GetChildren<IStoredSelectionTable>(), out storedSelectionTable))
            {
                foreach (INamedScriptParameter data in ((IEvaluation)storedSelectionTable).GetChildren<INamedScriptParameter>())
                {
                    list.Add(new NamedScriptParameterNode(base.Context, data));
                }
            }
            base.Update(list);
        }
    }

    /// <summary>
    /// Lists every named script group in the stored selection table, without filtering.
    /// </summary>
    internal class NamedScriptGroupFolderNode : FolderNode
    {
        public NamedScriptGroupFolderNode(IInteractionContext context) : base(context, Resources.NamedScriptGroupFolderName)
        {
        }

        public override void Update(bool updateChildren)
        {
            base.Update(updateChildren);
            if (updateChildren && base.Context != null)
            {
                this.UpdateChildren(base.Context.Object);
            }
        }

        private void UpdateChildren(IEvalSpace space)
        {
            space = Occurrence.GetMaster<IEvalSpace>(space);
            IStoredSelectionTable storedSelectionTable;
            List<GroupNode> list = new List<GroupNode>();
            if (CollectionHelper.TryGetSingleMember<IStoredSelectionTable>(((IEvaluation)space).GetChildren<IStoredSelectionTable>(), out storedSelectionTable))
            {
                foreach (INamedScriptGroup data in ((IEvaluation)storedSelectionTable).GetChildren<INamedScriptGroup>())
                {
                    list.Add(new NamedScriptGroupNode(base.Context, data));
                }
            }
            base.Update(list);
        }
    }
}
