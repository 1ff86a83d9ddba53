/*
 * Settable switches for argument, continuity and self-intersection checks, call journalling,
 * non-manifold vertices and edges, tight bounding boxes, interrupts and the internal check level,
 * plus a read-only precision.
 */
namespace OblaLio.Modeler
{
  public interface IModelerSettings
  {
    bool CheckArguments { get; set; }

    bool CheckContinuity { get; set; }

    bool CheckSelfIntersection { get; set; }

    bool JournalCalls { get; set; }

    bool AllowNonManifoldVertex { get; set; }

    bool AllowNonManifoldEdge { get; set; }

    bool ReturnTightBoundingBoxes { get; set; }

    int ModelerInternalChecksLevel { get; set; }

    bool AllowInterrupts { get; set; }

		IPrecision Precision { get; }
	}
}
