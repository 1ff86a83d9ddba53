/*
 * Computes areas, perimeters and mass properties for nominal bodies, faces and meshes, working on
 * the master object and taking the cutout patterns of its parent part into account. Pattern
 * corrections come from CutoutPatternInfo. The area and perimeter corrections count each hole face
 * once for every pattern member after the first. TryCreate adds the hole body's mass properties
 * once per pattern transform and then moves the total by the occurrence transform. A mesh area
 * comes from the mesh mass-property routine or, if that fails, from triangle areas summed by
 * GetFacetArea.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public static class NominalMassProperties
    {
        /// <summary>
        /// On failure both outputs keep their defaults, zero and the origin; moments are skipped
        /// and the objects' own densities are used.
        /// </summary>
        public static bool TryGetVolumeOrAreaAndCenterOfMass(IEvaluation body, out double volumeOrArea, out Point3D centerOfMass)
        {
            volumeOrArea = 0;
            centerOfMass = Point3D.Origin;
            MassProperties? massProp = TryCreate(body, false, null);
            if (!massProp.HasValue)
                return false;

            volumeOrArea = massProp.Value.VolumeOrAreaProperties.Amount;
            centerOfMass = massProp.Value.VolumeOrAreaProperties.Center;

            return true;
        }

        /// <summary>
        /// Sums the master body's faces, then corrects for each cutout pattern that has a hole
        /// body. For example, in a pattern with 4 members, hole faces of total area 3 add 3 × 3 =
        /// 9, and blind faces of total area 2 subtract 2 × 3 × 2 = 12.
        /// </summary>
        public static double GetArea(INominalBody body)
        {
            body = body.GetMaster<INominalBody>();
            double areaWithBlind = 0.0;
            foreach (IFace f in ((IBodyWithFacesInternal)body.Form.Body).Faces)
            {
                areaWithBlind += f.Area;
            }

            foreach (IEvaluationPattern pattern in body.GetParent<IPart>().GetChildren<IEvaluationPattern>())
            {
                ISolidBody holeBody;
                ICollection<IFace> blindnessForFaces;
                if (null != pattern.CutoutPatternInfo && CutoutPatternInfo.TryGetHoleBody(pattern, out holeBody, out blindnessForFaces))
                {
                    // The hole body is disposed once its faces have been read.
                    using (holeBody)
                    {
                        int numberOfMembers = pattern.Members.Count - 1;
                        foreach (IFace f in ((IBodyWithFacesInternal)holeBody).Faces)
                        {
                            areaWithBlind += numberOfMembers * f.Area;
                        }
                        foreach (IFace f in blindnessForFaces)
                        {
                            areaWithBlind -= (2 * numberOfMembers * f.Area);
                        }
                        continue;
                    }
                }
            }

            return areaWithBlind;
        }

        /// <summary>
        /// Takes half the magnitude of the cross product of two edges. For (0,0,0), (1,0,0) and
        /// (0,1,0) the cross product is (0,0,1), which gives 0.5.
        /// </summary>
        private static double GetFacetArea(Point3D p0, Point3D p1, Point3D p2)
        {
            Vector v0 = new Vector(p0, p1);
            Vector v1 = new Vector(p0, p2);
            double area = Vector.Cross(v0, v1).Magnitude / 2;
            return area;
        }

        private static double GetFacetArea(IMeshPoint meshPoint)
        {
            return GetFacetArea(meshPoint.P0, meshPoint.P1, meshPoint.P2);
        }

        /// <summary>
        /// A facet point gives the area of its triangle. An area point whose facets cover every
        /// facet of its mesh uses the whole-mesh GetArea; otherwise it sums the facets it walks.
        /// Any other code gives 0.
        /// </summary>
        public static double GetArea(IMeshPoint meshPoint)
        {
            double area = 0.0;
            if (meshPoint.Code == MeshPointCode.Facet)
            {
                area = GetFacetArea(meshPoint);
                return area;
            }

            if (meshPoint.Code == MeshPointCode.Area)
            {
                if ((meshPoint.GetAllFacets() != null) && (meshPoint.Facets.Count == meshPoint.GetAllFacets().Length))
                {
                    area = GetArea(meshPoint.GetParentOrSelf<IMesh>());
                    return area;
                }

                foreach (Quadruple<Point3D, Point3D, Point3D, Direction> facet in meshPoint.WalkFacets(true))
                {
                    area += GetFacetArea(facet.First, facet.Second,facet.Third);
                }
            }

            return area;
        }

        /// <summary>
        /// Uses the mass-property result when there is one, taking its second entry times the
        /// square of the master transform's scale, so a scale of 2 turns 5 into 20. Otherwise it
        /// sums triangles built from consecutive vertex triples, and one or two leftover vertices
        /// at the end are ignored.
        /// </summary>
        public static double GetArea(IMesh mesh)
        {
            double area = 0;
            double[] massProps;
            IEnumerable<Point3D> vertices;
            if (Mesh.TryCreateMassProperties(mesh, mesh.MasterTransform, true, out massProps, out vertices, Mesh.CalcMeshMassProps))
            {
                area = massProps[1] * (Math.Pow(mesh.MasterTransform.Scale, 2));
            }
            else
            {
                if (null != vertices)
                {
                    List<Point3D> triangle = new List<Point3D>();
                    foreach (Point3D end in vertices)
                    {
                        triangle.Add(end);
                        if (3 == triangle.Count)
                        {
                            area += GetFacetArea(triangle[0], triangle[1], triangle[2]);
                            triangle.Clear();
                        }
                    }
                }
            }
            return area;
        }

        /// <summary>
        /// Subtracts, from the master face's area, the copies of this face in pattern members after
        /// the first, as found by SumPatternMembers.
        /// </summary>
        public static double GetArea(INominalFace nomFace)
        {
            nomFace = nomFace.GetMaster<INominalFace>();
            return nomFace.ModelerFace.Area - SumPatternMembers(nomFace, (face) => face.Area);
        }

        /// <summary>
        /// Unlike the area, the members' perimeters are added to the master face's perimeter.
        /// </summary>
        public static double GetPerimeter(INominalFace nomFace)
        {
            nomFace = nomFace.GetMaster<INominalFace>();
            return nomFace.ModelerFace.GetPerimeter(false) + SumPatternMembers(nomFace, (face) => face.GetPerimeter(false));
        }

        private delegate double GetFaceProperty(IFace face);

        /// <summary>
        /// Counts only patterns whose blindness map lists this face; each mapped face adds its
        /// property times the member count minus one. For example, 3 members and a mapped face of
        /// area 5 give 10.
        /// </summary>
        private static double SumPatternMembers(INominalFace nomFace, GetFaceProperty getFaceProperty)
        {
            double sum = 0;
            foreach (IEvaluationPattern pattern in nomFace.GetParent<IPart>().GetChildren<IEvaluationPattern>())
            {
                ISolidBody holeBody;
                MultiValueDictionary<INominalFace, IFace> blindnessForFaces;
                if (pattern.CutoutPatternInfo != null && CutoutPatternInfo.TryGetHoleBody(pattern, out holeBody, out blindnessForFaces))
                {
                    using (holeBody)
                    {
                        if (!blindnessForFaces.Keys.Contains(nomFace))
                            continue;
                        foreach (IFace face in blindnessForFaces.GetValues(nomFace))
                        {
                            sum += (pattern.Members.Count - 1) * getFaceProperty(face);
                        }
                    }
                }
            }

            return sum;
        }

        /// <summary>
        /// Takes the occurrence-to-master transform first, then switches to the master and reads
        /// the patterns from the master's parent. A body uses the body of its form. A mesh must be
        /// solid and also brings its master transform. Anything else, or a failed main result,
        /// gives null.
        /// </summary>
        public static MassProperties? TryCreate(IEvaluation eval, bool calculateMoments, double? density)
        {
            Matrix trans = TransformOcc.GetTransformFromMaster(eval);
            eval = eval.GetMaster<IEvaluation>();
            var patterns = eval.Parent.GetChildren<IEvaluationPattern>();

            INominalBody nomBody = eval as INominalBody;
            IMesh nomMesh = eval as IMesh;
            Matrix mainBodyTrans;
            if (null != nomMesh)
                mainBodyTrans = trans * nomMesh.MasterTransform;
            else
                mainBodyTrans = trans;

            MassProperties? mainProp = null;
            if (null != nomBody)
            {
                mainProp = MassProperties.TryCreate(nomBody.Form.Body, calculateMoments, density);
            }
            else if (null != nomMesh)
            {
                double[] massProps;
                IEnumerable<Point3D> triangleVertices;
                if (!Mesh.CheckMeshIsSolid(nomMesh))
                {
                    return null;
                }
                if (Mesh.TryCreateMassProperties(nomMesh, nomMesh.MasterTransform, false, out massProps,
                    out triangleVertices, Mesh.CalcMeshMassProps))
                {
                    mainProp = MassProperties.TryCreate(massProps, nomMesh.MasterTransform, density);
                }
            }
            else
            {
                return null;
            }

            if (mainProp == null)
                return null;

            foreach (IEvaluationPattern pattern in patterns)
            {
                IEvaluationPattern masterPattern = pattern.GetMaster<IEvaluationPattern>();
                if (null != pattern.CutoutPatternInfo)
                {
                    // The hole body comes from the master pattern and is disposed after use; a
                    // pattern without a hole body or without hole properties adds nothing.
                    using (ISolidBody holeBody = CutoutPatternInfo.TryGetHoleBody(masterPattern))
                    {
                        if (null == holeBody)
                            continue;
                        MassProperties? holeProp = MassProperties.TryCreate(holeBody, calculateMoments, density, true);
                        if (!holeProp.HasValue)
                            continue;
                        // Adds one copy of the hole's properties per pattern transform, each
                        // placed by that transform, so three transforms add three placed copies.
                        foreach (Matrix holeTrans in CutoutPatternInfo.GetTransforms(masterPattern))
                        {
                            mainProp += holeTrans * holeProp.Value;
                        }
                    }
                }
            }


            // Moves the combined result out of master space by the occurrence transform, which for
            // a mesh already includes its master transform.
            return mainBodyTrans * mainProp.Value;
        }

        /// <summary>
        /// Properties at the objects' own densities, with or without the moments.
        /// </summary>
        public static MassProperties? TryCreate(IEvaluation eval, bool calculateMoments)
        {
            return TryCreate(eval, calculateMoments, null);
        }

        /// <summary>
        /// Uses the given density in place of the body's own and skips the moments.
        /// </summary>
        public static MassProperties? TryCreate(INominalBody body, double density)
        {
            return TryCreate(body, false, density);
        }

        public static MassProperties? TryCreate(INominalBody body)
        {
            return TryCreate(body, false, null);
        }

        /// <summary>
        /// Properties of the body at its own density. With onlyAccurateData the moments are
        /// calculated too, so the principal frame is the body's own rather than an undetermined one
        /// (the flag passes to calculateMoments).
        /// </summary>
        public static MassProperties? TryCreate(INominalBody body, bool onlyAccurateData)
        {
            return TryCreate(body, onlyAccurateData, null);
        }
    }
}
