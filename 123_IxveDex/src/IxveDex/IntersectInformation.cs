using System;
using System.Linq;

namespace DxWrapper
{
        /// <summary>
        /// Hit data for a single face; U and V together locate the point inside that face.
        /// </summary>
        public struct IntersectInformation
        {

            /// <summary>	
            /// Distance from ray origin to intersection
            /// </summary>
            public float Distance;

            /// <summary>	
            /// Index of face intersected
            /// </summary>
            public int FaceIndex;

            /// <summary>
            /// Barycentric hit coordinates    
            /// </summary>
            public float U;

            /// <summary>
            /// Barycentric hit coordinates  
            /// </summary>
            public float V;
        }
}
