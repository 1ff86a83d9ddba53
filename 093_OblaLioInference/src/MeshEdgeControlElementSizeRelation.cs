/*
 * Specializes the edge relation for edges whose mesh control element size compares to a stored
 * size by a stored comparison. Name renders the comparison and the size as two hyperlinks whose
 * href tokens, "comparison" and "size", are the keys TryGetValue and TrySetValue accept, so
 * editing a link reads or writes the matching field. Each successful set first asks a
 * RelationSearch to update this relation with the new value and the other, unchanged value, and
 * only then stores the new value. Scripter packs size, comparison, the criteria's SearchInfo and a
 * flag telling whether the size still comes from the seed.
 */
using OblaLio.Numeric;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Collections;
using Units = OblaLio.Numeric.Units;
using OblaLio.Properties;

namespace OblaLio.Inference
{
    #region Relation
    public class MeshEdgeControlElementSizeRelation : EdgeInferredRelation, IParameterizedRelation
    {
        private double size;
        /// <summary>
        /// Starts as Equal, but the constructor always overwrites it with its argument.
        /// </summary>
        private MeshEdgeControlElementSizeComparison comparison = MeshEdgeControlElementSizeComparison.Equal;
#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// True until the size is edited through TrySetValue; a comparison edit leaves it set, and
        /// the scripter receives its current value.
        /// </summary>
        private bool _fromSeed = true;
#pragma warning restore IDE1006 // Naming Styles
        /// <summary>
        /// Taken from the search criteria rather than from the info argument, which goes only to
        /// the base.
        /// </summary>
        private readonly SearchInfo searchInfo;

        /// <summary>
        /// Uses kind MeshEdgeElementSize and priority 99. searchCriteria must be non-null because
        /// its SearchInfo is read; it is also passed to the base so that Update can rerun it.
        /// </summary>
        public MeshEdgeControlElementSizeRelation(INominalEdge seedNomEdge, ICollection<INominalEdge> nomEdges,
            double size, SearchCriteria<INominalEdge> searchCriteria, SearchInfo info, MeshEdgeControlElementSizeComparison comparison)
            : base(RelationType.MeshEdgeElementSize, seedNomEdge, nomEdges, searchCriteria, info, 99)
        {
            this.size = size;
            this.searchInfo = searchCriteria.SearchInfo;
            this.comparison = comparison;
        }

        #region Data
        public double Size
        {
            get { return size; }
        }

        public MeshEdgeControlElementSizeComparison Comparison
        {
            get { return comparison; }
        }

        /// <summary>
        /// A new scripter on each read captures the current size, comparison and from-seed flag.
        /// </summary>
        public override IPowerSelectionScripter Scripter
        {
            get
            {
                return new MeshEdgeControlElementSizeScripter(
                    Size, comparison, searchInfo, _fromSeed);
            }
        }

        /// <summary>
        /// Null if the seed is not an INominalEdge, since the cast uses as.
        /// </summary>
        public INominalEdge SeedEdge
        {
            get { return this.Seed as INominalEdge; }
        }

        public SearchInfo SearchInfo
        {
            get { return searchInfo; }
        }

        #endregion

        #region RelationBase

        public override string Name
        {
            get
            {
                // Must equal the key tested in TryGetValue and TrySetValue, or the link would find
                // no value.
                string editingToken = "size"; // e.g hyperlinked editable text we're inserting.

                // Comparison.
                string comparisonToken = "comparison";
                string comparisonText = comparison.ConvertToString();
                comparisonText = ParameterizedRelationHelper.EncodeHtml(comparisonText);

                // The HTML-encoded comparison text becomes the text of a link with href
                // "comparison"; {2} inserts the shared hyperlink colour attribute.
                string comparisonDisplayText = string.Format("<a href=\"{0}\" {2}>{1}</a>",
                    comparisonToken, comparisonText, ParameterizedRelationHelper.HyperlinkColor);

                // Size.
                string sizeText = Length.Format(size,
                            Units.Default.CreateLocalCopy(), false);
                string displayText = string.Format("<a href=\"{0}\" {2}>{1}</a>",
                    editingToken, sizeText, ParameterizedRelationHelper.HyperlinkColor);

                // The resource label is joined to the format text, so the result reads as the
                // label, the comparison link and the size link, separated by spaces.
                return string.Format(Resources.AllEdgesWithElementSize +" {0} {1}", comparisonDisplayText, displayText);
            }
        }

        /// <summary>
        /// The base allows expansion only for the mesh control kind, but this relation always
        /// allows it.
        /// </summary>
        public override bool SupportsSingleItemExpansion
        {
            get { return true; }
        }

        public override string SingleItemName
        {
            get { return Resources.EdgeWithElementSize; }
        }

