/*
 * Groups a hole table's features under one label and description; the copy constructor rebuilds
 * each feature with HoleTableFeature's copy constructor so the copies resolve against the new
 * parent.
 */
using System.Collections.Generic;

namespace OblaLio.Annotations
{
    public class SimilarlyShapedFeatures : ISimilarlyShapedFeatures
    {
        private IHoleTable parent;
        private string label;
        private string description;
        /// <summary>
        /// The initializer gives every constructor an empty list; HoleTableFeatures exposes this
        /// same list, so callers fill it directly.
        /// </summary>
        private List<IHoleTableFeature> holeTableFeatures = new List<IHoleTableFeature>();

        public SimilarlyShapedFeatures()
        {
        }

        public SimilarlyShapedFeatures(IHoleTable parent, string label, string description)
        {
            this.parent = parent;
            this.label = label;
            this.description = description;
        }

        public SimilarlyShapedFeatures(SimilarlyShapedFeatures other, IHoleTable parent)
        {
            this.parent = parent;
            label = other.label;
            description = other.description;
            foreach (IHoleTableFeature f in other.holeTableFeatures)
            {
                holeTableFeatures.Add(new HoleTableFeature(f, parent));
            }
        }

        public string Label => label;

        public string Description => description;

        public IList<IHoleTableFeature> HoleTableFeatures => holeTableFeatures;

    }

}
