/*
 * Creates a new analysis mesh edge control on one design edge and returns it as the occurrence
 * that matches the edge passed in. Inside a remote write call, the edge is unwrapped and a
 * starting edge division is computed for it. A fixed parameter set then puts the control in
 * division mode with no bias. The control is created under the parent of the edge's nominal body,
 * wrapped as a master EdgeSizeControl, and mapped back to the occurrence of referenceEdge.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V19.Analysis
{
    internal class EdgeSizeControlStatic : RemoteStatic
    {
        public IEdgeSizeControl Create(IDesignEdge referenceEdge)
        {
            // Rejects a null edge before any remote work starts.
            OblaLio.Api.V19.Argument.ObjectIsNotNull("referenceEdge", referenceEdge);
            return RemoteObject.Result(
                RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                delegate
                {
                    var subject = DesignEdgeGeneral.Unwrap("referenceEdge", referenceEdge);
                    // The helper receives a one-item collection that holds only this edge; its
                    // result becomes the initial EdgeDivision below.
                    var edgeDivision = OblaLio.Commands.AmiMeshControlHelper.GetCalculatedEdgeDivision(new System.Collections.ObjectModel.Collection<OblaLio.IEvaluation> { subject });
                    var melmedexBody = subject.GetParentOrSelf<OblaLio.INominalBody>();
                    var sizeParameters = new Dictionary<OblaLio.AnalysisMeshEdgeControlParameterType, OblaLio.IFlexibleParameterValue>();
                    // Division mode is consistent with the computed division count being the
                    // active size target, and ElementSize starts at 0.
                    sizeParameters.Add(OblaLio.AnalysisMeshEdgeControlParameterType.SizeMode, new OblaLio.FlexibleIntegerParameterValue((int)BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.Division));
                    sizeParameters.Add(OblaLio.AnalysisMeshEdgeControlParameterType.EdgeDivision, new OblaLio.FlexibleIntegerParameterValue(edgeDivision));
                    sizeParameters.Add(OblaLio.AnalysisMeshEdgeControlParameterType.ElementSize, new OblaLio.FlexibleLengthParameterValue(0));
                    sizeParameters.Add(OblaLio.AnalysisMeshEdgeControlParameterType.Behavior, new OblaLio.FlexibleIntegerParameterValue(1));
                    sizeParameters.Add(OblaLio.AnalysisMeshEdgeControlParameterType.BiasOption, new OblaLio.FlexibleIntegerParameterValue((int)BriveVik.MeshModeler.BiasOptions.BiasFactor));
                    // BiasType starts as None, with a factor of 5 and a growth rate of 1 stored as
                    // starting values.
                    sizeParameters.Add(OblaLio.AnalysisMeshEdgeControlParameterType.BiasType, new OblaLio.FlexibleIntegerParameterValue((int)BriveVik.MeshModeler.AnalysisMeshControlBiasType.None));
                    sizeParameters.Add(OblaLio.AnalysisMeshEdgeControlParameterType.BiasFactor, new OblaLio.FlexibleDoubleParameterValue(5));
                    sizeParameters.Add(OblaLio.AnalysisMeshEdgeControlParameterType.BiasGrowthRate, new OblaLio.FlexibleDoubleParameterValue(1));
                    var sizeControl = OblaLio.AnalysisMeshEdgeControl.Create(melmedexBody.Parent, new List<OblaLio.INominalEdge> { subject }, sizeParameters);

                    // Using referenceEdge as the companion gives the wrapper the same instance
                    // path as the edge; the result is null if no such occurrence exists.
                    return EdgeSizeControl.Wrap(sizeControl).GetOccurrence(referenceEdge);
                });
        }
    }
}
