/*
 * Provides the implicit weld folder that lists the live weld objects under a part, together with
 * its moniker and occurrence types. WeldFolder.Create caches one folder per master eval space in a
 * weak static dictionary and returns the occurrence that matches the requested parent, and
 * OnDocClosed drops the entries whose parent belongs to a closing document. WeldFolderMoniker
 * keeps only the parent's moniker and resolves back through Create. GetWeldFolder lets a caller
 * track whether a non-empty folder exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio
{
    [Serializable]
    [AllowInStoredSelection(false)]
    class WeldFolderMoniker<TEvaluation> : SingletonImplicitEvalMonikerBase<IEvalSpace, IWeldFolder, TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        public WeldFolderMoniker()
        {
        }
        public WeldFolderMoniker(IWeldFolder eval) : base(eval)
        {
        }

        public WeldFolderMoniker(IMoniker<IEvalSpace> parentMoniker) : base(parentMoniker)
        {
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new WeldFolderMoniker<TOtherEvaluation>(ParentMoniker);
        }

        protected override IEvaluation GetObjectFromParent(IEvalSpace parent)
        {
            return WeldFolder.Create(parent);
        }
    }


    public class WeldFolderOcc : TransformOcc, IWeldFolderOcc
    {
        public WeldFolderOcc(ITransformInstance instance, IWeldFolder eval)
            : base(instance, eval)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new WeldFolderOcc((ITransformInstance)instance, this);
        }

        public new IWeldFolder Original
        {
            get { return (IWeldFolder)base.Original; }
        }

        public new IWeldFolder Master
        {
            get { return (IWeldFolder)base.Master; }
        }

        public IMoniker<IWeldFolder> Moniker
        {
            get { return GetMoniker<IWeldFolder>(Context); }
        }

        public IMoniker<IWeldFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IWeldFolder>(sourceContext);
        }

        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
        }

        public IEnumerable<IEvaluation> Welds
        {
            // The welds are listed on the master folder and mapped into this instance's
            // occurrences.
            get { return GetOccurrences(CollectionHelper.Create(Original.Welds)); }
        }
    }

    public class WeldFolder : ImplicitEvaluation<IWeldFolder>, IWeldFolder
    {
        public static void OnDocClosed(IDocument doc)
        {
            // Matching keys are collected first and removed after the loop, so the dictionary is
            // not changed while it is being enumerated. The null-conditional chain keeps keys
            // without a context from throwing.
            List<IEvalSpace> removeParents = new List<IEvalSpace>();
            foreach (KeyValuePair<IEvalSpace, IWeldFolder> kvp in weldFolders)
            {
                if (kvp.Key?.Context?.Document == doc)
                    removeParents.Add(kvp.Key);
            }
            foreach (IEvalSpace removeParent in removeParents)
            {
                weldFolders.Remove(removeParent);
            }
        }

        public static IWeldFolder Create(IEvalSpace parent)
        {
            // The lookup uses the master, so all occurrences of one eval space share one cached
            // folder; the result is then mapped back to the caller's occurrence.
            IEvalSpace masterParent = parent.GetMaster<IEvalSpace>();
            IWeldFolder folder;
            if (!weldFolders.TryGetValue(masterParent, out folder))
            {
                // setup objects
                folder = new WeldFolder(masterParent);
                weldFolders[masterParent] = folder;
            }
            return Occurrence.GetEquivalentOccurrence<IWeldFolder>(parent, folder);
        }

        private WeldFolder(IEvalSpace parent)
            : base(parent)
        {
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // Wraps the parent's moniker, cast to the eval space type that the moniker class is
            // built on.
            return new WeldFolderMoniker<TEvaluation>((IMoniker<IEvalSpace>)Parent.Moniker);
        }

        private static readonly WeakDictionary<IEvalSpace, IWeldFolder> weldFolders = new WeakDictionary<IEvalSpace, IWeldFolder>();

        public IMoniker<IWeldFolder> Moniker
        {
            get { return GetMoniker<IWeldFolder>(Context); }
        }

        public IMoniker<IWeldFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IWeldFolder>(sourceContext);
        }

        public IPart Parent
        {
            // Requires the parent to be an IPart; any other eval space makes this cast throw.
            get { return (IPart)base.Parent; }
        }

        public IEnumerable<IEvaluation> Welds
        {
            get
            {
                IPart parent = Parent;
                // This is a lazy iterator, so nothing runs until the sequence is enumerated. A
                // dead parent gives an empty sequence, and dead weld children are skipped.
                if (!parent.IsAlive())
                    yield break;
                foreach (IWeldObject weld in parent.GetChildren<IWeldObject>())
                {
                    if (weld.IsAlive())
                        yield return weld;
                }
            }
        }

        public new void Update()
        {
            base.Update();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new WeldFolderOcc((ITransformInstance)instance, this);
        }

        public override void Delete()
        {
            // Deletes each live weld object listed by Welds; the part itself is not touched.
            foreach (IEvaluation weld in Welds)
            {
                if (weld.IsAlive() && weld is IWeldObject)
                {
                    weld.Delete();
                }
            }
        }

        public bool IsDeleted
        {
            get { return Parent.IsDeleted; }
        }

        public static void GetWeldFolder(IPart parent, ref IWeldFolder oldWeldFolder, ref ObjectId lastDefUpdateStateForChildren)
        {
            IWeldFolder weldFolder = null;
            weldFolder = WeldFolder.Create(parent);
            // Count walks through all the welds; a folder with none is treated as absent and
            // reported as null.
            if (Enumerable.Count(weldFolder.Welds) == 0)
                weldFolder = null;

            // The references are compared, so any change resets the caller's stored update state
            // to ObjectId.Empty: from null to a folder, back to null, or to a different folder.
            // For example, if oldWeldFolder is null and the part now has one weld, the new folder
            // differs and the state is reset.
            if (weldFolder != oldWeldFolder)
                lastDefUpdateStateForChildren = ObjectId.Empty;

            oldWeldFolder = weldFolder;
        }
    }
}
