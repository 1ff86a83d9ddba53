using System.Collections.Generic;
using System.Linq;
using OblaLio.DCMSketch;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Solver-side proxy of a one-direction pattern constraint: adds the pattern with its direction
    /// line and one child pattern for each copy of each source geometry.
    /// </summary>
    public class DCMOneDPatternProxy : DCMConstraintProxy, IDCMOneDPatternProxy
    {
        private DCMOneDPattern pattern;
        private readonly List<IDCMConstraint> children = new List<IDCMConstraint>();

        public DCMOneDPatternProxy(IDCMProvider provider, ConstraintType type)
            : base(provider, (DCMConstraintType)type)
        {
        }

        private ISCOneDPatternProxy PatternProxy => (ISCOneDPatternProxy)GetConstraintProxy;

        /// <summary>
        /// The shadow vector while one is kept (during a drag), else the pattern's own.
        /// </summary>
        public Vector Vector
        {
            get => DCMDataManagerBase.Instance.GetShadowPatternVector(this, null) ?? PatternProxy.Vector;
            set => PatternProxy.Vector = value;
        }

        public void SetShadowVector(Vector value)
        {
            DCMDataManagerBase.Instance.SetShadowPatternVector(this, null, value);
        }

        public void SyncToDef()
        {
            Vector? shadow = DCMDataManagerBase.Instance.GetShadowPatternVector(this, null);
            if (shadow.HasValue)
                PatternProxy.Vector = shadow.Value;
        }

        public override bool IsEnabled => pattern != null;

        public override bool Satisfied => pattern != null;

        public override bool AddDCMConstraint()
        {
            // Each group holds the source geometry first and then its copies in order.
            IList<IList<IDCMGeometry>> groups = PatternProxy.GeomGroups;
            var direction = new DCMPatternDirection(this);
            var newPattern = new DCMOneDPattern(this, groups.Select(g => g[0]).ToList(), direction);
            if (!dcmProvider.AddOneDPattern(newPattern, direction))
                return false;
            pattern = newPattern;
            foreach (IList<IDCMGeometry> group in groups)
            {
                for (int j = 1; j < group.Count; j++)
                {
                    var child = new DCMChildPattern1D(group[j], group[0], j);
                    if (dcmProvider.AddOneDChildPattern(child, group[0], group[j], pattern))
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
