/*
 * Provides one implicit beams folder per master part, cached in a static weak dictionary so that
 * repeated Create calls return the same folder until it is deleted. The result is then mapped back
 * to the occurrence matching the caller's part. Its moniker is built from the part's moniker, and
 * GetBeams lists the part's beams, swapping in each beam's sketch curve where one exists. Deleting
 * the folder deletes all those children and marks it deleted.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio
{
    public class BeamsFolder : ImplicitEvaluation<IBeamsFolder>, IBeamsFolder
    {
        private static readonly WeakDictionary<IPart, IBeamsFolder> beamFolders = new WeakDictionary<IPart, IBeamsFolder>();
        public static IBeamsFolder Create(IPart parent)
        {
            IPart pm = Occurrence.GetMaster<IPart>(parent);
            IBeamsFolder beamFolder;
            // A missing entry and a deleted folder (deleted through its own flag or through its
            // part) both get a fresh folder stored under the master part.
            if (!beamFolders.TryGetValue(pm, out beamFolder))
            {
                beamFolder = new BeamsFolder(pm);
                beamFolders[pm] = beamFolder;
            }
            else if (beamFolder.IsDeleted)
            {
                beamFolder = new BeamsFolder(pm);
                beamFolders[pm] = beamFolder;
            }

            // The cache holds master folders; this call maps the result into the same occurrence
            // context as parent.
            return Occurrence.GetEquivalentOccurrence(parent, beamFolder);
        }

        private BeamsFolder(IPart parent) : base(parent)
        {
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The folder has no identity of its own and is found again by resolving the parent
            // part's moniker.
            return new BeamsFolderMoniker<TEvaluation>(Parent.Moniker);
        }

        public IMoniker<IBeamsFolder> Moniker
        {
            get { return GetMoniker<IBeamsFolder>(Context); }
        }

        public IMoniker<IBeamsFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBeamsFolder>(sourceContext);
        }

        public IPart Parent
        {
            get { return (IPart)base.Parent; }
        }

        public ICollection<IEvaluation> GetBeams()
        {
            IPart part = Parent;
            List<IEvaluation> children = new List<IEvaluation>();
            foreach (IBeam beam in part.GetChildren<IBeam>())
            {
                ISketchCurve curve;
                CurveFolder.TryGetSketchCurveFromBeam(beam, out curve);
                IEvaluation eval = curve ?? (IEvaluation)beam;
                children.Add(eval);
            }
            return children;
        }


        public void Update()
        {
            base.Update();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BeamsFolderOcc(instance, this);
        }

        private bool deleted;
        public override void Delete()
        {
            foreach (var eval in GetBeams())
                eval.Delete();
            deleted = true;
        }

        public bool IsDeleted
        {
            get
            {
                return Parent.IsDeleted || deleted;
            }
        }
    }
}
