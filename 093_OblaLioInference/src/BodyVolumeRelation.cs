using OblaLio.Numeric;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Inference
{
    /// <summary>
    /// Subclass for body volume relationships.
    /// </summary>
    public class BodyVolumeRelation : BodyInferredRelation, IParameterizedRelation
    {
        #region Nested Types
        /// <summary>
        /// A converter class to control the localization of the VolumeComparison enum.
        /// </summary>
        private class VolumeComparisonConverter : MappedEnumConverter
        {
            /// <summary>
            /// Maps each comparison to a math symbol so the balloon shows ≤, = or ≥ in place of the
            /// enum member names.
            /// </summary>
            public VolumeComparisonConverter()
            {
                this.AddMapping(BodyVolumeRelation.VolumeComparison.SmallerOrEqual, "≤");
                this.AddMapping(BodyVolumeRelation.VolumeComparison.Equal, "=");
                this.AddMapping(BodyVolumeRelation.VolumeComparison.LargerOrEqual, "≥");
            }
        }

        /// <summary>
        /// Enum used to control body evaluation against their volumes.
        /// </summary>
        [TypeConverter(typeof(VolumeComparisonConverter))]
        public enum VolumeComparison
        {
            /// <summary>
            /// Body must have a volume ≤ selected volume.
            /// </summary>
            SmallerOrEqual,

            /// <summary>
            /// Bodies must have volume = selected volume.
            /// </summary>
            Equal,

            /// <summary>
            /// Body must have volume ≥ selected volume.
            /// </summary>
            LargerOrEqual,
            // The V23 scripting's spellings: Match is Equal, Max is SmallerOrEqual, Min is LargerOrEqual.
            Match = Equal,
            Max = SmallerOrEqual,
            Min = LargerOrEqual
        }
        #endregion
        #region Fields
        private double volume;
        /// <summary>
        /// Defaults to SmallerOrEqual, the first enum member, until the user picks another
        /// comparison.
        /// </summary>
        private VolumeComparison comparison;
        private readonly SearchInfo searchInfo;
        /// <summary>
        /// True while the relation still reflects the seed body; it becomes false once the user
        /// edits the volume.
        /// </summary>
        private bool fromSeed = false;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="BodyVolumeRelation" /> class.
        /// </summary>
        /// <param name="seedNomBody">The seed nominal body.</param>
        /// <param name="nomBodies">The nominal bodies.</param>
        /// <param name="volume">The volume of the selected object</param>
        /// <param name="searchInfo">The search info.</param>
        public BodyVolumeRelation(INominalBody seedNomBody, ICollection<INominalBody> nomBodies, double volume, SearchInfo searchInfo)
            : base(RelationType.BodyVolume, seedNomBody, nomBodies, searchInfo, 100)
        {
            // Priority is fixed at 100 for both constructors.
            this.volume = volume;
            this.searchInfo = searchInfo;
            fromSeed = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BodyVolumeRelation" /> class.
        /// </summary>
        /// <param name="seedNomBody">The seed nominal body.</param>
        /// <param name="nomBodies">The nominal bodies.</param>
        /// <param name="volume">The volume of the selected object</param>
        /// <param name="searchInfo">The search info.</param>
        /// <param name="searchCriteria">The search criteria.</param>
        public BodyVolumeRelation(INominalBody seedNomBody, ICollection<INominalBody> nomBodies, double volume, SearchInfo searchInfo, ISearchCriteria<INominalBody> searchCriteria)
            : base(RelationType.BodyVolume, seedNomBody, nomBodies, searchCriteria, searchInfo, 100)
        {
            this.volume = volume;
            this.searchInfo = searchInfo;
            fromSeed = true;
        }

        #endregion

        #region Methods
        #endregion

        #region Properties
        /// <summary>
        /// Gets the scripter used to replicate this relationship.
        /// </summary>
        public override IPowerSelectionScripter Scripter
        {
            // A new scripter is built on each access, so it always carries the current volume,
            // comparison and seed flag.
            get { return new BodyVolumeRelationScripter(searchInfo, volume, comparison, fromSeed); }
        }

        /// <summary>
        /// Overrides InferredRelation's HideItIfAllItemsSelected.
        /// </summary>
        public override bool HideItIfAllItemsSelected
        {
            // This one doesn't hide because it has links in it's HTML tag.
            get { return false; }
        }

        /// <summary>
        /// Gets the nominal body for this relationship.
        /// </summary>
        public INominalBody SeedBody
        {
            get { return Seed as INominalBody; }
        }

        /// <summary>
        /// Gets the searchInfo.
        /// </summary>
        public SearchInfo SearchInfo
        {
            get { return searchInfo; }
        }

        /// <summary>
        /// Gets the HTML name of this Relation.
        /// </summary>
        public override string Name
        {
            get
            {
                string volumeHref = "volume";
                string comparisonHref = "comparison";

                // The comparison text is HTML-encoded because the symbols it produces end up
                // inside markup.
                string comparisonText = StringHelper.ConvertToString(comparison);
                comparisonText = ParameterizedRelationHelper.EncodeHtml(comparisonText);
                string comparisonHyperlink = string.Format("<a href=\"{0}\" {2}>{1}</a>", comparisonHref, comparisonText, ParameterizedRelationHelper.HyperlinkColor);

                // The volume is formatted in the cube of the default length unit, e.g. 8 displays
                // as 8 in cubed millimetres when the default is millimetres.
                string volumeText = Length.Format(volume, Units.Default.CreateLocalCopy().Cubed, false);
                string volumeHyperlink = string.Format("<a href=\"{0}\" {2}>{1}</a>", volumeHref, volumeText, ParameterizedRelationHelper.HyperlinkColor);

                // The href values "volume" and "comparison" must match the keys tested in
                // TryGetValue and TrySetValue.
                return string.Format(OblaLio.Properties.Resources.BodyVolumeParameterized, comparisonHyperlink, volumeHyperlink);
            }
        }
        #endregion

        #region IParameterizedRelation Members

        /// <summary>
        /// Returns the value for the linkcode.
        /// </summary>
        /// <param name="hrefValue">Linkcode of the value</param>
        /// <param name="value">The value of the link</param>
        /// <param name="type">The type of the value</param>
        /// <returns>True if successful</returns>
        public bool TryGetValue(string hrefValue, out string value, out Type type)
        {
            // Split with no arguments breaks on whitespace, so only the first token is compared
            // with the link names.
            string[] split = hrefValue.Split();
            if (split.Length < 1)
            {
                return TryGetHelper.Failed(out value, out type);
            }

            if (split[0] == "volume")
            {
                value = Length.Format(volume, Units.Default.CreateLocalCopy().Cubed, false);
                type = typeof(double);
                return true;
            }
            if (split[0] == "comparison")
            {
                value = StringHelper.ConvertToString(comparison);
                type = comparison.GetType();
                return true;
            }

            return TryGetHelper.Failed(out value, out type);
        }

        /// <summary>
        /// Attempts to set the value of this balloon.
        /// </summary>
        /// <param name="relationSyncEvents">Information about the current sync</param>
        /// <param name="hrefValue">Href of the value</param>
        /// <param name="newValueText">The new value</param>
        /// <returns>True if successful</returns>
        public bool TrySetValue(RelationSyncEvents relationSyncEvents, string hrefValue, string newValueText)
        {
            // Unlike TryGetValue, the href is compared whole here, with no splitting.
            if (hrefValue == "volume")
            {
                return this.SetVolumeValue(relationSyncEvents, newValueText);
            }
            if (hrefValue == "comparison")
            {
                return this.SetComparisonValue(relationSyncEvents, newValueText);
            }
            return false;
        }

        #endregion
        #region private methods
        private bool SetVolumeValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            double d;

            // Text that cannot be parsed as a cubed length is rejected and nothing changes.
            if (!Length.ParsePowerofLength(newValueText, OblaLio.Numeric.Units.Default, 3, out d))
            {
                return false;
            }
            RelationSearch rs = new RelationSearch(relationSyncEvents);
            // The search is refreshed before the field is assigned, using the new volume and the
            // existing comparison.
            rs.UpdateBodyVolumeRelation(this, d, comparison);
            this.volume = d;
            // Once edited, the relation no longer reflects the seed, and the scripter records
            // this.
            fromSeed = false;
            return true;
        }

        private bool SetComparisonValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            VolumeComparison comparison;

            // The parsed value is passed to the search before it replaces the stored comparison,
            // and it is always reported as successful.
            comparison = StringHelper.ConvertFromStringTo<VolumeComparison>(newValueText);
            
            RelationSearch rs = new RelationSearch(relationSyncEvents);
            rs.UpdateBodyVolumeRelation(this, this.volume, comparison);
            this.comparison = comparison;
            return true;
        }

        #endregion


    }
}
