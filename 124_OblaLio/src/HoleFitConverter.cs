/*
 * Pairs each of the four HoleFit values with its resource string through AddMapping, registering
 * all mappings once when the converter is constructed.
 */
using OblaLio.Properties;
using OblaLio.Geometry;

namespace OblaLio
{
    class HoleFitConverter : MappedEnumConverter
    {
        public HoleFitConverter()
        {
            AddMapping(HoleFit.Nominal, Resources.HoleFitNominal);
            AddMapping(HoleFit.Close, Resources.HoleFitClose);
            AddMapping(HoleFit.Medium, Resources.HoleFitMedium);
            AddMapping(HoleFit.Free, Resources.HoleFitFree);
        }
    }
}
