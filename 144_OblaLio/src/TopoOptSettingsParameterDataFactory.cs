/*
 * Builds topology-optimization settings parameter data, either from settings with an optional
 * value id or from a stored design parameter; both paths go straight to the
 * TopoOptSettingsParameterData constructor.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class TopoOptSettingsParameterDataFactory
    {
        public static ITopoOptSettingsParameterData Create(
            ITopologyOptimizationData topotOptSettings,
            SrDesignParameterValueId? valueId)
        {
            return new TopoOptSettingsParameterData(topotOptSettings, valueId);
        }

        public static ITopoOptSettingsParameterData Create(ISrDesignParameter editParameter)
        {
            return new TopoOptSettingsParameterData(editParameter);
        }
    }
}
