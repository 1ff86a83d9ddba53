/*
 * Ties a definition to a DCM solver proxy and records undo steps for it. Subclasses supply
 * AddToSolver and RemoveFromSolver. OnCreation and OnDeletion mark the proxy's parent as needing a
 * solve and push a BackupSolverState whose add flag is the reverse of the operation. Undoing a
 * creation therefore removes the definition from the solver, and undoing a deletion flags a fresh
 * solve. The DCM proxy is looked up from the data manager singleton on every access rather than
 * stored.
 */
using OblaLio.DCMSketch;
using OblaLio.Serialization;
using System;

namespace OblaLio.Sketch
{
    public abstract class GenericDCMProxyDef : DefinitionWithUpdate, IGenericDCMProxyDef, IDefinition, ICloneable
    {
        public GenericDCMProxyDef(IDefinition parent)
          : base(parent)
        {
        }

        public GenericDCMProxyDef(IDeserializationProxy proxy)
          : base(proxy)
        {
        }

        protected GenericDCMProxyDef(GenericDCMProxyDef other)
          : base((DefinitionWithUpdate)other)
        {
        }

        public abstract void AddToSolver(bool noUndo);

        public abstract void RemoveFromSolver();

        /// <summary>
        /// With noUndo set, the resolve is still flagged but no backup is recorded; nothing at all
        /// happens while the undo manager reports IsRolling.
        /// </summary>
        protected void OnCreation(bool noUndo)
        {
            if (UndoManagerBase.Instance.IsRolling)
                return;
            FlagForResolve();
            if (noUndo)
                return;
            Document.ForceBackupDefinition((IDefinition)this, (IUndoAction)new GenericDCMProxyDef.BackupSolverState(Document, this, false));
        }

        protected void OnDeletion()
        {
            if (UndoManagerBase.Instance.IsRolling)
                return;
            FlagForResolve();
            Document.ForceBackupDefinition((IDefinition)this, (IUndoAction)new GenericDCMProxyDef.BackupSolverState(Document, this, true));
        }

        public void FlagForResolve()
        {
            if (DCMHelper == null)
                return;
            ((IGetDCMProvider)DCMHelper).GetProvider.ParentProxy.NeedsSolve = true;
        }

        /// <summary>
        /// This can be null when the manager has no proxy for this definition, and each caller here
        /// checks for null before using it.
        /// </summary>
        protected IGenericDCMProxy DCMHelper => DCMDataManagerBase.Instance.GetDCMProxy((IGenericDCMProxyDef)this);

        /// <summary>
        /// Order matters: shadow data is cleared and the definition leaves the solver before the
        /// undo backup is taken and the base deletion runs.
        /// </summary>
        public void Delete()
        {
            DCMDataManagerBase.Instance.ClearShadowDataOnDelete((IGenericDCMProxyDef)this);
            if (DCMHelper != null && DCMHelper.IsEnabled)
                RemoveFromSolver();
            OnDeletion();
            base.Delete();
        }

        protected internal override void DeleteUnmanagedData()
        {
            base.DeleteUnmanagedData();
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker() => DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();

        public override DefinitionUpdateWorkerKey UpdateWorkerKey => DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        private class BackupSolverState : Definition.BackupDefinition<GenericDCMProxyDef>
        {
            private bool add;

            public BackupSolverState(IDocument doc, GenericDCMProxyDef def, bool add)
              : base(doc, def)
            {
                this.add = add;
            }

            /// <summary>
            /// Redo replays the opposite step, so a backup made with add false yields one with add
            /// true, and the reverse.
            /// </summary>
            public override IUndoAction GetRedoAction() => (IUndoAction)new GenericDCMProxyDef.BackupSolverState(this.Document, this.Definition, !this.add);

            public override void Apply()
            {
                base.Apply();
                if (this.add)
                {
                    this.Definition.FlagForResolve();
                }
                else
                {
                    if (this.Definition.DCMHelper == null || !this.Definition.DCMHelper.IsEnabled)
                        return;
                    this.Definition.RemoveFromSolver();
                }
            }
        }
    }
}
