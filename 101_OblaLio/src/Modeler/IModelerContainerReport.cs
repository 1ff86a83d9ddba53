/*
 * Read-only summary of one container: description, id, counts of bodies, geometries,
 * transformations, assemblies and undo steps, change and undo flags, and a text dump.
 */
namespace OblaLio.Modeler
{
  public interface IModelerContainerReport
  {
    string Description { get; }
    string Id { get; }
    int NumberOfBodies { get; }
    int NumberOfGeometries { get; }
    int NumberOfTransformations { get; }
    int NumberOfAssemblies { get; }
    int NumberOfUndoSteps { get; }
    bool HasChanges { get; }
    bool InUndoState { get; }

    string DumpDetailedReport();
  }
}
