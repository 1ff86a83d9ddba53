/*
 * Public contract for driving a fix handler. InitializeHandler and both FindProblemAreaBase
 * overloads return problem areas, and Fix takes such a collection. Each find reports interrupted
 * and truncated through out parameters, which every implementation must assign.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IBaseFixHandlerUnitTest
    {

        ICollection<IProblemAreaBase> InitializeHandler();

        ICollection<IProblemAreaBase> FindProblemAreaBase(ICollection<OblaLio.INominalBody> nomBodies,
            out bool interrupted, out bool truncated);
        ICollection<IProblemAreaBase> FindProblemAreaBase(ICollection<OblaLio.Sketch.ISketchCurveContainer> sketches,
            ICollection<OblaLio.INominalBody> nomBodies, out bool interrupted, out bool truncated);
        void Fix(ICollection<IProblemAreaBase> problemAreas);
    }
}
