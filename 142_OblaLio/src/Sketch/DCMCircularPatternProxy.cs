using System.Collections.Generic;
using System.Linq;
using OblaLio.DCMSketch;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Solver-side proxy of a circular pattern constraint: adds the pattern about its centre point
    /// and one child pattern for each copy of each source geometry.
    /// </summary>
    public class DCMCircularPatternProxy : DCMConstraintProxy, IDCMCircularPatternProxy
    {
        private DCMCircularPattern pattern;
        private readonly List<IDCMConstraint> children = new List<IDCMConstraint>();

        public DCMCircularPatternProxy(IDCMProvider provider, ConstraintType type)
            : base(provider, (DCMConstraintType)type)
        {
        }

        private ISCCircularPatternProxy PatternProxy => (ISCCircularPatternProxy)GetConstraintProxy;

        /// <summary>
        /// The solver point of the centre curve's proxy in the pattern's datum.
        /// </summary>
        public IDCMPoint Center => ((ISketchCurveProxy)PatternProxy.Center.CurveProxy((IDatum)((IEvaluation)PatternProxy).Parent)).DCMHelper.GetCurveProxy as IDCMPoint;

        /// <summary>
        /// The shadow angle while one is kept (during a drag), else the pattern's own.
        /// </summary>
        public double Value
        {
            get => DCMDataManagerBase.Instance.GetShadowPatternAngle(this) ?? PatternProxy.Value;
            set => PatternProxy.Value = value;
        }

        public bool IsFullCircle => PatternProxy.IsFullCircle;

        public void SetShadowValue(double value)
        {
            DCMDataManagerBase.Instance.SetShadowPatternAngle(this, value);
        }

        public void SyncToDef()
        {
            double? shadow = DCMDataManagerBase.Instance.GetShadowPatternAngle(this);
            if (shadow.HasValue)
                PatternProxy.Value = shadow.Value;
        }

        public override bool IsEnabled => pattern != null;

        public override bool Satisfied => pattern != null;

        public override bool AddDCMConstraint()
        {
            // Each group holds the source geometry first and then its copies around the centre.
            IList<IList<IDCMGeometry>> groups = PatternProxy.GeomGroups;
            IDCMPoint center = Center;
            var newPattern = new DCMCircularPattern(this, groups.Select(g => g[0]).ToList(), center);
            if (!dcmProvider.AddCircularPattern(newPattern, center))
                return false;
            pattern = newPattern;
            foreach (IList<IDCMGeometry> group in groups)
            {
                for (int j = 1; j < group.Count; j++)
                {
                    var child = new DCMChildPatternCircular(group[j], group[0], j);
                    if (dcmProvider.AddCircularChildPattern(child, group[0], group[j], pattern))
                        children.Add(child);
                }
            }
            return true;
        }

        public override bool RemoveDCMConstraint()
        {
            foreach (IDCMConstraint child in children)
                dcmProvider.RemoveConstraint(child);
            children.Clear();
            if (pattern != null)
                dcmProvider.RemovePattern(pattern);
            pattern = null;
            return true;
        }
    }
}
