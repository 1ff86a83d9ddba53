using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using Body = OblaLio.Api.V23.Modeler.Body;

namespace OblaLio.Api.V23.Unsupported.Internal
{
    /// <summary>
    /// Entry point that creates its implementation lazily (as V19's BeamMethods).
    /// </summary>
    public class BeamMethods
    {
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
        /// <summary>
        /// A new body holding a copy of the beam's section face in the section frame's local
        /// coordinates; null when there is no profile aspect, no section face, or a face whose body
        /// is not a solid.
        /// </summary>
        public Body GetSectionBody(IBeam beam)
        {
            return RemoteObject.Result(RemoteObject.Access.Read,
                                       RemoteObject.UseThread.Any,
                                       delegate
                                       {
                                           BeamProfileAspect prof = BeamProfileAspect.GetBeamProfileAspect(BeamGeneral.Unwrap("beam", beam).SectionSource);
                                           if (prof == null)
                                               return null;

                                           IFrame frame;
                                           IFace face = prof.GetSectionFace(out frame);
                                           if (face == null)
                                               return null;
                                           Matrix trans = Matrix.CreateTransformToFrame(frame).Inverse;

                                           ISolidBody orig = face.Body as ISolidBody;
                                           if (orig == null)
                                               return null;
                                           ISolidBody solid = ((ISolidBodyInternal)orig).CopyFaces(ListHelper.List(face), null);
                                           solid.Transform(trans);
                                           return Body.Wrap(solid);
                                       });
        }
    }
}
