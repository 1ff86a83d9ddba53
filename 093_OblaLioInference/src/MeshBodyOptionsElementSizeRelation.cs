/*
 * Defines a parameterized body relation that selects bodies by mesh element size, pairing a size
 * with a ≤, = or ≥ comparison. Name shows both values as anchors keyed "size" and "comparison",
 * the same keys TryGetValue reads and TrySetValue writes. Each accepted edit first has a
 * RelationSearch, built from the given sync events, update this relation with the new pair, and
 * only then stores the value. Scripter hands the current state to a new
 * MeshBodyOptionsElementSizeScripter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Properties;
using OblaLio.Numeric;

namespace OblaLio.Inference
{
    public class MeshBodyOptionsElementSizeRelation : BodyInferredRelation, IParameterizedRelation
    {
        public MeshBodyOptionsElementSizeRelation(INominalBody seedNomBody, ICollection<INominalBody> nomBody, double size, SearchInfo searchInfo) : base(RelationType.MeshBodyOptionsElementSize, seedNomBody, nomBody, searchInfo, 99)
        {
            this.size = size; 
            this.searchInfo = searchInfo;
        }

        /// <summary>
        /// Takes searchInfo before searchCriteria, the reverse of the face relation's matching
        /// constructor; neither constructor sets the comparison, so it starts as Equal.
        /// </summary>
        public MeshBodyOptionsElementSizeRelation(INominalBody seedNomBody, ICollection<INominalBody> nomBody, double size, SearchInfo searchInfo, ISearchCriteria<INominalBody> searchCriteria) : base(RelationType.MeshBodyOptionsElementSize, seedNomBody, nomBody, searchCriteria, searchInfo, 99)
        {
            this.size = size; 
            this.searchInfo = searchInfo;
        }

        /// <summary>
        /// A new scripter is built on every read, so a scripter taken before a TrySetValue call
        /// keeps the old values; Size is passed as the scripter's radius argument.
        /// </summary>
        public override IPowerSelectionScripter Scripter
        {
            get
            {
                return new MeshBodyOptionsElementSizeScripter(this.Size, this.comparison, this.searchInfo, this._fromSeed);
            }
        }

        public INominalBody SeedBody
        {
            get
            {
                return this.Seed as INominalBody;
            }
        }

        public SearchInfo SearchInfo
        {
            get { return this.searchInfo; }
        }

        public override string Name
        {
            get
            {
                // This href text must match the key checked in TryGetValue and TrySetValue;
                // renaming one without the others breaks editing from the link.
                string urlComparison = "comparison";
                string comparisonText = StringHelper.ConvertToString(this.Comparison);
                comparisonText = ParameterizedRelationHelper.EncodeHtml(comparisonText);
                string hrefComparison = string.Format("<a href=\"{0}\" {2}>{1}</a>", urlComparison, comparisonText, ParameterizedRelationHelper.HyperlinkColor);

                string urlSize = "size";
                IUnits units = Units.Default.CreateLocalCopy();
                string sizeText = Length.Format(this.Size, units, false);
                string hrefSize = string.Format("<a href=\"{0}\" {2}>{1}</a>", urlSize, sizeText, ParameterizedRelationHelper.HyperlinkColor);

                return string.Format(Resources.AllBodiesWithElementSize + " {0} {1}", hrefComparison, hrefSize);
            }
        }

        public double Size
        {
            get { return this.size; }
        }

        public MeshBodyOptionsElementSizeComparison Comparison
        {
            get { return this.comparison; }
        }

        public override string SingleItemName
        {
            get
            {
                return Resources.BodyWithElementSize;
            }
        }

        /// <summary>
        /// Labels one found body with its own maximum element size. The plain label is returned
        /// when eval is not an INominalBody, the body has no mesh settings, or MaximumSize has no
        /// value. Otherwise " = " and the formatted size are appended, so a body whose MaximumSize
        /// is 2.5 gets the label, " = " and 2.5 in the default length units.
        /// </summary>
        public override string UpdateSingleItemName(IEvaluation eval)
        {
            string name = Resources.BodyWithElementSize;
            INominalBody nomBody = eval as INominalBody;
            if (nomBody != null)
            {
                IAnalysisMeshBodySettings settings = AnalysisMeshBodySettings.GetSettings(nomBody);
                double? maxSize;
                maxSize = null;

                if (settings != null)
                {
                    maxSize = settings.MaximumSize;
                }

                if (maxSize.HasValue)
                {
                    IUnits units = Units.Default.CreateLocalCopy(); 
                    string formattedSize = Length.Format(maxSize.Value, units, false);
                    name = Resources.BodyWithElementSize + " = " + formattedSize;
                }
            }

            return name;
        }

        /// <summary>
        /// Split with an empty separator array splits on whitespace, so only the first word of
        /// hrefValue is matched. A "size" key yields the formatted length typed as double,
        /// "comparison" yields the enum's text typed as the enum, and any other key fails through
        /// TryGetHelper.Failed.
        /// </summary>
        public bool TryGetValue(string hrefValue, out string value, out Type type)
        {
            string[] strArray = hrefValue.Split(new char[0]);
            if (strArray.Length < 1)
            {
                return TryGetHelper.Failed<string, Type>(out value, out type);
            }
            else if (strArray[0] == "size")
            {
                IUnits units = Units.Default.CreateLocalCopy();
                value = Length.Format(this.size, units, false);
                type = typeof(double);
            }
            else if (strArray[0] == "comparison")
            {
                value = StringHelper.ConvertToString(this.Comparison);
                type = this.Comparison.GetType();
            }
            else
            {
                return TryGetHelper.Failed<string, Type>(out value, out type);
            }
            return true;
        }

        /// <summary>
        /// Here the whole hrefValue is compared, not just its first word; an unknown key returns
        /// false and starts no search.
        /// </summary>
        public bool TrySetValue(RelationSyncEvents relationSyncEvents, string hrefValue, string newValueText)
        {
            if (hrefValue == "size")
            {
                return this.SetSizeValue(relationSyncEvents, newValueText);
            }
            else if (hrefValue == "comparison")
            {
                return this.SetComparisonValue(relationSyncEvents, newValueText);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Text that Length.Parse rejects returns false before any search runs, leaving the size
        /// and the seed flag unchanged.
        /// </summary>
        private bool SetSizeValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            double value;
            if (!Length.Parse(newValueText, Units.Default, out value))
            {
                return false;
            }
            RelationSearch search = new RelationSearch(relationSyncEvents);
            // The search receives the new size while this relation still holds the old one; the
            // field is assigned only after the call returns, so an exception from it leaves the
            // old size in place.
            search.UpdateMeshBodyOptionsElementSizeRelation(this, value, this.Comparison);
            this.size = value;
            this._fromSeed = false;
            return true;
        }

        /// <summary>
        /// Returns true once the conversion and the search return; unlike a size edit, it does not
        /// clear the seed flag.
        /// </summary>
        private bool SetComparisonValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            MeshBodyOptionsElementSizeComparison comparison = StringHelper.ConvertFromStringTo<MeshBodyOptionsElementSizeComparison>(newValueText);

            RelationSearch search = new RelationSearch(relationSyncEvents);
            search.UpdateMeshBodyOptionsElementSizeRelation(this, this.Size, comparison);
            this.comparison = comparison;
            return true;
        }

        /// <summary>
        /// Maps each comparison to the symbol used as its display text; the TypeConverter attribute
        /// on the enum below ties this converter to it.
        /// </summary>
        private class MeshBodyOptionsElementSizeComparisonConverter : MappedEnumConverter
        {
            public MeshBodyOptionsElementSizeComparisonConverter()
            {
                base.AddMapping(MeshBodyOptionsElementSizeComparison.SmallerOrEqual, "≤");
                base.AddMapping(MeshBodyOptionsElementSizeComparison.Equal, "=");
                base.AddMapping(MeshBodyOptionsElementSizeComparison.LargerOrEqual, "≥");
            }
        }

        [TypeConverter(typeof(MeshBodyOptionsElementSizeComparisonConverter))]
        public enum MeshBodyOptionsElementSizeComparison
        {
            SmallerOrEqual, Equal, LargerOrEqual
        }

        private MeshBodyOptionsElementSizeComparison comparison = MeshBodyOptionsElementSizeComparison.Equal;
        /// <summary>
        /// True until a size is set through TrySetValue, after which each new scripter reports
        /// FromSeed as false.
        /// </summary>
        private bool _fromSeed = true;
        private double size;
        private readonly OblaLio.Inference.SearchInfo searchInfo;
    }
}
