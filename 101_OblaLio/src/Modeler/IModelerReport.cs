/*
 * Modeler-wide report: the modeler name, integer memory figures, one report per container, and a
 * detailed text dump.
 */
using OblaLio.Collections;

namespace OblaLio.Modeler
{
  using System.Collections.Generic;

  public interface IModelerReport
  {
		ICollection<IModelerContainerReport> ContainerReports { get; }

		string ModelerName { get; }

    int CurrentAvailableMemory { get; }

    int CurrentFreeMemory { get; }

    string DumpDetailedReport();
  }
}
