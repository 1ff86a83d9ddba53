/*
 * Holds faceting settings, copied from the preferences when the object is built.
 */
using System;
using Melmedex.Common.Interop.DSPartMgr;

namespace SyreNor.Utilities
{
    public class FacetGenerationInfo
    {
        public FacetGenerationInfo(SyreNor.Preferences preferences)
        {
            FacetQuality = preferences.PlugInFacetQuality;
            GeometryDeviation = preferences.GeometryDeviation;
            // The preference value is converted from radians to degrees, for example π/6 becomes
            // 30.
            AngularDiviation = preferences.AngularDeviation * 180d / Math.PI;
            MaxFacetSize = preferences.MaxFacetSize;
        }

        /// <summary>
        /// Only FacetQuality is fixed after construction; the other settings have public setters.
        /// </summary>
        public ePlugInFacetQuality FacetQuality
        {
            get;
            private set;
        }

        public double GeometryDeviation
        {
            get;
            set;
        }

        public double AngularDiviation
        {
            get;
            set;
        }

        public double MaxFacetSize
        {
            get;
            set;
        }
    }
}
