/*
 * Records a revolve-edges operation as script text. GeneratePreScript gathers the input edges and
 * sketch curves into one "selection = ..." line and keeps it in selectionString. GenerateScript
 * later writes that line ahead of the RevolveEdges.Execute call, so the pre-script step has to run
 * first on the same instance. When the initializer is a RotateEdgesUpToCommandInitializer, the
 * target entity is reduced to a point in modeler space. That point becomes either a selection
 * point or a whole-object selection, depending on the entity's type. Any other initializer records
 * the angle-based form, and an exception yields null.
 */
using System.Collections.ObjectModel;
using System.Text;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using IDatumLine = OblaLio.IDatumLine;
    /// <summary>
    ///  Create a Script for the RevolveEdgesAndSketch Commands (RevolveEdge and RevolveSketch)
    /// </summary>
    public class RevolveEdgeScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.RevolveEdgesAndSketchCommandInitializer>
    {
        /// <summary>
        /// Set by GeneratePreScript and read by GenerateScript. It holds a complete "selection =
        /// ...\n" line, including its newline.
        /// </summary>
        string selectionString;
        public override void GeneratePreScript(OblaLio.Commands.RevolveEdgesAndSketchCommandInitializer initializer)
        {
            System.Collections.Generic.ICollection<IEvaluation> Edges = new Collection<IEvaluation>();
            // Edges are added before sketch curves, so the recorded selection lists them in that
            // order.
            CollectionHelper.AddRange<IEvaluation>( Edges, initializer.InputEdges);
            CollectionHelper.AddRange<IEvaluation>( Edges, initializer.SketchCurves);
            selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(Edges));

        }
        public override string GenerateScript(OblaLio.Commands.RevolveEdgesAndSketchCommandInitializer initializer)
        {
            // Nothing is recorded without a scripting context or with recording disabled, and null
            // means no script.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            OblaLio.Commands.RotateEdgesUpToCommandInitializer rEdgeUpToInit = null;
            // Stays 0 unless a curve or segment branch below overwrites it. The face branch passes
            // its own U and V instead.
            double refParam = 0f;
            //check if this is a RevolveEdgeUpTo command
            try
            {
                // The "as" cast yields null for a plain revolve, which routes control to the
                // angle-based branch further down.
                rEdgeUpToInit = initializer as OblaLio.Commands.RotateEdgesUpToCommandInitializer;
                if (rEdgeUpToInit != null)
                {
                    IEvaluation refObject = rEdgeUpToInit.UpToEntity;
                    Point3D? refPoint = rEdgeUpToInit.UpToEntityPoint;
                    //project the point to a workable object
                    Point3D? modelerRefPoint = null;
                    // A point is derived only when both the target entity and the picked point
                    // exist.
                    if (refObject != null && refPoint != null)
                    {
                        Matrix trans = Matrix.Identity;
                        if (refObject is OblaLio.ITransformOcc)
                        {
                            // For occurrence objects, the point is mapped by the inverse of
                            // TransformFromMaster before use.
                            trans = (refObject as OblaLio.ITransformOcc).TransformFromMaster.Inverse;
                        }
                        if (refObject is INominalEdge)
                        {
                            // For edges, the picked point is first projected onto the modeler edge
                            // and only then transformed. The order matters because the projection
                            // works on the untransformed point.
                            modelerRefPoint = trans * ((refObject as INominalEdge).ModelerEdge.ProjectPoint(refPoint.Value).Point);
                        }
                        else
                        {
                            modelerRefPoint = trans * refPoint.Value;
                        }
                    }
                    // This is the fallback when no point was picked. Only a face gets one, its
                    // midpoint. Other types leave the point null, and the method then returns an
                    // empty string rather than null.
                    if (modelerRefPoint == null)
                    {
                        if (refObject is INominalFace)
                        {
                            modelerRefPoint = global::OblaLio.Modeler.FaceHelper.MidPoint((refObject as INominalFace).ModelerFace);
                        }
                    }
                    StringBuilder command = new StringBuilder();
                    if (modelerRefPoint != null)
                    {
                        command.Append(selectionString);
                        // The type tests run in a fixed order and the first match wins: sketch
                        // curve, nominal edge, segment point, face, datum, datum line.
                        OblaLio.Sketch.ISketchCurve edgeEntity = refObject as OblaLio.Sketch.ISketchCurve;
                        if (edgeEntity != null)
                        {
                            // The parameter comes from projecting the point onto the curve
                            // underlying the TrimmedCurve, and it locates the selection point
                            // along that curve.
                            refParam = edgeEntity.TrimmedCurve.Curve.ProjectPoint((Point3D)modelerRefPoint).Param;
                            command.AppendFormat("upToSelPoint = {0}\n", ScriptingHelper.GenerateSelectionPoint(edgeEntity, refParam));
                        }
                        else
                        {
                            INominalEdge nominal3dEdge = refObject as INominalEdge;
                            if (nominal3dEdge != null)
                            {
                                refParam = nominal3dEdge.TrimmedCurve.Curve.ProjectPoint((Point3D)modelerRefPoint).Param;
                                command.AppendFormat("upToSelPoint = {0}\n", ScriptingHelper.GenerateSelectionPoint(nominal3dEdge, refParam));
                            }
                            else
                            {
                                ISegmentPoint edgePoint = refObject as ISegmentPoint;
                                if (edgePoint != null)
                                {
                                    // A segment point carries its own parameter, so the derived
                                    // point is not used here.
                                    refParam = edgePoint.Param;
                                    command.AppendFormat("upToSelPoint = {0}\n", ScriptingHelper.GenerateSelectionPoint(edgePoint, refParam));
                                }
                                else
                                {
                                    INominalFace faceobj = refObject as INominalFace;
                                    if (faceobj != null)
                                    {
                                        // Faces are located by a UV pair from the projection
                                        // rather than by a single parameter.
                                        ParamUV param = faceobj.ModelerFace.ProjectPoint((Point3D)modelerRefPoint).Param;
                                        command.AppendFormat("upToSelPoint = {0}\n", ScriptingHelper.GenerateSelectionPoint(faceobj, param.U, param.V));
                                    }
                                    else
                                    {
                                        //not using an object select the whole thing
                                        IDatum userDatum = refObject as IDatum;
                                        if (userDatum != null)
                                        {
                                            // Datums have no point location, so the whole object
                                            // is recorded as upToSelection.
                                            command.AppendFormat("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(new Collection<IEvaluation>() { userDatum }));
                                        }
                                        else
                                        {
                                            IDatumLine theAxisLine = refObject as IDatumLine;
                                            if (theAxisLine != null)
                                            {
                                                command.AppendFormat("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(new Collection<IEvaluation>() { theAxisLine }));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The same datum or datum-line test decides which script variable the
                        // Execute call reads, upToSelection or upToSelPoint. It must stay in step
                        // with the branches above.
                        if (refObject is IDatum || refObject is IDatumLine)
                        {    
                            command.AppendFormat("result = RevolveEdges.Execute(selection, {0}, upToSelection, {1})\n",
                                ScriptingHelper.GenerateCodeForParameter(rEdgeUpToInit.RevolveAxisLine),
                                ScriptingHelper.GenerateCodeForParameter(rEdgeUpToInit.ExtrueType));
                        }
                        else
                        {
                            command.AppendFormat("result = RevolveEdges.Execute(selection, {0}, upToSelPoint, {1})\n",
                                ScriptingHelper.GenerateCodeForParameter(rEdgeUpToInit.RevolveAxisLine),
                                ScriptingHelper.GenerateCodeForParameter(rEdgeUpToInit.ExtrueType));
                        }
                    }
                    return command.ToString();
                }
                else
                {
                    StringBuilder command = new StringBuilder();
                    command.Append(selectionString);
                    // The angle form records the axis, the spin angle, the symmetric flag and the
                    // extrude type, in that argument order.
                    command.AppendFormat("result = RevolveEdges.Execute(selection, {0}, {1}, {2}, {3})\n",
                            ScriptingHelper.GenerateCodeForParameter(initializer.RevolveAxisLine),
                            ScriptingHelper.GenerateCodeForAngle(initializer.SpinAngle),
                            ScriptingHelper.GenerateCodeForParameter(initializer.Symmetric),
                            ScriptingHelper.GenerateCodeForParameter(initializer.ExtrueType));
                    return command.ToString();
                }
            }
            catch
            { }
            // This is reached only after an exception, which the empty catch above swallows, so
            // the command is simply not recorded.
            return null;
        }
    }
}
