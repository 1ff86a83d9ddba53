using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// Implements extensions meant to facilitate most common GD&T operations.
    /// </summary>
    public static class GDTExtensions
    {
        /// <summary>
        /// Tries to get the median plane of the nominal faces from a feature control frame.
        /// The median plane is the plane that passes in the middle of two planar faces.
        /// </summary>
        /// <param name="featureControlFrame">The feature control frame.</param>
        /// <param name="medianPlane">The median plane or null if the plane cannot be computed.</param>
        /// <returns>
        /// True if no problem occurs, false otherwise.
        /// </returns>
        public static bool TryGetMedianPlane(this IFeatureControlFrame featureControlFrame, out IPlane medianPlane)
        {
            medianPlane = null;

            // Exactly two nominal faces are required; any other count yields no median plane.
            if (featureControlFrame == null || featureControlFrame.NominalFaces.Count != 2)
            {
                return false;
            }

            var nominalFaces = featureControlFrame.NominalFaces;

            return nominalFaces.First().TryGetMedianPlane(nominalFaces.Last(), out medianPlane);
        }

        /// <summary>
        /// Tries to get the median plane of the nominal faces from a feature.
        /// The median plane is the plane that passes in the middle of two planar faces.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="medianPlane">The median plane.</param>
        /// <returns>
        /// True if no problem occurs, false otherwise.
        /// </returns>
        public static bool TryGetMedianPlane(this IFeature feature, out IPlane medianPlane)
        {
            medianPlane = null;

            if (feature == null || feature.NominalFacesCount != 2)
            {
                return false;
            }

            var nominalFaces = feature.NominalFaces;

            return nominalFaces.First().TryGetMedianPlane(nominalFaces.Last(), out medianPlane);
        }

        /// <summary>
        /// Determines whether a feature control frame has a median plane.
        /// </summary>
        /// <param name="featureControlFrame">The feature control frame.</param>
        /// <returns>
        ///   <c>true</c> if has median plane; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasMedianPlane(this IFeatureControlFrame featureControlFrame)
        {
            IPlane mp;
            return featureControlFrame.TryGetMedianPlane(out mp);
        }

        /// <summary>
        /// Determines whether a feature has a median plane.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>
        ///   <c>true</c> if has median plane; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasMedianPlane(this IFeature feature)
        {
            IPlane mp;
            return feature.TryGetMedianPlane(out mp);
        }

        /// <summary>
        /// Tries to get the median plane of the two faces.
        /// </summary>
        /// <param name="face1">The first face.</param>
        /// <param name="face2">The second face.</param>
        /// <param name="medianPlane">The median plane.</param>
        /// <returns>True if the operation is successful.</returns>
        public static bool TryGetMedianPlane(this INominalFace face1, INominalFace face2, out IPlane medianPlane)
        {
            medianPlane = null;

            if (!face1.HasMedianPlaneWith(face2))
            {
                return false;
            }

            var plane = face1.GetGeometry<IPlane>();
            // The median plane is the first plane moved halfway toward the second. Example: faces
            // at z = 0 and z = 10 put the origin's projection at z = 10, so the shift is 5.
            var projectedPoint = face2.GetGeometry<IPlane>().ProjectPoint(plane.Origin).Point;

            // compute the median plane

            medianPlane = plane.CreateTransformedCopy(Matrix.CreateTranslation((projectedPoint - plane.Origin) / 2.0));

            return medianPlane != null;
        }

        /// <summary>
        /// Determined whether the two planar faces have a median plane.
        /// </summary>
        /// <param name="face1">The first face.</param>
        /// <param name="face2">The second face.</param>
        /// <returns>True if a median plane can be computed.</returns>
        public static bool HasMedianPlaneWith(this INominalFace face1, INominalFace face2)
        {
            if (face1 == null || face2 == null || face1.GetGeometry<IPlane>() == null || face2.GetGeometry<IPlane>() == null)
            {
                return false;
            }

            // The normals come from the master faces, so the test is independent of any occurrence
            // transform. Opposite normals mean the two faces look at each other or away from each
            // other.
            return Occurrence.GetMaster(face1).ModelerFace.Normal().IsOppositeTo(Occurrence.GetMaster(face2).ModelerFace.Normal());
        }

        /// <summary>
        /// Determines whether a datum feature is perpendicular to a face.
        /// </summary>
        /// <param name="datumFeature">The datum feature.</param>
        /// <param name="face">The face.</param>
        /// <returns>
        ///   <c>true</c> if perpendicular; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPerpendicularTo(this IDatumFeature datumFeature, INominalFace face)
        {
            if (!datumFeature.IsAlive() || !datumFeature.IsValid || !face.IsAlive())
            {
                return false;
            }

            var plane = face.GetGeometry<IPlane>();
            var cylinder = plane == null ? face.GetGeometry<ICylinder>() : null;
            var cone = plane == null && cylinder == null ? face.GetGeometry<ICone>() : null;

            if (plane == null && cylinder == null && cone == null)
            {
                return false;
            }

            IDatumAxis datumAxis;
            if (datumFeature.TryGetDatumAxis(out datumAxis))
            {
                if (plane != null)
                {
                    // A plane is perpendicular to a datum axis when its normal is parallel to that
                    // axis.
                    return plane.Direction.IsParallelTo(datumAxis.Line.Direction);
                }

                if (cylinder != null)
                {
                    // A cylinder or cone is perpendicular to a datum axis when their axes are
                    // perpendicular.
                    return cylinder.Axis.Direction.IsPerpendicularTo(datumAxis.Line.Direction);
                }

                if (cone != null)
                {
                    return cone.Axis.Direction.IsPerpendicularTo(datumAxis.Line.Direction);
                }
            }
            else
            {
                IGeometry simulatedDatum;
                if (datumFeature.TryGetSimulatedDatum(out simulatedDatum))
                {
                    // Only a planar simulated datum is handled. Any other simulated shape gives
                    // false.
                    var simPlane = simulatedDatum as IPlane;
                    if (simPlane == null)
                    {
                        return false;
                    }

                    if (plane != null)
                    {
                        // Two planes are perpendicular when their normals are.
                        return plane.Direction.IsPerpendicularTo(simPlane.Direction);
                    }

                    if (cylinder != null)
                    {
                        // An axis is perpendicular to a plane when it runs along the plane's
                        // normal.
                        return cylinder.Axis.Direction.IsParallelTo(simPlane.Direction);
                    }

                    if (cone != null)
                    {
                        return cone.Axis.Direction.IsParallelTo(simPlane.Direction);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether a datum feature is parallel to a face.
        /// </summary>
        /// <param name="datumFeature">The datum feature.</param>
        /// <param name="face">The face.</param>
        /// <returns>
        ///   <c>true</c> if is parallel; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsParallelTo(this IDatumFeature datumFeature, INominalFace face)
        {
            if (!datumFeature.IsAlive() || !datumFeature.IsValid || !face.IsAlive())
            {
                return false;
            }

            var plane = face.GetGeometry<IPlane>();
            var cylinder = plane == null ? face.GetGeometry<ICylinder>() : null;
            var cone = plane == null && cylinder == null ? face.GetGeometry<ICone>() : null;

            if (plane == null && cylinder == null && cone == null)
            {
                return false;
            }

            IDatumAxis datumAxis;
            if (datumFeature.TryGetDatumAxis(out datumAxis))
            {
                if (plane != null)
                {
                    // A plane is parallel to a datum axis when its normal is perpendicular to that
                    // axis.
                    return plane.Direction.IsPerpendicularTo(datumAxis.Line.Direction);
                }

                if (cylinder != null)
                {
                    return cylinder.Axis.Direction.IsParallelTo(datumAxis.Line.Direction);
                }

                if (cone != null)
                {
                    return cone.Axis.Direction.IsParallelTo(datumAxis.Line.Direction);
                }
            }
            else
            {
                IGeometry simulatedDatum;
                if (datumFeature.TryGetSimulatedDatum(out simulatedDatum))
                {
                    var simPlane = simulatedDatum as IPlane;
                    if (simPlane == null)
                    {
                        return false;
                    }

                    if (plane != null)
                    {
                        return plane.Direction.IsParallelTo(simPlane.Direction);
                    }

                    if (cylinder != null)
                    {
                        return cylinder.Axis.Direction.IsPerpendicularTo(simPlane.Direction);
                    }

                    if (cone != null)
                    {
                        return cone.Axis.Direction.IsPerpendicularTo(simPlane.Direction);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether a datum feature is perpendicular to a direction.
        /// </summary>
        /// <param name="datumFeature">The datum feature.</param>
        /// <param name="direction">The direction.</param>
        /// <returns>
        ///   <c>true</c> if perpendicular; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPerpendicularTo(this IDatumFeature datumFeature, Direction direction)
        {
            if (!datumFeature.IsAlive() || !datumFeature.IsValid || direction.IsZero)
            {
                return false;
            }

            IDatumAxis datumAxis;
            if (datumFeature.TryGetDatumAxis(out datumAxis))
            {
                // An axis datum is perpendicular to a direction when the axis itself is
                // perpendicular to it.
                return direction.IsPerpendicularTo(datumAxis.Line.Direction);
            }

            IGeometry simulatedDatum;
            if (datumFeature.TryGetSimulatedDatum(out simulatedDatum))
            {
                var simPlane = simulatedDatum as IPlane;
                if (simPlane == null)
                {
                    return false;
                }

                // A planar datum is perpendicular to a direction when its normal runs along that
                // direction.
                return direction.IsParallelTo(simPlane.Direction);
            }

            return false;
        }

        /// <summary>
        /// Determines whether a datum feature is parallel to a direction.
        /// </summary>
        /// <param name="datumFeature">The datum feature.</param>
        /// <param name="direction">The direction.</param>
        /// <returns>
        ///   <c>true</c> if is parallel; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsParallelTo(this IDatumFeature datumFeature, Direction direction)
        {
            if (!datumFeature.IsAlive() || !datumFeature.IsValid || direction.IsZero)
            {
                return false;
            }

            IDatumAxis datumAxis;
            if (datumFeature.TryGetDatumAxis(out datumAxis))
            {
                return direction.IsParallelTo(datumAxis.Line.Direction);
            }

            IGeometry simulatedDatum;
            if (datumFeature.TryGetSimulatedDatum(out simulatedDatum))
            {
                var simPlane = simulatedDatum as IPlane;
                if (simPlane == null)
                {
                    return false;
                }

                // A planar datum is parallel to a direction when its normal is perpendicular to
                // that direction.
                return direction.IsPerpendicularTo(simPlane.Direction);
            }

            return false;
        }

        /// <summary>
        /// Determines whether a datum reference is perpendicular to a face.
        /// </summary>
        /// <param name="datumReference">The datum reference.</param>
        /// <param name="face">The face.</param>
        /// <returns>
        ///   <c>true</c> if perpendicular; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPerpendicularTo(this IDatumReference datumReference, INominalFace face)
        {
            if (datumReference == null || datumReference.IsEmpty)
            {
                return false;
            }

            // Only the first feature of the reference is tested; any others in a compound
            // reference are ignored.
            return datumReference[0].DatumFeature.IsPerpendicularTo(face);
        }

        /// <summary>
        /// Determines whether a datum reference is parallel to a face.
        /// </summary>
        /// <param name="datumReference">The datum reference.</param>
        /// <param name="face">The face.</param>
        /// <returns>
        ///   <c>true</c> if is parallel; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsParallelTo(this IDatumReference datumReference, INominalFace face)
        {
            if (datumReference == null || datumReference.IsEmpty)
            {
                return false;
            }

            return datumReference[0].DatumFeature.IsParallelTo(face);
        }

        /// <summary>
        /// Determines whether a datum reference is perpendicular to a direction.
        /// </summary>
        /// <param name="datumReference">The datum reference.</param>
        /// <param name="direction">The direction.</param>
        /// <returns>
        ///   <c>true</c> if perpendicular; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPerpendicularTo(this IDatumReference datumReference, Direction direction)
        {
            if (datumReference == null || datumReference.IsEmpty)
            {
                return false;
            }

            return datumReference[0].DatumFeature.IsPerpendicularTo(direction);
        }

        /// <summary>
        /// Determines whether a datum reference is parallel to a direction.
        /// </summary>
        /// <param name="datumReference">The datum reference.</param>
        /// <param name="direction">The direction.</param>
        /// <returns>
        ///   <c>true</c> if is parallel; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsParallelTo(this IDatumReference datumReference, Direction direction)
        {
            if (datumReference == null || datumReference.IsEmpty)
            {
                return false;
            }

            return datumReference[0].DatumFeature.IsParallelTo(direction);
        }

        /// <summary>
        /// Determines whether a feature is perpendicular to another one.
        /// </summary>
        /// <param name="thisFeature">This feature.</param>
        /// <param name="otherFeature">The other feature.</param>
        /// <returns>
        ///   <c>true</c> if perpendicular; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPerpendicularTo(this IFeature thisFeature, IFeature otherFeature)
        {
            if (!thisFeature.IsAlive() || !thisFeature.IsValid || !otherFeature.IsAlive() || !otherFeature.IsValid)
            {
                return false;
            }

            ILine thisAxis;
            // The Try result is ignored. A null axis marks a planar feature, and the branches
            // below depend on that.
            thisFeature.TryGetAxis(out thisAxis);

            ILine otherAxis;
            otherFeature.TryGetAxis(out otherAxis);

            if (thisAxis != null && otherAxis != null)
            {
                return thisAxis.Direction.IsPerpendicularTo(otherAxis.Direction);
            }

            if (thisAxis != null)
            {
                // this feature of size and other planar feature

                IGeometry otherGeo;
                if (!otherFeature.TryGetGeometry(out otherGeo))
                {
                    return false;
                }

                var otherPlane = otherGeo as IPlane;
                if (otherPlane == null)
                {
                    return false;
                }

                // A feature with an axis is perpendicular to a planar one when the axis runs along
                // the plane's normal.
                return thisAxis.Direction.IsParallelTo(otherPlane.Direction);
            }

            if (otherAxis != null)
            {
                // other feature of size and this planar feature

                IGeometry thisGeo;
                if (!thisFeature.TryGetGeometry(out thisGeo))
                {
                    return false;
                }

                var thisPlane = thisGeo as IPlane;
                if (thisPlane == null)
                {
                    return false;
                }

                return thisPlane.Direction.IsParallelTo(otherAxis.Direction);
            }

            // both planar features

            IGeometry thisGeometry;
            if (!thisFeature.TryGetGeometry(out thisGeometry))
            {
                return false;
            }

            var thisGeometryPlane = thisGeometry as IPlane;

            if (thisGeometryPlane == null)
            {
                return false;
            }

            IGeometry otherGeometry;
            if (!otherFeature.TryGetGeometry(out otherGeometry))
            {
                return false;
            }

            var otherGeometryPlane = otherGeometry as IPlane;

            if (otherGeometryPlane == null)
            {
                return false;
            }

            return thisGeometryPlane.Direction.IsPerpendicularTo(otherGeometryPlane.Direction);
        }

        /// <summary>
        /// Determines whether a feature is parallel to another one.
        /// </summary>
        /// <param name="thisFeature">This feature.</param>
        /// <param name="otherFeature">The other feature.</param>
        /// <returns>
        ///   <c>true</c> if parallel; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsParallelTo(this IFeature thisFeature, IFeature otherFeature)
        {
            if (!thisFeature.IsAlive() || !thisFeature.IsValid || !otherFeature.IsAlive() || !otherFeature.IsValid)
            {
                return false;
            }

            ILine thisAxis;
            thisFeature.TryGetAxis(out thisAxis);

            ILine otherAxis;
            otherFeature.TryGetAxis(out otherAxis);

            if (thisAxis != null && otherAxis != null)
            {
                return thisAxis.Direction.IsParallelTo(otherAxis.Direction);
            }

            if (thisAxis != null)
            {
                // this feature of size and other planar feature

                IGeometry otherGeo;
                if (!otherFeature.TryGetGeometry(out otherGeo))
                {
                    return false;
                }

                var otherPlane = otherGeo as IPlane;
                if (otherPlane == null)
                {
                    return false;
                }

                // A feature with an axis is parallel to a planar one when the axis is
                // perpendicular to the plane's normal.
                return thisAxis.Direction.IsPerpendicularTo(otherPlane.Direction);
            }

            if (otherAxis != null)
            {
                // other feature of size and this planar feature

                IGeometry thisGeo;
                if (!thisFeature.TryGetGeometry(out thisGeo))
                {
                    return false;
                }

                var thisPlane = thisGeo as IPlane;
                if (thisPlane == null)
                {
                    return false;
                }

                return thisPlane.Direction.IsPerpendicularTo(otherAxis.Direction);
            }

            // both planar features

            IGeometry thisGeometry;
            if (!thisFeature.TryGetGeometry(out thisGeometry))
            {
                return false;
            }

            var thisGeometryPlane = thisGeometry as IPlane;
            if (thisGeometryPlane == null)
            {
                return false;
            }

            IGeometry otherGeometry;
            if (!otherFeature.TryGetGeometry(out otherGeometry))
            {
                return false;
            }

            var otherGeometryPlane = otherGeometry as IPlane;
            if (otherGeometryPlane == null)
            {
                return false;
            }

            return thisGeometryPlane.Direction.IsParallelTo(otherGeometryPlane.Direction);
        }

        /// <summary>
        /// Determines whether a feature is perpendicular to a plane.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="plane">The plane.</param>
        /// <returns>
        ///   <c>true</c> if perpendicular; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPerpendicularTo(this IFeature feature, IPlane plane)
        {
            if (!feature.IsAlive() || !feature.IsValid || plane == null)
            {
                return false;
            }

            ILine axis;
            feature.TryGetAxis(out axis);

            if (axis != null)
            {
                // feature of size

                return axis.Direction.IsParallelTo(plane.Direction);
            }

            // planar feature

            IGeometry geometry=null;
            if (!feature.TryGetGeometry(out geometry))
            {
                return false;
            }

            var pl = geometry as IPlane;
            if (pl == null)
            {
                return false;
            }

            return pl.Direction.IsPerpendicularTo(plane.Direction);
        }

        /// <summary>
        /// Determines whether a feature is parallel to a plane.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="plane">The plane.</param>
        /// <returns>
        ///   <c>true</c> if parallel; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsParallelTo(this IFeature feature, IPlane plane)
        {
            if (!feature.IsAlive() || !feature.IsValid || plane == null)
            {
                return false;
            }

            ILine axis;
            feature.TryGetAxis(out axis);

            if (axis != null)
            {
                // feature of size

                return axis.Direction.IsPerpendicularTo(plane.Direction);
            }

            // planar feature

            IGeometry geometry;
            if (!feature.TryGetGeometry(out geometry))
            {
                return false;
            }

            var pl = geometry as IPlane;
            if (pl == null)
            {
                return false;
            }

            return pl.Direction.IsParallelTo(plane.Direction);
        }

        /// <summary>
        /// Determines whether a feature is perpendicular to a direction.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="direction">The direction.</param>
        /// <returns>
        ///   <c>true</c> if perpendicular; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPerpendicularTo(this IFeature feature, Direction direction)
        {
            if (!feature.IsAlive() || !feature.IsValid || direction.IsZero)
            {
                return false;
            }

            ILine axis;
            feature.TryGetAxis(out axis);

            if (axis != null)
            {
                // feature of size

                return axis.Direction.IsPerpendicularTo(direction);
            }

            // planar feature

            IGeometry geometry;
            if (!feature.TryGetGeometry(out geometry))
            {
                return false;
            }

            var plane = geometry as IPlane;
            if (plane == null)
            {
                return false;
            }

            // A plane is perpendicular to a direction when its normal runs along it.
            return plane.Direction.IsParallelTo(direction);
        }

        /// <summary>
        /// Determines whether a feature is parallel to a direction.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="direction">The direction.</param>
        /// <returns>
        ///   <c>true</c> if parallel; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsParallelTo(this IFeature feature, Direction direction)
        {
            if (!feature.IsAlive() || !feature.IsValid || direction.IsZero)
            {
                return false;
            }

            ILine axis;
            feature.TryGetAxis(out axis);

            if (axis != null)
            {
                // feature of size

                return axis.Direction.IsParallelTo(direction);
            }

            // planar feature

            IGeometry geometry;
            if (!feature.TryGetGeometry(out geometry))
            {
                return false;
            }

            IPlane plane = geometry as IPlane;
            if (plane == null)
            {
                return false;
            }

            // A plane is parallel to a direction when its normal is perpendicular to it.
            return plane.Direction.IsPerpendicularTo(direction);
        }

        /// <summary>
        /// Determines whether a datum reference is perpendicular to a feature.
        /// </summary>
        /// <param name="datumReference">The datum reference.</param>
        /// <param name="feature">The feature.</param>
        /// <returns>
        ///   <c>true</c> if perpendicular; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPerpendicularTo(this IDatumReference datumReference, IFeature feature)
        {
            if (datumReference == null || datumReference.IsEmpty)
            {
                return false;
            }

            // Only the first datum feature of the reference is compared with the feature.
            return datumReference[0].DatumFeature.Feature.IsPerpendicularTo(feature);
        }

        /// <summary>
        /// Determines whether a datum reference is parallel to a feature.
        /// </summary>
        /// <param name="datumReference">The datum reference.</param>
        /// <param name="feature">The feature.</param>
        /// <returns>
        ///   <c>true</c> if parallel; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsParallelTo(this IDatumReference datumReference, IFeature feature)
        {
            if (datumReference == null || datumReference.IsEmpty)
            {
                return false;
            }

            return datumReference[0].DatumFeature.Feature.IsParallelTo(feature);
        }

        /// <summary>
        /// Tries to get the simulated datum from a datum reference.
        /// </summary>
        /// <param name="datumReference">The datum reference.</param>
        /// <param name="geometry">.The geometry of the simulated datum.</param>
        /// <returns>
        /// true of the operation is successful.
        /// </returns>
        public static bool TryGetSimulatedDatum(this IDatumReference datumReference, out IGeometry geometry)
        {
            geometry = null;

            if (datumReference == null || datumReference.IsEmpty)
            {
                return false;
            }

            return datumReference[0].DatumFeature.TryGetSimulatedDatum(out geometry);
        }

        /// <summary>
        /// Try to get the datum axis of a datum reference.
        /// </summary>
        /// <param name="datumReference">The datum reference.</param>
        /// <param name="datumAxis">The datum axis.</param>
        /// <returns>
        /// True if the operation is successful.
        /// </returns>
        public static bool TryGetDatumAxis(this IDatumReference datumReference, out IDatumAxis datumAxis)
        {
            datumAxis = null;

            // Only the first datum feature of the reference is used.
            return datumReference[0].DatumFeature.TryGetDatumAxis(out datumAxis);
        }

        /// <summary>
        /// Tries to get the datum reference frame from a feature control frame.
        /// </summary>
        /// <param name="featureControlFrame">The feature control frame.</param>
        /// <param name="drf">The datum reference frame.</param>
        /// <returns>
        /// True if the operation is successful.
        /// </returns>
        public static bool TryGetDatumReferenceFrame(this IFeatureControlFrame featureControlFrame, out List<IPlane> drf)
        {
            drf = null;

            if (!featureControlFrame.IsAlive())
            {
                return false;
            }

            return featureControlFrame.DatumSystem.TryGetDatumReferenceFrame(out drf);
        }

        /// <summary>
        /// Tries to get the datum reference frame from a datum system.
        /// </summary>
        /// <param name="datumSystem">The datum system.</param>
        /// <param name="drf">The datum reference frame.</param>
        /// <returns>
        /// True if the operation is successful.
        /// </returns>
        public static bool TryGetDatumReferenceFrame(this IDatumSystem datumSystem, out List<IPlane> drf)
        {
            drf = null;

            // if the DRF is fully constrained

            IDatumReferenceFrame datumReferenceFrame = datumSystem.DatumReferenceFrame;
            // Only a fully constrained frame yields three planes. They are added in XY, XZ, YZ
            // order.
            if (!datumReferenceFrame.IsFullyConstrained)
            {
                return false;
            }

            // represent the DRF as list of planes which are defined by its origins and its directions
            drf = new List<IPlane>();

            // define the planes of the DRF
            Point3D origin = datumReferenceFrame.Origin;
            Plane planeXY = new Plane(origin, datumReferenceFrame.DirX, datumReferenceFrame.DirY);
            Plane planeXZ = new Plane(origin, datumReferenceFrame.DirX, datumReferenceFrame.DirZ);
            Plane planeYZ = new Plane(origin, datumReferenceFrame.DirY, datumReferenceFrame.DirZ);

            // add the planes
            drf.Add(planeXY);
            drf.Add(planeXZ);
            drf.Add(planeYZ);

            return true;
        }

        /// <summary>
        /// Tries to get the datum reference frame from a simulated plane and two datum features.
        /// </summary>
        /// <param name="simulatedPlane">The simulated plane.</param>
        /// <param name="datumFeatures">The datum features.</param>
        /// <param name="drf">The datum reference frame. This parameter can be null.</param>
        /// <returns>True if the operation is successful.</returns>
        public static bool TryGetDatumReferenceFrame(this IPlane simulatedPlane, ICollection<IDatumFeature> datumFeatures, out List<IPlane> drf)
        {
            drf = null;

            // Exactly two features are expected. They fill the secondary and tertiary slots in
            // enumeration order, behind the given plane as primary.
            if (simulatedPlane == null || datumFeatures == null || datumFeatures.Count != 2)
            {
                return false;
            }

            IPlane[] simulatedPlanes = new IPlane[] { simulatedPlane, null, null };
            ILine[] simulatedAxes = new ILine[] { null, null, null };
            Point3D?[] simulatedPoints = new Point3D?[] { null, null, null };

            // a simulated plane and two datum features give three data

            int i = 0;
            foreach (IDatumFeature datumFeature in datumFeatures)
            {
                ++i;

                // A dead feature leaves its slots null and so contributes no datum.
                if (datumFeature.IsAlive())
                {
                    IGeometry simulatedDatum;

                    // datum features can be simulated by one of these
                    datumFeature.TryGetSimulatedDatum(out simulatedDatum);
                    simulatedPlanes[i] = simulatedDatum as IPlane;
                    var simulatedLine = simulatedDatum as ILine;
                    var simulatedCylinder = simulatedDatum as ICylinder;
                    var simulatedCone = simulatedDatum as ICone;

                    // datum features are represented by axes
                    if (simulatedCylinder != null)
                    {
                        simulatedAxes[i] = simulatedCylinder.Axis;
                    }
                    else if (simulatedCone != null)
                    {
                        simulatedAxes[i] = simulatedCone.Axis;
                    }
                    else
                    {
                        simulatedAxes[i] = simulatedLine;
                    }

                    // Apex of a cone
                    if (simulatedCone != null)
                    {
                        simulatedPoints[i] = simulatedCone.Apex;
                    }
                }
            }

            var planes = new SimulatedDatums<IPlane>(simulatedPlanes);
            var axes = new SimulatedDatums<ILine>(simulatedAxes);
            var points = new SimulatedDatums<Point3D?>(simulatedPoints);

            return TryGetDatumReferenceFrame(planes, axes, points, out drf);
        }

        /// <summary>
        /// Determines whether two lines intersect or are coincident.
        /// </summary>
        /// <param name="thisLine">This line.</param>
        /// <param name="otherLine">The other line.</param>
        /// <returns>
        ///   <c>true</c> if intersect or coincide; otherwise, <c>false</c>.
        /// </returns>
        public static bool IntersectsOrCoincidentTo(this ILine thisLine, ILine otherLine)
        {
            Point3D intersectionPoint;

            if (CurvesHelper.TryIntersectLines(thisLine, otherLine, out intersectionPoint) != LineIntersection.OK)
            {
                return Line.Coincident(thisLine, otherLine);
            }

            return true;
        }

        /// <summary>
        /// Tries to get the axis of a cylinder or the middle axis of two parallel planes.
        /// </summary>
        /// <param name="face">The nominal face.</param>
        /// <param name="axis">The ILine representing the axis.</param>
        /// <returns>True if the operation is successful.</returns>
        public static bool TryGetAxis(this INominalFace face, out ILine axis)
        {
            axis = null;

            if (!face.IsAlive())
            {
                return false;
            }

            // Cylinders, cones and other axis-bearing surfaces are handled first. The planar case
            // is tried only when the face has no such axis.
            IHasAxisGeometry cylinder = face.GetGeometry<IHasAxisGeometry>();
            if (cylinder != null)
            {
                axis = cylinder.Axis;
            }
            else
            {
                IPlane plane = face.GetGeometry<IPlane>();
                if (plane != null)
                {
                    var edges = new List<INominalEdge>(face.Edges);

                    if (edges.Count > 0 && edges.Count < 3)
                    {
                        if (edges.All(e => e.GetGeometry<ICircle>() != null))
                        {
                            // A planar face bounded by one or two circular edges with the same
                            // center, such as a disk or an annulus, yields an axis through that
                            // center along the plane normal.
                            ICircle circle = edges[0].GetGeometry<ICircle>();

                            if (circle != null)
                            {
                                axis = new Line(circle.Origin, plane.Direction);
                            }

                            if (edges.Count > 1)
                            {
                                circle = edges[1].GetGeometry<ICircle>();
                                // The two circle centers are compared exactly, so a second circle
                                // with a different center clears the axis.
                                if (circle == null || axis.Origin != circle.Origin)
                                {
                                    axis = null;
                                }
                            }
                        }
                    }
                }
            }

            return axis != null;
        }

        /// <summary>
        /// Determines whether the specified face has an axis.
        /// </summary>
        /// <param name="face">The face.</param>
        /// <returns>
        ///   <c>true</c> if specified face has axis; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasAxis(this INominalFace face)
        {
            ILine axisTemp;
            return face.TryGetAxis(out axisTemp);
        }

        /// <summary>
        /// Includes tolerance value (element dependent on feature control frame).
        /// </summary>
        /// <param name="toleranceValue">The object containing the tolerance value (e.g. tolerance zone height is 0.01mm for a straightness).</param>
        /// <param name="featureControlFrame">The specific feature control frame that is intended to the tolerance value.</param>
        /// <param name="units">Units.</param>
        /// <param name="value">The list of values that will complement the feature control frame (figure and tolerance zone height).</param>
        /// <param name="inAscii">Always return symbol in ascii codes.</param>
        /// <returns>True if the value is properly obtained.</returns>
        public static bool TryGetToleranceValueString(this IToleranceValue toleranceValue, IFeatureControlFrame featureControlFrame, IUnits units, out string value, bool inAscii = false)
        {
            bool hasDiameter;
            List<Tuple<ToleranceValueElementType, int, int>> elements;
            return toleranceValue.TryGetToleranceValueString(featureControlFrame, units, out value, out elements, out hasDiameter, inAscii);
        }

        /// <summary>
        /// Returns tolerance value (element dependent on feature control frame).
        /// </summary>
        /// <param name="toleranceValue">The object containing the tolerance value (e.g. tolerance zone height is 0.01mm for a straightness).</param>
        /// <param name="featureControlFrame">The specific feature control frame that is intended to the tolerance value.</param>
        /// <param name="units">Units.</param>
        /// <param name="value">The tolerance value text.</param>
        /// <param name="elements">The position and length of each tolerance value category.</param>
        /// <param name="hasDiameter">Tolerance value is diameter.</param>
        /// <param name="inAscii">Always return symbol in ascii codes.</param>
        /// <returns>True if the value is properly obtained.</returns>
        public static bool TryGetToleranceValueString(this IToleranceValue toleranceValue, IFeatureControlFrame featureControlFrame, IUnits units, out string value, out List<Tuple<ToleranceValueElementType, int, int>> elements, out bool hasDiameter, bool inAscii = false)
        {
            // initialize
            value = string.Empty;
            // Each element records (type, start index, length) in the final text, so every append
            // must record value.Length before the text is added.
            elements = new List<Tuple<ToleranceValueElementType, int, int>>();
            hasDiameter = false;

            if (!toleranceValue.IsValid)
            {
                return false;
            }

            string strDiameter = 'ø'.ToString();
            string strSquare = '□'.ToString();


            // special characters

            string strHalfDiameter = inAscii == true ? strDiameter : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DIAMETER);
            string strUnequallyDisposedZone = inAscii == true ? "(U)" : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.UNILATERAL);
            string strLMC = inAscii == true ? "(L)" : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_LEAST_MATERIAL_CONDITION);
            string strMMC = inAscii == true ? "(M)" : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_MAXIMUM_MATERIAL_CONDITION);
            string strFreeResult = inAscii == true ? "(F)" : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.FREE_STATE);
            string strTangentPlane = inAscii == true ? "(T)" : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.TANGENT_PLANE);
            string strStatisticalTolerance = inAscii == true ? "(ST)" : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.STATISTICAL_TOLERANCE);
            string strProjectedTZHeight = inAscii == true ? "(P)" : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PROJECTED_TOLERANCE_ZONE);
            string strMedianWidth = inAscii == true ? "(A)" : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.MEDIAN_FEATURE);
            string strSquareUnit = inAscii == true ? strSquare : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.SQUARE);


            // get the diameter symbol

            // first check if the view plane is the first determinant of the first nominal face of the feature control frame
            foreach (var determinant in featureControlFrame.Determinants)
            {
                IPattern pattern = determinant as IPattern;
                if (pattern != null) //the case of Position with three members
                {
                    foreach (var member in pattern.Members)
                    {
                        if (string.IsNullOrWhiteSpace(value) &&
                            !featureControlFrame.GeometricCharacteristicSymbol.IsProfile() &&
                            !featureControlFrame.GeometricCharacteristicSymbol.IsRunout())
                        {
                            foreach (var face in NominalHelper.GetAliveNomFaces(member.Faces))
                            {
                                if (face.GetGeometry<ISphere>() != null)
                                {
                                    hasDiameter = true;

                                    if (!toleranceValue.NonCylindricalToleranceZone)
                                    {
                                        // A sphere gets "S" before the diameter sign. A
                                        // non-cylindrical zone suppresses the sign but still flags
                                        // hasDiameter.
                                        value += 'S' + strHalfDiameter;
                                    }

                                    break;
                                }

                                if (face.GetGeometry<ICylinder>() != null)
                                {
                                    hasDiameter = true;

                                    if (!toleranceValue.NonCylindricalToleranceZone)
                                    {
                                        value += strHalfDiameter;
                                    }

                                    break;
                                }
                            }
                        }
                    }

                    break;
                }

                // if the tolerance is a profile one it is a surface and no diameter symbol is there
                else if (featureControlFrame.GeometricCharacteristicSymbol.IsProfile())
                {
                    break;
                }

                // if the tolerance is a runout one it is a surface and no diameter symbol is there
                else if (featureControlFrame.GeometricCharacteristicSymbol.IsRunout())
                {
                    break;
                }

                // check if the feature is a line element of a conical face (profile line doesn't have diameter)
                else if (determinant is INominalFace face)
                {
                    if (!featureControlFrame.GeometricCharacteristicSymbol.IsForm() || featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.None)
                    {
                        if (face.GetGeometry<ISphere>() != null)
                        {
                            hasDiameter = true;

                            if (!toleranceValue.NonCylindricalToleranceZone)
                            {
                                value += 'S' + strHalfDiameter;
                            }

                            break;
                        }

                        if (face.GetGeometry<ICylinder>() != null)
                        {
                            hasDiameter = true;

                            if (!toleranceValue.NonCylindricalToleranceZone)
                            {
                                value += strHalfDiameter;
                            }
                        }

                        break;
                    }
                }
            }

            // add the tolerance value
            value += Length.Format(toleranceValue.Value, units);
            elements.Add(new Tuple<ToleranceValueElementType, int, int>(ToleranceValueElementType.ToleranceValue, 0, value.Length));

            // include the second tolerance value if it is available !
            if (toleranceValue.Value2.HasValue)
            {
                // A second value turns the text into a range. Example: "0.1" becomes "0.1-0.2".
                var toleranceValueStr = "-" + Length.Format(toleranceValue.Value2.Value, units);
                elements.Add(new Tuple<ToleranceValueElementType, int, int>(ToleranceValueElementType.ToleranceValue2, value.Length, toleranceValueStr.Length));
                value += toleranceValueStr;
            }

            // deal with zone per unit
            if (toleranceValue.UnitValue.HasValue)
            {
                string areaStr = string.Empty;
                // with consideration of zone per unit area
                if (featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.CYLINDRICITY || featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.CIRCULARITY)
                {
                    // Only cylindricity and circularity add an area sign after the slash. Example:
                    // "/□0.5", or with the diameter sign for a circular unit area.
                    areaStr = toleranceValue.CircularUnitArea ? strHalfDiameter : strSquareUnit;
                }

                var unitValueStr = "/" + areaStr + Length.Format(toleranceValue.UnitValue.Value, units);
                elements.Add(new Tuple<ToleranceValueElementType, int, int>(ToleranceValueElementType.UnitValue, value.Length, unitValueStr.Length));
                value += unitValueStr;
            }

            if (featureControlFrame.GeometricCharacteristicSymbol.IsProfile())
            {
                if (toleranceValue.UnequallyDisposedProfileValue.HasValue)
                {
                    // ASME standards

                    if (featureControlFrame.Standard == GDTStandard.ASME)
                    {
                        string valueStr = strUnequallyDisposedZone + Length.Format(toleranceValue.UnequallyDisposedProfileValue.Value, units);
                        elements.Add(new Tuple<ToleranceValueElementType, int, int>(ToleranceValueElementType.UnequallyDisposedProfileValue, value.Length, valueStr.Length));
                        value += valueStr;
                    }

                    // ISO standard

                    else
                    {
                        // The ISO form is " UZ [+0.2]". An explicit "+" is written for values that
                        // are zero or positive.
                        string valueStr = " UZ [";
                        if (toleranceValue.UnequallyDisposedProfileValue.Value >= 0)
                        {
                            valueStr += "+";
                        }

                        valueStr += Length.Format(toleranceValue.UnequallyDisposedProfileValue.Value, units, Length.FormatOptions.DefaultAllowNegative);
                        valueStr += "]";

                        elements.Add(new Tuple<ToleranceValueElementType, int, int>(ToleranceValueElementType.UnequallyDisposedProfileValue, value.Length, valueStr.Length));
                        value += valueStr;
                    }
                }
            }
            // cannot add M-MC and L-MC when it is runout feature or profile
            else if (!featureControlFrame.GeometricCharacteristicSymbol.IsRunout())
            {
                if (toleranceValue.Modifier == MaterialConditionModifier.LMC)
                {
                    elements.Add(new Tuple<ToleranceValueElementType, int, int>(ToleranceValueElementType.MaterialConditionModifier, value.Length, 1));
                    value += strLMC;
                }
                else if (toleranceValue.Modifier == MaterialConditionModifier.MMC)
                {
                    elements.Add(new Tuple<ToleranceValueElementType, int, int>(ToleranceValueElementType.MaterialConditionModifier, value.Length, 1));
                    value += strMMC;
                }
            }

            // add additional tolerance characteristics

            if (toleranceValue.FreeState)
            {
                elements.Add(new Tuple<ToleranceValueElementType, int, int>(ToleranceValueElementType.FreeStateSymbol, value.Length, 1));
                value += strFreeResult;
            }

            if (toleranceValue.TangentPlane)
            {
                elements.Add(new Tuple<ToleranceValueElementType, int, int>(ToleranceValueElementType.TangentPlaneSymbol, value.Length, 1));
                value += strTangentPlane;
            }

            if (toleranceValue.StatisticalTolerance)
            {
                elements.Add(new Tuple<ToleranceValueElementType, int, int>(ToleranceValueElementType.StatisticalToleranceSymbol, value.Length, 1));
                value += strStatisticalTolerance;
            }

            // can add projected tolerance zone and minimum projected tolerance zone height only if it is position and profiles of lines
            if (featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION ||
                featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.PROFILE_OF_A_LINE)
            {
                string valueStr = string.Empty;
                if (toleranceValue.ProjectedToleranceZone)
                {
                    valueStr += strProjectedTZHeight;
                }

                if (toleranceValue.MinimumProjectedToleranceZoneHeight.HasValue)
                {
                    valueStr += Length.Format(toleranceValue.MinimumProjectedToleranceZoneHeight.Value, units);
                }

                if (valueStr.Length > 0)
                {
                    elements.Add(new Tuple<ToleranceValueElementType, int, int>(ToleranceValueElementType.ProjectedToleranceZone, value.Length, valueStr.Length));
                }

                value += valueStr;
            }

            if (toleranceValue.MedianFeature)
            {
                elements.Add(new Tuple<ToleranceValueElementType, int, int>(ToleranceValueElementType.MedianFeatureSymbol, value.Length, 1));
                value += strMedianWidth;
            }

            return true;
        }

        /// <summary>
        /// Outputs the datum reference frame into a string for display purposes.
        /// </summary>
        /// <param name="datumSystem">The datum reference frame as a multi Anchor.</param>
        /// <param name="value">The inscription generated for the datum reference frame.</param>
        /// <returns>Full datum system string.</returns>
        public static bool TryGetDatumSystemString(this IDatumSystem datumSystem, out string value)
        {
            value = string.Empty;
            IDatumReferenceFrame drf = datumSystem.DatumReferenceFrame;
            int level = 0;

            foreach (var datumReference in datumSystem.DatumReferences)
            {
                // Levels are separated by "|" and features within a level by "-". Example:
                // "A|B-C".
                if (value.Length > 0)
                {
                    value += "|";
                }

                string s = string.Empty;

                foreach (var datumFeatureWithModifier in datumReference)
                {
                    if (s.Length > 0)
                    {
                        s += "-";
                    }

                    s += datumFeatureWithModifier.GetDatumFeatureWithModifierString(true);
                }

                value += s;

                // custom DRF
                if (drf.IsCustomized)
                {
                    // The standard of the first primary feature decides the notation for every
                    // level.
                    GDTStandard standard = datumSystem.Primary[0].DatumFeature.Standard;
                    string dofStr = string.Empty;

                    // primary
                    if (level == 0)
                    {
                        // ASME DOF => [x,y,z,u,v,w]
                        if (standard == GDTStandard.ASME)
                        {
                            dofStr = drf.DegreesOfFreedomConstrainedByPrimary();
                        }
                        // ISO DOF => PL, SL, PT
                        else if (standard == GDTStandard.ISO)
                        {
                            // from local
                            if (drf.OnlyPlaneIsNeededFromPrimary)
                            {
                                dofStr += "[PL]";
                            }

                            // from local
                            if (drf.OnlyStraightLineIsNeededFromPrimary)
                            {
                                dofStr += "[SL]";
                            }

                            // from local
                            if (drf.OnlyPointIsNeededFromPrimary)
                            {
                                dofStr += "[PT]";
                            }

                            // flag
                            if (drf.PrimaryForOrientationConstraintOnly)
                            {
                                dofStr += "><";
                            }
                        }
                    }

                    // secondary
                    else if (level == 1)
                    {
                        // ASME DOF => [x,y,z,u,v,w]
                        if (standard == GDTStandard.ASME)
                        {
                            dofStr = drf.DegreesOfFreedomConstrainedBySecondary();
                        }
                        // ISO DOF => PL, SL, PT
                        else if (standard == GDTStandard.ISO)
                        {
                            // from local
                            if (drf.OnlyPlaneIsNeededFromSecondary)
                            {
                                dofStr += "[PL]";
                            }

                            // from local
                            if (drf.OnlyStraightLineIsNeededFromSecondary)
                            {
                                dofStr += "[SL]";
                            }

                            // from local
                            if (drf.OnlyPointIsNeededFromSecondary)
                            {
                                dofStr += "[PT]";
                            }

                            // flag
                            if (drf.SecondaryForOrientationConstraintOnly)
                            {
                                dofStr += "><";
                            }
                        }
                    }
                    // tertiary
                    else if (level == 2)
                    {
                        // ASME DOF => [x,y,z,u,v,w]
                        if (standard == GDTStandard.ASME)
                        {
                            dofStr = drf.DegreesOfFreedomConstrainedByTertiary();
                        }
                        // ISO DOF => PL, SL, PT
                        else if (standard == GDTStandard.ISO)
                        {
                            // from local
                            if (drf.OnlyPlaneIsNeededFromTertiary)
                            {
                                dofStr += "[PL]";
                            }

                            // from local
                            if (drf.OnlyStraightLineIsNeededFromTertiary)
                            {
                                dofStr += "[SL]";
                            }

                            // from local
                            if (drf.OnlyPointIsNeededFromTertiary)
                            {
                                dofStr += "[PT]";
                            }

                            // flag
                            if (drf.TertiaryForOrientationConstraintOnly)
                            {
                                dofStr += "><";
                            }
                        }
                    }

                    // one DOF at least
                    if (dofStr.Length > 0 || drf.IsCustomized)
                    {
                        // ASME always between brackets
                        if (standard == GDTStandard.ASME)
                        {
                            value += '[' + dofStr + ']';
                        }
                        // ISO inline between brackets
                        else
                        {
                            value += dofStr;
                        }
                    }
                }

                // level counts references in order, so the first is treated as primary, the second
                // as secondary and the third as tertiary.
                level++;
            }

            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Serializes a DRF to string.
        /// </summary>
        /// <param name="drf">The DRF.</param>
        /// <param name="value">The serialized string.</param>
        /// <returns>True if the operation is successful.</returns>
        public static bool TryGetDatumSystemString(this IDatumReferenceFrame drf, out string value)
        {
            value = string.Empty;
            int level = 0;

            // loop in order from primary to tertiary, 0, 1, 2
            foreach (var featureSet in new[] { drf.Primary, drf.Secondary, drf.Tertiary })
            {
                // An empty level ends the string, so a tertiary level is never written when the
                // secondary level is empty.
                if (featureSet.Count() == 0)
                {
                    break;
                }

                if (value.Length > 0)
                {
                    value += "|";
                }

                string s = string.Empty;

                foreach (var datumFeature in featureSet)
                {
                    if (s.Length > 0)
                    {
                        s += "-";
                    }

                    // A feature that is no longer alive is shown as "?".
                    s += datumFeature.IsAlive() ? datumFeature.Label : "?";
                }

                value += s;

                // custom DRF
                if (drf.IsCustomized)
                {
                    // implicit standard is the primary standard
                    GDTStandard standard = drf.Primary.First().Standard;
                    string dofStr = string.Empty;

                    // for primary features
                    if (level == 0)
                    {
                        // ASME DOF => [x,y,z,u,v,w]
                        if (standard == GDTStandard.ASME)
                        {
                            dofStr = drf.DegreesOfFreedomConstrainedByPrimary();
                        }
                        // ISO DOF => PL, SL, PT
                        else if (standard == GDTStandard.ISO)
                        {
                            // from local
                            if (drf.OnlyPlaneIsNeededFromPrimary)
                            {
                                dofStr += "[PL]";
                            }

                            // from local
                            if (drf.OnlyStraightLineIsNeededFromPrimary)
                            {
                                dofStr += "[SL]";
                            }

                            // from local
                            if (drf.OnlyPointIsNeededFromPrimary)
                            {
                                dofStr += "[PT]";
                            }

                            // flag
                            if (drf.PrimaryForOrientationConstraintOnly)
                            {
                                dofStr += "><";
                            }
                        }
                    }
                    // for secondary features
                    else if (level == 1)
                    {
                        // ASME DOF => [x,y,z,u,v,w]
                        if (standard == GDTStandard.ASME)
                        {
                            dofStr = drf.DegreesOfFreedomConstrainedBySecondary();
                        }
                        // ISO DOF => PL, SL, PT
                        else if (standard == GDTStandard.ISO)
                        {
                            // from local
                            if (drf.OnlyPlaneIsNeededFromSecondary)
                            {
                                dofStr += "[PL]";
                            }

                            // from local
                            if (drf.OnlyStraightLineIsNeededFromSecondary)
                            {
                                dofStr += "[SL]";
                            }

                            // from local
                            if (drf.OnlyPointIsNeededFromSecondary)
                            {
                                dofStr += "[PT]";
                            }

                            // flag
                            if (drf.SecondaryForOrientationConstraintOnly)
                            {
                                dofStr += "><";
                            }
                        }
                    }
                    // for tertiary features
                    else if (level == 2)
                    {
                        // ASME DOF => [x,y,z,u,v,w]
                        if (standard == GDTStandard.ASME)
                        {
                            dofStr = drf.DegreesOfFreedomConstrainedByTertiary();
                        }
                        else if (standard == GDTStandard.ISO)
                        {
                            // from local
                            if (drf.OnlyPlaneIsNeededFromTertiary)
                            {
                                dofStr += "[PL]";
                            }

                            // from local
                            if (drf.OnlyStraightLineIsNeededFromTertiary)
                            {
                                dofStr += "[SL]";
                            }

                            // from local
                            if (drf.OnlyPointIsNeededFromTertiary)
                            {
                                dofStr += "[PT]";
                            }

                            // flag
                            if (drf.TertiaryForOrientationConstraintOnly)
                            {
                                dofStr += "><";
                            }
                        }
                    }

                    // one DOF at least
                    if (dofStr.Length > 0 || drf.IsCustomized)
                    {
                        // ASME always between brackets
                        if (standard == GDTStandard.ASME)
                        {
                            value += '[' + dofStr + ']';
                        }
                        // ISO inline between brackets
                        else
                        {
                            value += dofStr;
                        }
                    }
                }

                level++;
            }

            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Outputs the datum reference frame definition into a string for display purposes.
        /// </summary>
        /// <param name="datumReferenceFrameDef">The datum reference frame definition as a multi Anchor.</param>
        /// <param name="value">The inscription generated for the datum reference frame definition.</param>
        /// <returns>Full datum system string.</returns>
        public static bool TryGetDatumSystemString(this IDatumReferenceFrameDef datumReferenceFrameDef, out string value)
        {
            value = string.Empty;

            // all datum features definition in doc
            var datumFeatureDefs = new List<IDatumFeatureDef>();
            foreach (var docDef in datumReferenceFrameDef.Parent.Document.Definitions)
            {
                IDatumFeatureDef datumFeatureDef = docDef as IDatumFeatureDef;
                if (datumFeatureDef != null)
                {
                    datumFeatureDefs.Add(datumFeatureDef);
                }
            }

            // process datum features
            foreach (var features in new[] { datumReferenceFrameDef.PrimaryDatumFeaturesMonikers, datumReferenceFrameDef.SecondaryDatumFeaturesMonikers, datumReferenceFrameDef.TertiaryDatumFeaturesMonikers })
            {
                if (features.Count() == 0)
                {
                    break;
                }

                if (value.Length > 0)
                {
                    value += "|";
                }

                string s = string.Empty;

                // loop on features (up to three)
                foreach (var datumFeatureMoniker in features)
                {
                    // Only basic monikers are resolved. Others are skipped without adding any
                    // text.
                    BasicMoniker<IDatumFeature> basicMoniker = datumFeatureMoniker as BasicMoniker<IDatumFeature>;

                    if (basicMoniker != null)
                    {
                        string label = null;

                        // Labels are looked up by persistent ID among the document's datum feature
                        // definitions. An ID with no match, or with a blank label, shows "?".
                        foreach (var datumFeatureDef in datumFeatureDefs)
                        {
                            if (datumFeatureDef.PersistentId == basicMoniker.Id)
                            {
                                label = datumFeatureDef.Label;
                                break;
                            }
                        }

                        if (s.Length > 0)
                        {
                            s += "-";
                        }

                        s += !string.IsNullOrWhiteSpace(label) ? label : "?";
                    }
                }

                value += s;
            }

            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Converts IDatumFeatureWithModifier to string. Use inAscii for NF R10-100 A external format e.g. (M) symbol
        /// </summary>
        /// <param name="datumFeatureWithModifier">IDatumFeatureWithModifier.</param>
        /// <param name="inAscii">Use inAscii for NF R10-100 A external format e.g. (M) symbol.</param>
        /// <returns>Datum feature with modifier as string.</returns>
        public static string GetDatumFeatureWithModifierString(this IDatumFeatureWithModifier datumFeatureWithModifier, bool inAscii = false)
        {
            string s = string.Empty;

            if (!datumFeatureWithModifier.DatumFeature.IsAlive())
            {
                // A dead feature shows "?" and gets no modifiers.
                s += "?";
            }
            else
            {
                s += datumFeatureWithModifier.DatumFeature.Label;

                if (datumFeatureWithModifier.Modifier == MaterialConditionModifier.LMC)
                {
                    s += inAscii == true ? "(L)" : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_LEAST_MATERIAL_CONDITION);
                }
                else if (datumFeatureWithModifier.Modifier == MaterialConditionModifier.MMC)
                {
                    s += inAscii == true ? "(M)" : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_MAXIMUM_MATERIAL_CONDITION);
                }

                if (datumFeatureWithModifier.TranslationModifier)
                {
                    s += inAscii == true ? ">" : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.TRANSLATION);
                }

                // free state can only be applied on secondary and tertiary datum features (not on primary)
                if (datumFeatureWithModifier.FreeState)
                {
                    s += inAscii == true ? "(F)" : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.FREE_STATE);
                }
            }

            return s;
        }

        /// <summary>
        /// Tries to get the datum reference frame from three simulated datums.
        /// </summary>
        /// <param name="simulatedPlanes">The simulated datum lists.</param>
        /// <param name="simulatedAxes">The simulated datum lists.</param>
        /// <param name="simulatedPoints">The simulated datum lists.</param>
        /// <param name="drf">The datum reference frame.</param>
        /// <returns>True if the operation is successful.</returns>
        private static bool TryGetDatumReferenceFrame(SimulatedDatums<IPlane> simulatedPlanes, SimulatedDatums<ILine> simulatedAxes, SimulatedDatums<Point3D?> simulatedPoints, out List<IPlane> drf)
        {
            drf = null;

            // The planes, axes and points together must supply exactly three datums. Slot index 0,
            // 1 and 2 means primary, secondary and tertiary throughout.
            if (simulatedPlanes == null || simulatedAxes == null || simulatedPlanes.Count + simulatedAxes.Count + simulatedPoints.Count != 3)
            {
                return false;
            }

            drf = new List<IPlane>();

            // three distinct planes

            if (simulatedPlanes.Count == 3)
            {
                if (simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedPlanes[1].Direction) && simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedPlanes[2].Direction) && simulatedPlanes[1].Direction.IsPerpendicularTo(simulatedPlanes[2].Direction))
                {
                    drf.Add(simulatedPlanes[0]);
                    drf.Add(simulatedPlanes[1]);
                    drf.Add(simulatedPlanes[2]);
                }

                // two perpendicular planes

                else if (simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedPlanes[1].Direction))
                {
                    if (simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedPlanes[2].Direction))
                    {
                        // When the third plane is not perpendicular to the second, the second and
                        // third planes are intersected. A replacement tertiary plane is then built
                        // through the point where that line meets the primary, spanned by the
                        // primary and secondary normals.
                        var line = simulatedPlanes[1].Intersect(simulatedPlanes[2]);
                        if (line != null)
                        {
                            Plane perpendicularDatumPlane = new Plane(Plane.IntersectPlaneAndLine(simulatedPlanes[0], line).Point, simulatedPlanes[0].Direction, simulatedPlanes[1].Direction);

                            drf.Add(simulatedPlanes[0]);
                            drf.Add(simulatedPlanes[1]);
                            drf.Add(perpendicularDatumPlane);
                        }
                    }
                }
            }

            // two simulated planes and one simulated axis

            else if (simulatedPlanes.Count == 2 && simulatedAxes.Count == 1)
            {
                // the datum plane 1 and the axis have the same direction, so the datum planes 2 and 3 can be defined

                if (simulatedAxes[0] != null)
                {
                    // The axis in slot 0 must run along one plane's normal and be perpendicular to
                    // the other. The remaining planes are then built through the axis' pierce
                    // point.
                    if (simulatedPlanes[1].Direction.IsParallelTo(simulatedAxes[0].Direction) && simulatedPlanes[2].Direction.IsPerpendicularTo(simulatedAxes[0].Direction))
                    {
                        var line1Point1 = Plane.IntersectPlaneAndLine(simulatedPlanes[1], simulatedAxes[0]).Point;
                        var line1Point2 = new Plane(line1Point1, simulatedPlanes[1].Direction, simulatedPlanes[2].Direction);
                        var line2Between1and2 = new Plane(line1Point1, simulatedPlanes[1].Direction, line1Point2.Direction);

                        drf.Add(line1Point2);
                        drf.Add(line2Between1and2);
                        drf.Add(simulatedPlanes[1]);
                    }
                    else if (simulatedPlanes[2].Direction.IsParallelTo(simulatedAxes[0].Direction) && simulatedPlanes[1].Direction.IsPerpendicularTo(simulatedAxes[0].Direction))
                    {
                        var line1Point1 = Plane.IntersectPlaneAndLine(simulatedPlanes[2], simulatedAxes[0]).Point;
                        var line1Point2 = new Plane(line1Point1, simulatedPlanes[2].Direction, simulatedPlanes[1].Direction);
                        var line2Between1and2 = new Plane(line1Point1, simulatedPlanes[2].Direction, line1Point2.Direction);

                        drf.Add(line1Point2);
                        drf.Add(line2Between1and2);
                        drf.Add(simulatedPlanes[2]);
                    }
                    else if (simulatedPoints[0].HasValue && simulatedPlanes[1].Direction.IsPerpendicularTo(simulatedAxes[0].Direction) && simulatedPlanes[2].Direction.IsPerpendicularTo(simulatedAxes[0].Direction) && simulatedPlanes[1].Direction.IsPerpendicularTo(simulatedPlanes[2].Direction))
                    {
                        var line2Between1and2 = new Plane(simulatedPoints[0].Value, simulatedPlanes[1].Direction, simulatedPlanes[2].Direction);

                        drf.Add(line2Between1and2);
                        drf.Add(simulatedPlanes[1]);
                        drf.Add(simulatedPlanes[2]);
                    }
                }

                // the datum plane 2 and the axis have the same direction, so the datum planes 1 and 3 can be defined

                else if (simulatedAxes[1] != null)
                {
                    if (simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[1].Direction) && simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedPlanes[2].Direction))
                    {
                        var line1Point1 = Plane.IntersectPlaneAndLine(simulatedPlanes[0], simulatedAxes[1]).Point;
                        var line1Point2 = new Plane(line1Point1, simulatedPlanes[0].Direction, simulatedPlanes[2].Direction);
                        var line2Between1and2 = new Plane(line1Point1, simulatedPlanes[0].Direction, line1Point2.Direction);

                        drf.Add(simulatedPlanes[0]);
                        drf.Add(line1Point2);
                        drf.Add(line2Between1and2);
                    }
                    else if (simulatedPlanes[2].Direction.IsParallelTo(simulatedAxes[1].Direction) && simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedPlanes[2].Direction))
                    {
                        var line1Point1 = Plane.IntersectPlaneAndLine(simulatedPlanes[2], simulatedAxes[1]).Point;
                        var line1Point2 = new Plane(line1Point1, simulatedPlanes[0].Direction, simulatedPlanes[2].Direction);

                        drf.Add(simulatedPlanes[0]);
                        drf.Add(line1Point2);
                        drf.Add(simulatedPlanes[2]);
                    }
                    else if (simulatedPoints[1].HasValue && simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedAxes[1].Direction) && simulatedPlanes[2].Direction.IsPerpendicularTo(simulatedAxes[1].Direction) && simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedPlanes[2].Direction))
                    {
                        var line2Between1and2 = new Plane(simulatedPoints[1].Value, simulatedPlanes[0].Direction, simulatedPlanes[2].Direction);

                        drf.Add(simulatedPlanes[0]);
                        drf.Add(line2Between1and2);
                        drf.Add(simulatedPlanes[2]);
                    }
                }

                // the datum plane 3 and the axis have the same direction, so the datum planes 1 and 2 can be defined

                else if (simulatedAxes[2] != null)
                {
                    if (simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[2].Direction) && simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedPlanes[1].Direction))
                    {
                        var line1Point = Plane.IntersectPlaneAndLine(simulatedPlanes[0], simulatedAxes[2]).Point;
                        var line2Point = new Plane(line1Point, simulatedPlanes[0].Direction, simulatedPlanes[1].Direction);

                        drf.Add(simulatedPlanes[0]);
                        drf.Add(simulatedPlanes[1]);
                        drf.Add(line2Point);
                    }
                    else if (simulatedPlanes[1].Direction.IsParallelTo(simulatedAxes[2].Direction) && simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedPlanes[1].Direction))
                    {
                        var line1Point = Plane.IntersectPlaneAndLine(simulatedPlanes[1], simulatedAxes[2]).Point;
                        var line2Point = new Plane(line1Point, simulatedPlanes[0].Direction, simulatedPlanes[1].Direction);

                        drf.Add(simulatedPlanes[0]);
                        drf.Add(simulatedPlanes[1]);
                        drf.Add(line2Point);
                    }
                    else if (simulatedPoints[2].HasValue && simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedAxes[2].Direction) && simulatedPlanes[1].Direction.IsPerpendicularTo(simulatedAxes[2].Direction) && simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedPlanes[1].Direction))
                    {
                        var line2 = new Plane(simulatedPoints[2].Value, simulatedPlanes[0].Direction, simulatedPlanes[1].Direction);

                        drf.Add(simulatedPlanes[0]);
                        drf.Add(simulatedPlanes[1]);
                        drf.Add(line2);
                    }
                }
            }

            // one plane and two parallel axes

            else if (simulatedPlanes.Count == 1 && simulatedAxes.Count == 2)
            {
                // axes[1] and axes[2] construct a plane which is perpendicular to dirZ

                if (simulatedPlanes[0] != null)
                {
                    // The two axes must be parallel to the plane's normal and distinct. The plane
                    // through both axes, and one perpendicular to it through the first axis'
                    // pierce point, complete the frame.
                    if (simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[1].Direction) &&
                        simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[2].Direction) &&
                        !Line.Coincident(simulatedAxes[1], simulatedAxes[2]))
                    {
                        var point1 = Plane.IntersectPlaneAndLine(simulatedPlanes[0], simulatedAxes[1]).Point;

                        var line1 = Plane.Create(point1, simulatedAxes[2]);
                        var line2 = new Plane(point1, simulatedPlanes[0].Direction, line1.Direction);

                        drf.Add(simulatedPlanes[0]);
                        drf.Add(line1);
                        drf.Add(line2);
                    }
                }

                // axes[0] and axes[2] construct a plane which is perpendicular to dirY

                else if (simulatedPlanes[1] != null)
                {
                    if (simulatedPlanes[1].Direction.IsParallelTo(simulatedAxes[0].Direction) &&
                        simulatedPlanes[1].Direction.IsParallelTo(simulatedAxes[2].Direction) &&
                        !Line.Coincident(simulatedAxes[0], simulatedAxes[2]))
                    {
                        var point1 = Plane.IntersectPlaneAndLine(simulatedPlanes[1], simulatedAxes[0]).Point;

                        var line1 = Plane.Create(point1, simulatedAxes[2]);
                        var line2 = new Plane(point1, simulatedPlanes[1].Direction, line1.Direction);

                        drf.Add(line1);
                        drf.Add(line2);
                        drf.Add(simulatedPlanes[1]);
                    }
                }

                // axes[0] and axes[1] construct a plane which is perpendicular to dirX

                else if (simulatedPlanes[2] != null)
                {
                    if (simulatedPlanes[2].Direction.IsParallelTo(simulatedAxes[0].Direction) &&
                        simulatedPlanes[2].Direction.IsParallelTo(simulatedAxes[1].Direction) &&
                        !Line.Coincident(simulatedAxes[0], simulatedAxes[1]))
                    {
                        var point1 = Plane.IntersectPlaneAndLine(simulatedPlanes[2], simulatedAxes[0]).Point;

                        var line1 = Plane.Create(point1, simulatedAxes[1]);
                        var line2 = new Plane(point1, simulatedPlanes[2].Direction, line1.Direction);

                        drf.Add(line1);
                        drf.Add(line2);
                        drf.Add(simulatedPlanes[2]);
                    }
                }
            }

            // Any combination not matched above leaves fewer than three planes, and the result is
            // then reported as a failure.
            if (drf.Count != 3)
            {
                drf = null;
            }

            return drf != null;
        }

        /// <summary>
        /// Determines if a given feature can show a basic dimension in the X direction.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="face">Not null, if it is part of a composite feature specifies the current face to check.</param>
        /// <param name="datumTarget">Not null, if it is part of a datum target set feature specifies the current datum target to check.</param>
        /// <returns><c>true</c> if it can show a basic dimension, otherwise <c>false</c>.</returns>
        public static bool CanShowBasicDimensionX(this IFeature feature, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            double valueX;
            bool ret = feature.TryGetX(out valueX, face, datumTarget);
            if (ret)
            {
                // A zero offset along the axis is implicit, so only a nonzero offset can be shown.
                ret = !Accuracy.LengthIsZero(valueX);
            }

            return ret;
        }

        /// <summary>
        /// Determines if a given feature can show a basic dimension in the Y direction.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="face">Not null, if it is part of a composite feature specifies the current face to check.</param>
        /// <param name="datumTarget">Not null, if it is part of a datum target set feature specifies the current datum target to check.</param>
        /// <returns><c>true</c> if it can show a basic dimension, otherwise <c>false</c>.</returns>
        public static bool CanShowBasicDimensionY(this IFeature feature, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            double valueY;
            bool ret = feature.TryGetY(out valueY, face, datumTarget);
            if (ret)
            {
                ret = !Accuracy.LengthIsZero(valueY);
            }

            return ret;
        }

        /// <summary>
        /// Determines if a given feature can show a basic dimension in the Z direction.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="face">Not null, if it is part of a composite feature specifies the current face to check.</param>
        /// <param name="datumTarget">Not null, if it is part of a datum target set feature specifies the current datum target to check.</param>
        /// <returns><c>true</c> if it can show a basic dimension, otherwise <c>false</c>.</returns>
        public static bool CanShowBasicDimensionZ(this IFeature feature, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            double valueZ;
            bool ret = feature.TryGetZ(out valueZ, face, datumTarget);
            if (ret)
            {
                ret = !Accuracy.LengthIsZero(valueZ);
            }

            return ret;
        }

        /// <summary>
        /// Determines if a given feature can show a basic dimension in the U direction.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="face">Not null, if it is part of a composite feature specifies the current face to check.</param>
        /// <param name="datumTarget">Not null, if it is part of a datum target set feature specifies the current datum target to check.</param>
        /// <returns><c>true</c> if it can show a basic dimension, otherwise <c>false</c>.</returns>
        public static bool CanShowBasicDimensionU(this IFeature feature, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            double valueU;
            AxisId axisU;
            bool ret = feature.TryGetU(out valueU, out axisU, face, datumTarget);
            if (ret)
            {
                // An angle of 0 or 90 degrees is implied by the drawing and needs no basic
                // dimension. Only other angles can be shown.
                ret = !Accuracy.AngleIsZero(valueU) && !Accuracy.EqualAngles(valueU, Math.PI / 2);
            }

            return ret;
        }

        /// <summary>
        /// Determines if a given feature can show a basic dimension in the V direction.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="face">Not null, if it is part of a composite feature specifies the current face to check.</param>
        /// <param name="datumTarget">Not null, if it is part of a datum target set feature specifies the current datum target to check.</param>
        /// <returns><c>true</c> if it can show a basic dimension, otherwise <c>false</c>.</returns>
        public static bool CanShowBasicDimensionV(this IFeature feature, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            double valueV;
            AxisId axisV;
            bool ret = feature.TryGetV(out valueV, out axisV, face, datumTarget);
            if (ret)
            {
                ret = !Accuracy.AngleIsZero(valueV) && !Accuracy.EqualAngles(valueV, Math.PI / 2);
            }

            return ret;
        }

        /// <summary>
        /// Determines if a given feature can show a basic dimension in the W direction.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="face">Not null, if it is part of a composite feature specifies the current face to check.</param>
        /// <param name="datumTarget">Not null, if it is part of a datum target set feature specifies the current datum target to check.</param>
        /// <returns><c>true</c> if it can show a basic dimension, otherwise <c>false</c>.</returns>
        public static bool CanShowBasicDimensionW(this IFeature feature, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            double valueW;
            AxisId axisW;
            bool ret = feature.TryGetW(out valueW, out axisW, face, datumTarget);
            if (ret)
            {
                ret = !Accuracy.AngleIsZero(valueW) && !Accuracy.EqualAngles(valueW, Math.PI / 2);
            }

            return ret;
        }

        /// <summary>
        /// Determines if a given feature can show a basic dimension in any direction.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="face">Not null, if it is part of a composite feature specifies the current face to check.</param>
        /// <param name="datumTarget">Not null, if it is part of a datum target set feature specifies the current datum target to check.</param>
        /// <returns><c>true</c> if it can show a basic dimension, otherwise <c>false</c>.</returns>
        public static bool CanShowBasicDimensions(this IFeature feature, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            //
            // Composite feature
            // 
            if (feature.IsCompositeFeature())
            {
                // The checks run in a fixed order: composite features, then datum target sets,
                // then patterns, then planar surfaces against their frames, and finally the
                // per-axis test on the whole feature. The first matching case decides the result.
                if (face != null)
                {
                    //
                    // Planar face or cylindrical face can show basic dimensions
                    //

                    if (face.GetGeometry<IPlane>() != null)
                    {
                        var currentPlane = face.GetGeometry<IPlane>();

                        //
                        // Check if is perpendicular to DRF
                        //
                        var currentNormal = face.ModelerFace.Normal();
                        foreach (var drf in feature.DatumReferenceFrames)
                        {
                            if (!drf.DirZ.IsZero)
                            {
                                // A face whose normal is perpendicular to any frame axis that is
                                // set can be dimensioned. A zero direction means that axis is not
                                // defined in this frame.
                                if (currentNormal.IsPerpendicularTo(drf.DirZ))
                                {
                                    return true;
                                }

                                if (!drf.DirX.IsZero)
                                {
                                    if (currentNormal.IsPerpendicularTo(drf.DirX) || currentNormal.IsPerpendicularTo(drf.DirY))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }

                        // 
                        // Check distance from median plane
                        //
                        foreach (var nominalFace in feature.NominalFaces)
                        {
                            if (nominalFace != face)
                            {
                                var adjacentPlane = nominalFace.GetGeometry<IPlane>();
                                if (adjacentPlane != null && face.HasMedianPlaneWith(nominalFace))
                                {
                                    // median plane
                                    var distance = currentPlane.Origin - adjacentPlane.ProjectPoint(currentPlane.Origin).Point;
                                    // Any nonzero gap between two opposed planar faces counts,
                                    // since it can be shown as a dimension from their median
                                    // plane.
                                    if (distance.Magnitude > 0)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }

                    // A cylindrical face always qualifies. Other faces fall back to the per-axis
                    // tests.
                    return
                        face.GetGeometry<ICylinder>() != null ||
                        feature.CanShowBasicDimensionX(face) ||
                        feature.CanShowBasicDimensionY(face) ||
                        feature.CanShowBasicDimensionZ(face) ||
                        feature.CanShowBasicDimensionU(face) ||
                        feature.CanShowBasicDimensionV(face) ||
                        feature.CanShowBasicDimensionW(face);
                }

                //
                // If there is any face that can show basic dimensions
                //

                foreach (var nominalFace in feature.NominalFaces)
                {
                    if (nominalFace.GetGeometry<ICylinder>() != null)
                    {
                        return true;
                    }

                    if (nominalFace.GetGeometry<IPlane>() != null)
                    {
                        var plane = nominalFace.GetGeometry<IPlane>();

                        // Check distance from median plane
                        foreach (var otherNominalFace in feature.NominalFaces)
                        {
                            if (otherNominalFace != nominalFace)
                            {
                                var adjacentPlane = otherNominalFace.GetGeometry<IPlane>();
                                if (adjacentPlane != null && nominalFace.HasMedianPlaneWith(otherNominalFace))
                                {
                                    // median plane
                                    var distance = plane.Origin - adjacentPlane.ProjectPoint(plane.Origin).Point;
                                    if (distance.Magnitude > 0)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }

                    if (feature.CanShowBasicDimensionX(nominalFace) ||
                        feature.CanShowBasicDimensionY(nominalFace) ||
                        feature.CanShowBasicDimensionZ(nominalFace) ||
                        feature.CanShowBasicDimensionU(nominalFace) ||
                        feature.CanShowBasicDimensionV(nominalFace) ||
                        feature.CanShowBasicDimensionW(nominalFace))
                    {
                        return true;
                    }
                }

                return false;
            }

            //
            // Datum target set feature
            // 
            if (feature is IDatumTargetSetFeature)
            {
                var datumTargetSetFeature = feature as IDatumTargetSetFeature;

                List<IDatumTarget>[] datumTargets;

                // asymmetric error
                if (datumTargetSetFeature.TryGetDatumAxisTargetsSets(out datumTargets))
                {
                    return true;
                }

                // check basic dimensions for a given datum target
                if (datumTarget != null)
                {
                    return feature.CanShowBasicDimensionX(null, datumTarget) ||
                        feature.CanShowBasicDimensionY(null, datumTarget) ||
                        feature.CanShowBasicDimensionZ(null, datumTarget) ||
                        feature.CanShowBasicDimensionU(null, datumTarget) ||
                        feature.CanShowBasicDimensionV(null, datumTarget) ||
                        feature.CanShowBasicDimensionW(null, datumTarget);
                }

                // check all datum targets
                foreach (var dt in datumTargetSetFeature.DatumTargets)
                {
                    if (feature.CanShowBasicDimensionX(null, dt) ||
                        feature.CanShowBasicDimensionY(null, dt) ||
                        feature.CanShowBasicDimensionZ(null, dt) ||
                        feature.CanShowBasicDimensionU(null, dt) ||
                        feature.CanShowBasicDimensionV(null, dt) ||
                        feature.CanShowBasicDimensionW(null, dt))
                    {
                        return true;
                    }
                }

                return false;
            }

            //
            // Pattern
            // is pattern with two or more members?
            //
            IPattern pattern;
            if (feature.TryGetPattern(out pattern) && pattern.Members.Count > 1)
            {
                // Only the first face of the first member is inspected. It stands for the whole
                // pattern.
                INominalFace face2test = pattern.Members[0].Faces[0];

                // if the face is normal, and if the face is a hole ...
                if (face2test.IsAlive() && (face2test.GetGeometry<ISphere>() != null || face2test.GetGeometry<ICylinder>() != null))
                {
                    // get the generator -> the angle between two consecutive holes
                    CircularPatternGenerator generator = pattern.GetGenerator() as CircularPatternGenerator;
                    // A pattern that is not circular always allows basic dimensions.
                    if (generator == null)
                    {
                        return true;
                    }

                    double retAngle = generator.StepAngle;

                    // 0 degree
                    if (Accuracy.AngleIsZero(retAngle) || Accuracy.EqualAngles(retAngle, Math.PI / 2))
                    {
                        return false;
                    }

                    return true;
                }
            }

            //
            // Feature without DRF
            //
            var planarSurfaceFeature = feature as IPlanarSurfaceFeature;
            IPlane plane1;
            if (planarSurfaceFeature != null && planarSurfaceFeature.TryGetGeometry(out plane1))
            {
                // just only a planar surface feature can have DRF
                var normal = plane1.Direction;

                // check if the planar surface is perpendicular to the DRF
                foreach (var drf in feature.DatumReferenceFrames)
                {
                    if (!drf.DirZ.IsZero)
                    {
                        if (normal.IsPerpendicularTo(drf.DirZ))
                        {
                            return true;
                        }

                        if (!drf.DirX.IsZero)
                        {
                            if (normal.IsPerpendicularTo(drf.DirX) || normal.IsPerpendicularTo(drf.DirY))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            //
            // Normal case (one face)
            //
            return feature.CanShowBasicDimensionX() ||
                feature.CanShowBasicDimensionY() ||
                feature.CanShowBasicDimensionZ() ||
                feature.CanShowBasicDimensionU() ||
                feature.CanShowBasicDimensionV() ||
                feature.CanShowBasicDimensionW();
        }

        /// <summary>
        /// Determines if a given feature has an implicit basic dimension in a given degree of freedom.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="degreeOfFreedom">The degree of freedom.</param>
        public static bool HasImplicitBasicDimension(this IFeature feature, DegreeOfFreedom degreeOfFreedom)
        {
            bool ret = false;

            double value;
            AxisId axisId;

            switch (degreeOfFreedom)
            {
                case DegreeOfFreedom.X:
                    ret = feature.TryGetX(out value);
                    if (ret)
                    {
                        // This is the complement of CanShowBasicDimensionX: the value must be
                        // readable and zero within tolerance.
                        ret = Accuracy.LengthIsZero(value);
                    }

                    break;
                case DegreeOfFreedom.Y:
                    ret = feature.TryGetY(out value);
                    if (ret)
                    {
                        ret = Accuracy.LengthIsZero(value);
                    }

                    break;
                case DegreeOfFreedom.Z:
                    ret = feature.TryGetZ(out value);
                    if (ret)
                    {
                        ret = Accuracy.LengthIsZero(value);
                    }

                    break;
                case DegreeOfFreedom.U:
                    ret = feature.TryGetU(out value, out axisId);
                    if (ret)
                    {
                        // For the rotations, 0 and 90 degrees both count as implicit.
                        ret = Accuracy.AngleIsZero(value) || Accuracy.EqualAngles(value, Math.PI / 2);
                    }

                    break;
                case DegreeOfFreedom.V:
                    ret = feature.TryGetV(out value, out axisId);
                    if (ret)
                    {
                        ret = Accuracy.AngleIsZero(value) || Accuracy.EqualAngles(value, Math.PI / 2);
                    }

                    break;
                case DegreeOfFreedom.W:
                    ret = feature.TryGetW(out value, out axisId);
                    if (ret)
                    {
                        ret = Accuracy.AngleIsZero(value) || Accuracy.EqualAngles(value, Math.PI / 2);
                    }

                    break;
            }

            return ret;
        }

        /// <summary>
        /// Is feature composite.
        /// </summary>
        /// <param name="feature">Feature.</param>
        public static bool IsCompositeFeature(this IFeature feature)
        {
            // A feature counts as composite when it is declared so, or when it has several nominal
            // faces and is none of the multi-face kinds listed here.
            return feature is ICompositeFeature || (feature.NominalFacesCount > 1 && !(feature is IWidthFeature) &&
                                                   !(feature is ICylindricalSurfaceFeature) && !(feature is IPlanarSurfaceFeature) &&
                                                   !(feature is ICoaxialFeature) && !(feature is IDatumTargetSetFeature));
        }

        /// <summary>
        /// Determines if specified width feature is a slab. The value is null if the feature is invalid.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>Nullable boolean value.</returns>
        public static bool? IsSlab(this IFeature feature)
        {
            IWidthFeature widthFeature = feature as IWidthFeature;
            if (widthFeature == null)
            {
                return null;
            }

            if (!widthFeature.IsValid)
            {
                return null;
            }

            var firstFace = widthFeature.NominalFaces.First();
            var secondFace = widthFeature.NominalFaces.Last();

            IPlane firstPlane = firstFace.GetGeometry<IPlane>();
            IPlane secondPlane = secondFace.GetGeometry<IPlane>();

            // true if center point from first plane is opposite to second face normal
            if ((firstPlane.ProjectPoint(secondPlane.Origin).Point - secondPlane.Origin).Direction.IsOppositeTo(secondFace.ModelerFace.Normal()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines if specified cylindrical surface feature or coaxial feature is a shaft. The value is null if the feature is invalid.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>Nullable boolean value.</returns>
        public static bool? IsShaft(this IFeature feature)
        {
            ICylindricalSurfaceFeature cylindricalSurfaceFeature = feature as ICylindricalSurfaceFeature;
            if (cylindricalSurfaceFeature == null)
            {
                return null;
            }

            if (!cylindricalSurfaceFeature.IsValid)
            {
                return null;
            }

            List<INominalFace> nominalFaces = new List<INominalFace>(cylindricalSurfaceFeature.NominalFaces);
            bool? isConvex = null;
            double radius = 0;
            double heightAccumulation = 0;

            // check if isConvex is the same for all cylindrical faces
            foreach (var nominalFace in cylindricalSurfaceFeature.NominalFaces)
            {
                ICylinder cylindricalFace = nominalFace.GetGeometry<ICylinder>();
                if (cylindricalFace == null)
                {
                    return null;
                }

                if (radius < cylindricalFace.Radius)
                {
                    radius = cylindricalFace.Radius;
                }

                IFace modelerFace = nominalFace.ModelerFace;
                if (modelerFace == null)
                {
                    return null;
                }

                // BoxUV
                BoxUV box = modelerFace.BoxUV;
                if (box.IsEmpty)
                {
                    return null;
                }

                // the cylinder should span a full turn
                if (OblaLio.Geometry.Accuracy.AngleIsNegative(box.IntervalU.Span - Math.PI - Math.PI))
                {
                    return null;
                }

                var face = nominalFace.ModelerFace;
                var normal = face.Normal();
                // Stepping one radius along the outward normal from a mid point lands away from
                // the axis on a shaft, but onto the axis on a hole. Comparing with the projection
                // onto the axis therefore tells convex from concave.
                var point = face.MidPoint() + cylindricalFace.Radius * normal;
                var projectedPoint = ((IHasCurve)cylindricalFace.Axis).ProjectPoint(point).Point;
                var isConvexTemp = (point != projectedPoint);
                if (isConvex == null)
                {
                    isConvex = isConvexTemp;
                }
                else if (isConvex.Value != isConvexTemp)
                {
                    return null;
                }

                // convex
                if (isConvex != null && isConvex.Value == true)
                {
                    heightAccumulation += box.IntervalV.Span;
                }
            }

            // check if nominal faces have the same Axis
            ILine axis = null;
            ILine axisToTest = null;
            if (isConvex != null && isConvex.Value == true) // convex
            {
                // A shaft must be at least as long as its diameter in total convex height.
                // Example: radius 5 with a total height of 8 is under 10, so the result is null.
                if (OblaLio.Geometry.Accuracy.LengthIsZero(heightAccumulation) || OblaLio.Geometry.Accuracy.LengthIsZero(radius) || heightAccumulation < 2.0 * radius)
                {
                    return null;
                }

                foreach (var cyl in nominalFaces[0].Parent.Faces)
                {
                    if (!cyl.IsAlive())
                    {
                        return null;
                    }

                    if (!cyl.TryGetAxis(out axisToTest))
                    {
                        return null;
                    }

                    if (axis == null)
                    {
                        axis = axisToTest;
                    }

                    // All faces of the parent must share one coincident axis.
                    if (!Line.Coincident(axis, axisToTest))
                    {
                        return null;
                    }
                }
            }

            // False means a hole, true a shaft, and null means undecided.
            return isConvex;
        }

        /// <summary>
        /// Determines whether a feature is of size.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>True if it is of size.</returns>
        public static bool IsFeatureOfSize(this IFeature feature)
        {
            return feature is ISphericalSurfaceFeature || feature is ICylindricalSurfaceFeature || feature is IWidthFeature || feature is IPatternFeature || feature is ICoaxialFeature;
        }

        /// <summary>
        /// Determines whether feature is convex feature of revolution with a unique axis.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>True, if is convex feature of revolution with a unique axis.</returns>
        public static bool IsConvexFeatureOfRevolution(this IFeature feature)
        {
            if (!(feature is ICylindricalSurfaceFeature) && !(feature is ICoaxialFeature))
            {
                return false;
            }

            if (!feature.IsAlive() || !feature.IsValid)
            {
                return false;
            }

            bool? isConvex = null;
            foreach (var nominalFace in feature.NominalFaces)
            {
                ICylinder cyl = nominalFace.GetGeometry<ICylinder>();
                if (cyl == null)
                {
                    return false;
                }

                var face = nominalFace.ModelerFace;
                var normal = face.Normal();
                var point = face.MidPoint() + cyl.Radius * normal;
                var projectedPoint = ((IHasCurve)cyl.Axis).ProjectPoint(point).Point;
                // Same convexity test as in IsShaft: a concave face puts the offset point on the
                // axis.
                var isConvexTemp = (point != projectedPoint);
                if (isConvex == null)
                {
                    isConvex = isConvexTemp;
                }
                else if (isConvex.Value != isConvexTemp)
                {
                    return false;
                }
            }

            // A feature with no nominal faces is not convex.
            if (isConvex == null)
            {
                return false;
            }

            return isConvex.Value;
        }

        /// <summary>
        /// Try to get the geometry entity which defines a linear basic dimension (INominalEdge of INominalFace) of a given feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="axisId">The axis ID.</param>
        /// <param name="reference">The geometry entity which defines a linear basic dimension.</param>
        /// <param name="face">The specific face for composite features (optional).</param>
        /// <returns>True, if the operation is successful.</returns>
        public static bool TryGetLinearBasicDimensionReference(this IFeature feature, AxisId axisId, out IEvaluation reference, INominalFace face = null)
        {
            reference = null;

            var drf = feature.BestDatumReferenceFrame;
            // A feature with no usable frame has nothing to dimension against.
            if (drf is EmptyDatumReferenceFrame)
            {
                return false;
            }

            // get the reference direction
            var refDir = Direction.Zero;
            // refDir is the axis being dimensioned. secondDir is a companion axis that spans, with
            // refDir, the plane used to pick an edge: X and Y pair with Z, and Z pairs with X.
            var secondDir = Direction.Zero;
            if (axisId == AxisId.X)
            {
                refDir = drf.DirX;
                secondDir = drf.DirZ;
            }
            else if (axisId == AxisId.Y)
            {
                refDir = drf.DirY;
                secondDir = drf.DirZ;
            }
            else if (axisId == AxisId.Z)
            {
                refDir = drf.DirZ;
                secondDir = drf.DirX;
            }

            if (refDir.IsZero)
            {
                return false;
            }

            // check if the feature has a specific face
            if (face != null)
            {
                if (!face.IsAlive())
                {
                    return false;
                }

                var plane = face.GetGeometry<IPlane>();
                if (plane != null)
                {
                    // planar face
                    if (drf.IsOriginFullyConstrained)
                    {
                        // A face whose normal is along the dimensioned axis is itself the
                        // dimension reference.
                        if (plane.Direction.IsParallelTo(refDir))
                        {
                            reference = face;
                            return true;
                        }

                        if (!secondDir.IsZero)
                        {
                            // the plane to find the closest edge
                            var findPlane = new Plane(drf.Origin, refDir, secondDir);

                            var testDir = findPlane.Direction;
                            // The face plane must contain the normal of the search plane. If it
                            // does not, the companion axis is swapped (X and Z take Y, Y takes X)
                            // and tried once more before giving up.
                            if (!testDir.IsPerpendicularTo(plane.Direction))
                            {
                                // same approach but trying the cross product
                                if (axisId == AxisId.X)
                                {
                                    secondDir = drf.DirY;
                                }
                                else if (axisId == AxisId.Y)
                                {
                                    secondDir = drf.DirX;
                                }
                                else if (axisId == AxisId.Z)
                                {
                                    secondDir = drf.DirY;
                                }

                                if (secondDir.IsZero)
                                {
                                    return false;
                                }

                                findPlane = new Plane(drf.Origin, refDir, secondDir);

                                testDir = findPlane.Direction;
                                if (!testDir.IsPerpendicularTo(plane.Direction))
                                {
                                    return false;
                                }
                            }

                            // find the edge
                            var line = new Line(drf.Origin, secondDir);

                            INominalEdge edge = null;
                            double? minDist = null;

                            foreach (var edgeOfFace in face.Edges)
                            {
                                var geoEdge = edgeOfFace.GetGeometry<ILine>();
                                if (geoEdge != null)
                                {
                                    testDir = geoEdge.Direction;
                                    if (testDir.IsParallelTo(findPlane.Direction))
                                    {
                                        var point = findPlane.ProjectPoint(geoEdge.Origin).Point;

                                        double projecDist = (line.ProjectPoint(point).Point - point).Magnitude;

                                        if (!minDist.HasValue || minDist.Value > projecDist)
                                        {
                                            minDist = projecDist;
                                            edge = edgeOfFace;
                                        }
                                    }
                                }
                            }

                            if (edge != null)
                            {
                                reference = edge;
                                return true;
                            }
                        }
                    }

                    return false;
                }

                var cyl = face.GetGeometry<ICylinder>();
                if (cyl != null)
                {
                    // cylindrical face
                    if (drf.IsOriginFullyConstrained)
                    {
                        // A cylinder can be dimensioned along any axis perpendicular to its own
                        // axis; the face itself is the reference.
                        if (cyl.Axis.Direction.IsPerpendicularTo(refDir))
                        {
                            reference = face;
                            return true;
                        }
                    }

                    return false;
                }

                return false;
            }

            // planar surface feature
            var planarSurfaceFeature = feature as IPlanarSurfaceFeature;
            if (planarSurfaceFeature != null)
            {
                IPlane plane;
                if (!planarSurfaceFeature.TryGetGeometry(out plane))
                {
                    return false;
                }

                // A planar surface feature can be dimensioned when the origin is fully located, or
                // when the frame fixes a position on the requested axis.
                if (
                    (drf.IsOriginFullyConstrained) ||
                    (axisId == AxisId.X && drf.X.HasValue) ||
                    (axisId == AxisId.Y && drf.Y.HasValue) ||
                    (axisId == AxisId.Z && drf.Z.HasValue)
                   )
                {
                    if (feature.IsPerpendicularTo(refDir))
                    {
                        reference = feature.NominalFaces.First();
                        return true;
                    }

                    // The edge search is tried only for a single-face feature, and only when at
                    // least one rotation (U, V or W) is not already implicit.
                    if (!secondDir.IsZero && feature.NominalFaces.Count() == 1)
                    {
                        // there is no implicit basic dimension in the given direction
                        // special case when the third axis is required but all the DOFs are constrained
                        if (!feature.HasImplicitBasicDimension(DegreeOfFreedom.U) ||
                            !feature.HasImplicitBasicDimension(DegreeOfFreedom.V) ||
                            !feature.HasImplicitBasicDimension(DegreeOfFreedom.W))
                        {
                            // the plane to find the closest edge
                            var findPlane = new Plane(drf.Origin, refDir, secondDir);

                            var testDir = findPlane.Direction;
                            if (!testDir.IsPerpendicularTo(plane.Direction))
                            {
                                // same approach but trying the cross product
                                if (axisId == AxisId.X)
                                {
                                    secondDir = drf.DirY;
                                }
                                else if (axisId == AxisId.Y)
                                {
                                    secondDir = drf.DirX;
                                }
                                else if (axisId == AxisId.Z)
                                {
                                    secondDir = drf.DirY;
                                }

                                if (secondDir.IsZero)
                                {
                                    return false;
                                }

                                findPlane = new Plane(drf.Origin, refDir, secondDir);

                                testDir = findPlane.Direction;
                                if (!testDir.IsPerpendicularTo(plane.Direction))
                                {
                                    return false;
                                }
                            }

                            // find the edge
                            INominalFace pFeature = feature.NominalFaces.First();
                            var line = new Line(drf.Origin, secondDir);

                            INominalEdge edge = null;
                            double? minDist = null;

                            foreach (var edgeOfFace in pFeature.Edges)
                            {
                                var geoEdge = edgeOfFace.GetGeometry<ILine>();
                                if (geoEdge != null)
                                {
                                    testDir = geoEdge.Direction;
                                    if (testDir.IsParallelTo(findPlane.Direction))
                                    {
                                        var point = findPlane.ProjectPoint(geoEdge.Origin).Point;

                                        double projecDist = (line.ProjectPoint(point).Point - point).Magnitude;

                                        if (!minDist.HasValue || minDist.Value > projecDist)
                                        {
                                            minDist = projecDist;
                                            edge = edgeOfFace;
                                        }
                                    }
                                }
                            }

                            if (edge != null)
                            {
                                reference = edge;
                                return true;
                            }
                        }
                    }
                }

                return false;
            }

            //
            // For unknown cases
            //
            return false;
        }

        /// <summary>
        /// Tries to get the distance between a pattern feature and a datum reference frame in a specific axis.
        /// </summary>
        /// <param name="patternFeature">The pattern feature.</param>
        /// <param name="datumReferenceFrame">The datum reference frame.</param>
        /// <param name="axisId">The axis Id (one of DRF's axis).</param>
        /// <param name="distance">Distance obtained between the pattern feature and the DRF.</param>
        /// <returns>True if the operation is successful.</returns>
        public static bool TryGetDistanceFromDRF(this IPatternFeature patternFeature, IDatumReferenceFrame datumReferenceFrame, AxisId axisId, out double distance)
        {
            // init output
            distance = 0;

            double? position = null;
            var refDir = Direction.Zero;
            if (axisId == AxisId.X)
            {
                position = datumReferenceFrame.X;
                refDir = datumReferenceFrame.DirX;
            }
            else if (axisId == AxisId.Y)
            {
                position = datumReferenceFrame.Y;
                refDir = datumReferenceFrame.DirY;
            }
            else
            {
                position = datumReferenceFrame.Z;
                refDir = datumReferenceFrame.DirZ;
            }

            // A distance can be measured only when the origin is fully located or the frame fixes
            // a position along the requested axis.
            if (!datumReferenceFrame.IsOriginFullyConstrained && !position.HasValue)
            {
                return false;
            }

            var mainAxis = default(ILine);
            if (patternFeature.TryGetAxis(out mainAxis))
            {
                if (datumReferenceFrame.IsOriginFullyConstrained && !refDir.IsZero)
                {
                    // When the pattern is perpendicular to the reference direction, the distance
                    // is from the frame origin to the pattern's main axis.
                    if (patternFeature.IsPerpendicularTo(refDir))
                    {
                        var vector = mainAxis.ProjectPoint(datumReferenceFrame.Origin).Point - datumReferenceFrame.Origin;
                        distance = vector.Magnitude;
                        return true;
                    }

                    if (patternFeature.IsParallelTo(refDir))
                    {
                        IPattern pattern;
                        if (patternFeature.TryGetPattern(out pattern))
                        {
                            double? measuredDistance;

                            measuredDistance = null;
                            foreach (var patternMember in pattern.Members)
                            {
                                if (patternMember != null)
                                {
                                    foreach (var nomFace in patternMember.Faces.GetAliveNomFaces())
                                    {
                                        if (nomFace.IsGeometry<ICylinder>())
                                        {
                                            var cyl = nomFace.GetGeometry<ICylinder>();
                                            // Every member axis must be perpendicular to the main
                                            // axis. One that is not makes the whole measurement
                                            // fail.
                                            if (!cyl.Axis.Direction.IsPerpendicularTo(mainAxis.Direction))
                                            {
                                                return false;
                                            }

                                            // For cylinders, cones and tori, only the first member
                                            // found sets the distance; later ones are checked only
                                            // for orientation.
                                            if (measuredDistance == null)
                                            {
                                                var vector = mainAxis.ProjectPoint(cyl.Axis.Origin).Point - datumReferenceFrame.Origin;
                                                measuredDistance = vector.Magnitude;
                                            }
                                        }
                                        else if (nomFace.IsGeometry<ICone>())
                                        {
                                            var cone = nomFace.GetGeometry<ICone>();
                                            if (!cone.Axis.Direction.IsPerpendicularTo(mainAxis.Direction))
                                            {
                                                return false;
                                            }

                                            if (measuredDistance == null)
                                            {
                                                var vector = mainAxis.ProjectPoint(cone.Axis.Origin).Point - datumReferenceFrame.Origin;
                                                measuredDistance = vector.Magnitude;
                                            }
                                        }
                                        else if (nomFace.IsGeometry<ITorus>())
                                        {
                                            var torus = nomFace.GetGeometry<ITorus>();
                                            if (!torus.Axis.Direction.IsPerpendicularTo(mainAxis.Direction))
                                            {
                                                return false;
                                            }

                                            if (measuredDistance == null)
                                            {
                                                var vector = mainAxis.ProjectPoint(torus.Axis.Origin).Point - datumReferenceFrame.Origin;
                                                measuredDistance = vector.Magnitude;
                                            }
                                        }
                                        else if (nomFace.IsGeometry<ISphere>())
                                        {
                                            var sphere = nomFace.GetGeometry<ISphere>();
                                            // Spheres are compared against each other. The first
                                            // sets the distance, and any later sphere at a
                                            // different distance fails the call.
                                            var vector = mainAxis.ProjectPoint(sphere.Origin).Point - datumReferenceFrame.Origin;
                                            distance = vector.Magnitude;
                                            if (!measuredDistance.HasValue)
                                            {
                                                measuredDistance = distance;
                                            }
                                            else if (!(Accuracy.EqualLengths ((double) measuredDistance, distance)))
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                }
                            }

                            // The stored first measurement is the value returned. When no member
                            // face matched any of these shapes, success is still reported with the
                            // distance left at 0.
                            if (measuredDistance.HasValue)
                            {
                                distance = (double) measuredDistance;
                            }

                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Serializes all the DOFs constrained by the local primary datum feature.
        /// </summary>
        /// <param name="drf">The datum reference frame.</param>
        /// <param name="ignoreCustomization">it ignores the customization of DRFs.</param>
        /// <returns>Returns the list of DOFs as string.</returns>
        public static string DegreesOfFreedomConstrainedByPrimary(this IDatumReferenceFrame drf, bool ignoreCustomization = false)
        {
            // {x,y,z,u,v,w} It is {x,y,z,w} for Position case ***
            string ret = string.Empty;

            // check each one
            if (drf.IsConstrainedByPrimary(DegreeOfFreedom.X, ignoreCustomization))
            {
                ret += "x";
            }

            if (drf.IsConstrainedByPrimary(DegreeOfFreedom.Y, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "y" : "," + "y";
            }

            if (drf.IsConstrainedByPrimary(DegreeOfFreedom.Z, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "z" : "," + "z";
            }

            if (drf.IsConstrainedByPrimary(DegreeOfFreedom.U, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "u" : "," + "u";
            }

            if (drf.IsConstrainedByPrimary(DegreeOfFreedom.V, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "v" : "," + "v";
            }

            if (drf.IsConstrainedByPrimary(DegreeOfFreedom.W, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "w" : "," + "w";
            }

            return ret;
        }

        /// <summary>
        /// Serializes all the DOFs constrained by the local secondary datum feature.
        /// </summary>
        /// <param name="drf">The datum reference frame.</param>
        /// <param name="ignoreCustomization">it ignores the customization of DRFs.</param>
        /// <returns>Returns the list of DOFs as string.</returns>
        public static string DegreesOfFreedomConstrainedBySecondary(this IDatumReferenceFrame drf, bool ignoreCustomization = false)
        {
            // {x,y,z,u,v,w} It is {x,y,z,w} for Position case ***
            string ret = string.Empty;

            // check each one
            if (drf.IsConstrainedBySecondary(DegreeOfFreedom.X, ignoreCustomization))
            {
                ret += "x";
            }

            if (drf.IsConstrainedBySecondary(DegreeOfFreedom.Y, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "y" : "," + "y";
            }

            if (drf.IsConstrainedBySecondary(DegreeOfFreedom.Z, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "z" : "," + "z";
            }

            if (drf.IsConstrainedBySecondary(DegreeOfFreedom.U, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "u" : "," + "u";
            }

            if (drf.IsConstrainedBySecondary(DegreeOfFreedom.V, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "v" : "," + "v";
            }

            if (drf.IsConstrainedBySecondary(DegreeOfFreedom.W, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "w" : "," + "w";
            }

            return ret;
        }

        /// <summary>
        /// Serializes all the DOFs constrained by the local tertiary datum feature.
        /// </summary>
        /// <param name="drf">The datum reference frame.</param>
        /// <param name="ignoreCustomization">it ignores the customization of DRFs.</param>
        /// <returns>Returns the list of DOFs as string.</returns>
        public static string DegreesOfFreedomConstrainedByTertiary(this IDatumReferenceFrame drf, bool ignoreCustomization = false)
        {
            // {x,y,z,u,v,w} It is {x,y,z,w} for Position case ***
            string ret = string.Empty;

            // check each one
            if (drf.IsConstrainedByTertiary(DegreeOfFreedom.X, ignoreCustomization))
            {
                ret += "x";
            }

            if (drf.IsConstrainedByTertiary(DegreeOfFreedom.Y, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "y" : "," + "y";
            }

            if (drf.IsConstrainedByTertiary(DegreeOfFreedom.Z, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "z" : "," + "z";
            }

            if (drf.IsConstrainedByTertiary(DegreeOfFreedom.U, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "u" : "," + "u";
            }

            if (drf.IsConstrainedByTertiary(DegreeOfFreedom.V, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "v" : "," + "v";
            }

            if (drf.IsConstrainedByTertiary(DegreeOfFreedom.W, ignoreCustomization))
            {
                ret += string.IsNullOrEmpty(ret) ? "w" : "," + "w";
            }

            return ret;
        }

        /// <summary>
        /// Gets the number of datum features referenced by a datum reference frame.
        /// </summary>
        /// <param name="drf">The datum reference frame.</param>
        /// <returns>Returns the number of datum features referenced.</returns>
        public static int Count(this IDatumReferenceFrame drf)
        {
            // This reports the highest filled level rather than a total of features. A non-empty
            // tertiary level gives 3 whatever the lower levels hold, and two features on the
            // primary level still give 1.
            return drf.Tertiary.Count() > 0 ? 3 : (drf.Secondary.Count() > 0 ? 2 : (drf.Primary.Count() > 0 ? 1 : 0));
        }

        /// <summary>
        /// Tries to get the convex hull and the width (minimum width or diameter) of a planar surface feature.
        /// </summary>
        /// <param name="planarSurfaceFeature">The planar surface feature.</param>
        /// <param name="convexHull">The computed convex hull.</param>
        /// <param name="width">The computed width.</param>
        /// <param name="widthLinesOfSupport">The lines of support which define the width.</param>
        /// <returns>True if the operation is successful.</returns>
        public static bool TryGetPlanarSurfaceFeatureConvexHullAndWidth(this IPlanarSurfaceFeature planarSurfaceFeature, out List<Point3D> convexHull, out double width, out IList<ILine> widthLinesOfSupport)
        {
            width = 0;
            widthLinesOfSupport = null;

            // convex hull
            if (!planarSurfaceFeature.TryGetPlanarSurfaceFeatureConvexHull(out convexHull) || convexHull.Count < 3)
            {
                return false;
            }

            GetConvexPolygonWidthAndItsLinesOfSupport(convexHull, out width, out widthLinesOfSupport);
            return true;
        }

        /// <summary>
        /// Tries to get the convex hull and the width (minimum width or diameter) of a planar nominal face.
        /// </summary>
        /// <param name="planarNominalFace">The planar nominal face.</param>
        /// <param name="convexHull">The computed convex hull.</param>
        /// <param name="width">The computed width.</param>
        /// <param name="widthLinesOfSupport">The lines of support which define the width.</param>
        /// <returns>True if the operation is successful.</returns>
        public static bool TryGetPlanarNominalFaceConvexHullAndWidth(this INominalFace planarNominalFace, out List<Point3D> convexHull, out double width, out IList<ILine> widthLinesOfSupport)
        {
            width = 0;
            widthLinesOfSupport = null;

            // convex hull
            if (!planarNominalFace.TryGetPlanarNominalFaceConvexHull(out convexHull) || convexHull.Count < 3)
            {
                return false;
            }

            GetConvexPolygonWidthAndItsLinesOfSupport(convexHull, out width, out widthLinesOfSupport);
            return true;
        }

        /// <summary>
        /// Gets the width and the lines of support of a given convex polygon.
        /// </summary>
        /// <param name="convexHull">The convex hull.</param>
        /// <param name="width">The computed width.</param>
        /// <param name="widthLinesOfSupport">The lines of support which define the width.</param>
        private static void GetConvexPolygonWidthAndItsLinesOfSupport(List<Point3D> convexHull, out double width, out IList<ILine> widthLinesOfSupport)
        {
            // search for the lines of support which define the minimum-width rectangle. The other pair of support lines is computed later.
            ILine firstSupportLine = null;
            Point3D secondSupportLinePoint = Point3D.UnDefined;
            double minimumWidth = double.MaxValue;

            // check all the edges

            for (int i = 0; i < convexHull.Count; ++i)
            {
                Point3D point1Line1 = convexHull[i];

                // The index wraps to 0 after the last point, so the closing edge from the last
                // point back to the first is also tested.
                int j = (i == convexHull.Count - 1) ? 0 : i + 1;

                Point3D point2Line1 = convexHull[j];

                // line on the convex polygon hull

                Direction direction = new Direction(point1Line1, point2Line1);
                Line line1 = new Line(point1Line1, direction);

                // Starting at MinValue makes the first candidate always win. With at least three
                // hull points, every edge has at least one other point to test.
                double distLine2 = double.MinValue;
                Point3D pointLine2 = Point3D.UnDefined;

                // find the point with the longest distance to that line

                for (int k = 0; k < convexHull.Count; ++k)
                {
                    // The edge's own endpoints lie on the line at distance zero and cannot be the
                    // farthest point.
                    if (k == i || k == j)
                    {
                        // ignore these ones
                        continue;
                    }

                    Point3D checkPoint = convexHull[k];

                    // projection
                    double checkDistLine1 = (line1.ProjectPoint(checkPoint).Point - checkPoint).Magnitude;

                    if (distLine2 < checkDistLine1)
                    {
                        // compute the maximum distance
                        distLine2 = checkDistLine1;
                        pointLine2 = checkPoint;
                    }
                }

                // check if the distance is the minimum so far

                if (minimumWidth > distLine2)
                {
                    minimumWidth = distLine2;

                    firstSupportLine = line1;
                    secondSupportLinePoint = pointLine2;
                }
            }

            // set final values

            width = minimumWidth;

            // set the lines of support of the polygon width

            widthLinesOfSupport = new List<ILine>();
            widthLinesOfSupport.Add(firstSupportLine);
            // The second support line is parallel to the first and passes through the farthest
            // point, so the width is the gap between the two lines.
            widthLinesOfSupport.Add(new Line(secondSupportLinePoint, firstSupportLine.Direction));
        }

        /// <summary>
        /// Tries to get the convex hull of a planar surface feature.
        /// </summary>
        /// <param name="planarSurfaceFeature">The planar surface feature.</param>
        /// <param name="convexHull">The computed convex hull.</param>
        /// <returns>True if the operation is successful.</returns>
        public static bool TryGetPlanarSurfaceFeatureConvexHull(this IPlanarSurfaceFeature planarSurfaceFeature, out List<Point3D> convexHull)
        {
            convexHull = null;

            if (!planarSurfaceFeature.IsAlive())
            {
                return false;
            }

            // a planar surface feature always contains one face
            IPlane plane = planarSurfaceFeature.NominalFaces.First().GetGeometry<IPlane>();
            // This maps points into the plane's own frame, so in-plane coordinates land in X and
            // Y. The 2D hull uses only X and Y, so the points must be expressed in this frame
            // first.
            Matrix matrix = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
            Matrix inv = matrix.Inverse;

            // build convex polygon points
            var pointList = new List<Point3D>();

            foreach (var nomFace in planarSurfaceFeature.NominalFaces)
            {
                foreach (var edge in nomFace.Edges)
                {
                    // A polyline accuracy of 0 is passed through to GetPolyline unchanged. Every
                    // edge, curved ones included, contributes its polyline points to the hull.
                    foreach (var point in edge.TrimmedCurve.GetPolyline(new PolylineAccuracy(0)))
                    {
                        // insert the point in the 2D plane
                        pointList.Add(inv * point);
                    }
                }
            }

            var ret = TryGetConvexHull(pointList, out convexHull);

            if (!ret)
            {
                return false;
            }

            // update the convex hull in the global coordinate system
            for (int j = 0; j < convexHull.Count; ++j)
            {
                // Hull points are still in the plane frame and are mapped back to model
                // coordinates here.
                convexHull[j] = matrix * convexHull[j];
            }

            return true;
        }

        /// <summary>
        /// Tries to get the convex hull of a planar nominal face.
        /// </summary>
        /// <param name="planarNominalFace">The planar nominal face.</param>
        /// <param name="convexHull">The computed convex hull.</param>
        /// <returns>True if the operation is successful.</returns>
        public static bool TryGetPlanarNominalFaceConvexHull(this INominalFace planarNominalFace, out List<Point3D> convexHull)
        {
            convexHull = null;

            if (!planarNominalFace.IsAlive())
            {
                return false;
            }

            // a planar nominal face always contains planar surface geometry
            IPlane plane = planarNominalFace.GetGeometry<IPlane>();

            // A face that is not planar has no frame to project into, so it is rejected.
            if (plane == null)
            {
                return false;
            }

            Matrix matrix = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
            Matrix inv = matrix.Inverse;

            // build convex polygon points
            List<Point3D> pointList = new List<Point3D>();

            foreach (var edge in planarNominalFace.Edges)
            {
                foreach (var point in edge.TrimmedCurve.GetPolyline(new PolylineAccuracy(0)))
                {
                    // insert the point in the 2D plane
                    pointList.Add(inv * point);
                }
            }

            var ret = TryGetConvexHull(pointList, out convexHull);

            if (!ret)
            {
                return false;
            }

            // update the convex hull in the global coordinate system
            for (int j = 0; j < convexHull.Count; ++j)
            {
                convexHull[j] = matrix * convexHull[j];
            }

            return true;
        }

        /// <summary>
        /// Tries to get the convex hull of a given collection of points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="convexHull">The computed convex hull.</param>
        /// <returns>True if the operation is successful.</returns>
        private static bool TryGetConvexHull(IEnumerable<Point3D> points, out List<Point3D> convexHull)
        {
            convexHull = null;

            if (points == null)
            {
                return false;
            }

            // generic Andrew's monotone chain algorithm
            var pointList = new List<Point3D>(points);
            // Points are ordered by X. When two X values are equal within length tolerance, Y
            // decides. The monotone chain needs this left-to-right order.
            pointList.Sort(delegate (Point3D p1, Point3D p2)
            {
                var xDist = p1.X - p2.X;
                if (Accuracy.LengthIsZero(xDist))
                {
                    xDist = p1.Y - p2.Y;
                    return (xDist < 0) ? -1 : ((xDist > 0) ? 1 : 0);
                }

                return xDist < 0 ? -1 : 1;
            });

            // remove repeated points
            var tempPointList = new List<Point3D>();
            foreach (var point in pointList)
            {
                var count = tempPointList.Count;
                // Duplicates are removed only when they are adjacent after sorting, and only on
                // exact equality.
                if (count == 0 || point != tempPointList[count - 1])
                {
                    tempPointList.Add(point);
                }
            }

            pointList = tempPointList;

            // With fewer than two distinct points there is no chain to build. Two distinct points
            // still succeed and give a two-point hull. The public callers reject any hull with
            // fewer than three points.
            if (pointList.Count < 2)
            {
                return false;
            }

            // lower
            var lower = new List<Point3D>();
            foreach (var point in pointList)
            {
                // A cross value of zero or less means the three points make a clockwise turn or
                // lie on one line. The middle point is dropped, so the hull keeps only corner
                // points and comes out counterclockwise. Collinear points on an edge are
                // discarded.
                while (lower.Count >= 2 && Cross(lower[lower.Count - 2], lower[lower.Count - 1], point) <= 0)
                {
                    lower.RemoveAt(lower.Count - 1);
                }

                lower.Add(point);
            }

            var upper = new List<Point3D>();

            pointList.Reverse();

            // upper
            foreach (var point in pointList)
            {
                // This is the same test as for the lower chain, run over the reversed list to
                // build the upper chain.
                while (upper.Count >= 2 && Cross(upper[upper.Count - 2], upper[upper.Count - 1], point) <= 0)
                {
                    upper.RemoveAt(upper.Count - 1);
                }

                upper.Add(point);
            }

            // The last point of each chain is the first point of the other chain. Dropping one
            // from each avoids duplicating the two extreme points when the chains are joined.
            lower.RemoveAt(lower.Count - 1);
            upper.RemoveAt(upper.Count - 1);

            convexHull = lower;
            convexHull.AddRange(upper);

            return true;
        }

        /// <summary>
        /// Computes the cross product in a 2D plane.
        /// </summary>
        /// <param name="o">The origin of the system.</param>
        /// <param name="a">The first vector.</param>
        /// <param name="b">The second vector.</param>
        /// <returns>The cross product.</returns>
        private static double Cross(Point3D o, Point3D a, Point3D b)
        {
            // This is the z component of (a - o) x (b - o) and uses only X and Y. It is positive
            // for a counterclockwise turn. Example: o = (0,0), a = (1,0), b = (0,1) gives 1.
            var val = (a.X - o.X) * (b.Y - o.Y) - (a.Y - o.Y) * (b.X - o.X);

            // A near-zero cross value is snapped to exactly zero, so nearly collinear points count
            // as collinear and are removed from the hull.
            if (Accuracy.LengthIsZero(val))
            {
                val = 0;
            }

            return val;
        }

        /// <summary>
        /// Sorts the list of feature control frames by tolerance value (high to low) in a stable way.
        /// </summary>
        /// <param name="featureControlFrames"></param>
        public static void SortByToleranceValueDescendingStably(this List<IFeatureControlFrame> featureControlFrames)
        {
            // insertion sort

            for (int i = 1; i < featureControlFrames.Count; ++i)
            {

                var object1 = featureControlFrames[i];
                var toleranceVal = object1.ToleranceValue.Value;
                var j = i;

                // The strict "<" stops at an equal tolerance value. Equal items therefore keep
                // their original relative order, which is what makes this sort stable. Using "<="
                // would swap them.
                while (j > 0 && featureControlFrames[j - 1].ToleranceValue.Value < toleranceVal)
                {
                    featureControlFrames[j] = featureControlFrames[j - 1];
                    --j;
                }
                // Everything at j and above has already been shifted one slot up, so this writes
                // the held item into the gap left behind.
                featureControlFrames[j] = object1;
            }
        }


        /// <summary>
        /// Returns the initial value for the tolerance estimate.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double GetInitialToleranceEstimate(this double value)
        {
            // Worked example: a value of 5 gives 0.01 * 5 = 0.05, which is above 0.00005, so it is
            // rounded again to four decimals and stays 0.05. A value of 0.0042 gives 0.000042,
            // which rounds to 0.00004 at five decimals; that is not above the threshold, so it
            // keeps five decimals.
            double ret = Math.Round(0.01 * value, 5);
            if (ret > 0.00005)
            {
                ret = Math.Round(ret, 4);
            }

            return ret;
        }
    }
}
