/*
 * Represents a relation over bodies tied to a surface area and a comparison, shown as an HTML
 * sentence in which the comparison symbol and the area value are hyperlinks the user can edit.
 * Name emits anchors whose href keys, "surfaceArea" and "comparison", are the keys that
 * TryGetValue reads and TrySetValue writes. An edit parses the new text and asks a RelationSearch
 * to rerun the update with the new value. Only after that call returns does it store the value in
 * the fields. The Scripter property copies the current area, comparison and seed flag into a new
 * SurfaceAreaRelationScripter on every read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;//uses TypeConverter
using OblaLio.Numeric;
using OblaLio.Properties;


namespace OblaLio.Inference
{
    public class BodySurfaceAreaRelation : BodyInferredRelation, IParameterizedRelation
    {
        private double surfaceArea;
        /// <summary>
        /// Starts as Equal in both constructors, and only SetComparisonValue changes it.
        /// </summary>
        private SurfaceAreaComparison comparison = SurfaceAreaComparison.Equal;

        [TypeConverter(typeof(SurfaceAreaComparisonConverter))]
        public enum SurfaceAreaComparison
        {
            SmallerOrEqual,
            Equal,
            LargerOrEqual,
            // The V23 scripting's spellings: Match is Equal, Max is SmallerOrEqual, Min is LargerOrEqual.
            Match = Equal,
            Max = SmallerOrEqual,
            Min = LargerOrEqual
        }


        /// <summary>
        /// Maps the three primary members to ≤, = and ≥. The alias names get no mappings of their
        /// own because they share these values.
        /// </summary>
        private class SurfaceAreaComparisonConverter : MappedEnumConverter
        {
            public SurfaceAreaComparisonConverter()
            {
                AddMapping(SurfaceAreaComparison.SmallerOrEqual, "≤");
                AddMapping(SurfaceAreaComparison.Equal, "=");
                AddMapping(SurfaceAreaComparison.LargerOrEqual, "≥");
            }
        }

        private readonly SearchInfo searchInfo;
        /// <summary>
        /// True until the user edits the area. It is passed to the scripter as FromSeed, marking
        /// whether the area is still the one given at construction. Comparison edits leave it set.
        /// </summary>
        bool _fromSeed = true;

        /// <summary>
        /// Both constructors store the area and search info and also pass the search info to the
        /// base. This one gives the base no search criteria.
        /// </summary>
        public BodySurfaceAreaRelation(INominalBody seedNomBody, ICollection<INominalBody> nomBodies, double surfaceArea, SearchInfo searchInfo)
            : base(RelationType.BodySurfaceArea, seedNomBody, nomBodies, searchInfo, 100)
        {
            this.surfaceArea = surfaceArea;
            this.searchInfo = searchInfo;
        }

        public BodySurfaceAreaRelation(INominalBody seedNomBody, ICollection<INominalBody> nomBodies, double surfaceArea, SearchInfo searchInfo, ISearchCriteria<INominalBody> searchCriteria)
            : base(RelationType.BodySurfaceArea, seedNomBody, nomBodies, searchCriteria, searchInfo, 100)
        {
            this.surfaceArea = surfaceArea;
            this.searchInfo = searchInfo;
        }
        public override IPowerSelectionScripter Scripter
        {
            get
            {
                // Builds a fresh scripter on each read from the values current at that moment, so
                // later edits do not reach a scripter already taken.
                return new SurfaceAreaRelationScripter(searchInfo, surfaceArea, comparison, _fromSeed);
            }
        }

        public INominalBody SeedBody
        {
            get
            {
                return Seed as INominalBody;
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
                // These href keys must stay equal to the strings that TryGetValue and TrySetValue
                // compare against. Otherwise clicking an anchor finds no value.
                const string surfaceAreaRef = "surfaceArea";
                const string comparisonRef = "comparison";

                string comparisonValue = StringHelper.ConvertToString(comparison);
                comparisonValue = ParameterizedRelationHelper.EncodeHtml(comparisonValue);
                string comparisonAnchor = string.Format("<a href=\"{0}\" {2}>{1}</a>", comparisonRef, comparisonValue, ParameterizedRelationHelper.HyperlinkColor);

                // Formats the area in the square of the default length unit. TryGetValue returns
                // the same form, and SetSurfaceAreaValue parses with power 2 to match it.
                string surfaceAreaValue = Length.Format(surfaceArea, Units.Default.CreateLocalCopy().Squared);
                string surfaceAreaAnchor = string.Format("<a href=\"{0}\" {2}>{1}</a>", surfaceAreaRef, surfaceAreaValue, ParameterizedRelationHelper.HyperlinkColor);

                // The comparison anchor goes in as the first format argument and the area anchor
                // as the second.
                return string.Format(Resources.BodySurfaceAreaParameterized, comparisonAnchor, surfaceAreaAnchor);
            }
        }

        public bool TryGetValue(string hrefValue, out string value, out Type type)
        {
            // Split with no arguments breaks on whitespace, so only the first token is matched;
            // for example, "surfaceArea 2" still yields the area.
            string[] values = hrefValue.Split();
            if (values.Length < 1)
                return TryGetHelper.Failed(out value, out type);

            if (values[0] == "surfaceArea")
            {
                value = Length.Format(surfaceArea, Units.Default.CreateLocalCopy().Squared);
                // The reported type is double, while value holds the formatted text with its unit.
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

        /// <summary>
        /// Compares the whole href rather than its first token. Unknown keys return false without
        /// touching any state.
        /// </summary>
        public bool TrySetValue(RelationSyncEvents relationSyncEvents, string hrefValue, string newValueText)
        {
            if (hrefValue == "surfaceArea")
                return SetSurfaceAreaValue(relationSyncEvents, newValueText);
            if (hrefValue == "comparison")
                return SetComparisonValue(relationSyncEvents, newValueText);
            return false;
        }

        private bool SetSurfaceAreaValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            double newValue;
            // Power 2 parses the text as an area in default units. On failure nothing changes and
            // no search runs.
            if (!Length.ParsePowerofLength(newValueText, Units.Default, 2, out newValue))
            {
                return false;
            }
            RelationSearch search = new RelationSearch(relationSyncEvents);
            // The search runs before the fields change, with the new area and the current
            // comparison. If it throws, the fields keep their old values.
            search.UpdateBodySurfaceAreaRelation(this, newValue, comparison);
            surfaceArea = newValue;
            // From now on the scripter reports the area as set by the user.
            _fromSeed = false;
            return true;
        }

        private bool SetComparisonValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            // There is no failure branch: whatever the conversion returns is used, and the method
            // reports true.
            SurfaceAreaComparison newComparison = StringHelper.ConvertFromStringTo<SurfaceAreaComparison>(newValueText);
            RelationSearch search = new RelationSearch(relationSyncEvents);
            search.UpdateBodySurfaceAreaRelation(this, surfaceArea, newComparison);
            comparison = newComparison;
            return true;
        }
    }
}
