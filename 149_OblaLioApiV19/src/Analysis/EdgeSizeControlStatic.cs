using System.Collections.Generic;

namespace OblaLio.Api.V19.Analysis
{
    /// <summary>
    /// Backs EdgeSizeControl.Create and fixes the initial settings of every new control.
    /// </summary>
    internal class EdgeSizeControlStatic : RemoteStatic
    {
        public IEdgeSizeControl Create(IDesignEdge referenceEdge)
        {
            // A null edge is rejected before any remote work starts.
            OblaLio.Api.V19.Argument.ObjectIsNotNull("referenceEdge", referenceEdge);
            return RemoteObject.Result(
                RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                delegate
                {
                    var subject = DesignEdgeGeneral.Unwrap("referenceEdge", referenceEdge);
                    // The starting count is calculated for this single edge, so the control begins
                    // in EdgeCount mode with that count.
                    var edgeDivision = OblaLio.Commands.AmiMeshControlHelper.GetCalculatedEdgeDivision(new System.Collections.ObjectModel.Collection<BriveVik.MeshModeler.IEvaluation> { subject });
                    // The control is created on the parent of the edge's body.
                    var melmedexBody = subject.GetParentOrSelf<BriveVik.MeshModeler.INominalBody>();
                    var sizeParameters = new Dictionary<BriveVik.MeshModeler.AnalysisMeshEdgeControlParameterType, BriveVik.MeshModeler.IFlexibleParameterValue>();
                    sizeParameters.Add(BriveVik.MeshModeler.AnalysisMeshEdgeControlParameterType.SizeMode, new BriveVik.MeshModeler.FlexibleIntegerParameterValue((int)BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.EdgeCount));
                    sizeParameters.Add(BriveVik.MeshModeler.AnalysisMeshEdgeControlParameterType.EdgeDivision, new BriveVik.MeshModeler.FlexibleIntegerParameterValue(edgeDivision));
                    // Size starts at 0. A script that later sets a positive ElementSize also
                    // switches SizeMode to Size.
                    sizeParameters.Add(BriveVik.MeshModeler.AnalysisMeshEdgeControlParameterType.ElementSize, new BriveVik.MeshModeler.FlexibleLengthParameterValue(0));
                    sizeParameters.Add(BriveVik.MeshModeler.AnalysisMeshEdgeControlParameterType.Behavior, new BriveVik.MeshModeler.FlexibleIntegerParameterValue(1));
                    sizeParameters.Add(BriveVik.MeshModeler.AnalysisMeshEdgeControlParameterType.BiasOption, new BriveVik.MeshModeler.FlexibleIntegerParameterValue((int)BriveVik.MeshModeler.BiasOptions.BiasFactor));
                    // New controls start unbiased, with factor 5 and growth rate 1 already set in
                    // case a bias type is chosen later.
                    sizeParameters.Add(BriveVik.MeshModeler.AnalysisMeshEdgeControlParameterType.BiasType, new BriveVik.MeshModeler.FlexibleIntegerParameterValue((int)BriveVik.MeshModeler.AnalysisMeshControlBiasType.None));
                    sizeParameters.Add(BriveVik.MeshModeler.AnalysisMeshEdgeControlParameterType.BiasFactor, new BriveVik.MeshModeler.FlexibleDoubleParameterValue(5));
                    sizeParameters.Add(BriveVik.MeshModeler.AnalysisMeshEdgeControlParameterType.BiasGrowthRate, new BriveVik.MeshModeler.FlexibleDoubleParameterValue(1));
                    var sizeControl = BriveVik.MeshModeler.AnalysisMeshEdgeControl.Create(melmedexBody.Parent, new List<BriveVik.MeshModeler.INominalEdge> { subject }, sizeParameters);

                    // Wrap gives the master. GetOccurrence maps it back into referenceEdge's
                    // instance context and returns null if no such occurrence exists.
                    return EdgeSizeControl.Wrap(sizeControl).GetOccurrence(referenceEdge);
                });
        }
    }
}
