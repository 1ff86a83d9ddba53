using System.Collections.Generic;

namespace OblaLio.Api.V19.Unsupported
{
    /// <summary>
    /// The extension forms of the wrappers' static Wrap and Unwrap that the unsupported statics
    /// call (subject.Wrap(), wrapper.Unwrap(argName)); each passes straight to the static form.
    /// </summary>
    internal static class WrapperExtensions
    {
        public static IList<OblaLio.Modeler.IFin> Unwrap(this IList<OblaLio.Api.V19.Modeler.Fin> wrappers, string argName)
        {
            return OblaLio.Api.V19.Modeler.Fin.Unwrap(argName, wrappers);
        }

        public static ICollection<OblaLio.INominalEdge> Unwrap(this ICollection<OblaLio.Api.V19.DesignEdge> wrappers, string argName)
        {
            return OblaLio.Api.V19.DesignEdge.Unwrap(argName, wrappers);
        }

        public static OblaLio.INominalFace Unwrap(this OblaLio.Api.V19.DesignFace wrapper, string argName)
        {
            return OblaLio.Api.V19.DesignFace.Unwrap(argName, wrapper);
        }

        public static OblaLio.INominalEdge Unwrap(this OblaLio.Api.V19.DesignEdge wrapper, string argName)
        {
            return OblaLio.Api.V19.DesignEdge.Unwrap(argName, wrapper);
        }

        public static OblaLio.Modeler.IEdge Unwrap(this OblaLio.Api.V19.Modeler.Edge wrapper, string argName)
        {
            return OblaLio.Api.V19.Modeler.Edge.Unwrap(argName, wrapper);
        }

        public static OblaLio.INominalBody Unwrap(this OblaLio.Api.V19.IDesignBody wrapper, string argName)
        {
            return OblaLio.Api.V19.DesignBodyGeneral.Unwrap(argName, wrapper);
        }

        public static ICollection<OblaLio.INominalBody> Unwrap(this ICollection<OblaLio.Api.V19.IDesignBody> wrappers, string argName)
        {
            return OblaLio.Api.V19.DesignBodyGeneral.Unwrap(argName, wrappers);
        }

        public static OblaLio.IPart Unwrap(this OblaLio.Api.V19.IPart wrapper, string argName)
        {
            return OblaLio.Api.V19.PartGeneral.Unwrap(argName, wrapper);
        }

        public static OblaLio.IComponent Unwrap(this OblaLio.Api.V19.IComponent wrapper, string argName)
        {
            return OblaLio.Api.V19.ComponentGeneral.Unwrap(argName, wrapper);
        }

        public static OblaLio.Api.V19.Modeler.Edge Wrap(this OblaLio.Modeler.IEdge subject)
        {
            return OblaLio.Api.V19.Modeler.Edge.Wrap(subject);
        }

        public static IList<OblaLio.Api.V19.Geometry.ITrimmedCurve> Wrap(this IList<OblaLio.Geometry.ITrimmedCurve> subjects)
        {
            return OblaLio.Api.V19.Geometry.TrimmedCurve.Wrap(subjects);
        }

        public static OblaLio.Api.V19.Window Wrap(this OblaLio.UserInterface.IInteractionWindow subject)
        {
            return OblaLio.Api.V19.Window.Wrap(subject);
        }
    }
}
