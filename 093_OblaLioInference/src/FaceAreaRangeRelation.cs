/*
 * Describes a face search by area between a minimum and a maximum, and lets the user edit both
 * bounds through links in the relation's name. Name renders each bound in squared default units
 * inside an anchor whose href is the key minArea or maxArea. TryGetValue reads a bound back by
 * that key. TrySetValue parses new text and hands it to a RelationSearch, which updates this
 * relation before the field is stored. Once a bound is edited, the flag passed to each new
 * FaceAreaRangeScripter turns false, marking the bounds as no longer taken from the seed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.Inference {
    
    public class FaceAreaRangeRelation : FaceInferredRelation, IParameterizedRelation {
        #region Constructors
        public FaceAreaRangeRelation(INominalFace seedNomFaceA, INominalFace seedNomFaceB, ICollection<INominalFace> nomFaces, int priority, double minArea, double maxArea, SearchInfo searchInfo)
            : base(RelationType.FaceAreaWithinRange, seedNomFaceA, nomFaces, searchInfo, priority) {
            this.minArea   = minArea;
            this.maxArea   = maxArea;
            this.searchInfo = searchInfo;
            // Stored only for the scripter, which puts it into its seed set.
            this.seedNomFaceB = seedNomFaceB;
        }
        /// <summary>
        /// Takes the seeds as a collection. The first becomes the base seed (null if the collection
        /// is null or empty) and the second, if present, becomes the second seed face; for seeds A,
        /// B, C, face C is not kept.
        /// </summary>
        public FaceAreaRangeRelation(ICollection<INominalFace> seedNomFaces, ICollection<INominalFace> nomFaces, ISearchCriteria<INominalFace> searchCriteria, int priority, double minArea, double maxArea, SearchInfo searchInfo)
            : base(RelationType.FaceAreaWithinRange, (seedNomFaces == null || seedNomFaces.Count == 0) ? null : seedNomFaces.First(), nomFaces, searchCriteria, searchInfo, priority) {
            this.minArea = minArea;
            this.maxArea = maxArea;
            this.searchInfo = searchInfo;
            if (seedNomFaces != null && seedNomFaces.Count > 1) {
                this.seedNomFaceB = seedNomFaces.Skip(1).First();
            }
        }
        /// <summary>
        /// The forms above, the relation filed under the given category at the default priority.
        /// </summary>
        public FaceAreaRangeRelation(INominalFace seedNomFaceA, INominalFace seedNomFaceB, ICollection<INominalFace> nomFaces, RelationCategory category, double minArea, double maxArea, SearchInfo searchInfo)
            : base(RelationType.FaceAreaWithinRange, seedNomFaceA, nomFaces, searchInfo, category) {
            this.minArea   = minArea;
            this.maxArea   = maxArea;
            this.searchInfo = searchInfo;
            this.seedNomFaceB = seedNomFaceB;
        }
        public FaceAreaRangeRelation(ICollection<INominalFace> seedNomFaces, ICollection<INominalFace> nomFaces, ISearchCriteria<INominalFace> searchCriteria, RelationCategory category, double minArea, double maxArea, SearchInfo searchInfo)
            : base(RelationType.FaceAreaWithinRange, (seedNomFaces == null || seedNomFaces.Count == 0) ? null : seedNomFaces.First(), nomFaces, searchCriteria, searchInfo, category) {
            this.minArea = minArea;
            this.maxArea = maxArea;
            this.searchInfo = searchInfo;
            if (seedNomFaces != null && seedNomFaces.Count > 1) {
                this.seedNomFaceB = seedNomFaces.Skip(1).First();
            }
        }
        #endregion
        #region Properties      
        public override IPowerSelectionScripter Scripter {
          get {
            // Builds a new scripter on each read, so it carries the bounds and flag current at
            // that moment.
            return new FaceAreaRangeScripter(minArea, maxArea, seedNomFaceB, searchInfo, _fromSeed);
          }
        }                
        public INominalFace SeedFace {
            get {
                return this.Seed as INominalFace;
            }
        }        
        public double MinArea {
            get {
                return minArea;
            }
        }
        public double MaxArea {
            get {
                return maxArea;
            }
        }   
        public SearchInfo SearchInfo {
            get {
                return this.searchInfo;
            }
        }		
		#endregion
        #region Fields 
        private double   minArea;
        private double   maxArea;        
        readonly private SearchInfo searchInfo;
        private INominalFace seedNomFaceB;        
        /// <summary>
        /// Only ever set to false, by a successful bound edit.
        /// </summary>
        private bool _fromSeed = true;
		#endregion
        #region Methods        
		public override string Name {
            get {
                const string sMinStr = "minArea";
                const string sMaxStr = "maxArea";
              
                // Area values use the squared form of a local copy of the default units, the same
                // formatting TryGetValue uses.
                string minValueString = Length.Format(this.minArea, Units.Default.CreateLocalCopy().Squared, false);
                string maxValueString = Length.Format(this.maxArea, Units.Default.CreateLocalCopy().Squared, false); 
                
                // The href carries the key that TryGetValue and TrySetValue switch on. For
                // example, a minimum of 4 gives an anchor with href minArea and the formatted 4 as
                // its text, plus the color attribute when HyperlinkColor is not empty.
                string minLink = string.Format("<a href=\"{0}\" {2}>{1}</a>", sMinStr, minValueString, ParameterizedRelationHelper.HyperlinkColor);
                string maxLink = string.Format("<a href=\"{0}\" {2}>{1}</a>", sMaxStr, maxValueString, ParameterizedRelationHelper.HyperlinkColor);
               
                return string.Format(Resources.FaceAreaRangeParameterized, ParameterizedRelationHelper.CharGreaterOrEqual, minLink, ParameterizedRelationHelper.CharSmallerOrEqual, maxLink);
            }
        }		
        public bool TryGetValue(string hrefValue, out string value, out Type type) {
          // Split with no arguments breaks on whitespace, and only the first word is used as the
          // key, so words after it are ignored.
          string[] values = hrefValue.Split();
		  if (values.Length < 1) {
                  return TryGetHelper.Failed(out value, out type);
          }
          switch (values[0]) {
            case "minArea":
              value = Length.Format(this.minArea, Units.Default.CreateLocalCopy().Squared, false);
              type = typeof(double);
              return true;
            case "maxArea":
              value = Length.Format(this.maxArea, Units.Default.CreateLocalCopy().Squared, false);
              type = typeof(double);
              return true;
            default:
              return TryGetHelper.Failed(out value, out type);
          }	  
        }
        public bool TrySetValue(RelationSyncEvents relationSyncEvents, string hrefValue, String newValueText) {
            // Unlike TryGetValue, this matches the whole text exactly, so a key followed by other
            // words returns false here.
            switch(hrefValue) {
                case "minArea":
                    return SetMinValue(relationSyncEvents, newValueText);                        
                case "maxArea":
                    return SetMaxValue(relationSyncEvents, newValueText);                        
            }
            return false;  
        }
        
        private bool SetMinValue(RelationSyncEvents relationSyncEvents, string newValueText) {
            double newValue;
            // Parses as a length to the power 2 in the default units; unparsable text returns
            // false and leaves the relation untouched.
            if (!Length.ParsePowerofLength(newValueText, Units.Default, 2, out newValue)) {
                return false;
            }
            
            RelationSearch relationSearch = new RelationSearch(relationSyncEvents);            
            // The search gets the new minimum and the current maximum before minArea is assigned,
            // so the stored value changes only after the update call returns.
            relationSearch.UpdateFaceAreaRangeRelation(this, newValue, this.maxArea);
            this.minArea = newValue;
             _fromSeed = false;
            return true;
        }     

       

        private bool SetMaxValue(RelationSyncEvents relationSyncEvents, String newValueText) {
            double newValue;
            if (!Length.ParsePowerofLength(newValueText, Units.Default, 2, out newValue)) {
                return false;
            }
            
            RelationSearch relationSearch = new RelationSearch(relationSyncEvents);
            // Mirrors SetMinValue: the current minimum and the new maximum go to the search first.
            relationSearch.UpdateFaceAreaRangeRelation(this, this.minArea, newValue);
            this.maxArea = newValue;
             _fromSeed = false;
            return true;
        }
        #endregion
    }
} // namespace
