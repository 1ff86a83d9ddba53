/*
 * Creates a datum line in the current part of the active window's design context, from a given
 * line, a point and direction, or a selection. Each public overload builds or derives a Line,
 * unwraps it and hands it to a command initializer. ExecuteCommand then runs that command and
 * reports success by whether it produced a line.
 */
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Line = OblaLio.Api.V16.Geometry.Line;
    using Direction = OblaLio.Api.V16.Geometry.Direction;

    public class DatumLineCreator
    {
        private static DatumLineResult ExecuteCommand(CreateDatumLineCommandInitializer command)
        {
            command.Execute();
            // Success is judged only by CreatedLine being set after Execute, so a command that
            // makes no line returns a failed result with no line rather than throwing.
            if (command.CreatedLine != null)
            {
                return new DatumLineResult(true, command.CreatedLine);
            }

            return new DatumLineResult(false, null);
        }

        public static DatumLineResult Create(Line line, bool select = false)
        {
            return ExecuteCommand(new CreateDatumLineCommandInitializer(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart, Line.Unwrap("line", line), select));
        }

        public static DatumLineResult Create(Point point, Direction direction, bool select = false)
        {
            Line line = Line.Create(point, direction);
            return Create(line, select);
        }

        public static DatumLineResult Create(ISelection selection, bool select = false)
        {
            Line line = CreateLineFromSelection(selection);
            return ExecuteCommand(new CreateDatumLineCommandInitializer(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart, Line.Unwrap("line", line), select));
        }

        public static Line CreateLineFromSelection(ISelection selection)
        {
            // The selection's evaluations are gathered into one list so the line factory can fit a
            // single line through all the selected objects together.
            List<IEvaluation> evaluationData = System.Linq.Enumerable.ToList(SelectionMethods.GetEvaluations(selection));
            OblaLio.Geometry.ILine l = LineFactory.CreateLineFromObjects(evaluationData);

            return Line.Wrap(l);
        }
    }
}
