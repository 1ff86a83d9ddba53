/*
 * In sequential layout metricsType is padded out to offset 8, the four doubles follow, and
 * metricsLength at offset 40 brings the size to 48 bytes.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public struct _sMetricsCachedData {
        
        public int metricsType;
        
        public double metricsMin;
        
        public double metricsMax;
        
        public double metricsTotal;
        
        public double metricsSum;
        
        public int metricsLength;
    }
}
