using System;
using SCG = OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Presents an add-in edge to the modeler, turning its curve and vertices into a trimmed curve.
    /// </summary>
    internal class ForeignEdgeWrapper : OblaLio.Modeler.IForeignEdge
    {
        private readonly ForeignEdge subject;

        public ForeignEdgeWrapper(ForeignEdge subject)
        {
            // Keeps the add-in edge alive for as long as the modeler holds this wrapper.
            Api.KeepAlive(subject, true);
            this.subject = subject;
        }

        #region IForeignEdge Members

        public bool IsReversed
        {
            get { return subject.IsReversed; }
        }

        public System.Collections.Generic.ICollection<OblaLio.Modeler.IForeignFin> Fins
        {
            get { throw new NotImplementedException(); }
        }

        public SCG.ITrimmedCurve TrimmedCurve
        {
            get
            {
                SCG.ICurve curve = Geometry.Curve.Unwrap("Curve", subject.Curve);

                // Without a start vertex the edge takes the curve's full extent.
                if (subject.StartVertex == null)
                {
                    return SCG.TrimmedCurve.Create(curve);
                }
                else
                {
                    SCG.Point3D s0 = Start.Position;
                    // Trim parameters come from projecting the vertex positions onto the curve, so
                    // vertices slightly off the curve still give parameters.
                    double t0 = ((SCG.IHasCurve)curve).ProjectPoint(s0).Param;

                    SCG.Point3D s1 = End.Position;
                    double t1 = ((SCG.IHasCurve)curve).ProjectPoint(s1).Param;

                    if (subject.IsReversed)
                    {
                        // A reversed edge runs the other way, so the interval ends are exchanged
                        // to keep the interval in the curve's direction.
                        Variables.Swap(ref t0, ref t1);
                    }

                    // A backward interval or equal end points, as on a closed edge, is widened by
                    // one period when the curve is periodic. For example, on a period of 2π, t0 =
                    // 5 and t1 = 1 becomes 1 + 2π, about 7.28.
                    if ((t1 < t0) || (s0 == s1))
                    {
                        SCG.IParameterization parameterization = ((SCG.IHasCurve)curve).Parameterization;
                        if (parameterization.IsPeriodic)
                        {
                            t1 += parameterization.Period;
                        }
                    }

                    // On a non-periodic curve t1 can still be below t0 here.
                    SCG.Interval range = new SCG.Interval(t0, t1);

                    return new SCG.TrimmedCurve(curve, range);
                }
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public OblaLio.Modeler.IForeignVertex Start
        {
            get
            {
                return subject.StartVertex.Wrap();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public OblaLio.Modeler.IForeignVertex End
        {
            get
            {
                return subject.EndVertex.Wrap();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool IsSoft
        {
            // Edges from add-ins are always reported as not soft.
            get { return false; }
        }

        public void AddFin(OblaLio.Modeler.IForeignFin fin)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IEquatable<IForeignEdge> Members

        public bool Equals(OblaLio.Modeler.IForeignEdge other)
        {
            if (other == null)
                return false;
            if (object.ReferenceEquals(other, this))
                return true;
            ForeignEdgeWrapper wrapped = other as ForeignEdgeWrapper;
            // Equality comes from the wrapped edges, not from the wrapper instances.
            return ((wrapped != null) && subject.Equals(wrapped.subject));
        }

        #endregion

        #region IEquatable Members

        public override bool Equals(object obj)
        {
            return Equals(obj as OblaLio.Modeler.IForeignEdge);
        }

        public override int GetHashCode()
        {
            return subject.GetHashCode();
        }

        #endregion

        #region IForeignTopology Members

        public string Id
        {
            get { return subject.Id; }
        }

        #endregion
    }
}
