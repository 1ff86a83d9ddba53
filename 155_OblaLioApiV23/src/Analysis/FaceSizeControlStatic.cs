using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;

namespace OblaLio.Api.V23.Analysis
{
  internal class FaceSizeControlStatic : RemoteStatic
  {
    #region RemoteMethods
    public IFaceSizeControl Create(IDesignFace referenceFace)
    {
      // Checked before entering the remote write, so a null face fails at once instead of inside
      // the remote call.
      Argument.ObjectIsNotNull("referenceFace", referenceFace);
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        INominalFace faceBase = DesignFaceGeneral.Unwrap("referenceFace", referenceFace);
        // The starting element size is computed from the reference face alone. When the helper
        // returns no value, the element size parameter is left out and the control is created
        // without an explicit size.
        double? calculatedElementSize = OblaLio.Commands.AmiMeshControlHelper.GetCalculatedElementSize(new Collection<IEvaluation> { faceBase });
        var parameters = new Dictionary<AnalysisMeshFaceControlParameterType, IFlexibleParameterValue>();
        if (calculatedElementSize.HasValue)
        {
          parameters.Add(AnalysisMeshFaceControlParameterType.ElementSize, new FlexibleLengthParameterValue(calculatedElementSize.Value));
        }
        // Priority is always set to 0 for controls created here, whether or not a size was
        // computed.
        parameters.Add(AnalysisMeshFaceControlParameterType.PriorityParameter, new FlexibleIntegerParameterValue(0));
        // The control is created on the parent of the body that owns the face, using only this one
        // face. GetOccurrence(referenceFace) then returns it in the same occurrence context as the
        // face the caller passed in.
        return FaceSizeControl.Wrap(AnalysisMeshFaceControl.Create(faceBase.GetParentOrSelf<INominalBody>().Parent, new List<INominalFace>() { faceBase }, parameters)).GetOccurrence(referenceFace);
      });
    }
    #endregion
  }
}
