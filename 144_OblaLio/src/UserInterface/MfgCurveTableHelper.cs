/*
 * Builds the two kinds of curve table from a set of sketch curves. TryCreateMfgCurveTable orders
 * the curves into connected chains, flattens them into one distinct list and passes it with the
 * formatting options to MfgCurveTable.Create. TryCreateMfgCurveSnapShotTable orders the master
 * curves the same way and samples each fitted curve into points. It maps those points into drawing
 * and coordinate-system space and creates a three-column table at the cursor on the annotation
 * plane. The table gets a header row and one X/Y/Z row per point.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using static OblaLio.Modeler.FitCurveHelper;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
  public static class MfgCurveTableHelper
  {
    public static bool TryCreateMfgCurveTable(IEvaluation parent, List<ISketchCurve> mfgCurves,
      ICoordinateSystem mfgCurveCoordinateSystem, bool userSelectedOrder, ICollection<ISketchCurve> doubleClickedCurves,
      bool createTableForMfg, bool useDiamAboutAxis, MfgCurveTableTurningAxis turningAxis,
      bool useIJKForArcCenter, bool useAbsIJKForArcCenter, out IMfgCurveTable mfgCurveTable)
    {
      mfgCurveTable = null;
      // Only a null list is rejected; an empty list reaches Create with no curves and still
      // returns true.
      if (mfgCurves == null)
        return false;

      // Dictionary.Add throws on a duplicate key, so each curve may appear in at most one ordered
      // chain.
      Dictionary<ISketchCurve, ITrimmedCurve> distinctCurves = new Dictionary<ISketchCurve, ITrimmedCurve>();
      foreach (var list in mfgCurves.OrderConnectedSketchCurves(mfgCurveCoordinateSystem, userSelectedOrder, doubleClickedCurves))
      {
        foreach (var kvp in list)
          distinctCurves.Add(kvp.Key, kvp.Value);
      }

      mfgCurveTable = MfgCurveTable.Create(parent, new List<ISketchCurve>(distinctCurves.Keys), mfgCurveCoordinateSystem,
        userSelectedOrder, createTableForMfg, useDiamAboutAxis, turningAxis, useIJKForArcCenter, useAbsIJKForArcCenter);

      return true;
    }

    public static bool TryCreateMfgCurveSnapShotTable(IInteractionWindow window, IEvaluation parent, List<ISketchCurve> mfgCurves,
      ICoordinateSystem mfgCurveCoordinateSystem, bool userSelectedOrder, Matrix occTransform,
      ICollection<ISketchCurve> doubleClickedSktCrvs, double tol, ILine cursorRay,
      out ITable table, out Pair<Point3D?, Point3D?> startPolyline, out Point3D? chainEndPoint)
    {
      startPolyline = new Pair<Point3D?, Point3D?>();
      chainEndPoint = null;
      var currentContext = window.GetActiveContext<IDesignContext>();

      var accuracy = new PolylineAccuracy(4);

      // Both the curves and the double-clicked set are reduced to their masters before ordering.
      ICollection<Dictionary<ISketchCurve, ITrimmedCurve>> orderedChains = mfgCurves.GetMasters().OrderConnectedSketchCurves(mfgCurveCoordinateSystem, userSelectedOrder,
        doubleClickedSktCrvs.GetMasters());

      List<Point3D> points = new List<Point3D>();
      foreach (var orderedChain in orderedChains)
      {
        foreach (var trCurve in orderedChain.Values.ToList())
        {
          // Each trimmed curve is fitted on its own with the Simple method at tol. AddUnique adds
          // only points not already listed, so an end shared by adjoining segments yields one row.
          foreach (var fitCurve in new List<ITrimmedCurve>() { trCurve }.FitChain(tol, FitMethod.Simple))
            points.AddUnique(fitCurve.GetPolyline(accuracy));
        }
      }

      var mfgCurveSpace = mfgCurveCoordinateSystem;
      var drawingView = InteractionWindow.ActiveWindow.GetActiveContext<IModelSpaceDrawingSheetDesignContext>();

      Matrix drawingViewScaleInverse = Matrix.Identity;

      // Points are moved only for a non-identity occurrence transform: occTransform first, then
      // the inverse of the drawing view scale about the coordinate system origin. For example, a
      // view scale of 2 halves distances from that origin.
      if (!occTransform.IsIdentity)
      {
        IDrawingView drwView = null;
        if (drawingView != null && drawingView.CurrentPartInstancePath.Count > 0)
        {
          drwView = drawingView.CurrentPartInstancePath[0] as IDrawingView;
        }

        if (drwView != null && mfgCurveSpace != null)
        {
          drawingViewScaleInverse =
            Matrix.CreateScaleAboutPoint(drwView.Scale, mfgCurveSpace.Origin).Inverse;
        }
        points = new List<Point3D>(points.Select(p => drawingViewScaleInverse * occTransform * p));
      }

      // Multiplying by the scale again cancels the view-scale step, so these outputs carry only
      // occTransform; with an identity transform they are the raw first, second and last points.
      startPolyline = new Pair<Point3D?, Point3D?>((drawingViewScaleInverse.Inverse * points[0]), (drawingViewScaleInverse.Inverse * points[1]));
      chainEndPoint = (drawingViewScaleInverse.Inverse * points[points.Count - 1]);

      if (mfgCurveSpace != null)
      {
        // The inverse frame transform expresses points in the coordinate system's local axes; with
        // origin (10,0,0) and standard axes, (12,3,0) becomes (2,3,0).
        Matrix trans = Matrix.CreateTransformToFrame(mfgCurveSpace.Origin, mfgCurveSpace.DirX, mfgCurveSpace.DirY).Inverse;
        if (!trans.IsIdentity)
          points = new List<Point3D>(points.Select(p => trans * p));
      }

      new TableEditTool(window).SetPlane();

      IPlanarEvaluation plane = null;
      IEvaluation annotationParent = DynamicDatumTool.GetAnnotationParentAsPlanar(window, out plane);
      table = null;
      // A table is created only when a coordinate system exists and the annotation plane is not an
      // occurrence; otherwise false is returned with table left null.
      if ((mfgCurveSpace != null) && annotationParent != null && plane != null && plane as IOccurrence == null)
      {
        Point3D newTablePoint3D;
        plane.Plane.TryGetPointInPlane(cursorRay, out newTablePoint3D);
        IEvaluatedAnnotationFrame annotationFrame = AnnotationFrameFactory.CreateFreeFrame(annotationParent, newTablePoint3D);
        // Three columns and one row per point plus a header, so 12 sampled points give a 3 by 13
        // grid.
        CreateTableCommand command = new CreateTableCommand(annotationParent, annotationFrame, null, 3, points.Count + 1);
        Session.Current.ExecuteCommand(command);
        table = command.NewTable;

        if (table != null)
        {
          ITableGrid grid = table.Grid;
          // A local copy of the units has its length symbol turned off, so the cells show bare
          // numbers.
          Units localUnits = SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow).CreateLocalCopy();
          localUnits.LengthProperties.SymbolDisplay = false;
          VerticalAlignment align = VerticalAlignment.Middle;
          ParagraphProperties paragraphProp = new ParagraphProperties();
          paragraphProp.TextAlign = TextAlignType.Center;
          string[] colName = new string[] { "X", "Y", "Z" };
          for (int i = 0; i < colName.Length; i++)
          {
            TableCell cell;
            // Row 0 is the header, with the column index first; any cell that cannot be found is
            // skipped.
            if (grid.TryGetTableCell(i, 0, out cell))
            {
              cell.Text.InsertText(1, colName[i]);
              cell.Text.SetParagraphProperties(paragraphProp);
              cell.VerticalAlignment = align;
            }
          }

          for (int i = 0; i < points.Count; i++)
          {
            TableCell cell;
            double[] values = new double[] { points[i].X, points[i].Y, points[i].Z };
            for (int j = 0; j < values.Length; j++)
            {
              // Point i goes into row i + 1 because row 0 holds the headers.
              if (grid.TryGetTableCell(j, i + 1, out cell))
              {
                // Layout updates are suppressed per cell while its text is edited, and
                // UpdateAnnotationLayout runs once after all rows are filled.
                using (TextHelper.DisabledLayoutUpdate(cell.Text))
                {
                  cell.Text.InsertText(1, Length.Format(values[j], localUnits, Length.FormatOptions.DefaultAllowNegative, false, true));
                  cell.Text.SetParagraphProperties(paragraphProp);
                  cell.VerticalAlignment = align;
                }
              }
            }
          }

          table.UpdateAnnotationLayout();
          ((IHostWindow)window).ActiveView.UpdateScene(UpdateSceneType.Model);
        }
        // True is returned once the placement conditions hold, even if the command produced no
        // table.
        return true;
      }
      return false;
    }
  }
}
