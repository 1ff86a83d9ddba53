using System.Collections.Generic;

namespace OblaLio.CyroTra.SupplementalDataProcessing.SpotWelds
{
    /// <summary>
    /// One point of a spot weld on a face of a body, with the ids of the weld segments that meet
    /// at it.
    /// </summary>
    public class MelmedexWeldPoint
    {
        public MelmedexWeldPoint(ISpotWeld spotWeld, MelmedexWeldPointEvaluation evaluation, IList<uint> locationIds)
        {
            SpotWeld = spotWeld;
            Evaluation = evaluation;
            LocationIds = locationIds;
        }

        public ISpotWeld SpotWeld { get; private set; }

        public MelmedexWeldPointEvaluation Evaluation { get; private set; }

        public IList<uint> LocationIds { get; private set; }
    }
}
