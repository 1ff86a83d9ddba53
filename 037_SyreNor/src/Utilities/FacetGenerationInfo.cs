using Melmedex.Common.Interop.DSPartMgr;
using SyreNor;
using System;
using System.Linq;

namespace SyreNor.Utilities
{
    /// <summary>
    /// Extracts information from the SyreNor.Preferences object needed by the 
    /// ITessellatedDataCache methods in InteropCacheManager.CreateNativeCache to generated geometric skin data.
    /// </summary>
    public class FacetGenerationInfo
    {
        /// <summary>
        /// Constructs a new FacetGenerationInfo using data extracted from the given SyreNor.Preferences instance.
        /// </summary>
        public FacetGenerationInfo (Preferences preferences)
        {
            FacetQuality = preferences.PlugInFacetQuality;
            GeometryDeviation = preferences.GeometryDeviation;
            // Preferences hold the angle in radians and this converts it to degrees, for example
            // pi/6 becomes 30.
            AngularDiviation = preferences.AngularDeviation * 180.0/Math.PI;
            MaxFacetSize = preferences.MaxFacetSize;
        }

        /// <summary>
        /// Please refer to the documentation of ITessellatedDataCache for #element.
        /// </summary> 
        public ePlugInFacetQuality FacetQuality { get; private set; }

        /// <summary>
        /// Please refer to the documentation of ITessellatedDataCache for #element.
        /// </summary> 
        public double GeometryDeviation { get; set; }

        /// <summary>
        /// Please refer to the documentation of ITessellatedDataCache for #element.
        /// </summary> 
        public double AngularDiviation { get; set; }

        /// <summary>
        /// Please refer to the documentation of ITessellatedDataCache for #element.
        /// </summary> 
        public double MaxFacetSize { get; set; }
        
    }
}
