/*
 * Describes hole faces by radius under an Equal or EqualOrSmaller comparison, and lets the user
 * edit that radius through a link in the relation's name. TrySetValue parses the new text, has a
 * RelationSearch update this relation with it, then stores it and clears the from-seed flag. Later
 * Scripter reads therefore build a HoleFaceScripter with the explicit radius instead of the
 * seed-based form.
 */
using System;
using System.Collections.Generic;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.Inference {
    public class HoleFaceRelation : FaceInferredRelation, IParameterizedRelation {
        #region Subclasses ... enums
        public enum HoleComparison
        {
            Equal,
            EqualOrSmaller,
            // The V23 scripting's spellings: Match is Equal; Max and Less are EqualOrSmaller.
            Match = Equal,
            Max = EqualOrSmaller,
            Less = EqualOrSmaller
        }
        #endregion
		#region Constructors
        /// <summary>
        /// The relation type is fixed to EqualOrSmallerRadiusHole for both comparisons; the
        /// comparison alone picks the name template.
        /// </summary>
        public HoleFaceRelation(INominalFace seedNomFace, ICollection<INominalFace> nomFaces, int priority, double radius, HoleComparison comparison, SearchInfo searchInfo) 
            : base(RelationType.EqualOrSmallerRadiusHole, seedNomFace, nomFaces, searchInfo, priority) {
            this.radius = radius;
            this.comparison = comparison;
            this.searchInfo = searchInfo;
        }

        public HoleFaceRelation(INominalFace seedNomFace, ICollection<INominalFace> nomFaces, ISearchCriteria<INominalFace> searchCriteria, int priority, double radius, HoleComparison comparison, SearchInfo searchInfo) 
            : base(RelationType.EqualOrSmallerRadiusHole, seedNomFace, nomFaces, searchCriteria, searchInfo, priority) {
            this.radius = radius;
            this.comparison = comparison;
            this.searchInfo = searchInfo;
        }
		#endregion
        #region Properties        
        public INominalFace SeedFace {
            get {
                return this.Seed as INominalFace;
            }
        }        
        public SearchInfo SearchInfo {
            get {
                return this.searchInfo;
            }
            // Unlike the other parameterized face relations here, the search info can be replaced
            // after construction, and the next Scripter read passes the new value.
            set {
                this.searchInfo = value;
            }
        }		
         public double Radius {
            get{
                return this.radius;
            }
         }
        public override IPowerSelectionScripter Scripter{
            get{
                // Before any radius edit, the scripter gets only the comparison and search info,
                // and its Radius stays zero.
                if(fromSeed) {
                  return new HoleFaceScripter(comparison, searchInfo);
                }
                return new HoleFaceScripter(radius, comparison, searchInfo);
            }
        }        
		#endregion
        #region Fields
        private double radius;        
        private HoleComparison comparison;
		private SearchInfo searchInfo;
        private bool fromSeed = true;
		#endregion
        #region Methods        
		public override string Name {
			get {
				const string cValue = "radius";
				string valueString = Length.Format( this.radius, Units.Default, false);
				string valueHrefString = string.Format("<a href=\"{0}\" {2}>{1}</a>", cValue, valueString, ParameterizedRelationHelper.HyperlinkColor);
				// For example, EqualOrSmaller with a radius of 3 fills the at-most template with
				// the smaller-or-equal sign and a radius link showing 3; a comparison outside
				// these two cases yields an empty name.
				switch(comparison) {
					case HoleComparison.Equal: return string.Format(Resources.EqualRadiusHoleParameterized, "=", valueHrefString);
					case HoleComparison.EqualOrSmaller: return string.Format(Resources.EqualOrSmallerRadiusHolesParameterized, ParameterizedRelationHelper.CharSmallerOrEqual, valueHrefString);
				}
				return string.Empty;
			}
        }
        public bool TryGetValue(string hrefValue, out string value, out Type type) {
          // Split breaks on whitespace and only the first word counts, so radius followed by other
          // words still matches.
          string[] values = hrefValue.Split();
		  if (values.Length < 1) {
                  return TryGetHelper.Failed(out value, out type);
          }
          switch (values[0]) {
            case "radius":
              value = Length.Format(this.radius, Units.Default, false);
              type = typeof(double);
              return true;           
            default:
              return TryGetHelper.Failed(out value, out type);
          }
        }
        public bool TrySetValue(RelationSyncEvents relationSyncEvents, string hrefValue, String newValueText) {
            // Needs the exact key radius; anything else returns false.
            switch(hrefValue) {
                case "radius":                       
                    return SetRadiusValue(relationSyncEvents, newValueText);
            }
            return false;  
        }
        private bool SetRadiusValue(RelationSyncEvents relationSyncEvents, string newValueText) {
			double newRadius;
            if (!Length.Parse(newValueText, Units.Default, out newRadius)) {
                return false;
            }
            RelationSearch relationSearch = new RelationSearch(relationSyncEvents);
            // The parsed value goes to the search before the field is assigned, so radius still
            // holds the old value during the update call.
            relationSearch.UpdateEqualOrSmallerRadiusHolesRelation(this, newRadius, this.comparison);
            this.radius = newRadius;           
            this.fromSeed = false;
            return true;
        }
		#endregion
    }
} // namespace
