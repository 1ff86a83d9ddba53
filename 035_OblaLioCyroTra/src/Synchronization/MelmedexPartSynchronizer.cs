using OblaLio.ElroNia;
using OblaLio.ElroNia.Synchronization;
using OblaLio.CyroTra.Utilities;
using System.Collections.Generic;

namespace OblaLio.CyroTra.Synchronization
{
    public class MelmedexPartSynchronizer : MelmedexModelSynchronizer
    {
        public MelmedexPartSynchronizer(ICyroTra modelManager) : base(modelManager)
        {
        }

        /// <summary>
        /// Only part change sets are handled. Deletions are applied before additions, and changes
        /// come last.
        /// </summary>
        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {
            if (!(changeSet is MelmedexModelSynchronizationChangeSet<IPart> assemblySync))
            {
                return;
            }

            // A create-assembly hint rebuilds parts only under the document root and then returns,
            // skipping deletions and changes.
            if(updateHint == eUpdateHint.CreateAssembly) //Undo of a part deletion
            {
                IPart rootPart = StaticUtilities.GetRootPartFromDocument(_modelManager.Document);

                foreach (var added in assemblySync.AddedEntities)
                {
                    if(StaticUtilities.IsParentPart(rootPart, added))
                    {
                        _modelManager.ComponentManager.InsertPart(added);
                    }
                }
                return;
            }

            // Deleted parts are processed in reverse order of the change set.
            List<IPart> reverseDeletedParts = new List<IPart>(assemblySync.DeletedEntities);
            reverseDeletedParts.Reverse();

            foreach (var deleted in reverseDeletedParts)
            {
                _modelManager.ComponentManager.DeleteAssembly(deleted, true);
            }

            foreach (var added in assemblySync.AddedEntities)
            {
                if(added.Type == PartType.Beam)
                {
                    continue; //Beam bodies are pushed as a part but a beam is created with the body. Pushing a beam again would cause a duplicate
                }

                // A part already in the assembly reference dictionary is not created again.
                if (_modelManager.ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(added.Moniker) != null)
                {
                    continue; //Going to ignore the addition if there is a nominal body in the model already (in case of copying and pasting beam bodies)
                }
                IPart parentPart = StaticUtilities.GetParentPart(_modelManager.Document, added);
                
                _modelManager.ComponentManager.CreateNewAssembly(parentPart, added);
            }

            foreach (var part in assemblySync.ChangedEntities)
            {
                // The name update runs for every changed part whatever the hint. Beam parts also
                // get their cross section refreshed.
                _modelManager.ComponentManager.UpdateAssemblyName(part); //If the name is the same it skips

                if (updateHint == eUpdateHint.TransformChanged || updateHint == eUpdateHint.PushModel)
                {
                    _modelManager.ComponentManager.UpdateComponentTransform(part);
                }

                if (updateHint == eUpdateHint.SuppressionChanged)
                {
                    _modelManager.ComponentManager.UpdateComponentSuppressionState(part);
                }

                if (part.Type == PartType.Beam)
                {
                    _modelManager.ComponentManager.UpdateBeamBodyProfileCrossSection(part);
                }
            }
        }
    }
}
