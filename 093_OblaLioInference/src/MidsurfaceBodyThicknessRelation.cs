/*
 * Adds an editable thickness and comparison to the midsurface body relation of kind
 * MidsurfaceBodyCommonThickness. Name renders both as hyperlinks with href tokens "thickness" and
 * "comparison", which TryGetValue reads back and TrySetValue routes to setters. Each setter asks a
 * RelationSearch to update the relation before it stores the new value. Scripter packs the search
 * info, thickness, comparison and a flag that stays true until the thickness is edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.Inference
{
    /// <summary>
    /// A class that maintains relation between a <see cref="INominalBody"/> 
    /// and a list of <see cref="IEvaluation"/>. The relations will be automatically
    /// updated when the document is updated.
    /// </summary>
    public class MidsurfaceBodyThicknessRelation : MidsurfaceBodyInferredRelation, IParameterizedRelation
    {
        private double thickness;
        /// <summary>
        /// No constructor sets it, so it starts at 0, that is SmallerOrEqual (alias Max), and a new
        /// relation shows the "≤" mapping.
        /// </summary>
        private ThicknessComparison comparison;

        private readonly SearchInfo searchInfo;
        /// <summary>
        /// Cleared only when the thickness is edited; the scripter receives its current value.
        /// </summary>
        private bool _fromSeed = true;

        /// <summary>
        /// Both constructors use priority 100; this one gives the base no search criteria.
        /// </summary>
        public MidsurfaceBodyThicknessRelation(INominalMidsurfaceBody seedNomMidsurfaceBody, ICollection<INominalMidsurfaceBody> nomMidsurfaceBodies, double thickness, SearchInfo searchInfo)
            : base(RelationType.MidsurfaceBodyCommonThickness, seedNomMidsurfaceBody, nomMidsurfaceBodies, 100)
        {
            this.thickness = thickness;
            this.searchInfo = searchInfo;
        }
        /// <summary>
        /// Passes searchCriteria, typed for INominalBody, on to the base.
        /// </summary>
        public MidsurfaceBodyThicknessRelation(INominalMidsurfaceBody seedNomMidsurfaceBody, ICollection<INominalMidsurfaceBody> nomMidsurfaceBodies, double thickness, SearchInfo searchInfo,SearchCriteria<INominalBody> searchCriteria)
            : base(RelationType.MidsurfaceBodyCommonThickness, seedNomMidsurfaceBody, nomMidsurfaceBodies, searchCriteria, 100)
        {
            this.thickness = thickness;
            this.searchInfo = searchInfo;
        }

		#region InferredRelation
		/// <summary>
		/// A new scripter on each read carries the current thickness, comparison and from-seed
		/// flag.
		/// </summary>
		public override IPowerSelectionScripter Scripter
		{
			get
			{
				return new MidsurfaceBodyThicknessRelationScripter(searchInfo, thickness, comparison, _fromSeed);
			}
		}
		#endregion

		#region Data
		public double Thickness
        {
            get { return thickness; }
        }

        public ThicknessComparison Comparison
        {
            get { return comparison; }
        }

        /// <summary>
        /// Null if the seed is not an INominalMidsurfaceBody, since the cast uses as.
        /// </summary>
        public INominalMidsurfaceBody SeedBody
        {
            get { return this.Seed as INominalMidsurfaceBody; }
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
                string editingToken = "thickness"; // e.g hyperlinked editable text we're inserting.

                // Comparison.
                string comparisonToken = "comparison";
                string comparisonText = comparison.ConvertToString();
                comparisonText = ParameterizedRelationHelper.EncodeHtml(comparisonText);

                string comparisonDisplayText = string.Format("<a href=\"{0}\" {2}>{1}</a>",
                    comparisonToken, comparisonText, ParameterizedRelationHelper.HyperlinkColor);

                // Thickness.
                string thicknessText = Length.Format(thickness,
                            Units.Default.CreateLocalCopy(), false);
                string displayText = string.Format("<a href=\"{0}\" {2}>{1}</a>",
                    editingToken, thicknessText, ParameterizedRelationHelper.HyperlinkColor);

                // The resource string is the format, with {0} taking the comparison link and {1}
                // the thickness link.
                return string.Format(Resources.MidsurfaceBodyThicknessParameterized,
                    comparisonDisplayText, displayText);
            }
        }
        #endregion

        #region IParameterizedRelation Members

        public bool TryGetValue(string hrefValue, out string value, out Type type)
        {
            // Split on whitespace; only the first word is tested, so "thickness x" still matches.
            string[] tokens = hrefValue.Split();

            if (tokens.Length < 1)
                return TryGetHelper.Failed(out value, out type);

            // Cached value.
            if (tokens[0] == "thickness")
            {
                // The thickness comes back formatted in the default units, while type reports
                // double.
                value = Length.Format(thickness,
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
        /// The whole href must match exactly; an unknown key returns false and changes nothing.
        /// </summary>
        public bool TrySetValue(RelationSyncEvents relationSyncEvents, string hrefValue, string newValueText)
        {
            // editable value.
            if (hrefValue == "thickness")
                return this.SetThicknessValue(relationSyncEvents, newValueText);

            // editable value.
            if (hrefValue == "comparison")
                return this.SetComparisonValue(relationSyncEvents, newValueText);

            return false;
        }

        /// <summary>
        /// Text that does not parse returns false before anything changes. The update runs with the
        /// new thickness and the current comparison while Thickness still holds the old value;
        /// after that the field is written and _fromSeed is cleared.
        /// </summary>
        private bool SetThicknessValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            double value;
            // Check if this is a valid new value.
            if (!Length.Parse(newValueText, Units.Default, out value))
                return false;
            RelationSearch query = new RelationSearch(relationSyncEvents);
            query.UpdateMidsurfaceBodyThicknessRelation(this, value, this.Comparison);
            this.thickness = value;
            _fromSeed = false;
            return true;
        }

        /// <summary>
        /// The converted value is passed to the update with the current thickness, then stored;
        /// _fromSeed is left as it was.
        /// </summary>
        private bool SetComparisonValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            // Check if this is a valid new value.
            ThicknessComparison value =
                newValueText.ConvertFromStringTo<ThicknessComparison>();

            RelationSearch query = new RelationSearch(relationSyncEvents);
            query.UpdateMidsurfaceBodyThicknessRelation(this, this.Thickness, value);
            comparison = value;
            return true;
        }
        #endregion

        #region Nested type: ThicknessComparison
        /// <summary>
        /// Match, Max and Min share the values 1, 0 and 2 with the canonical members.
        /// </summary>
        [TypeConverterAttribute(typeof(ThicknessComparisonConverter))]
        public enum ThicknessComparison
        {
            SmallerOrEqual  = 0,
            Equal           = 1,
            LargerOrEqual   = 2,
            // The V23 scripting's spellings: Match is Equal, Max is SmallerOrEqual, Min is LargerOrEqual.
            Match = Equal,
            Max = SmallerOrEqual,
            Min = LargerOrEqual
        }

        private class ThicknessComparisonConverter : MappedEnumConverter
        {
            public ThicknessComparisonConverter()
            {
                // Only the three canonical values are mapped; the aliases reach the same entries.
                AddMapping(ThicknessComparison.SmallerOrEqual, "≤");
                AddMapping(ThicknessComparison.Equal, "=");
                AddMapping(ThicknessComparison.LargerOrEqual, "≥");
            }
        }
        #endregion
    }
}
