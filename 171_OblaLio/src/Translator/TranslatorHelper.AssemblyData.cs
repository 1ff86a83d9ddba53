using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.TranslatorUtilities;
using TranUtil = OblaLio.TranslatorUtilities.TranUtil;

namespace OblaLio.Translator
{
    public static partial class TranslatorHelper
    {
        /// <summary>
        /// The placements of an assembly file are read at scale 1, while the bodies are loaded at
        /// the document's length scale (1000 in a small-units document): the translation of each
        /// node's placement is multiplied by the same scale, so the components sit where the
        /// bodies are. Nothing changes at scale 1.
        /// </summary>
        public static void ProcessAssemblyDataForSmallUnits(IList<TranUtil.DataArray> data, double scale)
        {
            if (data == null || scale == 1.0)
            {
                return;
            }

            foreach (TranUtil.DataArray node in data)
            {
                if (node.Placement == null)
                {
                    continue;
                }

                // Moving by (scale - 1) times the translation leaves the rotation as it is and
                // gives the translation times scale.
                node.Placement = Matrix.CreateTranslation(node.Placement.Translation * (scale - 1.0)) * node.Placement;
            }
        }

        /// <summary>
        /// True when a node of the assembly is an assembly cut feature (it names the components it
        /// cuts) or holds free parts (an assembly node with a body file of its own, whose bodies
        /// belong to no part).
        /// </summary>
        public static bool ContainsAssemblyCutFeatureOrFreeParts(IList<TranUtil.DataArray> data)
        {
            foreach (TranUtil.DataArray node in data)
            {
                if (node.AffectedChildren != null && node.AffectedChildren.Count > 0)
                {
                    return true;
                }

                if (!node.LeafNode && !string.IsNullOrEmpty(node.TranslatedFile))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
