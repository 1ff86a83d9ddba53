// ReSharper disable All

namespace OblaLio.Api.V23.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Drawing.Drawing2D;
	using OblaLio;
	using OblaLio.Api.V23;
	using OblaLio.Api.V23.Geometry;
	using OblaLio.Api.V23.Scripting.Commands;
	using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
	using OblaLio.Api.V23.Scripting.Commands.CommandResults;
	using OblaLio.Api.V23.Scripting.Helpers;
	using OblaLio.Api.V23.Scripting.Internal;
	using OblaLio.Api.V23.Scripting.Selection;
	using OblaLio.Commands.Script;
	using OblaLio.Collections;
	using OblaLio.Scripting;
	using OblaLio.UserInterface;

	/// <summary>
	/// Split an existing fillet face and adjust its curvature. Provide an existing edge of a fillet face, a point and fillet cap size. The point should be in the plane of the cap size.
	/// </summary>
	public class SplitRound
	{
        /// <summary>
        /// Private constructor: the type is used only through its static Execute.
        /// </summary>
        private SplitRound() { }

        /// <summary>
        /// Split an existing fillet face and adjust its curvature. Provide an existing edge of a fillet face, a point and fillet cap size. The point should be in the plane of the cap size.
        /// </summary>
        /// <param name="edges">Edge.</param>
        /// <param name="point">Point.</param>
        /// <param name="capWidth">Cap width.</param>
        /// <param name="info">Optional: interface for accessing internal script information from the UI.</param>
        /// <returns>SplitRoundResult</returns>
        [SelectionValidationAttribute2("SplitRound", "edges", OblaLio.Scripting.SelectionType.Edge, default(int), default(OblaLio.Scripting.ValidationComparer), "ScriptSelectionSelection", default(string), "ScriptEdgeSelectionError")]
        [LocalizedParameter("point", "ScriptPoint", null)]
        [ValueParameter("capWidth", ScriptValueType.Length, -Double.MaxValue, Double.MaxValue, true, "ScriptCapWidth", default(string))]
        public static SplitRoundResult Execute(ISelection edges, Point point, double capWidth, ICommandInfo info = null)
        {
            // Validation runs before the try block, so its exceptions pass straight through to the
            // script.
            ICollection<IEvaluation> ev = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList<SelectionValidationAttribute2>(), edges, "edges");

			bool error = false;
			try
			{
				info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo; 
				// Only IEvaluation members are kept. Exactly one must remain, and the checks below
				// reject zero and more than one.
				List<IEvaluation> elist = Walk.Filter<IEvaluation>(ev).ToList<IEvaluation>();
				List<IEvaluation> inputFaces = new List<IEvaluation>();
				if (!elist.Any<IEvaluation>())
				{
					throw new System.ArgumentException("No edge selected");
				}
				else if (elist.Count != 1)
				{
					throw new System.ArgumentException("Only one edge to be selected");
				}
				var edge = CollectionHelper.GetFirstMember(elist) as INominalEdge;
				if (edge == null)
				{
					throw new ArgumentException("No valid edge selected");
				}
				// A fillet face adjacent to the edge is required. If the lookup fails or returns
				// null, inputFaces stays empty and the error below is thrown.
				INominalFace face = null;
				if (OblaLio.Commands.CommandHelper.GetAdjacentFilletFace(edge, out face))
				{
					if (face != null)
					{
						inputFaces.Add(face);
					}
				}
				if (!inputFaces.Any<IEvaluation>())
				{
					throw new System.ArgumentException("No valid fillet face found");
				}
				// The script Point is copied into a Point3D by its coordinates. The initializer's
				// return value is stored as the result's flag.
				error = new OblaLio.Commands.CreateFilletVentCommandInitializer(InteractionWindow.ActiveWindow, elist, new OblaLio.Geometry.Point3D(point.X, point.Y, point.Z), inputFaces, capWidth, true, info).Execute();
			}
			catch (System.ArgumentException e)
			{
				// Argument errors are rethrown unchanged so the script sees the validation
				// message.
				throw;
			}
			catch (System.Exception e)
			{
				// Wrapped argument errors are unwrapped and rethrown. Any other exception is
				// swallowed, and the result is built with error still false.
				if (e.InnerException is System.ArgumentException)
				{
					throw e.InnerException;
				}
			}
			return new SplitRoundResult(error, info);
        }
	}
}
