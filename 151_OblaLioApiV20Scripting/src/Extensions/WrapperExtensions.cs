using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V20.Scripting.Extensions
{
    /// <summary>
    /// Wraps program objects into the V20 document objects a script selection holds: bodies as
    /// DesignBody, faces as DesignFace, edges as DesignEdge, sketch curves as DesignCurve, anything
    /// else as a plain DocObject.
    /// </summary>
    public static class WrapperExtensions
    {
        public static ICollection<IDocObject> Wrap(this ICollection<IEvaluation> subjects)
        {
            return subjects.Select(Wrap).ToList();
        }

        private static IDocObject Wrap(IEvaluation subject)
        {
            switch (subject)
            {
                case null:
                    return null;
                case INominalBody body:
                    return DesignBody.Wrap(body);
                case INominalFace face:
                    return new DesignFace(face);
                case INominalEdge edge:
                    return new DesignEdge(edge);
                case OblaLio.Sketch.ISketchCurve curve:
                    return new DesignCurve(curve);
                default:
                    return new DocObject(subject);
            }
        }
    }
}
