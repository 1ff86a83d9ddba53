#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Xml.XPath;
using System.IO;

#endregion Using directives

namespace OblaLio
{
    /// <summary>
    /// Provides a wrapper around <see cref="IPart"/> that gets replaced by peeking inside a
    /// part.
    /// </summary>
    [Serializable]
    [AllowInStoredSelection(false)]
    internal class SpotWeldFolderMoniker<TEvaluation> :
        SingletonImplicitEvalMonikerBase<IEvalSpace, ISpotWeldFolder, TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        #region Constructors

        /// <summary/>
        public SpotWeldFolderMoniker()
        {
        }

        /// <summary/>
        public SpotWeldFolderMoniker(ISpotWeldFolder eval)
            : base(eval)
        {
        }

        /// <summary/>
        public SpotWeldFolderMoniker(IMoniker<IEvalSpace> parentMoniker)
            : base(parentMoniker)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary/>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        /// <summary/>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new SpotWeldFolderMoniker<TOtherEvaluation>(ParentMoniker);
        }

        /// <summary/>
        protected override IEvaluation GetObjectFromParent(IEvalSpace parent)
        {
            return SpotWeldFolder.Create(parent);
        }
        #endregion Methods
    }

    /// <summary>
    /// Helper class to peek inside parts.
    /// </summary>
    public class SpotWeldFolder :
        ImplicitEvaluation<ISpotWeldFolder>,
        ISpotWeldFolder
    {
        /// <summary>
        /// Keyed weakly by master eval space; entries are also cleared explicitly when a document
        /// closes.
        /// </summary>
        static readonly WeakDictionary<IEvalSpace, ISpotWeldFolder> spotWeldFolders = 
            new WeakDictionary<IEvalSpace, ISpotWeldFolder>();
        /// <summary>
        /// On doc closed event handler. Calls remove after doc is closed
        /// </summary>
        public static void OnDocClosed(IDocument doc)
        {
            // Keys are gathered first and removed afterwards, because removing from the dictionary
            // while iterating over it would break the enumeration.
            var toRemove = new List<IEvalSpace>();
            foreach (var occurs in spotWeldFolders)
            {
                // Every key is cast to IEvaluation, so a key that is not one throws here; the
                // null-conditional access only covers a null key or context.
                var eval = (IEvaluation)occurs.Key;
                if (eval?.Context?.Document == doc)
                {
                    toRemove.Add(occurs.Key);
                }
            }

            foreach (var val in toRemove)
            {
                spotWeldFolders.Remove(val);
            }
        }
        /// <summary>
        /// Factory method to get a spot weld folder with a specified parent.
        /// </summary>
        /// <param name="parent"> The node to use. </param>
        /// <returns> A spot Weld folder. </returns>
        public static ISpotWeldFolder Create(IEvalSpace parent)
        {
            // One folder per master space, shared by all of its occurrences, in the same way as
            // the section folders.
            IEvalSpace master = parent.GetMaster();
            if (!spotWeldFolders.TryGetValue(master, out ISpotWeldFolder folder))
            {
                folder = new SpotWeldFolder(master);
                spotWeldFolders[master] = folder;
            }
            return Occurrence.GetEquivalentOccurrence<ISpotWeldFolder>(parent, folder);
        }

        /// <summary>
        /// Constructor of SpotWeldFolder.
        /// </summary>
        /// <param name="parent"></param>
        private SpotWeldFolder(IEvalSpace parent)
            : base(parent)
        {           
        }

        /// <summary/>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            
            // The parent moniker is retyped to IEvalSpace because this moniker's parent type is
            // IEvalSpace, not IPart.
            return new SpotWeldFolderMoniker<TEvaluation>(Parent.Moniker.ConvertToTypedMoniker<IEvalSpace>());
        }

        #region IHasMoniker<ISpotWeldFolder> Members

        /// <summary>
        /// Returns a moniker that can be serialized, then used with
        /// <see cref="DocumentHelper.GetAccessor(IDocument, Moniker)"/>
        /// to retrieve a design.
        /// </summary>
        /// <remarks>Monikers should be kept private.</remarks>
        public IMoniker<ISpotWeldFolder> Moniker
        {
            get { return GetMoniker<ISpotWeldFolder>(Context); }
        }

        /// <summary>
        /// Returns a moniker that can be used with
        /// <see cref="DocumentHelper.GetAccessor(IDocument, Moniker)"/>
        /// to retrieve a design.
        /// </summary>
        /// <param name="sourceContext"></param>
        /// <returns></returns>
        public IMoniker<ISpotWeldFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISpotWeldFolder>(sourceContext);
        }

        #endregion

        /// <summary>
        /// Returns the part that holds this spot weld folder.
        /// </summary>
        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
        }

        #region public IEnumerable<IEvaluation> SpotWelds

        /// <summary>
        /// Get the list of spot weld inside of the occurrence.
        /// </summary>
        public IEnumerable<IEvaluation> SpotWelds
        {
            get
            {
                var masterPart = Parent;
                // A dead part yields an empty sequence instead of throwing.
                if (!masterPart.IsAlive())
                    yield break;

                // The sequence is lazy; the children are read on each enumeration and dead welds
                // are skipped.
                foreach (var spot_weld in masterPart.GetChildren<ISpotWeld>())
                {
                    if (spot_weld.IsAlive())
                        yield return spot_weld;
                }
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
            return new SpotWeldFolderOcc((ITransformInstance)instance, this);
        }
        #endregion

        /// <summary>
        /// Deletes the object.
        /// </summary>
        public override void Delete()
        {
            foreach (var node in SpotWelds)
            {
                // The type test keeps Delete limited to spot welds even though the sequence is
                // typed as IEvaluation.
                if(node.IsAlive() && node is ISpotWeld)
                    node.Delete();
            }
        }

        /// <summary>
        /// Returns whether the object has been deleted.
        /// </summary>
        public bool IsDeleted
        {
            get { return Parent.IsDeleted; }
        }

        /// <summary>
        /// Gets SpotWeldFolder from EvalSpace
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="oldSpotWeldFolder"></param>
        /// <param name="lastDefUpdateStateForChildren"></param>
        public static void GetSpotWeldFolder(IPart parent, ref ISpotWeldFolder oldSpotWeldFolder, ref ObjectId lastDefUpdateStateForChildren)
        {
            ISpotWeldFolder newSpotWeldFolder = null;

            //Get the most current version of spot weld folder
            newSpotWeldFolder = SpotWeldFolder.Create(parent);

            //Check to see if it actually contains any spot weld, if it doesn't the treat it like no folder at all
            if (!newSpotWeldFolder.SpotWelds.Any())
                newSpotWeldFolder = null;

            // A change of folder, including to or from null, clears the stored state so that the
            // children get rebuilt on the next update.
            if (newSpotWeldFolder != oldSpotWeldFolder)
                lastDefUpdateStateForChildren = ObjectId.Empty;

            oldSpotWeldFolder = newSpotWeldFolder;
        }
    }
    /// <summary/>
    public class SpotWeldFolderOcc : TransformOcc, ISpotWeldFolderOcc
    {
        #region Constructors
        /// <summary>
        /// SpotWeldFolder occurrence constructor.
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="eval"></param>
        public SpotWeldFolderOcc(ITransformInstance instance, ISpotWeldFolder eval)
            : base(instance, eval)
        {
        }

        /// <summary/>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SpotWeldFolderOcc((ITransformInstance)instance, this);
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// The normalized 3D space containing the spot weld folder
        /// (value is SpotWeldFolder).
        /// </summary>
        public new ISpotWeldFolder Original
        {
            get { return (ISpotWeldFolder)base.Original; }
        }

        /// <summary>
        /// Get the occurrence in its normal position.
        /// </summary>
        public new ISpotWeldFolder Master
        {
            get { return (ISpotWeldFolder)base.Master; }
        }

        #region IModelSpace Members

        #region IHasMoniker<ISpotWeldFolder> Members

        /// <summary>
        /// Returns a moniker that can be serialized, then used with
        /// <see cref="DocumentHelper.GetAccessor(IDocument,Moniker)">DocumentHelper.GetAccessor</see>
        /// to retrieve a occurrence.
        /// </summary>
        /// <remarks>
        /// This moniker will be resolved in the context of the design that this node is
        /// defined in.
        /// </remarks>
        public IMoniker<ISpotWeldFolder> Moniker
        {
            get { return GetMoniker<ISpotWeldFolder>(Context); }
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
        public IMoniker<ISpotWeldFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISpotWeldFolder>(sourceContext);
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

        #region ISpotWeldFolder Members

        #region public IEnumerable<IEvaluation> SpotWelds

        /// <summary>
        /// Get the list of spotWelds inside of the occurrence.
        /// </summary>
        public IEnumerable<IEvaluation> SpotWelds
        {
            get
            {
                // The welds are copied into a collection before being mapped into this
                // occurrence's placement.
                return GetOccurrences<IEvaluation>(CollectionHelper.Create<IEvaluation>(Original.SpotWelds));
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
