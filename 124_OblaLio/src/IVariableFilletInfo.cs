/*
 * Wraps a variable fillet on one subject face of a part, with the faces that survive it and a
 * settable collection of FilletPoint values. Its EditAsVariable and IsLinearVarRad flags are
 * mirrored on IVariableFilletInfoDef.
 */
using System.Collections.Generic;
using OblaLio.Modeler;

namespace OblaLio
{
	public interface IVariableFilletInfo : IWrapper, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWrapper>, IHasMoniker<IVariableFilletInfo>
	{
		new IMoniker<IVariableFilletInfo> Moniker { get; }

		IMoniker<IVariableFilletInfo> GetTargetMoniker(IEvalContext sourceContext);

		IVariableFilletInfoDef Definition { get; }

		IPart Parent { get; set; }

		INominalFace Subject { get; }

		ICollection<INominalFace> SurvivingSubjects { get; }

		ICollection<FilletPoint> FilletPoints { get; set; }

		bool EditAsVariable { get; set; }

		bool IsLinearVarRad { get; set; }
	}
}
