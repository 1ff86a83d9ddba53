/*
 * Wraps a beams folder in an instance so that an occurring part sees its own folder. Original and
 * Master are cast back to IBeamsFolder, the moniker comes from the occurrence context, and
 * GetBeams maps the original folder's beams or sketch curves to their occurrences in this
 * instance.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class BeamsFolderOcc : Occurrence, IBeamsFolderOcc
    {
        public BeamsFolderOcc(IInstance instance, IBeamsFolder eval)
            : base(instance, eval)
        {
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Nesting passes this occurrence rather than the original folder, so occurrences can
            // chain through several instances.
            return new BeamsFolderOcc(instance, this);
        }

        public new IBeamsFolder Original
        {
            get
            {
                return (IBeamsFolder)(object)base.Original;
            }
        }

        public IBeamsFolder Master
        {
            get
            {
                return (IBeamsFolder)(object)base.Master;
            }
        }

        public IMoniker<IBeamsFolder> Moniker
        {
            get
            {
                return GetMoniker<IBeamsFolder>(base.Context);
            }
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
            return GetOccurrences(Original.GetBeams());
        }
    }
}
