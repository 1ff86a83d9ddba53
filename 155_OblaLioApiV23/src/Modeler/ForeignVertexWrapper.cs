using System;
using SCG = OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Presents an add-in vertex to the modeler with a fixed tolerance.
    /// </summary>
    internal class ForeignVertexWrapper : OblaLio.Modeler.IForeignVertex
    {
        private readonly ForeignVertex subject;

        public ForeignVertexWrapper(ForeignVertex subject)
        {
            Api.KeepAlive(subject, true);
            this.subject = subject;
        }

        #region IForeignVertex Members

        public SCG.Point3D Position
        {
            get
            {
                return Geometry.Point.Unwrap("Position", subject.Position);
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public double Tolerance
        {
            get
            {
                // Every add-in vertex uses the modeler's global length accuracy, not a tolerance
                // of its own.
                return SCG.Accuracy.LengthAccuracy;
            }
        }

        #endregion

        #region IEquatable<IForeignVertex> Members

        public bool Equals(OblaLio.Modeler.IForeignVertex other)
        {
            if (other == null)
                return false;
            if (object.ReferenceEquals(other, this))
                return true;
            ForeignVertexWrapper wrapped = other as ForeignVertexWrapper;
            // Equal only to another vertex wrapper whose subject is equal.
            return ((wrapped != null) && subject.Equals(wrapped.subject));
        }

        #endregion

        #region IEquatable Members

        public override bool Equals(object obj)
        {
            return Equals(obj as OblaLio.Modeler.IForeignVertex);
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
