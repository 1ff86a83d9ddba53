using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using OblaLio.Collections;

namespace OblaLio.Geometry
{
    public sealed class ArcEvaluation : ICurveEvaluation
    {
        private readonly Arc arc;
        private readonly double t;
        private readonly double radius;
        private readonly Point3D center;
        private readonly Direction dirX;
        private readonly Direction dirY;
        
        /// <summary>
        /// Fast constructor used by Arc; the arc field stays null, so Arc and EqualForms cannot be
        /// used with instances made here.
        /// </summary>
        public ArcEvaluation(double t, double radius, Point3D center, Direction dirX, Direction dirY)
        {
            this.t = t;
            this.radius = radius;
            this.center = center;
            this.dirX = dirX;
            this.dirY = dirY;
        }

        /// <summary>
        /// Not for public use.  
        /// <see cref="Arc.EvaluateTest(double)"/> forces an evaluation through this constructor for 
        /// testing purposes.
        /// </summary>
        public ArcEvaluation(Arc arc, double t)
        {
            this.arc = arc;
            this.t = t;
        }
        
        /// <summary>
        /// Gets t, the parameter where the evaluation occurred.
        /// </summary>
        public double Param
        {
            get
            {
                return t;
            }
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        public Point3D Point
        {
            get
            {
                // center + r·cos(t)·dirX + r·sin(t)·dirY. For example, at t = π/2 with r = 2 this
                // is center + 2·dirY.
                return this.center + this.radius * Math.Cos(t) * this.dirX + this.radius * Math.Sin(this.t) * this.dirY;
            }
        }

        /// <summary>
        /// Gets the unit tangent vector.
        /// </summary>
        public Direction Tangent
        {
            get
            {
                // Normalized first derivative; leaving out the radius does not change the
                // direction as long as the radius is positive.
                return (Math.Cos(t) * dirY - Math.Sin(t) * dirX).Direction;
            }
        }
        
        public Vector Derivative
        {
            get
            {
                // The magnitude is the radius; the rate is per radian of parameter.
                return radius * (Math.Cos(t) * dirY - Math.Sin(t) * dirX);
            }
        }
        
        public Vector Derivative2
        {
            get
            {
                // Points back toward the center with magnitude equal to the radius.
                return -radius * (Math.Cos(t) * dirX + Math.Sin(t) * dirY);
            }    
        }

        /// <summary>
        /// Gets the curvature (kappa).
        /// </summary>
        public double Curvature
        {
            get
            {
                return 1 / Math.Abs(radius);
            }
        }

        /// <summary>
        /// Gets curve at this evaluation.
        /// </summary>
        public Arc Arc
        {
            get
            {
                return this.arc;
            }
        }

        /// <summary>
        /// Determines which ArcEvaluations have the same defined arc curve.
        /// </summary>
        /// <param name="first">First ArcEvaluation</param>
        /// <param name="second">Second ArcEvaluation</param>
        public static bool EqualForms(ArcEvaluation first, ArcEvaluation second)
        {
            // A null on either side gives false, even when both are null.
            if (first == null || second == null)
                return false;
            if (first.Equals(second))
                return true;
            // Equal parameters and arcs sharing origin and axis count as the same form; radius and
            // end points are not compared.
            if (Accuracy.EqualDoubles(first.Param, second.Param))
            {
                if (first.arc.Origin == second.arc.Origin && first.arc.Direction == second.arc.Direction)
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Wrapper transfer class for <see cref="ArcEvaluation"/>
    /// </summary>
    public struct PIArcEvaluation
    {
        PITrimmedCurve PIArc;
        double param;
        
        public PIArcEvaluation(ArcEvaluation other)
        {
            // Requires an evaluation built with an Arc; otherwise Arc is null here.
            PIArc = other.Arc.GetTransferObject();
            param = other.Param;
        }

        /// <summary>
        /// Returns <see cref="ArcEvaluation"/> from <see cref="PIArcEvaluation"/>
        /// </summary>
        public ArcEvaluation ToArcEvaluation()
        {
            return new ArcEvaluation(PIArc.ToArc(), param);
        }
    }

}
