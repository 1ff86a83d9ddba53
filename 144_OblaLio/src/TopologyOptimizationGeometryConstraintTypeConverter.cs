/*
 * Provides one shared converter instance, created on first access and then reused. All
 * enum-to-text mapping comes from MappedEnumConverter; the topology-optimization parameter data
 * uses it to print objective types.
 */
using OblaLio.SpecialResultsFoundation.TopologyOptimization;

namespace OblaLio
{
    public class TopologyOptimizationGeometryConstraintTypeConverter : MappedEnumConverter
    {
        private static TopologyOptimizationGeometryConstraintTypeConverter instance;

        public static TopologyOptimizationGeometryConstraintTypeConverter Instance
        {
            get
            {
                if (instance == null)
                    instance = new TopologyOptimizationGeometryConstraintTypeConverter();
                return TopologyOptimizationGeometryConstraintTypeConverter.instance;
            }
        }
    }
}
