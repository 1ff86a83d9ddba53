/*
 * Keeps a same-length beam relation whose length and comparison the user can edit through links in
 * its name. Name writes two anchors whose hrefs, "comparison" and "length", are the keys that
 * TryGetValue reads and that TrySetValue routes to SetComparisonValue or SetLengthValue. Each
 * setter passes the new value to a RelationSearch built over the sync events, then stores it on
 * the relation. Update refreshes the friends from the search criteria when there are any, and
 * Scripter snapshots length, comparison and fromSeed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Nominal;
using OblaLio.Serialization;
using OblaLio.Sketch;

namespace OblaLio.Inference
{
  /// <summary>
  /// Both constructors fix the relation type to SameLength and the priority to 100.
  /// </summary>
  public class BeamLengthRelation : BeamInferredRelation, IParameterizedRelation
  {
      /// <summary>
      /// The attribute attaches LengthComparisonConverter to this enum, so TypeDescriptor-based
      /// conversion of its values goes through the symbol mapping below.
      /// </summary>
      [TypeConverter(typeof(LengthComparisonConverter))]
      public enum LengthComparison
      {
          SmallerOrEqual,
          Equal,
          LargerOrEqual
      }
      private class LengthComparisonConverter : MappedEnumConverter
      {
          public LengthComparisonConverter()
          {
              AddMapping(LengthComparison.SmallerOrEqual, "≤");
              AddMapping(LengthComparison.Equal, "=");
              AddMapping(LengthComparison.LargerOrEqual, "≥");
          }
      }
      #region variables
      /// <summary>
      /// Target length, formatted and parsed with Units.Default, and replaced when the user edits
      /// the length link.
      /// </summary>
      private double length;
      /// <summary>
      /// Neither constructor sets this, so it starts at the enum's first value, SmallerOrEqual,
      /// until SetComparisonValue changes it.
      /// </summary>
      private LengthComparison comparison;
      /// <summary>
      /// True while the length still comes from the seed; SetLengthValue clears it,
      /// SetComparisonValue leaves it alone, and Scripter records it.
      /// </summary>
      private bool fromSeed;
      private readonly BeamSearchInfo beamSearchInfo;
      /// <summary>
      /// Stays null with the first constructor, which makes Update return false without searching.
      /// </summary>
      readonly ISearchCriteria<IBeam> searchCriteria;
      #endregion

      #region constructors
      /// <summary>
      /// Initializes a new instance of the <see cref="BeamLengthRelation"/> class.
      /// </summary>
      /// <param name="seedBeam">The seed <see cref="IBeam"/>.</param>
      /// <param name="friendBeams">The collection of <see cref="ISketchCurve"/>s related to <paramref name="seedBeam"/>.</param>
      public BeamLengthRelation(IBeam seedBeam, ICollection<ISketchCurve> friendBeams, double length, BeamSearchInfo beamSearchInfo) : base(RelationType.SameLength, seedBeam, friendBeams, 100)
      {
          this.length = length;
          this.beamSearchInfo = beamSearchInfo;
          this.fromSeed = true;
      }
      /// <summary>
      /// Initializes a new instance of the <see cref="BeamLengthRelation"/> class.
      /// </summary>
      /// <param name="seedBeam">The seed <see cref="IBeam"/>.</param>
      /// <param name="friendBeams">The collection of <see cref="ISketchCurve"/>s related to <paramref name="seedBeam"/>.</param>
      public BeamLengthRelation(IBeam seedBeam, ICollection<ISketchCurve> friendBeams, double length, BeamSearchInfo beamSearchInfo, ISearchCriteria<IBeam> searchCriteria) : base(RelationType.SameLength, seedBeam, friendBeams, 100)
      {
          this.length = length;
          this.beamSearchInfo = beamSearchInfo;
          this.searchCriteria = searchCriteria;
          this.fromSeed = true;
      }
      #endregion
      #region Properties>
      /// <summary>
        /// Seed beam
        /// </summary>
      public IBeam SeedBeam
      {
          get
          {
              return Seed as IBeam;
          }
      }
      public BeamSearchInfo BeamSearchInfo
      {
          get { return beamSearchInfo; }
      }

      /// <summary>
      /// Get's the scripter for the relation.
      /// </summary>
      public override IPowerSelectionScripter Scripter
      {
          get
          {
              // Built afresh on every read, so a scripter already returned keeps the length,
              // comparison and fromSeed it was given.
              return new BeamLengthRelationScripter(beamSearchInfo, length, comparison, fromSeed);
          }
      }


      public override string Name
      {
          get
          {

              // These href strings must match the keys TryGetValue and TrySetValue compare
              // against, or a clicked link finds no parameter.
              string valueTextLink = "length";
              string comparisonTextLink = "comparison";
              string comparisonText = StringHelper.ConvertToString(comparison);
              // Only the comparison symbol goes through EncodeHtml; the formatted length is
              // inserted into its anchor as is.
              comparisonText = ParameterizedRelationHelper.EncodeHtml(comparisonText);
              string comparisonHref = string.Format("<a href=\"{0}\" {2}>{1}</a>", comparisonTextLink, comparisonText, ParameterizedRelationHelper.HyperlinkColor);
              string valueString = OblaLio.Numeric.Length.Format(length, OblaLio.Numeric.Units.Default, false);
              string valueHref = string.Format("<a href=\"{0}\" {2}>{1}</a>", valueTextLink, valueString, ParameterizedRelationHelper.HyperlinkColor);
              // The resource format receives the comparison link as {0} and the length link as
              // {1}.
              return string.Format(Properties.Resources.BeamLengthParameterized, comparisonHref, valueHref);
          }
      }
      #endregion
        public override bool Update(RelationSyncEvents syncEvents)
        {
            if (searchCriteria == null)
                return false;
            var foundFaces = searchCriteria.ExecuteFind(syncEvents);
            // A null result keeps the current friends and reports no update; otherwise the found
            // beams replace them.
            if (foundFaces == null)
                return false;
            this.ReplaceFriends(foundFaces);
            return true;
        }
        #region IParameterizedRelation Members

      public bool TryGetValue(string hrefValue, out string value, out Type type)
      {
          // Split with no arguments breaks on whitespace and only the first token is matched, so
          // "length extra" still reads the length.
          string[] parts = hrefValue.Split();
          if (parts.Length < 1)
          {
              return TryGetHelper.Failed(out value, out type);
          }

          if (parts[0] == "length")

          {
              value = OblaLio.Numeric.Length.Format(length, OblaLio.Numeric.Units.Default, false);
              type = typeof(double);
              return true;
          }
          else if (parts[0] == "comparison")
          {
              value = StringHelper.ConvertToString(comparison);
              type = comparison.GetType();
              return true;
          }
          return TryGetHelper.Failed(out value, out type);
      }

      public bool TrySetValue(RelationSyncEvents relationSyncEvents, string hrefValue, string newValueText)
      {
          // Unlike TryGetValue, the whole href must equal the key here, with no splitting.
          if (hrefValue == "length")
          {
              return this.SetLengthValue(relationSyncEvents, newValueText);
          }
          else if (hrefValue == "comparison")
          {
              return this.SetComparisonValue(relationSyncEvents, newValueText);
          }
          return false;
      }

      private bool SetLengthValue(RelationSyncEvents relationSyncEvents, string newValueText)
      {
          double newLengthSetback;
          // Text that does not parse as a length in the default units leaves the relation
          // unchanged and returns false.
          if (!OblaLio.Numeric.Length.Parse(newValueText, OblaLio.Numeric.Units.Default, out newLengthSetback))
              return false;

            var search = new RelationSearch(relationSyncEvents);

            // The new length is passed as an argument because the field still holds the old one at
            // this point; the current comparison is kept.
            search.UpdateBeamLengthRelation(this, newLengthSetback, this.comparison);
          this.length = newLengthSetback;
          // A user-set length no longer comes from the seed, so the next scripter is built with
          // fromSeed false.
          this.fromSeed = false;
          return true;
        }
        private bool SetComparisonValue(RelationSyncEvents relationSyncEvents, string newValueText)
        {
            // Unlike SetLengthValue there is no parse check, so this setter reports true whenever
            // the conversion returns.
            LengthComparison newLengthComparison = StringHelper.ConvertFromStringTo<LengthComparison>(newValueText);

            var search = new RelationSearch(relationSyncEvents);
            
            // The search gets the stored length with the new comparison, before the field itself
            // is updated.
            search.UpdateBeamLengthRelation(this, length, newLengthComparison);
          this.comparison = newLengthComparison;
          return true;
      }
      #endregion
  }
}
