using System;
using System.Collections.Generic;
using System.IO;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Provides a wrapper around <see cref="IPart"/> that gets replaced by peeking inside a
    /// part.
    /// </summary>
    [Serializable]
    [AllowInStoredSelection(false)]
    internal class SectionFolderMoniker<TEvaluation> :
        SingletonImplicitEvalMonikerBase<IPart, ISectionFolder, TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        #region Constructors

        /// <summary/>
        public SectionFolderMoniker()
        {
        }

        /// <summary/>
        public SectionFolderMoniker(ISectionFolder eval)
            : base(eval)
        {
        }

        /// <summary/>
        public SectionFolderMoniker(IMoniker<IPart> parentMoniker)
            : base(parentMoniker)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary/>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // The folder has no identity of its own, so it can be resolved exactly when its parent
            // part's moniker can.
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        /// <summary/>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Only the parent moniker is carried over, because the folder is rebuilt from the part
            // when the moniker is resolved.
            return new SectionFolderMoniker<TOtherEvaluation>(ParentMoniker);
        }

        /// <summary/>
        protected override IEvaluation GetObjectFromParent(IPart parent)
        {
            // Resolving goes through the shared factory, so a resolved moniker returns the cached
            // folder, not a fresh copy.
            return SectionFolder.Create(parent);
        }
        #endregion Methods
    }

    /// <summary>
    /// Helper class to peek inside parts.
    /// </summary>
    public class SectionFolder :
        ImplicitEvaluation<ISectionFolder>,
        ISectionFolder
    {
        /// <summary>
        /// Factory method to get a section folder with a specified parent.
        /// </summary>
        /// <param name="parent"> The node to use. </param>
        /// <returns> A section folder. </returns>
        public static ISectionFolder Create(IPart parent)
        {
            // Folders are cached per master part, so every occurrence of one part shares a single
            // folder object, and each occurrence gets its placed copy below.
            IPart master = parent.GetMaster();
            ISectionFolder folder;
            // The folder is created lazily on first request; later calls for the same master get
            // the same instance back.
            if (!SectionFolders.TryGetValue(master, out folder))
            {
                folder = new SectionFolder(master);
                SectionFolders[master] = folder;
            }
            // Maps the master-level folder into the placement of the part that was passed in,
            // which may itself be an occurrence.
            return Occurrence.GetEquivalentOccurrence<ISectionFolder>(parent, folder);
        }

        /// <summary>
        /// Constructor of SectionFolder.
        /// </summary>
        /// <param name="parent"></param>
        private SectionFolder(IPart parent)
            : base(parent)
        {
        }

        /// <summary/>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker is built only from the parent part's moniker; sourceContext is not used,
            // so the result is the same in every context.
            return new SectionFolderMoniker<TEvaluation>(Parent.Moniker);
        }

        #region IHasMoniker<ISectionFolder> Members

        /// <summary>
        /// Returns a moniker that can be serialized, then used with
        /// <see cref="DocumentHelper.GetAccessor(IDocument, Moniker)"/>
        /// to retrieve a design.
        /// </summary>
        /// <remarks>Monikers should be kept private.</remarks>
        public IMoniker<ISectionFolder> Moniker
        {
            get { return GetMoniker<ISectionFolder>(Context); }
        }


        /// <summary>
        /// Returns a moniker that can be used with
        /// <see cref="DocumentHelper.GetAccessor(IDocument, Moniker)"/>
        /// to retrieve a design.
        /// </summary>
        /// <param name="sourceContext"></param>
        /// <returns></returns>
        public IMoniker<ISectionFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISectionFolder>(sourceContext);
        }

        #endregion

        /// <summary>
        /// Returns the part that holds this section folder.
        /// </summary>
        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
        }

        #region public ICollection<ICrossSection> Section

        /// <summary>
        /// Get the list of Sections inside of the occurrence.
        /// </summary>
        public ICollection<ICrossSection> Sections
        {
            get
            {
                // Read live from the part on each access, so the result reflects the part's
                // current cross-sections and is never cached.
                return Parent.GetChildren<ICrossSection>();
            }
        }
        #endregion

        #region public void Update()

        /// <summary/>
        public new void Update()
        {
            base.Update();
        }
        #endregion

        #region public override IOccurrence CreateOccurrence(IInstance instance)

        /// <summary/>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SectionFolderOcc((ITransformInstance)instance, this);
        }
        #endregion

        /// <summary>
        /// Deletes the object.
        /// </summary>
        public override void Delete()
        {
            // Deleting the folder deletes only its sections; the part itself stays, and the folder
            // keeps going for as long as the part does.
            foreach (ICrossSection cs in Sections)
            {
                cs.Delete();
            }
        }

        /// <summary>
        /// Returns whether the object has been deleted.
        /// </summary>
        public bool IsDeleted
        {
            // The folder counts as deleted exactly when its part is deleted.
            get { return Parent.IsDeleted; }
        }

        /// <summary/>
        static readonly WeakDictionary<IPart, ISectionFolder>
            SectionFolders = new WeakDictionary<IPart, ISectionFolder>();
    }

    /// <summary/>
    public class SectionFolderOcc : TransformOcc, ISectionFolderOcc
    {
        #region Constructors
        /// <summary>
        /// SectionFolder occurrence constructor.
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="eval"></param>
        public SectionFolderOcc(ITransformInstance instance, ISectionFolder eval)
            : base(instance, eval)
        {
        }

        /// <summary/>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SectionFolderOcc((ITransformInstance)instance, this);
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// The normalized 3D space containing the section folder
        /// (value is SectionFolder).
        /// </summary>
        public new ISectionFolder Original
        {
            get { return (ISectionFolder)base.Original; }
        }

        /// <summary>
        /// Get the occurrence in its normal position.
        /// </summary>
        public new ISectionFolder Master
        {
            get { return (ISectionFolder)base.Master; }
        }

        #region IModelSpace Members

        #region IHasMoniker<ISectionFolder> Members

        /// <summary>
        /// Returns a moniker that can be serialized, then used with
        /// <see cref="DocumentHelper.GetAccessor(IDocument,Moniker)">DocumentHelper.GetAccessor</see>
        /// to retrieve a occurrence.
        /// </summary>
        /// <remarks>
        /// This moniker will be resolved in the context of the design that this node is
        /// defined in.
        /// </remarks>
        public IMoniker<ISectionFolder> Moniker
        {
            get { return GetMoniker<ISectionFolder>(Context); }
        }

        /// <summary>
        /// Returns a moniker that can be used with
        /// <see cref="DocumentHelper.GetAccessor(IDocument,Moniker)">DocumentHelper.GetAccessor</see>
        /// to retrieve a occurrence.
        /// </summary>
        /// <remarks>
        /// This moniker will be resolved in <paramref name="sourceContext"/>.
        /// If this is an occurrence from one state no resolved in a newer state, then it will 
        /// return the occurrence updated for the newer state.
        /// </remarks>
        public IMoniker<ISectionFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISectionFolder>(sourceContext);
        }
        #endregion

        /// <summary>
        /// Returns this nodes parent.
        /// </summary>
        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
        }
        #endregion

        #region ISectionFolder Members

        #region public ICollection<ICrossSection> Section

        /// <summary>
        /// Get the list of Sections inside of the occurrence.
        /// </summary>
        public ICollection<ICrossSection> Sections
        {
            get
            {
                // Cross-sections come from the master folder and are mapped into this occurrence's
                // placement.
                return GetOccurrences<ICrossSection>(Original.Sections);
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
