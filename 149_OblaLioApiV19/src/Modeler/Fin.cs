/*
 * Wraps a modeler fin and exposes its reversal flag, its edge and its loop, each read through
 * RemoteObject.Result and wrapped back into API types. AsSplineUV turns the fin's parameter-space
 * curve into a NurbsCurveUV through a chain of modeler steps, any of which can fail and make the
 * result null. The nested Creator, registered for IFin through the Extension attribute, builds a
 * Fin from a raw subject.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio.Api.V19.Modeler
{
    public class Fin : Topology
    {
        internal Fin(OblaLio.Modeler.IFin subject) : base(subject)
        {
        }
        internal new OblaLio.Modeler.IFin RawSubject { get { return (OblaLio.Modeler.IFin)base.RawSubject; } }
        /// <summary>
        /// Subject unwraps with the argument name "this", while RawSubject only casts the base
        /// subject.
        /// </summary>
        private OblaLio.Modeler.IFin Subject { get { return Unwrap("this", this); } }
        internal static new Fin Wrap(OblaLio.Modeler.IFin subject) { return (Fin)Topology.Wrap(subject); }
        internal static new ICollection<Fin> Wrap(ICollection<OblaLio.Modeler.IFin> subjects) { return subjects.ToArray(Wrap); }
        internal static new IList<Fin> Wrap(IList<OblaLio.Modeler.IFin> subjects) { return subjects.ToArray(Wrap); }
        internal new static OblaLio.Modeler.IFin Unwrap(string argName, Fin wrapper) { return (OblaLio.Modeler.IFin)Topology.Unwrap(argName, wrapper); }
        internal static ICollection<OblaLio.Modeler.IFin> Unwrap(string argName, ICollection<Fin> wrappers) { return wrappers.ToArray(wrapper => Fin.Unwrap(argName, wrapper)); }
        internal static IList<OblaLio.Modeler.IFin> Unwrap(string argName, IList<Fin> wrappers) { return wrappers.ToArray(wrapper => Fin.Unwrap(argName, wrapper)); }

        public bool IsReversed
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.IsReversed); }
        }
        public Edge Edge
        {
            // Edge is qualified with the Modeler namespace because the property Edge has the same
            // name as the type.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Modeler.Edge.Wrap(Subject.Edge)); }
        }
        public Loop Loop
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Modeler.Loop.Wrap(Subject.Loop)); }
        }

        public NurbsCurveUV AsSplineUV()
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                // Create2DCurve runs first, and GetPcurve is read only if it reports success. If
                // it returns false, the method returns null without reading the curve.
                if (!Subject.Create2DCurve())
                    return null;
                OblaLio.Geometry.BSplineData splineData = Subject.GetPcurve();
                // Missing spline data, or a spline that SplineCurve.Create cannot build, also
                // gives null. So null means any of the three steps failed, and a caller cannot
                // tell which one.
                if (splineData is null)
                    return null;
                OblaLio.Geometry.ISpline spline = OblaLio.Modeler.SplineCurve.Create(splineData);
                if (spline is null)
                    return null;
                // The spline is wrapped as a SplineCurveUV before NurbsCurveUV.Wrap converts it to
                // the API type.
                return NurbsCurveUV.Wrap(new SplineCurveUV(spline));
            });
        }

        [Extension(typeof(OblaLio.Modeler.IFin))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Fin((OblaLio.Modeler.IFin)subject);
            }
        }
    }
}
