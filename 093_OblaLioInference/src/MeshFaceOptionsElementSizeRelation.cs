/*
 * Defines a parameterized face relation that selects faces by mesh element size, pairing a size
 * with a ≤, = or ≥ comparison. Name renders each parameter as an anchor, and the href keys "size"
 * and "comparison" are what TryGetValue and TrySetValue look up, so either value can be edited
 * from the text. An accepted edit first has a RelationSearch, built over the supplied sync events,
 * update this relation with the new pair, and only then stores the value. Scripter copies the
 * current state into a new MeshFaceOptionsElementSizeScripter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Properties;
using OblaLio.Numeric;

namespace OblaLio.Inference
{
    public class MeshFaceOptionsElementSizeRelation : FaceInferredRelation, IParameterizedRelation
    {
        public MeshFaceOptionsElementSizeRelation(INominalFace seedNomFace, ICollection<INominalFace> nomFaces, double size, SearchInfo searchInfo) : base(RelationType.MeshFaceOptionsElementSize, seedNomFace, nomFaces, searchInfo, 99)
        {
            this.size = size; 
            this.searchInfo = searchInfo;
        }

        /// <summary>
        /// Here searchCriteria comes before searchInfo, the opposite order from the body relation;
        /// neither constructor sets the comparison, so it starts as Equal.
        /// </summary>
        public MeshFaceOptionsElementSizeRelation(INominalFace seedNomFace, ICollection<INominalFace> nomFaces, double size, ISearchCriteria<INominalFace> searchCriteria, SearchInfo searchInfo) : base(RelationType.MeshFaceOptionsElementSize, seedNomFace, nomFaces, searchCriteria, searchInfo, 99)
        {
            this.size = size; 
            this.searchInfo = searchInfo;
        }

        /// <summary>
        /// Built fresh on each read, so a scripter taken earlier keeps the values it was given;
        /// Size becomes the scripter's radius.
        /// </summary>
        public override IPowerSelectionScripter Scripter
        {
            get
            {
                return new MeshFaceOptionsElementSizeScripter(this.Size, this.comparison, this.searchInfo, this._fromSeed);
            }
        }

        public double Size
        {
            get { return this.size; }
        }

        public MeshFaceOptionsElementSizeComparison Comparison
        {
            get { return this.comparison; }
        }

        public INominalFace SeedFace
        {
            get
            {
                return this.Seed as INominalFace;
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
                // These href keys are the strings TryGetValue and TrySetValue compare against, so
                // all three must change together.
                string urlComparison = "comparison";
                string comparisonText = StringHelper.ConvertToString(this.comparison);
                comparisonText = ParameterizedRelationHelper.EncodeHtml(comparisonText);
                string hrefComparison = string.Format("<a href=\"{0}\" {2}>{1}</a>", urlComparison, comparisonText, ParameterizedRelationHelper.HyperlinkColor);

                string urlSize = "size";
                IUnits units = Units.Default.CreateLocalCopy();
                string sizeText = Length.Format(this.size, units, false);
                string hrefSize = string.Format("<a href=\"{0}\" {2}>{1}</a>", urlSize, sizeText, ParameterizedRelationHelper.HyperlinkColor);

                // Yields the resource label, a space, the comparison link, a space and then the
                // size link.
                return string.Format(Resources.AllFacesWithElementSize + " {0} {1}", hrefComparison, hrefSize);
            }
        }

        public override string SingleItemName
        {
            get
            {
                return Resources.FaceWithElementSize;
            }
        }

        /// <summary>
        /// Falls back to the bare label when eval is not an INominalFace, the face has no settings,
        /// or MaximumSize has no value. For a face whose MaximumSize is 0.5, the result is the
        /// label, " = " and 0.5 formatted in the default length units.
        /// </summary>
        public override string UpdateSingleItemName(IEvaluation eval)
        {
            string name = Resources.FaceWithElementSize;
            INominalFace nomFace = eval as INominalFace;
            if (nomFace != null)
            {
                IAnalysisMeshFaceSettings settings = AnalysisMeshFaceSettings.GetSettings(nomFace);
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
                    name = Resources.FaceWithElementSize + " = " + formattedSize;
                }
            }

            return name;
        }
        /// <summary>
        /// Only the first whitespace-separated word of hrefValue is matched, because Split with an
        /// empty separator array splits on whitespace. A "size" key returns the formatted length
        /// typed as double, "comparison" returns the enum text typed as the enum, and anything else
        /// fails.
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
                value = StringHelper.ConvertToString(this.comparison);
                type = this.comparison.GetType();
            }
            else
            {
                return TryGetHelper.Failed<string, Type>(out value, out type);
            }
            return true;
        }

        /// <summary>
        /// Matches the whole hrefValue; an unknown key returns false and starts no search.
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
        /// Unparsable text returns false before any search is made, so the size and the seed flag
        /// stay as they were.
        /// </summary>
        private bool SetSizeValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            double value;
            if (!Length.Parse(newValueText, Units.Default, out value))
            {
                return false;
            }
            RelationSearch search = new RelationSearch(relationSyncEvents);
            // The search is passed the new size while the field still holds the old one; size is
            // assigned after the call, so if the call throws, the relation keeps its previous
            // size.
            search.UpdateMeshFaceOptionsElementSizeRelation(this, value, this.comparison);
            this.size = value;
            // From here on, new scripters report FromSeed as false.
            this._fromSeed = false;
            return true;
        }
        /// <summary>
        /// Returns true whenever the conversion and the search return, and leaves the seed flag as
        /// it is.
        /// </summary>
        private bool SetComparisonValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            MeshFaceOptionsElementSizeComparison comparison = StringHelper.ConvertFromStringTo<MeshFaceOptionsElementSizeComparison>(newValueText);
            RelationSearch search = new RelationSearch(relationSyncEvents);
            search.UpdateMeshFaceOptionsElementSizeRelation(this, this.size, comparison);
            this.comparison = comparison;
            return true;
        }

        /// <summary>
        /// Supplies the symbol text for each comparison; the TypeConverter attribute on the enum
        /// below ties it to that enum.
        /// </summary>
        private class MeshFaceOptionsElementSizeComparisonConverter : MappedEnumConverter
        {
            public MeshFaceOptionsElementSizeComparisonConverter()
            {
                base.AddMapping(MeshFaceOptionsElementSizeComparison.SmallerOrEqual, "≤");
                base.AddMapping(MeshFaceOptionsElementSizeComparison.Equal, "=");
                base.AddMapping(MeshFaceOptionsElementSizeComparison.LargerOrEqual, "≥");
            }
        }

        [TypeConverter(typeof(MeshFaceOptionsElementSizeComparisonConverter))]
        public enum MeshFaceOptionsElementSizeComparison
        {
            SmallerOrEqual, Equal, LargerOrEqual
        }

        private MeshFaceOptionsElementSizeComparison comparison = MeshFaceOptionsElementSizeComparison.Equal;
        /// <summary>
        /// Cleared only by a size edit; each scripter receives it as FromSeed.
        /// </summary>
        private bool _fromSeed = true;
        private double size;
        private readonly OblaLio.Inference.SearchInfo searchInfo;
    }
}
