/*
 * Represents a vertex as a mutable 3D position that starts at the origin unless one is given, with
 * a tolerance of zero and equality only by object identity.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public class ForeignVertex : ForeignTopology, IForeignVertex, IEquatable<IForeignVertex>
    {
        private Point3D position = Point3D.Origin;

        public ForeignVertex()
        {
            position = Point3D.Origin;
        }

        public ForeignVertex(Point3D position)
        {
            this.position = position;
        }

        public Point3D Position 
        { 
            get 
            {
                return position;
            } 
            set 
            { 
                position = value;
            } 
        }

        public double Tolerance
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Are two ForeignVertex instances the same vertex?
        /// </summary>
        public bool Equals(IForeignVertex other)
        {
            // Two vertices at the same position are still unequal unless they are one instance,
            // and a null other gives false.
            return object.ReferenceEquals(this, other);
        }
    }
}
