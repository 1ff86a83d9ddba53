/*
 * Describes fillet faces by radius and lets the user edit the radius, the minimum radius and a
 * convexity filter through links in the relation's name. The comparison set at construction picks
 * the name template and stays fixed. The constructors set the relation type, the radius values and
 * the optional second seed face to match it. Edits go through TrySetValue, which parses the text
 * and asks a RelationSearch to update this relation. A radius edit also clears the from-seed flag,
 * so Scripter then builds a FilletFaceScripter carrying explicit radii instead of one that takes
 * them from the seed.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Numeric;

namespace OblaLio.Inference {
    public class FilletFaceRelation : FaceInferredRelation, IParameterizedRelation {
        #region Subclasses ... enums
        public enum FilletComparison {
            Equal,
            EqualOrSmaller,
            Range,
            Variable,
            Chain,
            // The V23 scripting's spellings: Match is Equal and Max EqualOrSmaller; a round radius search
            // is Greater (the seed's radius, as the equal radius relation runs it) or Less (that radius or
            // smaller); VariableRound and RoundChain are the variable and chain searches.
            Match = Equal,
            /// <summary>
            /// Alias members share their target's value, so switches on Comparison treat Match and
            /// Equal as one case.
            /// </summary>
            Max = EqualOrSmaller,
            Greater = Equal,
            Less = EqualOrSmaller,
            VariableRound = Variable,
            RoundChain = Chain,
            // The V16 round script's spellings: NotEqual the size comparison SmallerOrEqual,
            // RoundNext the round chain.
            NotEqual = EqualOrSmaller,
            RoundNext = Chain,
        }
		
		[TypeConverter(typeof(FilletFilterConverter))]
        public enum FilletFilter {
            All,
            Concave,
            Convex,
            // The V23 scripting's spelling of no convexity filter.
            None = All,
            // The same-direction filter of the V16 round relations: every round.
            SameDirection = All
        }
		
        /// <summary>
        /// Maps the three distinct filter values to display text taken from resources.
        /// </summary>
        private class FilletFilterConverter : MappedEnumConverter {
            public FilletFilterConverter() {
                this.AddMapping(FilletFilter.All, Resources.FilletFilterAll);
                this.AddMapping(FilletFilter.Concave, Resources.FilletFilterConcave);
                this.AddMapping(FilletFilter.Convex, Resources.FilletFilterConvex);
            }
        }
        #endregion
		#region Constructors
        /// <summary>
        /// The relation type is fixed to EqualOrSmallerRadiusFillet whichever comparison is passed,
        /// and no second seed face is kept.
        /// </summary>
        public FilletFaceRelation( INominalFace seedNomFace, ICollection<INominalFace> nomFaces, int priority, double radius, FilletComparison comparison, SearchInfo searchInfo)
            : base(RelationType.EqualOrSmallerRadiusFillet, seedNomFace, nomFaces, searchInfo, priority) {
            // The minimum starts at zero; only the range constructor takes one from the caller.
            this.radius = radius;
            this.minRadius = 0;
            this.comparison = comparison;
            this.searchInfo = searchInfo;
            this.seedNomFaceB = null;
        }

        public FilletFaceRelation(INominalFace seedNomFace, ICollection<INominalFace> nomFaces, ISearchCriteria<INominalFace> searchCriteria, int priority, double radius, FilletComparison comparison, SearchInfo searchInfo)
            : base(RelationType.EqualOrSmallerRadiusFillet, seedNomFace, nomFaces, searchCriteria, searchInfo, priority) {
            this.radius = radius;
            this.minRadius = 0;
            this.comparison = comparison;
            this.searchInfo = searchInfo;
            this.seedNomFaceB = null;
        }

        public FilletFaceRelation(INominalFace seedNomFaceA, INominalFace seedNomFaceB, ICollection<INominalFace> nomFaces, int priority, double minRadius, double maxRadius, SearchInfo searchInfo)
            : base(RelationType.RangeRadiusFillets, seedNomFaceA, nomFaces, searchInfo, priority) {
            // Range form: the maximum is kept in radius, so Radius and the radius link show the
            // upper bound, and the comparison is forced to Range.
            this.minRadius = minRadius;
            this.radius = maxRadius;
            this.comparison = FilletComparison.Range;
            this.searchInfo = searchInfo;
            // The second seed face is passed on to every later update call from this relation.
            this.seedNomFaceB = seedNomFaceB;
        }


        public FilletFaceRelation(INominalFace seedNomFace, ICollection<INominalFace> nomFaces, int priority, FilletComparison comparison, SearchInfo searchInfo, RelationType relationType)
            : base(relationType, seedNomFace, nomFaces, searchInfo, priority) {
            // Both radii start at zero and the relation type comes from the caller.
            this.radius = 0;
            this.minRadius = 0;
            this.comparison = comparison;
            this.searchInfo = searchInfo;
            this.seedNomFaceB = null;
        }

        public FilletFaceRelation(INominalFace seedNomFace, ICollection<INominalFace> nomFaces, ISearchCriteria<INominalFace> searchCriteria, int priority, FilletComparison comparison, SearchInfo searchInfo, RelationType relationType)
            : base(relationType, seedNomFace, nomFaces, searchCriteria, searchInfo, priority) {
            this.radius = 0;
            this.minRadius = 0;
            this.comparison = comparison;
            this.searchInfo = searchInfo;
            this.seedNomFaceB = null;
        }
		#endregion
        #region Properties
        public double Radius{
            get{
                return this.radius;
            }
        }

        public double MinRadius {
            get { 
				return this.minRadius;
			}
        }

        public FilletFilter Filter{
            get{
                return filter;
            }
            set{
                // Aliases compare equal to All, so setting None or SameDirection while the filter
                // is All does nothing.
                if (value != filter)
                {
                    // Runs the filter update with a fresh RelationSyncEvents and then stores the
                    // value, which SetFilterValue has already stored.
                    SetFilterValue(new RelationSyncEvents(), value.ToString());
                    filter = value;
                }
            }
        }
			  
        public FilletComparison Comparison{
            get{
                return this.comparison;
            }
        }
        public INominalFace SeedFace {
            get {
                return this.Seed as INominalFace;
            }
        }        
        public SearchInfo SearchInfo {
            get {
                return this.searchInfo;
            }
        }	
        public override IPowerSelectionScripter Scripter{
            get{
                // Until a radius is edited, the scripter gets no radius values and carries only
                // the comparison, filter and search info.
                if(fromSeed) {
                  return new FilletFaceScripter(comparison, filter, searchInfo);
                }
                return new FilletFaceScripter(radius, minRadius, comparison, filter, searchInfo);
            }
        }	
		#endregion
        #region Fields
        private double radius;     
        private double minRadius;
        private FilletFilter filter;
        readonly private FilletComparison comparison;
        readonly private SearchInfo searchInfo;
        readonly private INominalFace seedNomFaceB;
		/// <summary>
		/// Cleared only by SetRadiusValue; filter edits leave it alone.
		/// </summary>
		private bool fromSeed = true;
		#endregion
        #region Methods
        public override string Name {
			get {
				const string cValue = "radius";
				const string cMinValue = "minRadius";
				const string cFilter = "filter";

				// All three links are always built, even where the chosen template uses only some
				// of them.
				string filterString = StringHelper.ConvertToString(this.filter);
				string filterValueHrefString = string.Format("<a href=\"{0}\" {2}>{1}</a>", cFilter, filterString, ParameterizedRelationHelper.HyperlinkColor);
				
				// Radii use plain default units, not the squared units used for area values.
				string radiusValueString = Length.Format(this.radius, Units.Default, false);
                string valueHrefString = string.Format("<a href=\"{0}\" {2}>{1}</a>", cValue, radiusValueString, ParameterizedRelationHelper.HyperlinkColor);

                string minRadiusValueString = Length.Format(this.minRadius, Units.Default, false);
                string minValueHrefString = string.Format("<a href=\"{0}\" {2}>{1}</a>", cMinValue, minRadiusValueString, ParameterizedRelationHelper.HyperlinkColor);

                string smallerOrEqualSign = ParameterizedRelationHelper.EncodeHtml(">");
			
			    // For example, Equal with a radius of 5 fills the equal template with the filter
			    // link, an equals sign and a radius link showing 5. Chain returns fixed text with
			    // no links, and a value outside the five cases yields an empty name.
			    switch(comparison) {
				  case FilletComparison.Equal: return string.Format(Resources.EqualRadiusFilletsParameterized, filterValueHrefString, "=", valueHrefString);
                  case FilletComparison.EqualOrSmaller: return string.Format(Resources.EqualOrSmallerRadiusFilletsParameterized, filterValueHrefString, smallerOrEqualSign, minValueHrefString, ParameterizedRelationHelper.CharSmallerOrEqual, valueHrefString);
                  case FilletComparison.Range: return string.Format(Resources.RangeRadiusFilletsParameterized, filterValueHrefString, ParameterizedRelationHelper.CharGreaterOrEqual, minValueHrefString, ParameterizedRelationHelper.CharSmallerOrEqual, valueHrefString);
				  case FilletComparison.Variable: return string.Format(Resources.VariableRadiusFilletsParameterized, filterValueHrefString);
				  case FilletComparison.Chain:    return Resources.FilletChains;
				}
				return string.Empty;
			}
        }
        public bool TryGetValue(string hrefValue, out string value, out Type type) {
          // Only the first whitespace-separated word is the key. radius and minRadius return
          // formatted lengths typed as double; filter returns its display string typed as
          // FilletFilter.
          string[] values = hrefValue.Split();
		  if (values.Length < 1) {
                  return TryGetHelper.Failed(out value, out type);
          }
          switch (values[0]) {
            case "radius":
              value = Length.Format(this.radius, Units.Default, false);
              type = typeof(double);
              return true;
            case "minRadius":
              value = Length.Format(this.minRadius, Units.Default, false);
              type = typeof(double);
              return true;
            case "filter":
              value = StringHelper.ConvertToString(this.filter);
              type = this.filter.GetType();
              return true;
            default:
              return TryGetHelper.Failed(out value, out type);
          }
        }
        /// <summary>
        /// Matches the whole key exactly; any other text returns false and changes nothing.
        /// </summary>
        public bool TrySetValue(RelationSyncEvents relationSyncEvents, string hrefValue, String newValueText) {
            switch(hrefValue) {
                case "radius":                       
                    // The field is passed by reference so one parser serves both radii.
                    return SetRadiusValue(relationSyncEvents, newValueText, ref radius);
                case "minRadius":                   
                    return SetRadiusValue(relationSyncEvents, newValueText, ref minRadius);
                case "filter":
                    return SetFilterValue(relationSyncEvents, newValueText);
            }
            return false;  
        }
        private bool SetRadiusValue(RelationSyncEvents relationSyncEvents, string newValueText, ref double setRadius) {
			double newRadius;
            if (!Length.Parse(newValueText, Units.Default, out newRadius)) {
                return false;
            }

            // Stored through the reference before the update call, because the call reads
            // this.radius and this.minRadius rather than the parsed value. A new minimum of 2 with
            // radius 8 reaches the search as minimum 2, maximum 8.
            setRadius = newRadius;
            RelationSearch relationSearch = new RelationSearch(relationSyncEvents);
            relationSearch.UpdateEqualOrSmallerRadiusFilletsRelation(this, this.radius, this.filter, this.comparison, this.minRadius, this.seedNomFaceB);
            this.fromSeed = false;
            return true;
        }
        private bool SetFilterValue(RelationSyncEvents relationSyncEvents, string newValueText) {
            FilletFilter newFilter = StringHelper.ConvertFromStringTo<FilletFilter>(newValueText);
            RelationSearch relationSearch = new RelationSearch(relationSyncEvents);
            // Unlike the radius path, the new filter is passed explicitly and stored only after
            // the update call, and the from-seed flag is not touched.
            relationSearch.UpdateEqualOrSmallerRadiusFilletsRelation(this, this.radius, newFilter, this.comparison, this.minRadius, this.seedNomFaceB);                     
            this.filter = newFilter;
            return true;
        }
		#endregion
    }
} // namespace
