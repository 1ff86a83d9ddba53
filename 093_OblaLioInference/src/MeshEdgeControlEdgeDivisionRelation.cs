/*
 * Represents a relation over edges whose mesh control has a division count compared by ≤, = or ≥,
 * shown as a sentence with two editable hyperlinks. Name emits anchors keyed "division" and
 * "comparison". TryGetValue reports the current value for a key, and TrySetValue parses new text,
 * reruns the search through RelationSearch and then stores the value. UpdateSingleItemName reads
 * an edge's own control so a single entry can show its actual count. Unlike the face-size and
 * surface-area relations, it takes its comparison at construction and overrides no Scripter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;//uses TypeConverter
using OblaLio.Properties;

namespace OblaLio.Inference
{
    public class MeshEdgeControlEdgeDivisionRelation : EdgeInferredRelation, IParameterizedRelation
    {
        /// <summary>
        /// Not readonly because SetSizeValue replaces it after the search update returns.
        /// </summary>
        int divs;
        private MeshEdgeControlEdgeDivisionComparison comparison = MeshEdgeControlEdgeDivisionComparison.Equal;

        [TypeConverter(typeof(MeshEdgeControlEdgeDivisionComparisonConverter))]
        public enum MeshEdgeControlEdgeDivisionComparison
        {
            SmallerOrEqual,
            Equal,
            LargerOrEqual
        }

        private class MeshEdgeControlEdgeDivisionComparisonConverter : MappedEnumConverter
        {
            public MeshEdgeControlEdgeDivisionComparisonConverter()
            {
                AddMapping(MeshEdgeControlEdgeDivisionComparison.SmallerOrEqual, "≤");
                AddMapping(MeshEdgeControlEdgeDivisionComparison.Equal, "=");
                AddMapping(MeshEdgeControlEdgeDivisionComparison.LargerOrEqual, "≥");
            }
        }

        private readonly SearchInfo searchInfo;

        /// <summary>
        /// The stored searchInfo is read from searchCriteria, while info goes only to the base.
        /// searchCriteria must therefore not be null here.
        /// </summary>
        public MeshEdgeControlEdgeDivisionRelation(INominalEdge seedNomEdge, ICollection<INominalEdge> nomEdges, int divs, SearchCriteria<INominalEdge> searchCriteria, SearchInfo info, MeshEdgeControlEdgeDivisionComparison comparison)
            : base(RelationType.MeshEdgeDivision, seedNomEdge, nomEdges, searchCriteria, info, 99)
        {
            this.divs = divs;
            searchInfo = searchCriteria.SearchInfo;
            this.comparison = comparison;
        }

        public int Divisions { get { return divs; } }

        public MeshEdgeControlEdgeDivisionComparison Comparison { get { return comparison; } }

        public INominalEdge SeedEdge
        {
            get
            {
                return Seed as INominalEdge;
            }
        }

        public SearchInfo SearchInfo
        {
            get { return searchInfo; }
        }

        public override string Name
        {
            get
            {
                // Must match the keys compared in TryGetValue and TrySetValue.
                const string divRef = "division";
                const string comparisonRef = "comparison";

                string comparisonValue = StringHelper.ConvertToString(comparison);
                comparisonValue = ParameterizedRelationHelper.EncodeHtml(comparisonValue);
                string comparisonAnchor = string.Format("<a href=\"{0}\" {2}>{1}</a>", comparisonRef, comparisonValue, ParameterizedRelationHelper.HyperlinkColor);

                // Plain integer text. For example, 4 divisions with SmallerOrEqual ends the
                // sentence with anchors showing the HTML-encoded ≤ and 4.
                string divValue = divs.ToString();
                string divAnchor = string.Format("<a href=\"{0}\" {2}>{1}</a>", divRef, divValue, ParameterizedRelationHelper.HyperlinkColor);

                // The two anchors are appended after the resource text, comparison first.
                return string.Format(Resources.AllEdgesWithDivisions + " {0} {1}", comparisonAnchor, divAnchor);
            }
        }

        public override bool SupportsSingleItemExpansion
        {
            get
            {
                return true;
            }
        }


        public override string SingleItemName
        {
            get
            {
                return Resources.EdgeWithDivisions;
            }
        }

        public override string UpdateSingleItemName(IEvaluation eval)
        {
            string result = Resources.EdgeWithDivisions;
            INominalEdge edge = eval as INominalEdge;
            // A non-edge evaluation, an edge without a control, or a control with no division
            // value all leave the plain singular text.
            if (edge is object)
            {
                IAnalysisMeshEdgeControl control = AnalysisMeshEdgeControl.GetControl(edge);
                int? afterSize = null;
                if (control is object)
                {
                    afterSize = control.EdgeDivision;
                }
                if (afterSize.HasValue)
                {
                    string value = afterSize.ToString();
                    // For example, a control with 6 divisions gives the singular text followed by
                    // " = 6".
                    result = Resources.EdgeWithDivisions + " = " + value;
                }
            }
            return result;
        }

        public override RelationCategory Category
        {
            get
            {
                return RelationCategory.EdgesWithMeshControl;
            }
        }

        public bool TryGetValue(string hrefValue, out string value, out Type type)
        {
            // Whitespace split, so only the first token of the href is compared.
            string[] values = hrefValue.Split();
            if (values.Length < 1)
                return TryGetHelper.Failed(out value, out type);

            if (values[0] == "division")
            {
                value = divs.ToString();
                type = typeof(double);
                return true;
            }
            else if (values[0] == "comparison")
            {
                value = StringHelper.ConvertToString(comparison);
                type = comparison.GetType();
                return true;
            }

            return TryGetHelper.Failed(out value, out type);
        }

        public bool TrySetValue(RelationSyncEvents relationSyncEvents, string hrefValue, string newValueText)
        {
            if (hrefValue == "division")
                return SetSizeValue(relationSyncEvents, newValueText);
            if (hrefValue == "comparison")
                return SetComparisonValue(relationSyncEvents, newValueText);
            return false;
        }

        private bool SetSizeValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            int newValue;
            // Only whole numbers within int range parse. Text such as 3.5, or a number that
            // overflows, returns false with nothing changed.
            if (!int.TryParse(newValueText, out newValue))
            {
                return false;
            }
            RelationSearch search = new RelationSearch(relationSyncEvents);
            // The search runs first, with the new count and the current comparison. The field
            // changes only if that call returns.
            search.UpdateMeshEdgeControlEdgeDivisionRelation(this, newValue, comparison);
            divs = newValue;
            return true;
        }

        private bool SetComparisonValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            // Whatever the conversion yields is used, and the method returns true.
            MeshEdgeControlEdgeDivisionComparison newComparison = StringHelper.ConvertFromStringTo<MeshEdgeControlEdgeDivisionComparison>(newValueText);
            RelationSearch search = new RelationSearch(relationSyncEvents);
            search.UpdateMeshEdgeControlEdgeDivisionRelation(this, divs, newComparison);
            comparison = newComparison;
            return true;
        }
    }
}
