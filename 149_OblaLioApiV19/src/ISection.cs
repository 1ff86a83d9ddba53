/*
 * Describes a bounded planar section of a design body that holds section curves. GetCurves returns
 * the section curves for a given design face, and the master/occurrence members are typed to
 * sections.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19
{
    public interface ISection : IDocObject, IHasSurfaceShape<Plane>, IBounded
    {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<ISection> Moniker { get; }
        Section Master { get; }
        ISection Original { get; }
        ISection GetOccurrence(IList<Instance> pathToMaster);
        ISection GetOccurrence(Instance instance);
        ISection GetOccurrence(IDocObject companionOcc);
        
        IDesignBody Body { get; }
        ICollection<ISectionCurve> Curves { get; }

        ICollection<ISectionCurve> GetCurves(IDesignFace desFace);
    }
}
