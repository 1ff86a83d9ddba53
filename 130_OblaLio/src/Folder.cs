/*
 * Evaluates a folder definition in a context. It exposes the folder's definition, parent
 * presentation, member list and name through explicit IFolder and IHasName implementations.
 * Folders produce no occurrences, so CreateOccurrence returns null.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class Folder : Evaluation, IFolder, IHasName
    {
        /// <summary>
        /// Gives this class's own code a typed handle for reaching the explicitly implemented
        /// IFolder members.
        /// </summary>
        protected IFolder IFolder { get { return this; } }

        protected internal Folder(IEvalContext context, FolderDef def)
            : base(context, def)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        public IMoniker<IFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFolder>(sourceContext);
        }

        public IMoniker<IFolder> Moniker
        {
            get { return GetMoniker<IFolder>(Context); }
        }

        IFolderDef IFolder.Definition
        {
            get { return (IFolderDef)base.Definition; }
        }

        IPresentation IFolder.Parent
        {
            get { return (IPresentation)base.Parent; }
        }

        ICollection<IEvaluation> IFolder.Members
        {
            // Each read builds a new collection from the context and a lambda that returns the
            // definition's member list.
            get { return new EvaluationCollection<IEvaluation>(Context, () => this.IFolder.Definition.Members); }
        }

        string IHasName.Name
        {
            // The name is stored on the definition, and both get and set go through its IHasName
            // implementation.
            get { return ((IHasName)this.IFolder.Definition).Name; }
            set { ((IHasName)this.IFolder.Definition).Name = value; }
        }
    }
}
