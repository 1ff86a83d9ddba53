/*
 * Returns fixed detection settings through out parameters: no self contact, percent distance 0.01,
 * maximum distance double.MaxValue and minimum 0.0.
 */
namespace OblaLio
{
    internal class ProximityDetectionInput
    {
        public void GetDoSelfContact(out int doSelfContact)
        {
            doSelfContact = 0;
        }

        public void GetPercentDistance(out double percentDistance)
        {
            percentDistance = 0.01;
        }

        public void GetDistanceMax(out double distanceMax)
        {
            distanceMax = double.MaxValue;
        }

        public void GetDistanceMin(out double distanceMin)
        {
            distanceMin = 0.0;
        }
    }
}
