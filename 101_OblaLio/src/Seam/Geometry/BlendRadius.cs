using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;

namespace OblaLio.Seam.Geometry
{
    /// <summary>
    /// A blend's radius: one signed radius, or the fillet points that set it along the blend.
    /// </summary>
    public class BlendRadius : IBlendRadius
    {
        private readonly double signedRadius;
        private readonly List<IFilletPoint> filletPoints = new List<IFilletPoint>();

        public BlendRadius(double signedRadius)
        {
            this.signedRadius = signedRadius;
        }

        public BlendRadius(IEnumerable<IFilletPoint> filletPoints)
        {
            this.filletPoints.AddRange(filletPoints);
        }

        /// <summary>
        /// The radius given, or with fillet points the first point's.
        /// </summary>
        public double SignedRadius
        {
            get { return filletPoints.Count == 0 ? signedRadius : filletPoints[0].SignedRadius; }
        }

        /// <summary>
        /// True unless the fillet points give more than one radius.
        /// </summary>
        public bool IsConstant
        {
            get { return filletPoints.All(point => point.SignedRadius == SignedRadius); }
        }

        public ICollection<IFilletPoint> FilletPoints
        {
            get { return filletPoints; }
        }

        public void AddPoint(IFilletPoint filletPoint)
        {
            filletPoints.Add(filletPoint);
        }

        public void ClearFilletPoints()
        {
            filletPoints.Clear();
        }

        public int NumberOfFilletPoints
        {
            get { return filletPoints.Count; }
        }
    }
}
