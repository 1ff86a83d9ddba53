/*
 * Builds and evaluates datum features for cylindrical faces, from either one face or a set of
 * faces that share an axis and radius. Both TryCreate overloads follow the same path: move from
 * the given face to its master, find or create a cylindrical surface feature, wrap it in a new
 * labelled definition in the root part, evaluate it in the part's context, and map the result back
 * to the caller's occurrence if the input was one. The evaluated datum exposes its cylinder and
 * its datum axis through lazily filled caches. Update clears those caches so that the next query
 * rebuilds them.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using System.Linq;

namespace OblaLio
{
    public class CylindricalSurfaceDatumFeature : DatumFeature, ICylindricalSurfaceDatumFeature
    {
        /// <summary>
        /// Single-face overload; on any failure it returns false with the out value left null.
        /// </summary>
        public static bool TryCreate(INominalFace nominalFace,
                                     out ICylindricalSurfaceDatumFeature cylindricalSurfaceDatumFeature,
                                     bool patternMemberOnly = false)
        {
            Argument.IsNotNull("nominalFace", nominalFace);

            cylindricalSurfaceDatumFeature = null;

            // A face whose geometry is not a cylinder gives a null from GetGeometry, so the method
            // stops before any feature or label is created.
            if ((nominalFace == null) || (nominalFace.GetGeometry<OblaLio.Geometry.ICylinder>() == null))
            {
                return false;
            }

            IOccurrence nominalFaceOcc = nominalFace as IOccurrence;
            // The feature and the definition are built on the master face and its root part, so
            // they belong to the part definition and not to an assembly instance; the occurrence
            // is reapplied at the end.
            INominalFace master = nominalFace.GetMaster<INominalFace>();
            IPart part = master.GetRootPartMaster();
            ICylindricalSurfaceFeature cylindricalSurfaceFeature = null;
            IFeature feature = null;
            // An existing feature on the master face is reused; TryCreate runs only when the
            // lookup fails, because the && short-circuits.
            if (!OblaLio.Feature.TryGetFeature(master, out feature, patternMemberOnly) &&
                !OblaLio.Feature.TryCreate(master, out feature, patternMemberOnly))
            {
                return false;
            }

            cylindricalSurfaceFeature = feature as ICylindricalSurfaceFeature;

            if (cylindricalSurfaceFeature == null)
            {
                return false;
            }

            // Each successful call builds a new definition, labelled with whatever LabelGenerator
            // returns next for the part.
            var datumFeatureDef = new CylindricalSurfaceDatumFeatureDef(part.Definition,
                                                                        LabelGenerator.GetNextLabel(part),
                                                                        cylindricalSurfaceFeature);

            cylindricalSurfaceDatumFeature = datumFeatureDef.GetEvaluation(part.Context);

            // If the caller passed an occurrence face, the master-level datum is swapped for its
            // equivalent occurrence, so the result lives in the same instance context as the input
            // face.
            if (nominalFaceOcc != null)
            {
                cylindricalSurfaceDatumFeature =
                    nominalFaceOcc.GetEquivalentOccurrence<ICylindricalSurfaceDatumFeature>(cylindricalSurfaceDatumFeature);
            }

            return(true);
        }

        /// <summary>
        /// Multi-face overload; the faces are reduced to masters, and then to those coaxial with
        /// the first master and of equal radius.
        /// </summary>
        public static bool TryCreate(
            ICollection<INominalFace> nominalFacesIn,
            out ICylindricalSurfaceDatumFeature cylindricalSurfaceDatumFeature)
        {
            Argument.IsNotNull("nominalFacesIn", nominalFacesIn);
            Argument.IsGreaterThan("nominalFacesIn", nominalFacesIn.Count, 0);
            Argument.IsNotNull("nominalFacesIn", nominalFacesIn.First());

            cylindricalSurfaceDatumFeature = null;

            // Returns false with the out value null for an empty collection or a null first
            // element.
            if ((nominalFacesIn == null)||
                (nominalFacesIn.Count == 0)||
                (nominalFacesIn.First() == null))
            {
                return false;
            }

            IPart part = null;
            IOccurrence nominalFaceFirstOcc = null;

            var nominalFaces = new List<INominalFace>();
            // The part and the occurrence used for the result both come from the first face; any
            // later face whose master belongs to a different root part makes the whole call fail.
            foreach (INominalFace nominalFace in nominalFacesIn)
            {
                INominalFace master = nominalFace.GetMaster<INominalFace>();
                if (part == null)
                {
                    part = master.GetRootPartMaster();
                    nominalFaceFirstOcc = nominalFace as IOccurrence;
                }
                else
                {
                    if (part != master.GetRootPartMaster())
                    {
                        return false;
                    }
                }
                nominalFaces.Add(master);
            }

            INominalFace firstNomFace = nominalFaces.First();
            if (firstNomFace == null)
            {
                return (false);
            }

            // Only the first master face is checked for cylinder geometry, so a non-cylindrical
            // first face fails the call even when the others are cylinders.
            OblaLio.Geometry.ICylinder firstCylinder = firstNomFace.GetGeometry<OblaLio.Geometry.ICylinder>();

            if (firstCylinder == null)
            {
                return (false);
            }

            var commonFaces = new List<INominalFace>();

            // Non-cylindrical faces are dropped silently. Example: A (axis L, r 5), B (axis L, r
            // 5) and C (axis L, r 8) leave commonFaces as {A, B}.
            foreach (INominalFace face in nominalFaces)
            {
                OblaLio.Geometry.ICylinder cylinder = face.GetGeometry<OblaLio.Geometry.ICylinder>();
                if (cylinder != null)
                {
                    if (OblaLio.Geometry.Line.Coincident(firstCylinder.Axis, cylinder.Axis))
                    {
                        if (OblaLio.Geometry.Accuracy.EqualLengths(firstCylinder.Radius, cylinder.Radius))
                        {
                            commonFaces.Add(face);
                        }
                    }
                }
            }

            if (commonFaces.Count < 1)
            {
                return(false);
            }


            ICylindricalSurfaceFeature cylindricalSurfaceFeature = null;
            IFeature feature = null;
            // The feature is looked up or created for the filtered face set, always with
            // patternMemberOnly false.
            if (!OblaLio.Feature.TryGetFeature(commonFaces, out feature, false) &&
                !OblaLio.Feature.TryCreate(commonFaces, out feature, false))
            {
                return false;
            }

            cylindricalSurfaceFeature = feature as ICylindricalSurfaceFeature;

            if (cylindricalSurfaceFeature == null)
            {
                return false;
            }

            var datumFeatureDef = new CylindricalSurfaceDatumFeatureDef(part.Definition,
                                                                        LabelGenerator.GetNextLabel(part),
                                                                        cylindricalSurfaceFeature);

            cylindricalSurfaceDatumFeature = datumFeatureDef.GetEvaluation(part.Context);

            // The occurrence mapping uses the first input face only, even when several occurrence
            // faces were passed.
            if (nominalFaceFirstOcc != null)
            {
                cylindricalSurfaceDatumFeature =
                    nominalFaceFirstOcc.GetEquivalentOccurrence<ICylindricalSurfaceDatumFeature>(
                                                                cylindricalSurfaceDatumFeature);
            }

            return (true);
        }

        protected internal CylindricalSurfaceDatumFeature(IEvalContext context, IDatumFeatureDef def)
            : base(context, def)
        {

        }

        public ICylindricalSurfaceDatumFeatureDef Definition
        {
            get
            {
                return (ICylindricalSurfaceDatumFeatureDef)base.Definition;
            }
        }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        /// <summary>
        /// Clearing both caches makes the next TryGetSimulatedDatum or TryGetDatumAxis rebuild its
        /// value from the current determinants.
        /// </summary>
        public override void Update()
        {
            base.Update();
            this.cachedCylinder = null;
            this.cachedDatumAxis = null;
        }

        /// <summary>
        /// The instance is cast to ITransformInstance, so any other instance type throws
        /// InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new CylindricalSurfaceDatumFeatureOcc((ITransformInstance)instance,
                                                         this);
        }

        /// <summary>
        /// Returns an empty collection for a deleted datum. Otherwise it keeps stored faces that
        /// are not deleted and are cylinders. With two or more, it narrows them to faces coaxial
        /// with the first of those faces and of equal radius.
        /// </summary>
        public override ICollection<INominalFace> Determinants
        {
            get
            {
                List<INominalFace> determinants = new List<INominalFace>();

                if (!this.IsDeleted)
                {
                    foreach (INominalFace face in base.Determinants)
                    {
                        if (!face.IsDeleted)
                        {
                            OblaLio.Geometry.ICylinder cyl = face.GetGeometry<OblaLio.Geometry.ICylinder>();
                            if (cyl != null)
                            {
                                determinants.Add(face);
                            }
                        }
                    }

                    // With a single live cylindrical face there is nothing to compare against, so
                    // it is returned as is.
                    if (determinants.Count > 1)
                    {
                        List<INominalFace> candidates = new List<INominalFace>(determinants);
                        determinants.Clear();
                        // The reference is the first surviving face. If the stored first face was
                        // deleted, the next live cylinder sets the axis and radius that the others
                        // must match.
                        OblaLio.Geometry.ICylinder firstCyl = 
                            candidates.First().GetGeometry<OblaLio.Geometry.ICylinder>();
                        foreach (INominalFace face in candidates)
                        {
                            OblaLio.Geometry.ICylinder cyl = face.GetGeometry<OblaLio.Geometry.ICylinder>();
                            if (cyl != null)
                            {
                                if (OblaLio.Geometry.Line.Coincident(firstCyl.Axis, cyl.Axis))
                                {
                                    if (OblaLio.Geometry.Accuracy.EqualLengths(firstCyl.Radius, cyl.Radius))
                                    {
                                        determinants.Add(face);
                                    }
                                }
                            }
                        }
                    }
                }

                return(determinants);
            }
        }

        public override bool TryGetSimulatedDatum(out IGeometry geometry)
        {
            OblaLio.Geometry.ICylinder cylinder;

            bool result = TryGetSimulatedDatum(out cylinder);
            geometry = cylinder;

            return(result);
        }

        /// <summary>
        /// The simulated datum is the cylinder of the first determinant. Determinants rebuilds its
        /// list on every read, so the Count and First calls each filter the faces again.
        /// </summary>
        public bool TryGetSimulatedDatum(out OblaLio.Geometry.ICylinder cylinder)
        {
            bool result = true;
            this.CheckUpdate();

            // A null result is not cached, so a failed lookup is retried on every call until a
            // determinant with cylinder geometry appears.
            if (this.cachedCylinder == null)
            {
                if (this.Determinants.Count > 0)
                {
                    INominalFace face = this.Determinants.First();
                    this.cachedCylinder = face.GetGeometry<OblaLio.Geometry.ICylinder>();
                }

                if (this.cachedCylinder == null)
                {
                    result = false;
                }
            }

            cylinder = this.cachedCylinder;
            return result;
        }

        /// <summary>
        /// The axis comes from DatumAxisHelper. A null or deleted axis is discarded rather than
        /// cached, so later calls try again.
        /// </summary>
        public override bool TryGetDatumAxis(out IDatumAxis datumAxis)
        {
            bool result = true;
            this.CheckUpdate();

            if (this.cachedDatumAxis == null)
            {
                this.cachedDatumAxis = DatumAxisHelper.CreateAxis(this);

                if ((this.cachedDatumAxis == null) || (this.cachedDatumAxis.IsDeleted))
                {
                    this.cachedDatumAxis = null;
                    result = false;
                }
            }

            datumAxis = this.cachedDatumAxis;

            return result;
        }

        #region Private Member Variables

        #region Private Cached Variables
        /// <summary>
        /// Both fields are filled on first use and reset by Update.
        /// </summary>
        private OblaLio.Geometry.ICylinder cachedCylinder;
        private IDatumAxis cachedDatumAxis;
        #endregion
        #endregion
    }
}
