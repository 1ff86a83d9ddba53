using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using Point = OblaLio.Api.V23.Geometry.Point;
using Accuracy = OblaLio.Geometry.Accuracy;
#if !EDUCATION && !GEOMETRY
using System.Reflection;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Modeler;
using OblaLio.UserInterface;
#endif
namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
#if !EDUCATION && !GEOMETRY
    /// <summary>
    /// This command creates a subD torus.
    /// </summary>
    public class SubDTorus
    {
        SubDTorus() { }
        /// <summary>
        /// Creates a subD torus.
        /// </summary>
        /// <param name="origin">The origin of the torus.</param>
        /// <param name="majorRadius">The major radius of the torus.</param>
        /// <param name="minorRadius">The minor radius of the torus.</param>
        /// <returns>Returns a SubDCreateTorusResult.</returns>
        /// <remarks>Available in OblaLio 2013 R2</remarks>
        [LocalizedParameter("origin", localParameterName: "ScriptOrigin")]
        [LocalizedParameter("majorRadius", localParameterName: "ScriptXLength")]
        [LocalizedParameter("minorRadius", localParameterName: "ScriptYLength")]
        public static SubDCreateTorusResult Create(Point origin, double majorRadius, double minorRadius, ICommandInfo info = null)
        {
            if (majorRadius <= Accuracy.LengthAccuracy || minorRadius <= Accuracy.LengthAccuracy)
                throw new ArgumentException("lengths need to be greater than " + Accuracy.LengthAccuracy);

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            new SubDCreateTorusCommandInitializer(Point.Unwrap("Origin", origin), majorRadius, minorRadius, info).Execute();
            if (info?.Created?.Count > 0 || info?.Modified?.Count > 0)
            {
                ViewHelper.SetViewMode(InteractionMode.Solid);
                return new SubDCreateTorusResult(true, info);
            }

            return new SubDCreateTorusResult(false, null);
        }
    }

    /// <summary>
    /// This command snaps a subD body to another object.
    /// </summary>
    [ScriptGeneratorType(typeof(SnapSubDToObjectCommandInitializer))]
    public class SnapSubDToObject
    {
        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <param name="selection">A selection of a subD body and either a vertex, edge or face on 
        /// another object.</param>
        /// <returns>Returns a SnapSubDToObjectResult that indicates whether there was a valid selection for the command 
        /// and whether the command modified the model.</returns>
        /// <remarks>Available in OblaLio 2013 R2</remarks>
        [SelectionValidationAttribute2("SnapSubDToObject", "selection", validationDescription = "ScriptSelection", errorKey = "ScriptSelectionError")]
        public static SnapSubDToObjectResult Execute(ISelection selection, ICommandInfo info = null)
        {
            var selectionObjects = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");

            var valid = new List<IEvaluation>();
            foreach (var evaluation in selectionObjects)
            {
                var nb = evaluation as INominalBody;
                if (nb != null && Occurrence.GetMaster(nb).Form.Body is ISubDivBody)

                    valid.Add(evaluation);
                else
                {
                    var mesh = evaluation as IMesh;
                    if (mesh != null)
                        valid.Add(evaluation);
                    else
                    {
                        var edgePoint = evaluation as IEdgePoint;
                        if (edgePoint != null)
                        {
                            var edge = Occurrence.GetMaster(edgePoint).Parent as INominalEdge;
                            if (edge != null && edge.ModelerEdge is ISubDivEdge)
                            {
                                valid.Add(evaluation);
                                continue;
                            }
                        }
                        var ne = evaluation as INominalEdge;
                        if (ne != null && Occurrence.GetMaster(ne).ModelerEdge is ISubDivEdge)
                            valid.Add(evaluation);
                        else
                        {
                            var nf = evaluation as INominalFace;
                            if (nf != null && Occurrence.GetMaster(nf).ModelerFace is ISubDivFace)
                                valid.Add(evaluation);
                            else if (evaluation is IDatum)
                                valid.Add(evaluation);
                        }
                    }
                }
            }
            if (valid.Count < 2)
                throw new ArgumentException("Invalid selection: expected at least one subD body and an object to snap to");
            
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new SnapSubDToObjectResult(new SnapSubDToObjectCommandInitializer(valid, info).Execute(), info);
        }
    }

    /// <summary>
    /// This command bridges two subD edges or two subD faces.
    /// </summary>
    [ScriptGeneratorType(typeof(SubDBridgeCommandInitializer))]
    public class SubDBridge
    {
        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <param name="selection">A selection of two subD edges or two subD faces.</param>
        /// <returns>Returns a SubDBridgeResult that indicates whether there was a valid selection for the command 
        /// and whether the command modified the model.</returns>
        /// <remarks>Available in OblaLio 2013 R2</remarks>
        [SelectionValidationAttribute2("SubDBridge", "selection", validationDescription = "ScriptSelection", errorKey = "ScriptSelectionError")]
        public static SubDBridgeResult Execute(ISelection selection, ICommandInfo info = null)
        {
            var selectionObjects = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");

            var valid = new List<IEvaluation>();
            var facesCount = 0;
            var edgesCount = 0;
            foreach (var evaluation in selectionObjects)
            {
                var nf = evaluation as INominalFace;
                if (nf != null && Occurrence.GetMaster(nf).ModelerFace is ISubDivFace)
                {
                    valid.Add(evaluation);
                    facesCount++;
                }
                else 
                {
                    var ne = evaluation as INominalEdge;
                    if (ne != null && Occurrence.GetMaster(ne).ModelerEdge is ISubDivEdge)
                    {
                        valid.Add(evaluation);
                        edgesCount++;
                    }
                }
            }
            if (facesCount < 2 && edgesCount < 2)
                throw new ArgumentException("Invalid selection: expected at least pair of subD edges or pair of subD faces");

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new SubDBridgeResult(new SubDBridgeCommandInitializer(valid, info).Execute(), info);
        }
    }

    /// <summary>
    /// This command sets the crease factor to one or more subD edges or individual vertices.
    /// </summary>
    [ScriptGeneratorType(typeof(SubDCreaseCommandInitializer))]
    public class SubDCrease
    {
        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <param name="selection">A selection of one or more subD edges or individual vertices.</param>
        /// <param name="creaseFactor">To crease an edge, choose a value between 1 (soft) and 7 (sharp).
        /// To smooth an edge, choose a value between -1 (soft) and -7 (sharp).</param>
        /// <returns>Returns a SubDCreaseResult that indicates whether there was a valid selection for the command 
        /// and whether the command modified the model.</returns>
        /// <remarks>Available in OblaLio 2013 R2</remarks>
        [SelectionValidationAttribute2("SubDCrease", "selection", validationDescription = "ScriptSelection", errorKey = "ScriptSelectionError")]
        [LocalizedParameter("creaseFactor", localParameterName: "ScriptCreaseFactor")]
        public static SubDCreaseResult Execute(ISelection selection, int creaseFactor, ICommandInfo info = null)
        {
            var selectionObjects = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");

            var valid = new List<IEvaluation>();
            foreach (var evaluation in selectionObjects)
            {
                var edge = evaluation as INominalEdge;
                if (edge != null && Occurrence.GetMaster(edge).ModelerEdge is ISubDivEdge)
                {
                    valid.Add(evaluation);
                }
                else
                {
                    var edgePoint = evaluation as IEdgePoint;
                    if (edgePoint != null)
                    {
                        var eAttribute = Occurrence.GetMaster(edgePoint).Parent as INominalEdge;
                        if (eAttribute != null && eAttribute.ModelerEdge is ISubDivEdge)
                            valid.Add(evaluation);
                    }
                }
            }

            if (valid.Count == 0)
                throw new ArgumentException("Invalid selection: expected at least one subD edge or vertex");

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new SubDCreaseResult(new SubDCreaseCommandInitializer(valid, creaseFactor, info).Execute(), info);
        }
    }

    /// <summary>
    /// This command smooths one subD body to another.
    /// </summary>
    [ScriptGeneratorType(typeof(SubDSmoothCommandInitializer))]
    public class SubDSmooth
    {
        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <param name="selection">A selection that consists of a subD body and a mesh.</param>
        /// <returns>Returns a SubDSmoothResult that indicates whether there was a valid selection for the command 
        /// and whether the command modified the model.</returns>
        /// <remarks>Available in OblaLio 2013 R2</remarks>
        [SelectionValidationAttribute2("SubDSmooth", "selection", validationDescription = "ScriptSelection", errorKey = "ScriptSelectionError")]
        public static SubDSmoothResult Execute(ISelection selection, ICommandInfo info = null)
        {
            var selectionObjects = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");

            var valid = new List<IEvaluation>();
            foreach (var evaluation in selectionObjects)
            {
                var nb = evaluation as INominalBody;
                if (nb != null && Occurrence.GetMaster(nb).Form.Body is ISubDivBody)
                    valid.Add(evaluation);
                else
                {
                    var mesh = evaluation as IMesh;
                    if (mesh != null)
                        valid.Add(evaluation);
                }
            }

            if (valid.Count < 2)
                throw new ArgumentException("Invalid selection: one subD body and a mesh");

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new SubDSmoothResult(new SubDSmoothCommandInitializer(valid, info).Execute(), info);
        }
    }

    /// <summary>
    /// This command splits one or more subD edges.
    /// </summary>
    [ScriptGeneratorType(typeof(SubDSplitEdgeCommandInitializer))]
    public class SubDSplitEdge
    {
        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <param name="selection">A selection that consists of one subD edge.</param>
        /// <returns>Returns a SubDSplitEdgeResult that indicates whether there was a valid selection for the command 
        /// and whether the command modified the model.</returns>
        [SelectionValidationAttribute2("SubDSplitEdge", "selection", validationDescription = "ScriptSelection", errorKey = "ScriptSelectionError")]
        public static SubDSplitEdgeResult Execute(ISelection selection, ICommandInfo info = null)
        {
            var selectionObjects = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");

            var valid = new List<INominalEdge>();
            foreach (var evaluation in selectionObjects)
            {
                var edge = evaluation as INominalEdge;
                if (edge != null && Occurrence.GetMaster(edge).ModelerEdge is ISubDivEdge)
                {
                    valid.Add(edge);
                }
            }

            if (valid.Count != 1)
                throw new ArgumentException("Invalid selection: expected one subD edge");

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new SubDSplitEdgeResult(new SubDSplitEdgeCommandInitializer(valid.Cast<IEvaluation>().ToList(), info).Execute(), info);
        }
    }

    /// <summary>
    /// This command adds subdivisions to a subD body.
    /// </summary>
    [ScriptGeneratorType(typeof(SubDSubdivideCommandInitializer))]
    public class SubDSubdivide
    {
        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <param name="selection">A selection that consist of one or more subD bodies.</param>
        /// <param name="numSubDivisions">Specifies the number of subdivisions to perform (the valid range for this
        /// argument is 0 to 5).</param>
        /// <returns>Returns a SubDSubdivideResult that indicates whether there was a valid selection for the command 
        /// and whether the command modified the model.</returns>
        [SelectionValidationAttribute2("SubDSubdivide", "selection", validationDescription = "ScriptSelection", errorKey = "ScriptSelectionError")]
        [LocalizedParameter("numSubDivisions", localParameterName: "ScriptNumSubDivisions")]
        public static SubDSubdivideResult Execute(ISelection selection, int numSubDivisions, ICommandInfo info = null)
        {
            var selectionObjects = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");

            var valid = new List<IEvaluation>();
            foreach (var evaluation in selectionObjects)
            {
                var nb = evaluation as INominalBody;
                if (nb != null && Occurrence.GetMaster(nb).Form.Body is ISubDivBody)
                    valid.Add(evaluation);
            }

            if (valid.Count == 0)
                throw new ArgumentException("Invalid selection: expected at least one subD body");

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new SubDSubdivideResult(new SubDSubdivideCommandInitializer(valid, numSubDivisions, info).Execute(), info);
        }
    }
#endif
}
