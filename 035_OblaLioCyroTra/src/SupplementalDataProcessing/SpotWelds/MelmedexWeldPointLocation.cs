using System.Collections.Generic;

namespace OblaLio.CyroTra.SupplementalDataProcessing.SpotWelds
{
    /// <summary>
    /// One location of a spot weld: the points it evaluates to on the faces it joins, in order.
    /// </summary>
    public class MelmedexWeldPointLocation
    {
        public MelmedexWeldPointLocation(List<MelmedexWeldPointEvaluation> evaluations)
        {
            Evaluations = evaluations;
        }

        public List<MelmedexWeldPointEvaluation> Evaluations { get; private set; }
    }
}
