using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Scripting.Selection;
using System.Reflection;

using OblaLio.Api.V23.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;

namespace OblaLio.Api.V23.Scripting.Commands
{
	[OblaLio.Commands.ScriptGeneratorType(typeof(OblaLio.Commands.ChamferCommandInitializer))]
    public class Chamfer
    {
        private Chamfer()
        {
        }

		/// <summary>
        /// Initializes a new instance of the <see cref="Chamfer"/> class with the corresponding parameters.
        /// </summary>
        /// <param name="selection">The selection to chamfer. The elements of the selection could be the faces only.</param>
        /// <param name="distance">The distance to use for the chamfer.</param>
        /// <param name="info">The command info.</param>
        /// <returns>The <see cref = "ChamferResult">result.</see></returns>
		[OblaLio.Commands.ScriptGeneratorMethodId(3)]
        [SelectionValidationAttribute2("Chamfer", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
		[LocalizedParameter("chamferStops", "ScriptChamferStops")]
		[ValueParameter("distance", ScriptValueType.Length, double.MinValue, Double.MaxValue, true, "ScriptDistance", null)]
		public static ChamferResult Execute(ISelection selection, double distance, ICollection chamferStops, OblaLio.Commands.Script.ICommandInfo info = null)
		{
			// The single distance is used for both sides, so this is a symmetric chamfer with
			// stops.
			return Execute(selection, distance, distance, chamferStops, info);
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="Chamfer"/> class with the corresponding parameters.
        /// </summary>
        /// <param name="selection">The selection to chamfer. The elements of the selection could be edges or faces.</param>
        /// <param name="distance1">The distance to use for the chamfer on left side relative to selected edge.</param>
		/// <param name="distance2">The distance to use for the chamfer on right side relative to selected edge.</param>
        /// <param name="info">The command info.</param>
        /// <returns>The <see cref = "ChamferResult">result.</see></returns>
		[SelectionValidationAttribute2("Chamfer", "selection", SelectionType.Edge | SelectionType.Face, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptEdgeFaceSelectionError")]
		[LocalizedParameter("chamferStops", "ScriptChamferStops")]
		[ValueParameter("distance1", ScriptValueType.Length, double.MinValue, Double.MaxValue, true, "ScriptDistance1", null)]
		[ValueParameter("distance2", ScriptValueType.Length, double.MinValue, Double.MaxValue, true, "ScriptDistance2", null)]
		public static ChamferResult Execute(ISelection selection, double distance1, double distance2, ICollection chamferStops, OblaLio.Commands.Script.ICommandInfo info = null)
		{
			// The validation attributes are read by reflection from this exact overload, so the
			// attribute above it decides which selection types are accepted.
			List<SelectionValidationAttribute2> validAttribs = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
			// When both distances are zero within tolerance, nothing is done and success is
			// returned with no command info.
			if (OblaLio.Geometry.Accuracy.EqualDoubles(distance1, 0.0) && OblaLio.Geometry.Accuracy.EqualDoubles(distance2, 0.0))
			{
				return new ChamferResult(true);
			}

            // Without caller info a temporary command info is created, so the result always
            // carries one past this point.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            var evaluations = SelectionMethods.GetEvaluations(selection);
            if (!evaluations.Any())
            {
                throw new ArgumentException("Selection requires at least one face or edge.");
            }
            // Stops attach to edges, so a selection of faces alone is rejected when stops are
            // given.
            if (evaluations.FirstOrDefault(e => e is OblaLio.INominalEdge) == null && chamferStops != null)
            {
                throw new ArgumentException("Selection requires at least one edge.");
            }
		
            IList<OblaLio.Commands.ChamferStopRecorder> recorders = null;
            if (chamferStops != null)
            {
                // Items in chamferStops that are not ChamferStop are silently skipped by OfType.
                recorders = chamferStops.OfType<ChamferStop>().Select(s => 
                    {
                        // Each stop is turned into a modeler stop built from the edge's trimmed
                        // curve, the reference point and direction, the apex offset and the
                        // reversed flag.
                        var modelerStop = new OblaLio.Modeler.ChamferStop(s.IsStart, DesignEdgeGeneral.Unwrap("edge", s.Edge).TrimmedCurve, Point.Unwrap("p", s.RefPoint), Direction.Unwrap("d", s.RefDirection), s.ApexOffset, s.IsReversed);
                        return new OblaLio.Commands.ChamferStopRecorder(WrapperHelper.RemoveWrapper(s.Edge) as OblaLio.INominalEdge, modelerStop);
                    }).ToList();
            }
			
            // Only evaluations that pass validation are chamfered, each wrapped as a selection
            // point with no point data.
            var selected = Internal.SelectionValidation.SelectionValid(validAttribs, selection, null).Select(eval => new OblaLio.UserInterface.SelectionPoint(eval, null)).ToList();
			var commandInitializer = new OblaLio.Commands.ChamferCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, selected, distance1, distance2, false, info)
					{
						ChamferStops = (chamferStops != null) ? recorders : null
					};

            // The copy flag is always false in this overload, so chamfering with stops always
            // changes the original body.
            return new ChamferResult(commandInitializer.Execute(), info);
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="Chamfer"/> class with the corresponding parameters.
        /// </summary>
        /// <param name="selection">The selection to chamfer. The elements of the selection could be edges or faces.</param>
        /// <param name="distance1">The distance to use for the chamfer on left side relative to selected edge.</param>
		/// <param name="distance2">The distance to use for the chamfer on right side relative to selected edge.</param>
		/// <param name="copy">If true, the original body will be preserved, otherwise false.</param>
        /// <param name="info">The command info.</param>
        /// <returns>The <see cref = "ChamferResult">result.</see></returns>
		[SelectionValidationAttribute2("Chamfer", "selection", SelectionType.Edge | SelectionType.Face, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptEdgeFaceSelectionError")]
		[ValueParameter("distance1", ScriptValueType.Length, double.MinValue, Double.MaxValue, true, "ScriptDistance1", null)]
		[ValueParameter("distance2", ScriptValueType.Length, double.MinValue, Double.MaxValue, true, "ScriptDistance2", null)]
		[LocalizedParameter("copy", "ScriptCopy")]
		public static ChamferResult Execute(ISelection selection, double distance1, double distance2, bool copy = false, OblaLio.Commands.Script.ICommandInfo info = null)
		{
			// The attributes are read from this overload, which allows edges and faces.
			List<SelectionValidationAttribute2> validAttribs = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
			// A zero chamfer on both sides is a no-op that reports success.
			if (OblaLio.Geometry.Accuracy.EqualDoubles(distance1, 0.0) && OblaLio.Geometry.Accuracy.EqualDoubles(distance2, 0.0))
			{
				return new ChamferResult(true);
			}

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            var evals = SelectionMethods.GetEvaluations(selection);
            if (!evals.Any())
            {
                throw new ArgumentException("Selection requires at least one face or edge.");
            }

            var selected = Internal.SelectionValidation.SelectionValid(validAttribs, selection, null).Select(eval => new OblaLio.UserInterface.SelectionPoint(eval, null)).ToList();
			// Unlike the stop overload, this one passes the copy flag through and sets no stops.
			var commandInitializer = new OblaLio.Commands.ChamferCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, selected, distance1, distance2, copy, info);
			return new ChamferResult(commandInitializer.Execute(), info);
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="Chamfer"/> class with the corresponding parameters.
        /// </summary>
        /// <param name="selection">The selection to chamfer. The elements of the selection could be the faces only.</param>
        /// <param name="distance">The distance to use for chamfer for both sides.</param>
		/// <param name="copy">If true, the original body will be preserved, otherwise false.</param>
        /// <param name="info">The command info.</param>
        /// <returns>The <see cref = "ChamferResult">result.</see></returns>
		[OblaLio.Commands.ScriptGeneratorMethodId(1)]
        [SelectionValidationAttribute2("Chamfer", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
		[ValueParameter("distance", ScriptValueType.Length, double.MinValue, Double.MaxValue, true, "ScriptDistance", null)]
		[LocalizedParameter("copy", "ScriptCopy")]
		public static ChamferResult Execute(ISelection selection, double distance, bool copy = false, OblaLio.Commands.Script.ICommandInfo info = null)
		{
            // Symmetric chamfer: the same distance is used on both sides.
            return Execute(selection, distance, distance, copy, info);
		}

        /// <summary>
		/// Defines where a chamfer will attach to an edge.
		/// </summary>
		public class ChamferStop
			{
            /// <summary>
            /// Initializes a new instance of the <see cref="ChamferStop"/> and marks it unreversed. 
            /// </summary>
            /// <param name="selection">The selection that's containing an edge to apply a chamfer stop</param>
            /// <param name="isStart">Is this the start of the edge being chamfered</param>
            /// <param name="refPoint">The point that the chamfer should stop at.</param>
            /// <param name="apexOffset">The offset from the stop where the stop actually ends.</param>
            public ChamferStop(ISelection selection, bool isStart, Point refPoint, double apexOffset = 0.0)
			{
				this.IsStart = isStart;
				this.RefPoint = refPoint;
				this.ApexOffset = apexOffset;
                this.Selection = selection;
                // Not reversed, with no explicit direction; the direction is derived from the edge
                // at the reference point.
                Initialize(false, refPoint, null);
			}

            /// <summary>
            /// Initializes a new instance of the <see cref="ChamferStop"/> and marks it unreversed. 
            /// </summary>
            /// <param name="selection">The selection that's containing an edge to apply a chamfer stop</param>
            /// <param name="isStart">Is this the start of the edge being chamfered</param>
            /// <param name="parameter">The parameter that the chamfer should stop at.</param>
            /// <param name="apexOffset">The offset from the stop where the stop actually ends.</param>
            public ChamferStop(ISelection selection, bool isStart, double parameter, double apexOffset = 0.0)
            {
                this.IsStart = isStart;
                this.Parameter = parameter;
                this.ApexOffset = apexOffset;
                this.Selection = selection;
                // With no reference point, Initialize evaluates the edge at Parameter to find it,
                // so Parameter must be set before this call.
                Initialize(false, null, null);
            }

            /// <summary>
			/// Initializes a new instance of <see cref="ChamferStop"/>.
			/// </summary>
            /// <param name="selection">The selection that's containing an edge to apply a chamfer stop</param>
            /// <param name="isStart">Is this the start of the edge being chamfered</param>
            /// <param name="refPoint">The point that the chamfer should stop at.</param>
			/// <param name="isReversed">If true, this chamfer needs to be reversed along the associated edge.</param>
            /// <param name="apexOffset">The offset from the stop where the stop actually ends.</param>
            public ChamferStop(ISelection selection, bool isStart, Point refPoint, bool isReversed, double apexOffset = 0.0)
			{
				this.IsStart = isStart;
				this.RefPoint = refPoint;
				this.ApexOffset = apexOffset;
                this.Selection = selection;
                Initialize(isReversed, refPoint, null);
			}

            /// <summary>
            /// Initializes a new instance of <see cref="ChamferStop"/>.
            /// </summary>
            /// <param name="selection">The selection that's containing an edge to apply a chamfer stop</param>
            /// <param name="isStart">Is this the start of the edge being chamfered</param>
            /// <param name="parameter">The parameter that the chamfer should stop at.</param>
            /// <param name="isReversed">If true, this chamfer needs to be reversed along the associated edge.</param>
            /// <param name="apexOffset">The offset from the stop where the stop actually ends.</param>
            public ChamferStop(ISelection selection, bool isStart, double parameter, bool isReversed, double apexOffset = 0.0)
            {
                this.IsStart = isStart;
                this.Parameter = parameter;
                this.ApexOffset = apexOffset;
                this.Selection = selection;
                Initialize(isReversed, null, null);
            }

            /// <summary>
			/// Initializes a new instance of <see cref="ChamferStop"/>.
			/// </summary>
            /// <param name="selection">The selection that's containing an edge to apply a chamfer stop</param>
            /// <param name="isStart">Is this the start of the edge being chamfered</param>
			/// <param name="refDirection">The reference direction that will be used to determine reversed.</param>
            /// <param name="parameter">
            /// If the referenced edge has start.IsInfinite or end.IsInfinite, this parameter
            /// may need to be specified for getting stops.  Will be ignored on creating stops.
            /// </param>
            /// <param name="apexOffset">The offset from the stop where the stop actually ends.</param>
            public ChamferStop(ISelection selection, bool isStart, Direction refDirection, double parameter, double apexOffset = 0.0)
			{
				this.IsStart = isStart;
				this.Parameter = parameter;
				this.RefDirection = refDirection;
				this.ApexOffset = apexOffset;
                this.Selection = selection;
				// The direction is given and reversal is not, so IsReversed ends up false and
				// RefDirection is kept as supplied.
				Initialize(null, null, refDirection);
			}

            /// <summary>
			/// Initializes a new instance of <see cref="ChamferStop"/>.
			/// </summary>
            /// <param name="selection">The selection that's containing an edge to apply a chamfer stop</param>
            /// <param name="isStart">Is this the start of the edge being chamfered</param>
			/// <param name="refDirection">The reference direction that will be used to determine reversed.</param>
            /// <param name="refPoint">The point that the chamfer should stop at.</param>
            /// <param name="apexOffset">The offset from the stop where the stop actually ends.</param>
            public ChamferStop(ISelection selection, bool isStart, Direction refDirection, Point refPoint, double apexOffset = 0.0)
			{
				this.IsStart = isStart;
				this.RefPoint = refPoint;
				this.RefDirection = refDirection;
				this.ApexOffset = apexOffset;
                this.Selection = selection;
                Initialize(null, refPoint, refDirection);
			}

            /// <summary>
            /// Sets Edge, fills in whichever of RefPoint and Parameter is missing, and derives
            /// RefDirection when a reversal flag is given. The selection must contain an edge; only
            /// the first edge found is used.
            /// </summary>
            void Initialize(bool? isReversed, Point? refPoint, Direction? refDirection)
            {
                // A null isReversed means the caller supplied a direction, and that case is stored
                // as not reversed.
                this.IsReversed = isReversed ?? false;

                var nomEdge = SelectionMethods.GetEvaluations(this.Selection).FirstOrDefault(e => e is OblaLio.INominalEdge) as OblaLio.INominalEdge;
                if (nomEdge == null)
                    throw new ArgumentException("Expecting selection to contains an edge");
                this.Edge = DesignEdgeGeneral.Wrap(nomEdge);

                // Parameter to point: the edge is evaluated at Parameter. Point to parameter: the
                // point is projected onto the edge, so a point off the edge becomes its nearest
                // parameter.
                if (refPoint == null)
                    RefPoint = Point.Wrap(nomEdge.ModelerEdge.Evaluate(this.Parameter).Point);
                else
                {
                    this.RefPoint = refPoint.Value;
                    this.Parameter = nomEdge.ModelerEdge.ProjectPoint(WrapperHelper.RemoveWrapper(refPoint.Value)).Param;
                }

                // A null reversal flag with a null direction leaves no way to orient the stop.
                if (isReversed == null)
                {
                    if (refDirection == null)
                        throw new ArgumentException("Must provide either a direction or ChamferStopType");
                }
                else
                {
                    // Use the reference point and edge to figure out the reference direction.
                    var dir = OblaLio.Commands.TransformHelper.CalculateAxisDirection(nomEdge, !isReversed.Value, WrapperHelper.RemoveWrapper(this.RefPoint));
                    this.RefDirection = Direction.Wrap(dir);
                }
            }

            /// <summary>
			/// If true, the chamfer is reversed relative to the edge.
			/// </summary>
			public bool IsReversed { get; set; }
            /// <summary>
			/// If true, this stop is at the start of the edge, otherwise false.
			/// </summary>
			public bool IsStart { get; set; }

            public IDesignEdge Edge { get;  set; }
            public OblaLio.Api.V23.Scripting.Selection.ISelection Selection { get; set; }
            public double Parameter { get; set; }

            /// <summary>
			/// The point on the edge the chamfer will end at.
			/// </summary>
			public Point RefPoint { get; set; }
            /// <summary>
            /// The direction relative to Reference Point that the chamfer will extend.
            /// </summary>
            public Direction RefDirection { get; set; }
            /// <summary>
            /// The offset from the Reference Point that the chamfer will be valid.
            /// </summary>
            public double ApexOffset { get; set; }
        }
    }
}