        /// <summary>
        /// Example: an edge whose control has ElementSize 2.5 yields the resource text, " = " and
        /// 2.5 formatted in the default units. A non-edge eval, an edge without a control, or a
        /// control with no size yields the resource text alone.
        /// </summary>
        public override string UpdateSingleItemName(IEvaluation eval)
        {
            string eValue = Resources.EdgeWithElementSize;
            INominalEdge sEvalSeedEdge = eval as INominalEdge;
            if (sEvalSeedEdge != null)
            {
                IAnalysisMeshEdgeControl sSeedControl = AnalysisMeshEdgeControl.GetControl(sEvalSeedEdge);
                double? sElementSize = null;
                if (sSeedControl != null)
                    sElementSize = sSeedControl.ElementSize;
                if (sElementSize.HasValue)
                {
                    string sInitalLength = Length.Format(sElementSize.Value,
                        Units.Default.CreateLocalCopy(), false);
                    eValue = Resources.EdgeWithElementSize + " = " + sInitalLength;
                }
            }
            return eValue;
        }

        /// <summary>
        /// The category of this relation between nominals.
        /// </summary>
        public override RelationCategory Category
        {
            // Overrides the base, whose ResolveCategory would give Edges for MeshEdgeElementSize.
            get { return RelationCategory.EdgesWithMeshControl; }
        }

        #endregion

        #region IParameterizedRelation Members

        public bool TryGetValue(string hrefValue, out string value, out Type type)
        {
            // Split with no arguments splits on whitespace and only the first word is tested, so
            // "size extra" still reads the size.
            string[] tokens = hrefValue.Split();

            if (tokens.Length < 1)
                return TryGetHelper.Failed(out value, out type);

            // Cached value.
            if (tokens[0] == "size")
            {
                // The size comes back formatted in the default units rather than as a raw number,
                // while type reports double.
                value = Length.Format(size,
                            Units.Default.CreateLocalCopy(), false);
                type = typeof(double);
                return true;
            }

            // Comparison value.
            if (tokens[0] == "comparison")
            {
                value = comparison.ConvertToString();
                type = comparison.GetType();
                return true;
            }

            return TryGetHelper.Failed(out value, out type);
        }

        /// <summary>
        /// Unlike TryGetValue, the whole href must match exactly; an unknown key returns false and
        /// changes nothing.
        /// </summary>
        public bool TrySetValue(RelationSyncEvents relationSyncEvents, string hrefValue, string newValueText)
        {
            // editable value.
            if (hrefValue == "size")
                return this.SetSizeValue(relationSyncEvents, newValueText);

            // editable value.
            if (hrefValue == "comparison")
                return this.SetComparisonValue(relationSyncEvents, newValueText);

            return false;
        }

        /// <summary>
        /// Text that does not parse returns false before anything changes. The search update runs
        /// with the new size and the current comparison before the field is written, so Size still
        /// returns the old value while it runs. Clearing _fromSeed then marks the size as edited
        /// for the scripter.
        /// </summary>
        private bool SetSizeValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            double value;
            if (!Length.Parse(newValueText, Units.Default, out value))
                return false;

            RelationSearch query = new RelationSearch(relationSyncEvents);
            query.UpdateMeshEdgeControlElementSizeRelation(this, value, this.Comparison);

            this.size = value;
            _fromSeed = false;
            return true;
        }

        /// <summary>
        /// The converted value is passed to the update with the current size and then stored. The
        /// method returns true whenever ConvertFromStringTo returns, and it leaves _fromSeed
        /// untouched.
        /// </summary>
        private bool SetComparisonValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            // Check if this is a valid new value.
            MeshEdgeControlElementSizeComparison value =
                newValueText.ConvertFromStringTo<MeshEdgeControlElementSizeComparison>();

            RelationSearch query = new RelationSearch(relationSyncEvents);
            query.UpdateMeshEdgeControlElementSizeRelation(this, this.Size, value);
            comparison = value;

            return true;
        }
        #endregion
        #region Nested type: MeshEdgeControlElementSizeComparison

        /// <summary>
        /// Match, Max and Min share the values 1, 0 and 2 with the canonical members, so they
        /// convert and compare exactly as those members do.
        /// </summary>
        [TypeConverter(typeof(MeshEdgeControlElementSizeComparisonConverter))]
        public enum MeshEdgeControlElementSizeComparison
        {
            SmallerOrEqual  = 0,
            Equal           = 1,
            LargerOrEqual   = 2,
            // The V23 scripting's spellings: Match is Equal, Max is SmallerOrEqual, Min is LargerOrEqual.
            Match = Equal,
            Max = SmallerOrEqual,
            Min = LargerOrEqual
        }

        private class MeshEdgeControlElementSizeComparisonConverter : MappedEnumConverter
        {
            public MeshEdgeControlElementSizeComparisonConverter()
            {
                // Only the three canonical values are mapped; their aliases reach the same entries
                // because they share values.
                AddMapping(MeshEdgeControlElementSizeComparison.SmallerOrEqual, "≤");
                AddMapping(MeshEdgeControlElementSizeComparison.Equal, "=");
                AddMapping(MeshEdgeControlElementSizeComparison.LargerOrEqual, "≥");
            }
        }

        #endregion
    }
    #endregion
}
