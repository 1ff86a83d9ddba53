using System;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Modeler;
using DesignBodyType = OblaLio.DesignBodyType;
using IBodyInternal = OblaLio.Modeler.IBodyInternal;
using IBodyOperations = OblaLio.Modeler.IBodyOperations<OblaLio.Modeler.ISolidBody>;
using IBodyWithFacesInternal = OblaLio.Modeler.IBodyWithFacesInternal;
using IFace = OblaLio.Modeler.IFace;
using INominalBody = OblaLio.INominalBody;
using IPlane = OblaLio.Geometry.IPlane;
using ISolidBody = OblaLio.Modeler.ISolidBody;
using IHasSurface = OblaLio.Geometry.IHasSurface;
using IHasFrame = OblaLio.Geometry.IHasFrame;
using Plane = OblaLio.Geometry.Plane;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio.Api.V23
{
    internal class DesignBodyStatic : RemoteStatic
    {
        public DesignBodyStatic()
        {
        }

        /// <summary>
        /// Creates a design body in the given part from a modelling body that no design body owns
        /// yet. Argument checks run on the calling thread before any write access is taken.
        /// </summary>
        public DesignBody Create(Part parent, string name, Body modelerBody, bool allowNonManifold)
        {
            Argument.ObjectIsNotNull("parent", parent);
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);
            Argument.ObjectIsNotNull("modelerBody", modelerBody);
            return Result(Access.Write, UseThread.Any, delegate
            {
                // The checks below run in this order, so a body that is already in use is reported
                // before any shape problem.
                ISolidBody body = Body.Unwrap("modelerBody", modelerBody);
                if (body.GetNominalBody() != null)
                    throw new ArgumentException("The modeler body is already used by a design body.");
                // Non-manifold bodies are rejected unless the caller opts in with
                // allowNonManifold.
                if (!allowNonManifold && !((IBodyInternal)body).IsManifold)
                    throw new ArgumentException("The modeler body is non-manifold.");
                // A body with no faces at all, such as a wire or point body, is rejected here
                // before it is classified.
                if (((IBodyWithFacesInternal)body).Faces.Count == 0)
                    throw new ArgumentException("The modeler body is not an open or closed solid.");
                DesignBodyType type = GetDesignBodyType(body);
                // A planar sheet may hold several separate pieces in one plane; every other type
                // must be a single connected piece, so a piece count of 2 or more is rejected.
                if (type != DesignBodyType.PlanarSheet)
                {
                    var count = ((IBodyOperations)body).PieceCount;
                    if (count > 1)
                        throw new ArgumentException("The modeler body is disjoint.");
                }
                // The name is set only after the design body exists, so a failed check above never
                // leaves a named body behind.
                INominalBody subject = NominalBody.CreateComplete(Part.Unwrap("parent", parent), body, type);
                CaptionHelper.SetName(subject, name, false, true);

                return DesignBody.Wrap(subject);
            });
        }

        /// <summary>
        /// Classifies the body. A closed body is a Solid. An open body whose faces all lie on one
        /// plane facing the same way is a PlanarSheet. Anything else is a Profile.
        /// </summary>
        private static DesignBodyType GetDesignBodyType(ISolidBody body)
        {
            if (((IBodyWithFacesInternal)body).IsClosedBody)
                return DesignBodyType.Solid;
            IPlane plane = null;
            bool isReversed = false;
            // The first face fixes the reference plane and orientation; each later face must match
            // that face, not just the face before it.
            foreach (IFace subject in ((IBodyWithFacesInternal)body).Faces)
            {
                IPlane surface = subject.GetSurface<IPlane>();
                // A single non-planar face makes the whole body a Profile.
                if (surface == null)
                    return DesignBodyType.Profile;
                var reversed = subject.IsReversed;
                if (plane == null)
                {
                    plane = surface;
                    isReversed = reversed;
                }
                else if (!EqualPlanes(plane, isReversed, surface, reversed))
                    return DesignBodyType.Profile;
            }
            // Reached only when every face was planar and matched the reference plane; an open
            // body always has at least one face because Create checks this first.
            return DesignBodyType.PlanarSheet;
        }

        /// <summary>
        /// Two faces match when their planes coincide and their effective normals point the same
        /// way. Each reversed flag flips its normal, so when exactly one face is reversed the raw
        /// normals must point opposite ways (dot &lt; 0). A dot of exactly 0 never counts as a
        /// match.
        /// </summary>
        private static bool EqualPlanes(IPlane planeA, bool aIsReversed, IPlane planeB, bool bIsReversed)
        {
            if (!Plane.Coincident(planeA, planeB))
                return false;
            var dot = Vector.Dot(planeA.DirZ, planeB.DirZ);
            return aIsReversed != bIsReversed ? dot < 0d : dot > 0d;
        }

        /// <summary>
        /// Returns null wrapped, or the wrapper of the design body that owns this modelling body,
        /// read-only.
        /// </summary>
        public DesignBody GetDesignBody(Body modelerBody)
        {
            return Result(Access.Read, UseThread.Any, () =>
                        DesignBody.Wrap(Body.Unwrap("modelerBody", modelerBody).GetNominalBody())
                );
        }
    }

    internal static class NominalBodyHelper
    {
        public static INominalBody GetNominalBody(this ISolidBody modelerBody)
        {
            return NominalBody.GetNominalBody(modelerBody);
        }
    }
}
