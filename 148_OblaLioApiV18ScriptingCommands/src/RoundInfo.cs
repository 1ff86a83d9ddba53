/*
 * Reports whether a design face is a fillet face. For a fillet face it also gives its radius and
 * along-U flag, and any other face gives false, zero and false.
 */
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Modeler;
using DesignFace = OblaLio.Api.V23.DesignFace;

namespace OblaLio.Api.V18.Scripting.Commands
{
	public class RoundInfo
	{
		private RoundInfo()
		{
		}

		public static RoundInfoResult Create( DesignFace desFace)
		{
			FilletFace roundInfo;
			if (!FilletFace.GetFilletFace(DesignFace.Unwrap("desFace", desFace).ModelerFace, out roundInfo))
				return new RoundInfoResult(false, 0, false);
			else
				return new RoundInfoResult(true, roundInfo.Radius, roundInfo.IsAlongU);
		}
	}
}
