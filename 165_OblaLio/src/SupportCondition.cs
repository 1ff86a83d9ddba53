/*
 * Works out candidate support types and their coordinate frames for a picked entity, and exposes a
 * support condition's type, origin and frame through its definition. TryGetFrameFromEval accepts
 * either a mesh point on a face, which it fits with a plane, cylinder and sphere through the given
 * fitter, or a nominal face, which it reads via its own plane, sphere or axis geometry. It fills a
 * dictionary from support type to frame, and the returned type collection is that dictionary's key
 * set, so the two always agree. The SupportCondition instance members read and write the cast
 * definition passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using ApolloSolutionDefinitionManaged;
using UnitsNet;

namespace OblaLio
{
    /// <summary>
    /// Defines a support condition result item.
    /// </summary>
    public class SupportCondition : NominalBoundaryCondition, ISupportCondition
    {
        /// <summary>
        /// Shortcut for geometry operations
        /// </summary>
        public static IFitMeshPoint FitMeshPoint;

        /// <summary>
        /// Hinged and Cylindrical both fit a cylindrical surface, so the cylinder and axis branches
        /// give each of them an identical frame.
        /// </summary>
        private static ICollection<SupportType> CylindricalSet = new[] { SupportType.Hinged, SupportType.Cylindrical };

        /// <summary>
        /// Given a reference eval and fit mesh point objects, return the support frame.
        /// </summary>
        /// <param name="referenceEval">Reference eval given from UI.</param>
        /// <param name="fitMeshPoint">Fit mesh point object.</param>        
        /// <param name="supportTypes">Support types that work with reference eval.</param>
        /// <param name="frames">Array of frames that correspond to the supports.</param>
        /// <returns>true if referenceEval is a face or mesh point object, else false.</returns>
        public static bool TryGetFrameFromEval(IEvaluation referenceEval, IFitMeshPoint fitMeshPoint, out ICollection<SupportType> supportTypes, out IDictionary<SupportType, IFrame> frames)
        {
            // Both outputs are created up front, so every false return hands back empty
            // collections rather than null.
            frames = new Dictionary<SupportType, IFrame>();
            supportTypes = new HashSet<SupportType>();
            var meshPoint = referenceEval as IMeshPoint;

            if (meshPoint != null)
            {
                // Only face mesh points are fitted; edge or vertex picks fail immediately.
                if (meshPoint.Code != MeshPointCode.Face)
                {
                    return false;
                }
                IPlane planeFit = null;
                ICylinder cylFit = null;
                ISphere sphereFit = null;

                if (fitMeshPoint != null)
                {
                    if (fitMeshPoint.TryFitPlaneOrCylinder(meshPoint, out planeFit, out cylFit))
                    {
                        // Stays null when the facet center cannot be found, in which case the
                        // fitted surface's own frame is kept unchanged.
                        Point3D? normFacetCenter = null;
                        Point3D facetCenter;
                        Vector facetNorm;

                        if (meshPoint.TryGetFacetsCenter(false, out facetCenter, out facetNorm))
                            normFacetCenter = facetCenter;

                        if (planeFit != null)
                        {
                            frames.Add(SupportType.Planar, planeFit.Frame);
                            if (normFacetCenter != null)
                            {
                                Point3D projectedPoint = planeFit.ProjectPoint(normFacetCenter.Value).Point;
                                // Replaces the frame just added, keeping the plane's axes but
                                // moving the origin to the facet center projected onto the plane.
                                frames[SupportType.Planar] = new Frame(projectedPoint, planeFit.DirX, planeFit.DirY);
                            }
                        }
                        else if (cylFit != null)
                        {
                            foreach (SupportType supportType in CylindricalSet)
                            {
                                frames.Add(supportType, cylFit.Frame);
                                if (normFacetCenter != null)
                                {
                                    // Projecting onto the axis puts the origin on the cylinder
                                    // axis next to the picked facets, not on the surface.
                                    Point3D projectedPoint = cylFit.Axis.ProjectPoint(normFacetCenter.Value).Point;
                                    frames[supportType] = new Frame(projectedPoint, cylFit.DirX, cylFit.DirY);
                                }

                            }
                        }
                    }

                    // Runs whether or not the plane/cylinder fit succeeded, so one face can yield
                    // Ball alongside Planar or the cylindrical types.
                    sphereFit = fitMeshPoint.FitSphere(meshPoint);
                    if (sphereFit != null)
                    {
                        frames.Add(SupportType.Ball, sphereFit.Frame);
                    }
                }

                // A null fitter, or no fit at all, leaves frames empty and the call fails.
                if (frames.Any() == false)
                {
                    return false;
                }
                // For example, a cylinder fit plus a sphere fit gives Hinged, Cylindrical and
                // Ball.
                supportTypes = frames.Keys;
                return true;
            }

            var nominalFace = referenceEval as INominalFace;

            if (nominalFace != null)
            {
                IGeometry geometry;

                if (nominalFace.TryGetGeometry(out geometry))
                {
                    // Plane is checked first, then sphere, then axis; the first match returns.
                    var planeGeom = geometry as IPlane;
                    if (planeGeom != null)
                    {
                        // The origin is the face's center of mass, not a projected facet center.
                        var location = nominalFace.ModelerFace.GetCenterOfMass();
                        frames.Add(SupportType.Planar, new Frame(location, planeGeom.DirX, planeGeom.DirY));
                        supportTypes = frames.Keys;
                        return true;
                    }

                    var sphereGeom = geometry as ISphere;
                    if (sphereGeom != null)
                    {
                        Point3D location = sphereGeom.Origin;
                        // A sphere gives no direction, so the frame takes the world X and Y
                        // directions at the sphere's origin.
                        frames.Add(SupportType.Ball, new Frame(location, OblaLio.Geometry.Frame.World.DirX, OblaLio.Geometry.Frame.World.DirY));
                        supportTypes = frames.Keys;
                        return true;
                    }
                }

                ILine lineGeom;

                // Reached when the face has no geometry or its geometry is neither a plane nor a
                // sphere.
                if (nominalFace.TryGetAxis(out lineGeom))
                {
                    Point3D location = nominalFace.ModelerFace.GetCenterOfMass();
                    // The center of mass is projected onto the axis so the origin lies on it; the
                    // frame is built from that point and the axis direction alone.
                    Point3D projectedPoint = lineGeom.ProjectPoint(location).Point;

                    foreach (SupportType supportType in CylindricalSet)
                    {
                        frames.Add(supportType, new Frame(projectedPoint, lineGeom.Direction));
                    }
                    supportTypes = frames.Keys;
                    return true;
                }

            }
            // Reached for entities that are neither mesh points nor nominal faces, and for faces
            // with no plane, sphere or axis.
            return false;
        }

        protected internal SupportCondition(IEvalContext context, ISupportConditionDef def) : base(context, def)
        {
        }

        /// <summary>
        /// Support condition information
        /// </summary>
        public new ISupportConditionDef Definition => (ISupportConditionDef)base.Definition;

        /// <summary>
        /// Support type
        /// </summary>
        public SupportType SupportType { get => Definition.SupportType; set => Definition.SupportType = value; }

        /// <summary>
        /// Support origin
        /// </summary>
        public Point3D Origin => Definition.Origin;

        /// <summary>
        /// Support frame
        /// </summary>
        public IFrame Frame { get => Definition.Frame; set => Definition.Frame = value; }

        ///<inheritdoc/>
        public override ICopyBcProxy GetCopyBcProxy()
        {
            return new CopySupportBcProxy(this);
        }
    }
}
