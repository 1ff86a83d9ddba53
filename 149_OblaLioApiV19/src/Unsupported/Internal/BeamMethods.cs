/*
 * Extracts the cross-section of a beam as a standalone body. It reads the beam's profile aspect
 * and takes its section face and frame. It copies that one face into a new solid and moves it by
 * the inverse of the frame transform. The result is wrapped as an API body. The public static
 * class forwards to a lazily created RemoteStatic instance, which does the work inside a
 * read-access remote call.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using Body = OblaLio.Api.V19.Modeler.Body;

namespace OblaLio.Api.V19.Unsupported.Internal
{
    public class BeamMethods
    {
        /// <summary>
        /// Left null until the first call to Static, then reused for every later call.
        /// </summary>
        static BeamMethodsStatic factory;
        static BeamMethodsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<BeamMethodsStatic>()); }
        }

        public static Body GetSectionBody(IBeam beam)
        {
            return Static.GetSectionBody(beam);
        }
    }

    class BeamMethodsStatic : RemoteStatic
    {
        public Body GetSectionBody(IBeam beam)
        {
            // Runs with read access on any thread, because the body is built from a copy and no
            // model data changes.
            return RemoteObject.Result(RemoteObject.Access.Read,
                                       RemoteObject.UseThread.Any,
                                       delegate
                                       {
                                           // A missing profile aspect, a missing section face or a
                                           // non-solid owning body each end the call with null
                                           // rather than an exception.
                                           BeamProfileAspect prof = Beam.GetBeamProfileAspect(BeamGeneral.Unwrap("beam", beam));
                                           if (prof == null)
                                               return null;

                                           IFrame frame;
                                           IFace face = prof.GetSectionFace(out frame);
                                           if (face == null)
                                               return null;
                                           // The inverse of the transform built from the section
                                           // frame; it is applied to the copy after the face is
                                           // copied.
                                           Matrix trans = Matrix.CreateTransformToFrame(frame).Inverse;

                                           ISolidBody orig = face.Body as ISolidBody;
                                           if (orig == null)
                                               return null;
                                           // Copying only this face gives a new solid, so the
                                           // Transform call below leaves the beam's own geometry
                                           // unchanged.
                                           ISolidBody solid = ((ISolidBodyInternal)orig).CopyFaces(ListHelper.List(face), null);
                                           solid.Transform(trans);
                                           return Body.Wrap(solid);
                                       });
        }
    }
}
