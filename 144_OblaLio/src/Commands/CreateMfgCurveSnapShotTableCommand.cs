/*
 * Wraps snapshot point-table creation in a session command. The static Execute builds an instance
 * that holds every input and runs it through the current session. It then copies the table, the
 * start segment of the polyline and the chain end point out of the instance's fields. Apply does
 * the work by delegating to MfgCurveTableHelper.TryCreateMfgCurveSnapShotTable and records success
 * in commandResult, which Result exposes. Prepare, Complete and Finally do nothing, and IsAborted
 * is always false.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
  [Command(AutoComplete = true)]
  public sealed partial class CreateMfgCurveSnapShotTableCommand : ICommand, ICommandBase
  {
    readonly IEvaluation parent;
    readonly IInteractionWindow window;
    readonly List<ISketchCurve> preselection;
    readonly ICoordinateSystem mfgCurveCoordinateSystem;
    readonly bool userSelectedOrder;
    readonly Matrix occTransform;
    readonly ICollection<ISketchCurve> doubleClickedSktCrvs;
    readonly double tol;
    readonly ILine cursorRay;
    bool commandResult;
    ITable pointTable;
    Pair<Point3D?, Point3D?> startPolyline;
    Point3D? chainEndPoint;

    CreateMfgCurveSnapShotTableCommand(IInteractionWindow window, IEvaluation parent, ICollection<ISketchCurve> preselection,
      ICoordinateSystem mfgCurveCoordinateSystem, bool userSelectedOrder, Matrix occTransform,
      ICollection<ISketchCurve> doubleClickedSktCrvs, double tol, ILine cursorRay)
    {
      this.window = window;
      this.parent = parent;
      // The preselection is copied into a new list, so later changes to the caller's collection do
      // not alter what Apply uses; the double-clicked collection is kept as the same reference.
      this.preselection = new List<ISketchCurve>(preselection);
      this.mfgCurveCoordinateSystem = mfgCurveCoordinateSystem;
      this.userSelectedOrder = userSelectedOrder;
      this.occTransform = occTransform;
      this.doubleClickedSktCrvs = doubleClickedSktCrvs;
      this.tol = tol;
      this.cursorRay = cursorRay;
    }

    public static bool Execute(IInteractionWindow window, IEvaluation parent,
      ICollection<ISketchCurve> preselection, ICoordinateSystem mfgCurveCoordinateSystem,
      bool userSelectedOrder, Matrix occTransform, ICollection<ISketchCurve> doubleClickedSktCrvs, double tol, ILine cursorRay,
     out ITable outPointTable, out Pair<Point3D?, Point3D?> startPolyline, out Point3D? chainEndPoint)
    {
      var command = new CreateMfgCurveSnapShotTableCommand(window, parent, preselection, mfgCurveCoordinateSystem, userSelectedOrder, occTransform, 
        doubleClickedSktCrvs, tol, cursorRay);

      var res = Session.Current.ExecuteCommand(command);
      // Outputs are read back from the instance after the session call returns; whatever Apply
      // left in these fields, or their default values, is what the caller receives.
      outPointTable = command.pointTable;
      startPolyline = command.startPolyline;
      chainEndPoint = command.chainEndPoint;
      return res;
    }

    public ITable PointTable => pointTable;
    public string Name => Properties.Resources.CurveTableName;

    public bool Result => commandResult;

    public void Prepare()
    {
    }

    public void Apply()
    {
      // Reset first so a failed or repeated Apply never reports an earlier success.
      commandResult = false;
      // The helper's out parameters write straight into the fields that Execute reads afterwards.
      if (!MfgCurveTableHelper.TryCreateMfgCurveSnapShotTable(window, parent, preselection, mfgCurveCoordinateSystem,
        userSelectedOrder, occTransform, doubleClickedSktCrvs, tol, cursorRay, out pointTable, out startPolyline, out chainEndPoint))
        return;

      commandResult = true;
    }

    public void Complete()
    {
    }

    public void Finally(bool succeeded)
    {
    }

    public bool IsAborted => false;
  }
}
