using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Represents a spot weld by a collection of weld points on outer surface of faces
    /// </summary>
    [System.Serializable]
    public struct SpotWeld
    {
        /// <summary>
        /// The dictionary is shared, not copied, so whoever holds it and casts WeldPoints back can
        /// change this weld's points.
        /// </summary>
        private readonly Dictionary<IDesignFace, SurfaceEvaluation> desFaceToSurfaceEval;

        /// <summary>
        /// A default SpotWeld has no dictionary, so WeldPoints returns null for it.
        /// </summary>
        internal SpotWeld(Dictionary<IDesignFace, SurfaceEvaluation> desFaceToSurfaceEval)
        {
            this.desFaceToSurfaceEval = desFaceToSurfaceEval;
        }

        /// <summary>
        /// Collection of weld points as <see cref="IDesignFace">design face</see> to <see cref="SurfaceEvaluation">surface evaluation</see>
        /// </summary>
        public IDictionary<IDesignFace, SurfaceEvaluation> WeldPoints
        {
            get { return desFaceToSurfaceEval; }
        }
    }
}
