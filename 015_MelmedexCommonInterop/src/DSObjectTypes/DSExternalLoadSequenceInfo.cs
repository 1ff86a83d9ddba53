using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectTypes
{
    /// <summary>
    /// Field order and field types set the native layout of this record, so do not reorder, retype
    /// or insert fields. The string is marshalled as a BSTR, and the flag below is a 16-bit integer
    /// rather than a bool.
    /// </summary>
    public struct DSExternalLoadSequenceInfo
    {
        /// <summary>
        /// Get/Set source reference property. The model id of the source model used to produce the imports
        /// </summary>
        public UInt32 externalSourceReference;

        /// <summary>
        /// Get/Set source reference name property. The model name of the source model used to produce the imports
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string externalSourceRefName ;

        /// <summary>
        /// Get/Set SourceTime property. Defines the time on the external solver's timeline
        /// </summary>
        public double sourceTime;

        /// <summary>
        /// Get/Set AnalysisTime property. Defines the time on the Mechanical timeline when the sequence should be imported
        /// </summary>
        public double analysisTime;

        /// <summary>
        /// Get/Set ScaleValue property. Defines a user specified scaling factor
        /// </summary>
        public double scaleValue;

        /// <summary>
        /// Get/Set Scale2Value property. Only applicable for PMAG loads
        /// </summary>
        public double scale2Value;

        /// <summary>
        /// Get/Set OffsetValue property. Defines a user specified offset value
        /// </summary>
        public double offsetValue;

        /// <summary>
        /// Gets/Sets the offset of the sequence
        /// </summary>
        public double offset2Value;

        /// <summary>
        /// Get/Set TimeIndex property. Identifies the index on the external solvers timeline when the sequence is set to IndexValue
        /// </summary>
        public Int32 timeIndex;

        /// <summary>
        /// Get/Set SourceTimeStep property. Defines the absolute time corresponding to the row. Applicable only if the active sequence is defined by row 
        /// </summary>
        public double sourceTimeStep;

        /// <summary>
        /// Get/Set Active property. Defined as to where this sequence is active for assembled loads. For faceted loads, true if active.
        /// </summary>
        public Int16 active;

        /// <summary>
        /// Get/Set EulerAngleXY property. Defines the Euler angle which defines the rotation of axis about Z axis 
        /// </summary>
        public double eulerAngleXY;

        /// <summary>
        /// Get/Set EulerAngleYZ property. Defines the Euler angle which defines the rotation of axis about X axis
        /// </summary>
        public double eulerAngleYZ;

        /// <summary>
        /// Get/Set EulerAngleZX property. Defines the Euler angle which defines the rotation of axis about Y axis
        /// </summary>
        public double eulerAngleZX;

        /// <summary>
        /// Get/Set TranslationX property. Defines translation in X direction
        /// </summary>
        public double translationX ;

        /// <summary>
        /// Get/Set TranslationY property. Defines translation in Y direction
        /// </summary>
        public double translationY;

        /// <summary>
        /// Get/Set TranslationZ property. Defines translation in Z direction
        /// </summary>
        public double translationZ;
    }
}
