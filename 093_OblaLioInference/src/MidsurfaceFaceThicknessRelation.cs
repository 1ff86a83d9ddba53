/*
 * Adds an editable thickness and comparison to the midsurface face relation of kind
 * MidsurfaceFaceThickness. Name shows both as hyperlinks keyed "thickness" and "comparison".
 * TryGetValue reads those keys back, and TrySetValue passes new text to setters that update the
 * relation through RelationSearch before storing the value.
 */
using System;
using System.ComponentModel;
using OblaLio.Collections;
using OblaLio.Numeric;
using System.Collections.Generic;
using Units = OblaLio.Numeric.Units;
using OblaLio.Properties;

namespace OblaLio.Inference
{
    /// <summary>
    /// A class that maintains relation between a <see cref="INominalFace"/> 
    /// and a list of <see cref="IEvaluation"/>. The relations will be automatically
    /// updated when the document is updated.
    /// </summary>
    public class MidsurfaceFaceThicknessRelation : MidsurfaceFaceInferredRelation, IParameterizedRelation
    {
        private double thickness;
        /// <summary>
        /// No constructor sets it, so it starts at 0, SmallerOrEqual, shown through the "≤"
        /// mapping.
        /// </summary>
        private ThicknessComparison comparison;

        private readonly SearchInfo searchInfo;

        /// <summary>
        /// Uses priority 100 and gives the base no search criteria.
        /// </summary>
        public MidsurfaceFaceThicknessRelation(INominalFace seedNomMidsurfaceFace, ICollection<INominalFace> nomMidsurfaceFaces, double thickness, SearchInfo searchInfo)
            : base(RelationType.MidsurfaceFaceThickness, seedNomMidsurfaceFace, nomMidsurfaceFaces, 100)
        {
            this.thickness = thickness;
            this.searchInfo = searchInfo;
        }

		/// <summary>
		/// Same as above, but passes searchCriteria to the base.
		/// </summary>
		public MidsurfaceFaceThicknessRelation(INominalFace seedNomMidsurfaceFace, ICollection<INominalFace> nomMidsurfaceFaces, double thickness, SearchInfo searchInfo, SearchCriteria<INominalFace> searchCriteria)
			: base(RelationType.MidsurfaceFaceThickness, seedNomMidsurfaceFace, nomMidsurfaceFaces, searchCriteria, 100)
		{
			this.thickness = thickness;
			this.searchInfo = searchInfo;
		}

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
        /// Null if the seed is not an INominalFace, since the cast uses as.
        /// </summary>
        public INominalFace SeedFace
        {
            get { return this.Seed as INominalFace; }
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
                // Must equal the key tested in TryGetValue and TrySetValue.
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
                return string.Format(Resources.MidsurfaceFaceThicknessParameterized, 
                    comparisonDisplayText, displayText);
            }
        }
        
        #endregion

        #region IParameterizedRelation Members

        public bool TryGetValue(string hrefValue, out string value, out Type type)
        {
            // Split on whitespace; only the first word is tested.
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
        /// Text that does not parse returns false before anything changes; the update sees the new
        /// thickness and the current comparison before the field is written.
        /// </summary>
        private bool SetThicknessValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            double value;
            // Check if this is a valid new value.
            if (!Length.Parse(newValueText, Units.Default, out value))
                return false;
            RelationSearch query = new RelationSearch(relationSyncEvents);
            query.UpdateMidsurfaceFaceThicknessRelation(this, value, this.Comparison);
            this.thickness = value;
            return true;
        }

        /// <summary>
        /// The converted value goes to the update with the current thickness, then is stored, and
        /// true is returned.
        /// </summary>
        private bool SetComparisonValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            // Check if this is a valid new value.
            ThicknessComparison value =
                newValueText.ConvertFromStringTo<ThicknessComparison>();

            RelationSearch query = new RelationSearch(relationSyncEvents);
            query.UpdateMidsurfaceFaceThicknessRelation(this, this.Thickness, value);
            comparison = value;
            return true;
        }

        #endregion

        #region Nested type: ThicknessComparison
        [TypeConverterAttribute(typeof(ThicknessComparisonConverter))]
        public enum ThicknessComparison
        {
            SmallerOrEqual  = 0,
            Equal           = 1,
            LargerOrEqual   = 2
        }

        private class ThicknessComparisonConverter : MappedEnumConverter
        {
            public ThicknessComparisonConverter()
            {
                // Maps the three comparison values to the symbols used as link text in Name.
                AddMapping(ThicknessComparison.SmallerOrEqual, "≤");
                AddMapping(ThicknessComparison.Equal, "=");
                AddMapping(ThicknessComparison.LargerOrEqual, "≥");
            }
        }
        #endregion
    }
}
