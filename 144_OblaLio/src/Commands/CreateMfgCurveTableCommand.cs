/*
 * Wraps creation of a manufacturing curve table in a session command. Execute constructs an
 * instance carrying the parent, the curves, the coordinate system and the formatting flags, and
 * hands it to the current session. It then returns the session's result together with whatever
 * table Apply stored. Apply delegates to MfgCurveTableHelper.TryCreateMfgCurveTable and sets
 * commandResult only on success. Prepare, Complete and Finally are empty, and the command never
 * reports itself as aborted.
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
  public sealed partial class CreateMfgCurveTableCommand : ICommand, ICommandBase
  {
    readonly bool initialState;
    readonly IEvaluation parent;
    readonly List<ISketchCurve> preselection;
    readonly ILayer layer;
    readonly bool userSelectedOrder;
    readonly ICollection<ISketchCurve> doubleClickedCurves;
    readonly bool createTableForMfg;
    readonly bool useDiamAboutAxis;
    readonly MfgCurveTableTurningAxis turningAxis;
    readonly bool useIJKForArcCenter;
    readonly bool useAbsIJKForArcCenter;
    IMfgCurveTable mfgCurveTable;
    bool commandResult;
    readonly ICoordinateSystem mfgCurveCoordinateSystem;

    CreateMfgCurveTableCommand(bool initialState, IEvaluation parent, ICollection<ISketchCurve> preselection, ILayer layer,
      ICoordinateSystem mfgCurveCoordinateSystem, bool userSelectedOrder, ICollection<ISketchCurve> doubleClickedCurves,
      bool createTableForMfg, bool useDiamAboutAxis, MfgCurveTableTurningAxis turningAxis, bool useIJKForArcCenter,
      bool useAbsIJKForArcCenter)
    {
      this.initialState = initialState;
      this.parent = parent;
      // The preselection is copied into a new list, so the command keeps its own snapshot of the
      // curves while the double-clicked collection is held by reference.
      this.preselection = new List<ISketchCurve>(preselection);
      this.layer = layer;
      this.mfgCurveCoordinateSystem = mfgCurveCoordinateSystem;
      this.userSelectedOrder = userSelectedOrder;
      this.doubleClickedCurves = doubleClickedCurves;
      this.createTableForMfg = createTableForMfg;
      this.useDiamAboutAxis = useDiamAboutAxis;
      this.turningAxis = turningAxis;
      this.useIJKForArcCenter = useIJKForArcCenter;
      this.useAbsIJKForArcCenter = useAbsIJKForArcCenter;
    }

    public static bool Execute(bool initialState, IEvaluation parent,
      ICollection<ISketchCurve> preselection, ILayer layer, ICoordinateSystem mfgCurveCoordinateSystem,
      bool userSelectedOrder, ICollection<ISketchCurve> doubleClickedCurves, bool createTableForMfg,
      bool useDiamAboutAxis, MfgCurveTableTurningAxis turningAxis, bool useIJKForArcCenter,
      bool useAbsIJKForArcCenter,
      out IMfgCurveTable newMfgCurveTable)
    {
      var command = new CreateMfgCurveTableCommand(initialState, parent, preselection, layer, mfgCurveCoordinateSystem,
        userSelectedOrder, doubleClickedCurves, createTableForMfg, useDiamAboutAxis, turningAxis, useIJKForArcCenter,
        useAbsIJKForArcCenter);
      var res = Session.Current.ExecuteCommand(command);
      // The new table is read from the field after the session has run the command, so it is null
      // unless Apply assigned it.
      newMfgCurveTable = command.mfgCurveTable;
      return res;
    }

    public IMfgCurveTable NewMfgCurveTable => mfgCurveTable;

    public string Name => Resources.CurveTableName;

    public bool Result => commandResult;
    public void Prepare()
    {
    }

    public void Apply()
    {
      // Cleared before the attempt so Result is false whenever the helper fails.
      commandResult = false;

      // The turning-axis, diameter and IJK arc-centre options are passed through unchanged and
      // only affect how MfgCurveTable.Create formats the table.
      if (!MfgCurveTableHelper.TryCreateMfgCurveTable(parent, preselection, mfgCurveCoordinateSystem, userSelectedOrder, doubleClickedCurves, createTableForMfg, useDiamAboutAxis, turningAxis,
        useIJKForArcCenter, useAbsIJKForArcCenter, out mfgCurveTable))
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
