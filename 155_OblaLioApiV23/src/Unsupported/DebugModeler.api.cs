using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23;
using OblaLio.Modeler;

namespace OblaLio.Api.V23.Unsupported
{
  /// <summary>
  /// A container for debugging the modeler.
  /// </summary>
  public class DebugModeler
  {
    static private DebugModelerStatic factory;
    static private DebugModelerStatic Static
    {
      get
      {
        if (factory == null)
          factory = SingleCall.Create<DebugModelerStatic>();
        return factory;
      }
    }

    /// <summary>
    /// Returns null when neither the default modeler nor the primary modeler of a mixed modeler
    /// supports debugging.
    /// </summary>
    static public ModelerReport GetModelerStatus()
    {
      return Static.GetModelerStatus();
    }
  }

 
  #region  Report Classes

  /// <summary>
  /// Represents a modeler report container.
  /// </summary>
  public class ModelerContainerReport
  {
    /// <summary>
    /// Represents if the container is in an undo state.
    /// </summary>
    public bool InUndoState { get;  internal set; }
    /// <summary>
    /// Represents the number of bodies.
    /// </summary>
    public int NumberOfBodies { get;  internal set; }
    /// <summary>
    /// Represents the number of geometries.
    /// </summary>
    public int NumberOfGeometries { get;  internal set; }
    /// <summary>
    /// Gets the description.
    /// </summary>
    public string Description { get;  internal set; }
    /// <summary>
    /// Represents the number of transformations.
    /// </summary>
    public int NumberOfTransformations { get;  internal set; }
    /// <summary>
    /// Represents whether any changes are made.
    /// </summary>
    public bool HasChanges { get;  internal set; }
    /// <summary>
    ///  Represents the id string.
    /// </summary>
    public string Id { get;  internal set; }
    /// <summary>
    /// Represents the number of undo steps.
    /// </summary>
    public int NumberOfUndoSteps { get;  internal set; }
    /// <summary>
    /// Represents the detailed report.
    /// </summary>
    public string DetailedReport { get;  internal set; }

  
  }

  /// <summary>
  /// Represents a modeler report.
  /// </summary>
  public class ModelerReport
  {
    /// <summary>
    /// The container list is created in the constructor and only filled by Wrap; callers see it
    /// through the ContainerReports collection.
    /// </summary>
    private string _modelerName;
    private ICollection<ModelerContainerReport> _containerReports;

    /// <summary>
    /// Initializes a new instance of the <see cref="ModelerReport"/>class.
    /// </summary>
    /// <param name="modelerName">Represents the modeler name.</param>
    internal ModelerReport(string modelerName)
    {
      _modelerName = modelerName;
      _containerReports = new List<ModelerContainerReport>();

    }

    /// <summary>
    /// Represents the collection of children containers
    /// </summary>
    public ICollection<ModelerContainerReport> ContainerReports { get { return _containerReports; } }

    /// <summary>
    /// Represents the name of the modeler.
    /// </summary>
    public string ModelerName { get { return _modelerName; } }



    /// <summary>
    /// Copies every value into plain API objects, so the report stays valid after the modeler's
    /// state changes.
    /// </summary>
    internal static ModelerReport Wrap(OblaLio.Modeler.IModelerReport report)
    {
      ModelerReport retReport = new ModelerReport(report.ModelerName);
      // Detailed dumps are built eagerly for the modeler and for each container, which can make
      // this call slow on large models.
      retReport.DetailedReport = report.DumpDetailedReport();
      retReport.CurrentAvailableMemory = report.CurrentAvailableMemory;
      retReport.CurrentFreeMemory = report.CurrentFreeMemory;
      foreach (OblaLio.Modeler.IModelerContainerReport mCReport in report.ContainerReports)
      {
        ModelerContainerReport cReport = new ModelerContainerReport();
        cReport.InUndoState = mCReport.InUndoState;
        cReport.NumberOfBodies = mCReport.NumberOfBodies;
        cReport.NumberOfGeometries = mCReport.NumberOfGeometries;
        cReport.NumberOfTransformations = mCReport.NumberOfTransformations;
        cReport.HasChanges = mCReport.HasChanges;
        cReport.Id = mCReport.Id;
        cReport.Description = mCReport.Description;
        cReport.NumberOfUndoSteps = mCReport.NumberOfUndoSteps;
        cReport.DetailedReport = mCReport.DumpDetailedReport();

        retReport._containerReports.Add(cReport);
      }
      return retReport;
    }

    /// <summary>
    /// Memory figures are copied unchanged from the modeler report; their unit is not defined here.
    /// </summary>
    public int CurrentAvailableMemory { get; internal set; }
    public int CurrentFreeMemory { get; internal set; }
    public string DetailedReport { get; internal set; }
  }

  #endregion

  internal class DebugModelerStatic : RemoteStatic
  {
    public ModelerReport GetModelerStatus()
    {
      IModelerDebug modeler = null;
      // For a mixed modeler only the primary modeler is inspected; the other modelers it holds are
      // not reported.
      if (DefaultModeler.Modeler is MixedModeler)
      {
        if ((DefaultModeler.Modeler as MixedModeler).PrimaryModeler is IModelerDebug)
          modeler = (IModelerDebug)((DefaultModeler.Modeler as MixedModeler).PrimaryModeler);
      }
      else if (DefaultModeler.Modeler is IModelerDebug)
        modeler = DefaultModeler.Modeler as IModelerDebug;
      
      if (modeler != null)
        return ModelerReport.Wrap(modeler.GetStatus());

      return null;
    }
  }

}
