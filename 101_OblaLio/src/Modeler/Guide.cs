using OblaLio.Geometry;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace OblaLio.Modeler
{
    /// <summary>
    /// A curve assigned to a body being created in the Modeler API, which allows changes to how that body is constructed, in particular for Loft bodies.
    /// Holds the guide curve, its adjusted (trimmed) curve and the recorded relationship of the guide to each section's profile.
    /// </summary>
    public partial class Guide
    {
        private OblaLio.Geometry.ITrimmedCurve guideTcurve;
        private IList<OblaLio.Geometry.ITrimmedCurve> allTcurvesInGuide;
        private OblaLio.Geometry.ITrimmedCurve adjustedGuideTcurve;
        private double precision;
        private OblaLio.Geometry.Matrix transform;
        private IDictionary<int, Hashtable> relationshipToProfiles;
        private double allowedDiscontinuity;

        /// <summary> Constructs default Guide.
        /// Used in special cases.</summary>
        public Guide() :
            this(null, OblaLio.Geometry.Accuracy.LengthAccuracy, OblaLio.Geometry.Matrix.Identity, null)
        {
        }
        /// <summary> Constructs Guide from one ITrimmedCurve.</summary>
        /// <param name="guideTcurve">This is the primary curve for which a Guide is being built.This curve should not be closed.</param>
        ///
        public Guide(OblaLio.Geometry.ITrimmedCurve guideTcurve) :
            this(guideTcurve, OblaLio.Geometry.Accuracy.LengthAccuracy, OblaLio.Geometry.Matrix.Identity, null)
        {
        }

        /// <summary> Constructs Guide from one ITrimmedCurve with its precision and transform.</summary>
        public Guide(OblaLio.Geometry.ITrimmedCurve guideTcurve, double precision, OblaLio.Geometry.Matrix transform) :
            this(guideTcurve, precision, transform, null)
        {
        }

        /// <summary> Constructs Guide; the guide curve starts the list of its curves, and the relationships to the profiles are recorded later when null.</summary>
        public Guide(OblaLio.Geometry.ITrimmedCurve guideTcurve, double precision, OblaLio.Geometry.Matrix transform, IDictionary<int, Hashtable> relationshipToProfiles)
        {
            this.guideTcurve = guideTcurve;
            this.allTcurvesInGuide = new List<OblaLio.Geometry.ITrimmedCurve>();
            if (guideTcurve != null)
                this.allTcurvesInGuide.Add(guideTcurve);
            this.precision = precision;
            this.transform = transform;
            this.relationshipToProfiles = relationshipToProfiles;
        }

        /// <summary> This is the primary curve for which a Guide is being built.  This curve should not be closed. </summary>
        public OblaLio.Geometry.ITrimmedCurve GuideTcurve
        {
            get
            {
                return guideTcurve;
            }
        }
        /// <summary> All trimmed curves that make up the guide. </summary>
        public IList<OblaLio.Geometry.ITrimmedCurve> AllTcurvesInGuide
        {
            get
            {
                return allTcurvesInGuide;
            }
        }
        /// <summary> The guide curve trimmed to match the profiles. </summary>
        public OblaLio.Geometry.ITrimmedCurve AdjustedGuideTcurve
        {
            get
            {
                return adjustedGuideTcurve;
            }
            set
            {
                adjustedGuideTcurve = value;
            }
        }
        /// <summary> Precision of the guide. </summary>
        public double Precision
        {
            get
            {
                return precision;
            }
            set
            {
                precision = value;
            }
        }
        /// <summary> Transformation of the guide. </summary>
        public OblaLio.Geometry.Matrix Transform
        {
            get
            {
                return transform;
            }
        }
        /// <summary> Recorded relationship of the guide to the profile of each section, keyed by section number.
        /// Each entry holds "isCrossing", "pointOnGuide", "pointOnProfile" and, when assigned, "distance".</summary>
        public IDictionary<int, Hashtable> RelationshipToProfiles
        {
            get
            {
                return relationshipToProfiles;
            }
        }
        /// <summary> Tangency radius allowed. </summary>
        public double AllowedDiscontinuity
        {
            get
            {
                return allowedDiscontinuity;
            }
            private set
            {
                allowedDiscontinuity = value;
            }
        }
        /// <summary>Records the relationship between a section's profile and this guide and, for the first and last sections,
        /// trims the adjusted guide curve to the profiles.</summary>
        /// <param name="secNum">Number of the section whose relationship is recorded.</param>
        /// <param name="sectionsQuant">Total number of sections.</param>
        /// <param name="combinedPrec">Tolerance used when comparing points.</param>
        /// <param name="isCrosssing">Whether the guide crosses the profile.</param>
        /// <param name="guideVergeP">Point on the guide.</param>
        /// <param name="pointOnProfile">Point on the profile.</param>
        /// <param name="distToClosestProfileCurve">Distance to record; when null, the distance between the guide point and the profile point is used.</param>
        /// <returns>false if the guide does not cross the profile, or, for the last section, if the first or last profile is not crossed; otherwise true.</returns>
        public bool AssignRelationshipToProfile(int secNum, int sectionsQuant, double combinedPrec, bool isCrosssing, Point3D guideVergeP, Point3D pointOnProfile, double? distToClosestProfileCurve)
        {
            // The table is created lazily, so it stays null until the first relationship is
            // recorded for any section.
            if (relationshipToProfiles == null)
            {
                relationshipToProfiles = new Dictionary<int, Hashtable>();
            }
            Hashtable pp;
            // A repeat call for the same section reuses its table and overwrites every entry, so
            // the last call wins.
            if (!relationshipToProfiles.TryGetValue(secNum, out pp))
            {
                pp = new Hashtable();
                relationshipToProfiles.Add(secNum, pp);
            }
            pp["isCrossing"] = isCrosssing;
            pp["pointOnGuide"] = guideVergeP;
            pp["pointOnProfile"] = pointOnProfile;
            // With no distance given, the straight-line gap is used; a guide point at (0,0,0) and
            // a profile point at (3,4,0) record 5.
            var pDist = distToClosestProfileCurve != null ? distToClosestProfileCurve.Value : (guideVergeP - pointOnProfile).Magnitude;
            pp["distance"] = pDist;
            // Build up curve to match extent from Profile 1, the first...
            if (!isCrosssing)
                return false;
            // Only the first and last sections trim the adjusted guide; inner sections just record
            // their data and succeed.
            if ((secNum != 0) && (secNum != (sectionsQuant - 1)))
                return true;
            // We should not be interested in Closed/Flush(tangent,definition) curves, but anything else...
            if ((!TrimmedCurve.IsClosed(adjustedGuideTcurve)))
                for (int i = 0; i <= 1; i++)
                {
                    Point3D startPt, endPt;
                    if (i == 0)
                    {
                        startPt = adjustedGuideTcurve.StartPoint;
                        endPt = adjustedGuideTcurve.EndPoint;
                    }
                    else
                    {
                        startPt = adjustedGuideTcurve.EndPoint;
                        endPt = adjustedGuideTcurve.StartPoint;
                    }
                    // The profile point must sit at one end of the adjusted curve; for the last
                    // section the first section's profile point must also sit at the other end, so
                    // no trimming is needed.
                    if (pointOnProfile.IsInVicinity(startPt, combinedPrec))
                        if (secNum != (sectionsQuant - 1) || (RelationshipToProfiles[0].ContainsKey("pointOnProfile") && ((Point3D)RelationshipToProfiles[0]["pointOnProfile"]).IsInVicinity(endPt, combinedPrec)))
                            return true;
                }
            // Check on relationship to profiles, the current guide overhang - ideally our guide closes to coincide with the rest of the profiles/closest portion of the profile(s),
            // pulling off any portions that would extend past the region of the other profiles is desired so prevent too much guide work, but we have to output true, so...:
            var guideData = ((IHasCurve)guideTcurve).ProjectPoint(pointOnProfile);
            double guideCurveParam = guideData.Param;
            Interval newIntervalLimits = guideTcurve.Interval;
            double firstSectProjParam = 0.0;
            if (secNum == (sectionsQuant - 1))
            {
                // The last section trims only if both end sections were recorded as crossing;
                // section 0 must already exist here.
                if (!(bool)RelationshipToProfiles[0]["isCrossing"] || !(bool)RelationshipToProfiles[secNum]["isCrossing"])
                    return false;
                var firstSectPoint = (Point3D)RelationshipToProfiles[0]["pointOnProfile"];
                firstSectProjParam = ((IHasCurve)guideTcurve).ProjectPoint(firstSectPoint).Param;
            }
            if (!TrimmedCurve.IsClosed(adjustedGuideTcurve))
            {
                if (secNum == (sectionsQuant - 1))
                    newIntervalLimits = new Interval(Math.Min(firstSectProjParam, guideCurveParam), Math.Max(firstSectProjParam, guideCurveParam));
                else
                    newIntervalLimits = adjustedGuideTcurve.Interval;
            }
            else if (secNum == (sectionsQuant - 1))
            {
                // On a closed guide, the two points split the loop into two arcs; this is the
                // length of the arc that does not pass the seam.
                var curveLength = Math.Abs(guideCurveParam - firstSectProjParam);
                // For a closed guide connected to profiles, we should get the shortest curve distance per profile, using interval changing directions, being appropriate...
                var guideInterval = adjustedGuideTcurve.Interval;
                // The shorter arc is kept; on a span of 10 with parameters 2 and 9, the direct arc
                // is 7 against 3 across the seam, so the seam side is chosen.
                if (curveLength < (guideInterval.Span - curveLength))
                {
                    newIntervalLimits = new Interval(Math.Min(firstSectProjParam, guideCurveParam),
                        Math.Max(firstSectProjParam, guideCurveParam));
                }
                else
                {
                    if (firstSectProjParam < guideCurveParam)
                    {
                        newIntervalLimits = (guideCurveParam - firstSectProjParam > guideCurveParam - guideInterval.Start +
                            firstSectProjParam - guideInterval.Start) ?
                            (new Interval(guideCurveParam, guideInterval.Span - firstSectProjParam)) :
                            (new Interval(guideCurveParam, guideInterval.Span + firstSectProjParam));
                    }
                    else
                    {
                        newIntervalLimits = (firstSectProjParam - guideCurveParam > guideCurveParam - guideInterval.Start +
                            firstSectProjParam - guideInterval.Start) ?
                            (new Interval(firstSectProjParam, guideInterval.Span - guideCurveParam)) :
                            (new Interval(firstSectProjParam, guideInterval.Span + guideCurveParam));
                    }
                }
            }
            else
                newIntervalLimits = adjustedGuideTcurve.Interval;
            // A new trimmed curve is built only when the interval differs from the original
            // guide's, so an unchanged interval keeps the current adjusted curve.
            if (!newIntervalLimits.Equals(guideTcurve.Interval))
                adjustedGuideTcurve = TrimmedCurve.Create(((IHasCurve)guideTcurve).Curve, newIntervalLimits);

            // Reaching here always reports success, whether or not the curve was trimmed.
            return true;

        }
        //--------------------------------------------------------------------------
        /// <summary>Captures the relationship between a profile and a given guide(s) for later comparison and use when it is unclear whether a profile has its proper data, used when checking result of splitting profiles/curves specifically.</summary>
        public bool CheckRelationshipToProfile(int secNum, int SectionsQ, ILoftSection section, double prec, bool isWithRecord)
        {
            Hashtable checkTable = null;
            if (isWithRecord)
            {
                if (relationshipToProfiles == null)
                {
                    relationshipToProfiles = new Dictionary<int, Hashtable>();
                }
                if (!relationshipToProfiles.TryGetValue(secNum, out checkTable))
                {
                    checkTable = new Hashtable();
                    relationshipToProfiles.Add(secNum, checkTable);
                }
                else
                {
                    // With recording on, an existing entry is returned as is, so a section is
                    // checked against the profile curves only once.
                    return (bool)checkTable["isCrossing"];
                }
            }
            bool returnVal = false;
            Point3D startPt = Point3D.UnDefined;
            Point3D endPt = Point3D.UnDefined;
            foreach (ITrimmedCurve cc in section.Curves)
            {
                double length;
                Point3D profilePt, guidePt;
                // A profile curve counts only if a closest span exists and its length is no more
                // than the tolerance.
                if (!(DefaultModeler.Modeler.TryGetClosestSpan(cc, GuideTcurve, out profilePt, out guidePt, out length) && Accuracy.CompareDoubles(length, prec) != 1))
                    continue;
                startPt = guidePt;
                // For the first and last sections the touch point must also lie at one end of the
                // guide, otherwise the next profile curve is tried.
                if ((secNum == 0 || secNum == SectionsQ - 1) && (!startPt.IsInVicinity(GuideTcurve.StartPoint, prec) && !startPt.IsInVicinity(GuideTcurve.EndPoint, prec)))
                {
                    startPt = Point3D.UnDefined;
                    continue;
                }
                returnVal = true;
                endPt = profilePt;
                // The first matching profile curve decides the result; later curves are not
                // examined.
                break;
            }
            // When nothing matches, the table records false with undefined points, which later
            // calls return without rechecking.
            if (isWithRecord)
            {
                checkTable["isCrossing"] = returnVal;
                checkTable["pointOnGuide"] = startPt;
                checkTable["pointOnProfile"] = endPt;
            }
            return returnVal;
        }
    }
}
