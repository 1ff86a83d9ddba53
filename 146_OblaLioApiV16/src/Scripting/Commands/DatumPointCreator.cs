using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Extensions;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Static helpers that create reference points in the current part from a location, a
    /// selection, or a parameter on an edge, curve or face.
    /// </summary>
    public class DatumPointCreator
    {
        /// <summary>
        /// A false result carries no point; success depends only on the command setting
        /// CreatedPoint.
        /// </summary>
        private static DatumPointResult ExecuteCommand(CreateDatumPointCommandInitializer command)
        {
            command.Execute();
            if (command.CreatedPoint != null)
            {
                return new DatumPointResult(true, command.CreatedPoint);
            }

            return new DatumPointResult(false, null);
        }

        ///<summary>
        /// Creates a datum point at the given location using the active part.
        ///</summary>
        public static DatumPointResult Create(Point point, bool select = false)
        {
            return ExecuteCommand(new CreateDatumPointCommandInitializer(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart, Point.Unwrap("point", point), null, null, select));
        }

        ///<summary>
        /// Creates a datum point using the given selection in the active part.
        ///</summary>
        public static DatumPointResult Create(ISelection selPoints, bool select = false)
        {
            IDesignContext context = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>();
            IPinReferenceInfo referenceInfo;
            // The reference info returned alongside the point is not passed to the command, so
            // only the position is used.
            Point3D? point = PointFactory.GetPointFromSelection(SelectionMethods.GetEvaluations(selPoints)
                                                    .Select(eval => new SelectionPoint(eval))
                                                    .Cast<ISelectionPoint>()
                                                    .ToList(), out referenceInfo);

            if (point != null)
            {
                return ExecuteCommand(new CreateDatumPointCommandInitializer(context.CurrentPart, Point.Unwrap("point", Point.Wrap(point.Value)), null, null, select));
            }

            // A selection that yields no point throws rather than returning a false result.
            throw new ArgumentException("Expecting Point could not be received: " + selPoints.GetType().Name);
        }

        ///<summary>
        /// Creates a datum point along a edge at the given uproportion.
        ///</summary>
        public static DatumPointResult Create(IDesignEdge edge, double uProportion, bool select = false)
        {
            return ExecuteCommand(new CreateDatumPointCommandInitializer(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart, Point.Unwrap("point", edge.EvalProportion(uProportion).Point), null, null, select));
        }

        ///<summary>
        /// Creates a datum point along a curve at the given uproportion.
        ///</summary>
        public static DatumPointResult Create(IDesignCurve curve, double uProportion, bool select = false)
        {
            return ExecuteCommand(new CreateDatumPointCommandInitializer(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart, Point.Unwrap("point", curve.EvalProportion(uProportion).Point), null, null, select));
        }

        public static DatumPointResult Create(IDesignFace face, double u, double v, bool select = false)
        {
            return ExecuteCommand(new CreateDatumPointCommandInitializer(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart, Point.Unwrap("point", face.Evaluate(u, v).Point), null, null, select));
        }

        ///<summary>
        /// Creates a datum point at depending on obj type along with using object's proportion.
        ///</summary>
        public static DatumPointResult Create(IDocObject obj, double u, double v, bool select = false)
        {
            IDesignEdge edge = obj as IDesignEdge;
            if (edge != null)
            {
                // The edge, curve and face branches pass the caller's select
                // flag, as does the fallback branch.
                return Create(edge, u, select);
            }

            IDesignCurve curve = obj as IDesignCurve;
            if (curve != null)
            {
                return Create(curve, u, select);
            }

            IDesignFace face = obj as IDesignFace;
            if (face != null)
            {
                return Create(face, u, v, select);
            }

            // Any other object falls back to its evaluated point, and u and v are ignored.
            Point3D? point = PointFactory.GetPointFromSelection(ListHelper.List<IEvaluation>(DocObjectGeneral.Unwrap(nameof(obj), obj)));

            if (point == null)
            {
                throw new ArgumentException("Unable to create point from obj: " + obj.GetType().Name);
            }

            return Create(Point.Wrap(point.Value), select);
        }

        ///<summary>
        /// Creates a datum point at depending on certain objects types in selection along with using object's proportion.
        ///</summary>
        public static DatumPointResult Create(ISelection sel, double u, double v, bool select = false)
        {
            // Faces are preferred over edges, and edges over curves, whatever the selection order;
            // with none of these, the first item is used.
            IDocObject selectedFace = sel.Items.FirstOrDefault(obj => obj is IDesignFace);
            IDocObject selectedEdge = sel.Items.FirstOrDefault(obj => obj is IDesignEdge);
            IDocObject selectedCurve = sel.Items.FirstOrDefault(obj => obj is IDesignCurve);
            // An empty selection leaves selectedObj null, which fails when it reaches the fallback
            // in the object overload.
            IDocObject selectedObj = selectedFace ?? selectedEdge ?? selectedCurve ?? sel.Items.FirstOrDefault();

            return Create(selectedObj, u, v, select);
        }
    }
}
