/*
 * Represents a relation over faces whose mesh control sets an element size compared by ≤, = or ≥,
 * shown as a sentence with editable size and comparison hyperlinks. Name writes anchors keyed
 * "size" and "comparison", the same keys TryGetValue and TrySetValue handle. An edit parses the
 * text, asks RelationSearch to rerun with the new value and the other, unchanged parameter, and
 * then stores the value. The Scripter property copies the size, comparison, search info and seed
 * flag into a MeshFaceControlElementSizeScripter. UpdateSingleItemName shows one face's own
 * element size, read from its control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;//uses TypeConverter
using OblaLio.Properties;
using OblaLio.Numeric;

namespace OblaLio.Inference
{
    public class MeshFaceControlElementSizeRelation : FaceInferredRelation, IParameterizedRelation
    {
        private double size;
        /// <summary>
        /// Starts as Equal in both constructors, and only SetComparisonValue changes it.
        /// </summary>
        private MeshFaceControlElementSizeComparison comparison = MeshFaceControlElementSizeComparison.Equal;



        [TypeConverter(typeof(MeshFaceControlElementSizeComparisonConverter))]
        public enum MeshFaceControlElementSizeComparison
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
        /// Maps the three primary members to ≤, = and ≥. The aliases share those values and get no
        /// mappings of their own.
        /// </summary>
        private class MeshFaceControlElementSizeComparisonConverter : MappedEnumConverter
        {
            public MeshFaceControlElementSizeComparisonConverter()
            {
                AddMapping(MeshFaceControlElementSizeComparison.SmallerOrEqual, "≤");
                AddMapping(MeshFaceControlElementSizeComparison.Equal, "=");
                AddMapping(MeshFaceControlElementSizeComparison.LargerOrEqual, "≥");
            }
        }

        private readonly SearchInfo searchInfo;

        /// <summary>
        /// Cleared by a size edit and passed to the scripter as FromSeed, marking that the size is
        /// no longer the construction value. Comparison edits leave it set.
        /// </summary>
        bool _fromSeed = true;

        public MeshFaceControlElementSizeRelation(INominalFace seedNomFace, ICollection<INominalFace> nomFaces, double size, SearchInfo searchInfo)
            : base(RelationType.MeshFaceElementSize, seedNomFace, nomFaces, searchInfo, 99)
        {
            this.size = size;
            this.searchInfo = searchInfo;
        }

        public MeshFaceControlElementSizeRelation(INominalFace seedNomFace, ICollection<INominalFace> nomFaces, double size, ISearchCriteria<INominalFace> searchCriteria, SearchInfo searchInfo)
            : base(RelationType.MeshFaceElementSize, seedNomFace, nomFaces, searchCriteria, searchInfo, 99)
        {
            this.size = size;
            this.searchInfo = searchInfo;
        }

        public override IPowerSelectionScripter Scripter
        {
            get
            {
                // The element size goes in as the scripter's Radius argument. Each read builds a
                // new scripter from the current fields.
                return new MeshFaceControlElementSizeScripter(this.Size, this.comparison, this.searchInfo, _fromSeed);
            }
        }

        public double Size { get { return size; } }

        public MeshFaceControlElementSizeComparison Comparison { get { return comparison; } }

        public INominalFace SeedFace
        {
            get
            {
                return Seed as INominalFace;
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
                // Must match the keys that TryGetValue and TrySetValue compare.
                const string sizeRef = "size";
                const string comparisonRef = "comparison";

                string comparisonValue = StringHelper.ConvertToString(comparison);
                comparisonValue = ParameterizedRelationHelper.EncodeHtml(comparisonValue);
                string comparisonAnchor = string.Format("<a href=\"{0}\" {2}>{1}</a>", comparisonRef, comparisonValue, ParameterizedRelationHelper.HyperlinkColor);

                // Uses plain default length units, not squared as for surface area. SetSizeValue
                // parses with the same default units.
                string sizeValue = Length.Format(size, Units.Default.CreateLocalCopy());
                string sizeAnchor = string.Format("<a href=\"{0}\" {2}>{1}</a>", sizeRef, sizeValue, ParameterizedRelationHelper.HyperlinkColor);

                return string.Format(Resources.AllFacesWithElementSize + " {0} {1}", comparisonAnchor, sizeAnchor);
            }
        }

        public override string SingleItemName
        {
            get
            {
                return Resources.FaceWithElementSize;
            }
        }
        public override string UpdateSingleItemName(IEvaluation eval)
        {
            string result = Resources.FaceWithElementSize;
            INominalFace face = eval as INominalFace;
            // A non-face evaluation, a face without a control, or a control with no element size
            // all return the plain singular text.
            if (face is object)
            {
                IAnalysisMeshFaceControl control = AnalysisMeshFaceControl.GetControl(face);
                double? afterSize = null;
                if (control is object)
                {
                    afterSize = control.ElementSize;
                }
                if (afterSize.HasValue)
                {
                    // For example, an element size of 2.5 shows as the singular text, then " = ",
                    // then 2.5 formatted in default length units.
                    string value = Length.Format((double)afterSize, Units.Default.CreateLocalCopy());
                    result = Resources.FaceWithElementSize + " = " + value;
                }
            }
            return result;
        }

        public bool TryGetValue(string hrefValue, out string value, out Type type)
        {
            // Only the first whitespace-separated token is matched, so any words after the key are
            // ignored.
            string[] values = hrefValue.Split();
            if (values.Length < 1)
                return TryGetHelper.Failed(out value, out type);

            if (values[0] == "size")
            {
                value = Length.Format(size, Units.Default.CreateLocalCopy());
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
            if (hrefValue == "size")
                return SetSizeValue(relationSyncEvents, newValueText);
            if (hrefValue == "comparison")
                return SetComparisonValue(relationSyncEvents, newValueText);
            return false;
        }

        private bool SetSizeValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            double newValue;
            // Text that does not parse as a length in default units returns false before any
            // search runs or any field changes.
            if (!Length.Parse(newValueText, Units.Default, out newValue))
            {
                return false;
            }
            RelationSearch search = new RelationSearch(relationSyncEvents);
            // The search rerun comes before the field writes, so if it throws, size and _fromSeed
            // keep their old values.
            search.UpdateMeshFaceControlElementSizeRelation(this, newValue, comparison);
            size = newValue;
            _fromSeed = false;
            return true;
        }

        private bool SetComparisonValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            // There is no parse-failure branch: the converted value is used and true is returned.
            MeshFaceControlElementSizeComparison newComparison = StringHelper.ConvertFromStringTo<MeshFaceControlElementSizeComparison>(newValueText);
            RelationSearch search = new RelationSearch(relationSyncEvents);
            search.UpdateMeshFaceControlElementSizeRelation(this, size, newComparison);
            comparison = newComparison;
            return true;
        }
    }
}
