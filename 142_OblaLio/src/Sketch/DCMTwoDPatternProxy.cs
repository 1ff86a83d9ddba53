using System.Collections.Generic;
using System.Linq;
using OblaLio.DCMSketch;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Solver-side proxy of a two-direction pattern constraint: adds the pattern with its two
    /// direction lines and one child pattern for each copy of each source geometry.
    /// </summary>
    public class DCMTwoDPatternProxy : DCMConstraintProxy, IDCMTwoDPatternProxy
    {
        private DCMTwoDPattern pattern;
        private readonly List<IDCMConstraint> children = new List<IDCMConstraint>();

        public DCMTwoDPatternProxy(IDCMProvider provider, ConstraintType type)
            : base(provider, (DCMConstraintType)type)
        {
        }

        private ISCTwoDPatternProxy PatternProxy => (ISCTwoDPatternProxy)GetConstraintProxy;

        /// <summary>
        /// The shadow vector while one is kept (during a drag), else the pattern's own.
        /// </summary>
        public Vector Vector1
        {
            get => DCMDataManagerBase.Instance.GetShadowPatternVector(this, 0) ?? PatternProxy.Vector1;
            set => PatternProxy.Vector1 = value;
        }

        public Vector Vector2
        {
            get => DCMDataManagerBase.Instance.GetShadowPatternVector(this, 1) ?? PatternProxy.Vector2;
            set => PatternProxy.Vector2 = value;
        }

        public int CountX => PatternProxy.CountX;

        public int CountY => PatternProxy.CountY;

        public void SetShadowVector(Vector value, int index)
        {
            DCMDataManagerBase.Instance.SetShadowPatternVector(this, index, value);
        }

        public void SyncToDef()
        {
            Vector? shadow1 = DCMDataManagerBase.Instance.GetShadowPatternVector(this, 0);
            if (shadow1.HasValue)
                PatternProxy.Vector1 = shadow1.Value;
            Vector? shadow2 = DCMDataManagerBase.Instance.GetShadowPatternVector(this, 1);
            if (shadow2.HasValue)
                PatternProxy.Vector2 = shadow2.Value;
        }

        public override bool IsEnabled => pattern != null;

        public override bool Satisfied => pattern != null;

        public override bool AddDCMConstraint()
        {
            // Each group holds CountX runs of CountY entries: entry x * CountY + y is the copy at
            // (x, y), the source geometry first.
            IList<IList<IDCMGeometry>> groups = PatternProxy.GeomGroups;
            int countY = CountY;
            var direction1 = new DCMPatternDirection(this, 0);
            var direction2 = new DCMPatternDirection(this, 1);
            var newPattern = new DCMTwoDPattern(this, groups.Select(g => g[0]).ToList(), direction1, direction2);
            if (!dcmProvider.AddTwoDPattern(newPattern, direction1, direction2))
                return false;
            pattern = newPattern;
            foreach (IList<IDCMGeometry> group in groups)
            {
                for (int i = 1; i < group.Count; i++)
                {
                    var child = new DCMChildPattern2D(group[i], group[0], i / countY, i % countY);
                    if (dcmProvider.AddTwoDChildPattern(child, group[0], group[i], pattern))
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
