/*
 * Joins the modeler, undo, sketch and facet interfaces and adds debug access. It gives the current
 * linear precision, memory and allocation reports, and counts of curves and surfaces allocated in
 * total and still active. It also offers a push and pop pair for disabling caching, entity strings
 * by integer key with an optional extended flag, and a status report.
 */
using OblaLio.Geometry;
namespace OblaLio.Modeler
{
  public interface IModelerDebug : IModeler, IUndoable, IModelerBase, ILockableUndoable, ISketchModeler, IFacetModeler
    {
    double DebugCurrentLinearPrecision { get; }

    string DebugGetMemoryUseReport();

    void DebugWriteMemoryUseReport();

    void DebugDummyFacetBody(ISolidBody body, TessellationInfo tessellationInfo);

		//dummy facet to analytic routine for comparison purposes

		long DebugActiveAllocationCount { get; }

		void PushDisableCaching();

		bool PopDisableCaching();

		long TotalModelerCurvesAllocated { get; }
		long ActiveModelerCurvesAllocated { get; }
		long TotalModelerSurfacesAllocated { get; }
		long ActiveModelerSurfacesAllocated { get; }
		string ModelerCurveAndSurfaceCount { get; }

		string DebugGetEntityString(int key);

    string DebugGetEntityString(int key, bool extended);

    IModelerReport GetStatus();
  }
}
