/*
 * Holds a chamfer-face relation whose left and right setbacks the user can edit through links in
 * its name, while the size comparison stays fixed from construction. Name builds "leftSetback" and
 * "rightSetback" anchors and picks a resource format by comparison; TryGetValue and TrySetValue
 * match those same hrefs. TrySetValue hands the chosen field by reference to SetValue, which
 * writes the parsed value and then asks a RelationSearch to update this relation. Scripter leaves
 * out the setbacks until the first edit clears fromSeed.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Nominal;
using OblaLio.Serialization;

namespace OblaLio.Inference
{
   /// <summary>
    /// Represents a relation between faces.
    /// </summary>
    public class ChamferFaceRelation : FaceInferredRelation, IParameterizedRelation
    {
        #region Private Fields (5) 

        /// <summary>
        /// Written in place through ref by SetValue, which the language only allows on a field that
        /// is not readonly.
        /// </summary>
        private double leftSetback;
        private double rightSetback;
        /// <summary>
        /// Readonly and not exposed through any link, so TryGetValue and TrySetValue handle only
        /// the two setbacks.
        /// </summary>
        private readonly SizeComparison comparison;
        private readonly SearchInfo searchInfo;
        /// <summary>
        /// Starts true; the first successful setback edit clears it, which makes Scripter record
        /// both setbacks.
        /// </summary>
        private bool fromSeed = true;

        #endregion Private Fields 

        #region Constructors (2) 

        /// <summary>
        /// Initializes a new instance of the <see cref="ChamferFaceRelation"/> class.
        /// </summary>
        /// <param name="seedNomFace">The seed nominal face.</param>
        /// <param name="nomFaces">The nominal faces.</param>
        /// <param name="comparison">The setback range target value.</param>
        public ChamferFaceRelation(INominalFace seedNomFace, ICollection<INominalFace> nomFaces, int priority, double leftSetback, double rightSetback, SizeComparison comparison, SearchInfo searchInfo) : base(RelationType.EqualOrSmallerSizedChamfer, seedNomFace, nomFaces, searchInfo, priority)
        {
            this.leftSetback = leftSetback;
            this.rightSetback = rightSetback;
            this.comparison = comparison;
            this.searchInfo = searchInfo;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChamferFaceRelation"/> class.
        /// </summary>
        /// <param name="seedNomFace">The seed nominal face.</param>
        /// <param name="nomFaces">The nominal faces.</param>
        /// <param name="searchCriteria">The search information</param>
        /// <param name="comparison">The setback range target value.</param>
        public ChamferFaceRelation(INominalFace seedNomFace, ICollection<INominalFace> nomFaces, ISearchCriteria<INominalFace> searchCriteria, int priority, double leftSetback, double rightSetback, SizeComparison comparison, SearchInfo searchInfo) : base(RelationType.EqualOrSmallerSizedChamfer, seedNomFace, nomFaces, searchCriteria, searchInfo, priority)
        {
            this.leftSetback = leftSetback;
            this.rightSetback = rightSetback;
            this.comparison = comparison;
            this.searchInfo = searchInfo;
        }

        #endregion Constructors 

        #region Public Properties (5) 
        /// <summary>
        /// Gets the left setback.
        /// </summary>
        /// <value>The left setback.</value>
        public double LeftSetback
        {
            get { return this.leftSetback; }
        }
        /// <summary>
        /// Gets the rigth setback.
        /// </summary>
        /// <value>The rigth setback.</value>
        public double RightSetback
        {
            get { return this.rightSetback; }
        }
        /// <summary>
        /// Gets the comparison.
        /// </summary>
        /// <value>The comparison.</value>
        public SizeComparison Comparison
        {
            get { return this.comparison; }
        }
        /// <summary>
        /// Gets the seed.
        /// </summary>
        /// <value>The seed.</value>
        public INominalFace SeedFace
        {
            get
            {
                // Null rather than an exception if Seed is not an INominalFace.
                return Seed as INominalFace;
            }
        }
        public SearchInfo SearchInfo
        {
            get { return this.searchInfo; }
        }
        #endregion Public Properties 
        #region Public Methods (1)
        /// <summary>
        /// Gets the script for the relation.
        /// </summary>
        /// <returns>
        /// The canonical script for the relation.
        /// </returns>

        public override IPowerSelectionScripter Scripter
        {
            get
            {
                // While the setbacks still come from the seed only the comparison and search info
                // are recorded; after an edit both setbacks are recorded too.
                if (this.fromSeed)
                {
                    return new ChamferFaceScripter(comparison, searchInfo);
                }
                return new ChamferFaceScripter(leftSetback, rightSetback, comparison, searchInfo);
            }
        }
        /// <summary>
        /// Get's the name for the relation.
        /// </summary>
        public override string Name
        {
            get
            {
                // These href keys are the ones TryGetValue and TrySetValue compare against.
                string valueTextALink = "leftSetback";
                string valueStringA = OblaLio.Numeric.Length.Format(this.leftSetback, OblaLio.Numeric.Units.Default, false);
                string valueHrefA = string.Format("<a href=\"{0}\" {2}>{1}</a>", valueTextALink, valueStringA, ParameterizedRelationHelper.HyperlinkColor);
                string valueTextBLink = "rightSetback";
                string valueStringB = OblaLio.Numeric.Length.Format(this.rightSetback, OblaLio.Numeric.Units.Default, false);
                string valueHrefB = string.Format("<a href=\"{0}\" {2}>{1}</a>", valueTextBLink, valueStringB, ParameterizedRelationHelper.HyperlinkColor);

                // Each comparison picks its own resource format, which receives the symbol as {0}
                // and the left and right setback links as {1} and {2}.
                switch (comparison)
                {
                    case SizeComparison.Equal:
                        return string.Format(Properties.Resources.EqualSizedChamferParameterized, "=", valueHrefA, valueHrefB);
                    case SizeComparison.SmallerOrEqual:
                        return string.Format(Properties.Resources.EqualOrSmallerSizedChamferParameterized, "≤", valueHrefA, valueHrefB);
                    case SizeComparison.LargerOrEqual:
                        return string.Format(Properties.Resources.LargerOrEqualSizedChamferParameterized, "≥", valueHrefA, valueHrefB);
                    default:
                        // Any other SizeComparison value gives an empty name.
                        return String.Empty;
                }
            }
        }


        #region IParameterizedRelation Members

        public bool TryGetValue(string hrefValue, out string value, out Type type)
        {
            // Whitespace split; only the first token is matched, so extra words after the key are
            // ignored.
            string[] parts = hrefValue.Split();
            if (parts.Length < 1)
            {
                return TryGetHelper.Failed(out value, out type);
            }
            if (parts[0] == "leftSetback")

            {
                // Formatted the same way as in Name, so the value read back matches the link text.
                value = OblaLio.Numeric.Length.Format(this.leftSetback, OblaLio.Numeric.Units.Default, false);
                type = typeof(double);
                return true;
            }
            else if (parts[0] == "rightSetback")
            {
                value = OblaLio.Numeric.Length.Format(this.rightSetback, OblaLio.Numeric.Units.Default, false);
                type = typeof(double);
                return true;
            }
            // An unknown key, including any attempt to read the comparison, fails through
            // TryGetHelper.
            return TryGetHelper.Failed(out value, out type);
        }

        public bool TrySetValue(RelationSyncEvents relationSyncEvents, string hrefValue, string newValueText)
        {
            // The whole href is compared here; the matching field is passed by ref so SetValue
            // writes straight into it.
            if (hrefValue == "leftSetback")
            {
                return this.SetValue(relationSyncEvents, newValueText, ref this.leftSetback);
            }
            else if (hrefValue == "rightSetback")
            {
                return this.SetValue(relationSyncEvents, newValueText, ref this.rightSetback);
            }
            // Unknown keys change nothing.
            return false;
        }

        private bool SetValue(RelationSyncEvents relationSyncEvents, string newValueText, ref double setValue)
        {
            double newSetbackDistance;
            // Unparsable text returns false before the field is touched, so a bad entry leaves
            // both setbacks and fromSeed as they were.
            if (!OblaLio.Numeric.Length.Parse(newValueText, OblaLio.Numeric.Units.Default, out newSetbackDistance))
                return false;
            // The field must hold the new value before the search runs, because
            // UpdateChamferRelation is given only this relation, not the new value.
            setValue = newSetbackDistance;

            var search = new RelationSearch(relationSyncEvents);

            search.UpdateChamferRelation(this);
            // Cleared after the search, so the next Scripter read includes the edited setbacks.
            this.fromSeed = false;
            return true;
        }

        #endregion

        #endregion
    }
}
