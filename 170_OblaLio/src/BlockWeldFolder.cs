/*
 * Provides an implicit folder evaluation that groups the blocks under a presentation, together
 * with its moniker and occurrence types. BlockFolder.Create keeps one folder per master
 * presentation in a weak static cache and hands back the occurrence that matches the given parent,
 * so every instance of the same master shares one folder. BlockFolderMoniker stores only the
 * parent's moniker and rebuilds the folder through Create when resolved. BlockFolderOcc maps the
 * master folder's blocks into the instance's occurrences.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio;

namespace OblaLio
{
    [Serializable]
    [AllowInStoredSelection(false)]
    class BlockFolderMoniker<TEvaluation> : SingletonImplicitEvalMonikerBase<IPresentation, IBlockFolder, TEvaluation>
        where TEvaluation : class,IEvaluation
    {
        public BlockFolderMoniker()
        {
        }
        public BlockFolderMoniker(IBlockFolder eval) : base(eval)
        {
        }

        public BlockFolderMoniker(IMoniker<IPresentation> parentMoniker) : base(parentMoniker)
        {
        }

        /// <summary>
        /// Resolvability is decided entirely by the parent presentation's moniker, since the folder
        /// is rebuilt from that parent.
        /// </summary>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Reuses the same parent moniker; only the evaluation type argument changes.
            return new BlockFolderMoniker<TOtherEvaluation>(ParentMoniker);
        }

        protected override IEvaluation GetObjectFromParent(IPresentation parent)
        {
            return BlockFolder.Create(parent);
        }
    }

    public class BlockFolder : ImplicitEvaluation<IBlockFolder>, IBlockFolder
    {

        public static IBlockFolder Create(IPresentation parent)
        {
            // The cache is keyed by the master, so a parent occurrence and its master find the
            // same folder. For example, two instances of one master presentation get the same
            // cached folder, and each then receives its own equivalent occurrence of it.
            IPresentation masterParent = parent.GetMaster<IPresentation>();
            IBlockFolder folder;
            if (!BlockFolders.TryGetValue(masterParent, out folder))
            {
                folder = new BlockFolder(masterParent);
                BlockFolders[masterParent] = folder;
            }
            return Occurrence.GetEquivalentOccurrence<IBlockFolder>(parent, folder);
        }

        private BlockFolder(IPresentation parent)
            : base(parent)
        {
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new BlockFolderMoniker<TEvaluation>(Parent.Moniker);
        }

        private static readonly WeakDictionary<IPresentation, IBlockFolder> BlockFolders = new WeakDictionary<IPresentation, IBlockFolder>();


        public IMoniker<IBlockFolder> Moniker
        {
            get { return GetMoniker<IBlockFolder>(Context); }
        }

        public IMoniker<IBlockFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBlockFolder>(sourceContext);
        }

        public IPresentation Parent
        {
            get { return (IPresentation)base.Parent; }
        }

        public ICollection<IBlock> Blocks
        {
            get { return Parent.GetChildren<IBlock>(); }
        }

        /// <summary>
        /// Hides the inherited Update with new and forwards to it; a call through a base-typed
        /// reference goes straight to the base member instead.
        /// </summary>
        public new void Update()
        {
            base.Update();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, otherwise the cast throws
            // InvalidCastException.
            return new BlockFolderOcc((ITransformInstance)instance, this);
        }

        public override void Delete()
        {
            // Only the blocks are deleted and the parent presentation stays; the folder has no
            // deleted state of its own, since IsDeleted follows the parent.
            foreach (IBlock block in Blocks)
            {
                block.Delete();
            }
        }

        public bool IsDeleted
        {
            get { return Parent.IsDeleted; }
        }
    }

    public class BlockFolderOcc : TransformOcc, IBlockFolderOcc
    {

        public BlockFolderOcc(ITransformInstance instance, IBlockFolder eval)
            : base(instance, eval)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BlockFolderOcc((ITransformInstance)instance, this);
        }

        public new IBlockFolder Original
        {
            get { return (IBlockFolder)base.Original; }
        }

        public new IBlockFolder Master
        {
            get { return (IBlockFolder)base.Master; }
        }

        public IMoniker<IBlockFolder> Moniker
        {
            get { return GetMoniker<IBlockFolder>(Context); }
        }

        public IMoniker<IBlockFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBlockFolder>(sourceContext);
        }

        public new IPresentation Parent
        {
            get { return (IPresentation)base.Parent; }
        }

        public ICollection<IBlock> Blocks
        {
            // The blocks are listed on the master folder and mapped into this instance's
            // occurrences.
            get { return GetOccurrences(Original.Blocks); }
        }
    }
}
