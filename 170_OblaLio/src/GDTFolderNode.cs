/*
 * Provides the implicit GDT folder that lists the live features and datum reference frames of a
 * part, together with its moniker and occurrence types. GDTFolder.Create caches one folder per
 * master eval space in a weak static dictionary and returns the occurrence that matches the given
 * parent, and OnDocClosed removes the cache entries of a closing document. GDTFolderMoniker keeps
 * only the parent's moniker and resolves through Create. GetGDTFolder reports a non-empty folder
 * or null and resets the caller's child update state when that result changes.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UserInterface;
using System.Linq;

namespace OblaLio
{
    [Serializable]
    [AllowInStoredSelection(false)]
    class GDTFolderMoniker<TEvaluation> : SingletonImplicitEvalMonikerBase<IEvalSpace, IGDTFolder, TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        public GDTFolderMoniker()
        {
        }
        public GDTFolderMoniker(IGDTFolder eval) : base(eval)
        {
        }

        public GDTFolderMoniker(IMoniker<IEvalSpace> parentMoniker) : base(parentMoniker)
        {
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new GDTFolderMoniker<TOtherEvaluation>(ParentMoniker);
        }

        protected override IEvaluation GetObjectFromParent(IEvalSpace parent)
        {
            // Resolving rebuilds the folder from the parent, which returns the cached folder when
            // one already exists for its master.
            return GDTFolder.Create(parent);
        }
    }

    public class GDTFolder : ImplicitEvaluation<IGDTFolder>, IGDTFolder
    {
        public static void OnDocClosed(IDocument doc)
        {
            List<IEvalSpace> removeParents = new List<IEvalSpace>();
            foreach (KeyValuePair<IEvalSpace, IGDTFolder> kvp in gdtFolders)
            {
                // Entries are collected during the loop and removed after it, so the dictionary is
                // not changed in the middle of enumeration.
                if (kvp.Key?.Context?.Document == doc)
                    removeParents.Add(kvp.Key);
            }
            foreach (IEvalSpace removeParent in removeParents)
            {
                gdtFolders.Remove(removeParent);
            }
        }

        public static IGDTFolder Create(IEvalSpace parent)
        {
            // Occurrences are mapped to their master before the cache lookup, and the cached
            // folder is then mapped back to the caller's occurrence.
            IEvalSpace masterParent = parent.GetMaster<IEvalSpace>();
            IGDTFolder folder;
            if (!gdtFolders.TryGetValue(masterParent, out folder))
            {
                folder = new GDTFolder(masterParent);
                gdtFolders[masterParent] = folder;
            }
            return Occurrence.GetEquivalentOccurrence<IGDTFolder>(parent, folder);
        }

        private GDTFolder(IEvalSpace parent)
            : base(parent)
        {
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new GDTFolderMoniker<TEvaluation>((IMoniker<IEvalSpace>)Parent.Moniker);
        }

        private static readonly WeakDictionary<IEvalSpace, IGDTFolder> gdtFolders = new WeakDictionary<IEvalSpace, IGDTFolder>();

        public IMoniker<IGDTFolder> Moniker
        {
            get { return GetMoniker<IGDTFolder>(Context); }
        }

        public IMoniker<IGDTFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGDTFolder>(sourceContext);
        }

        public IPart Parent
        {
            // The cast throws when the parent eval space is not an IPart.
            get { return (IPart)base.Parent; }
        }

        public IEnumerable<IEvaluation> GDT
        {
            get
            {
                // This is a lazy iterator over live children: all features come first, then all
                // datum reference frames, and a dead part yields nothing.
                IPart parent = Parent;
                if (!parent.IsAlive())
                    yield break;
                foreach (IFeature feature in parent.GetChildren<IFeature>())
                {
                    if (feature.IsAlive())
                        yield return feature;
                }
                foreach (IDatumReferenceFrameEval drf in parent.GetChildren<IDatumReferenceFrameEval>())
                {
                    if (drf.IsAlive())
                        yield return drf;
                }
            }
        }

        public new void Update()
        {
            base.Update();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new GDTFolderOcc((ITransformInstance)instance, this);
        }

        public override void Delete()
        {
            // Features and datum reference frames listed in the folder are deleted.
            foreach (IEvaluation bom in GDT.ToList())
            {
                if (bom.IsAlive())
                {
                    bom.Delete();
                }
            }
        }

        public bool IsDeleted
        {
            get { return Parent.IsDeleted; }
        }

        public static void GetGDTFolder(IEvalSpace parent, ref IGDTFolder oldGDTFolder, ref ObjectId lastDefUpdateStateForChildren)
        {
            IGDTFolder gdtFolder = null;
            gdtFolder = GDTFolder.Create(parent);
            // Count walks through the whole sequence. For example, a part with no live features or
            // frames gives null here.
            if (gdtFolder.GDT.Count() == 0)
            {
                gdtFolder = null;
            }

            // A reference change between calls, including to or from null, clears the caller's
            // stored update state to ObjectId.Empty.
            if (gdtFolder != oldGDTFolder)
                lastDefUpdateStateForChildren = ObjectId.Empty;

            oldGDTFolder = gdtFolder;
        }
    }
}
