using System;
using SCG = OblaLio.Geometry;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Presents an add-in fin to the modeler; neighbour and partner links are not available.
    /// </summary>
    internal class ForeignFinWrapper : OblaLio.Modeler.IForeignFin
    {
        private readonly ForeignFin subject;

        public ForeignFinWrapper(ForeignFin subject)
        {
            Api.KeepAlive(subject, true);
            this.subject = subject;
        }

        #region IForeignFin Members

        public OblaLio.Modeler.IForeignBody Body
        {
            get
            {
                // The body is found through the owner chain loop, face, shell, lump, body; each
                // link must be set.
                return subject.Loop.Face.Shell.Lump.Body.Wrap();
            }
        }

        public OblaLio.Modeler.IForeignLoop Loop
        {
            get
            {
                return subject.Loop.Wrap();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public OblaLio.Modeler.IForeignFace Face
        {
            get
            {
                return subject.Loop.Face.Wrap();
            }
        }

        public OblaLio.Modeler.IForeignEdge Edge
        {
            get
            {
                return subject.Edge.Wrap();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public OblaLio.Modeler.IForeignFin Previous
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public OblaLio.Modeler.IForeignFin Next
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public OblaLio.Modeler.IForeignFin Partner
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool IsReversed
        {
            get
            {
                return subject.IsReversed;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public SCG.ITrimmedCurve Trimmed2dCurve
        {
            get
            {
                // Add-in fins give no 2D parameter-space curve.
                return null;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion

        #region IEquatable<IForeignFin> Members

        public bool Equals(OblaLio.Modeler.IForeignFin other)
        {
            if (other == null)
                return false;
            if (object.ReferenceEquals(other, this))
                return true;
            ForeignFinWrapper wrapped = other as ForeignFinWrapper;
            // Equal only to another fin wrapper whose subject is equal.
            return ((wrapped != null) && subject.Equals(wrapped.subject));
        }

        #endregion

        #region IEquatable Members

        public override bool Equals(object obj)
        {
            return Equals(obj as OblaLio.Modeler.IForeignFin);
        }

        public override int GetHashCode()
        {
            return subject.GetHashCode();
        }

        #endregion
    }
}
