using System;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Presents an add-in loop to the modeler; edges are not available here.
    /// </summary>
    internal class ForeignLoopWrapper : OblaLio.Modeler.IForeignLoop
    {
        private readonly ForeignLoop subject;

        public ForeignLoopWrapper(ForeignLoop subject)
        {
            Api.KeepAlive(subject, true);
            this.subject = subject;
        }

        #region IForeignLoop Members

        public OblaLio.Modeler.IForeignBody Body
        {
            get
            {
                // Needs every owner from face up to body to be set.
                return subject.Face.Shell.Lump.Body.Wrap();
            }
        }

        public OblaLio.Modeler.IForeignFace Face
        {
            get
            {
                return subject.Face.Wrap();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public System.Collections.Generic.ICollection<OblaLio.Modeler.IForeignFin> Fins
        {
            get
            {
                // Wraps each fin again on every read.
                return CollectionHelper.ConvertAll(subject.Fins,
                    delegate(ForeignFin fin) { return fin.Wrap(); });
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public System.Collections.Generic.ICollection<OblaLio.Modeler.IForeignEdge> Edges
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        #region IEquatable<IForeignLoop> Members

        public bool Equals(OblaLio.Modeler.IForeignLoop other)
        {
            if (other == null)
                return false;
            if (object.ReferenceEquals(other, this))
                return true;
            ForeignLoopWrapper wrapped = other as ForeignLoopWrapper;
            // Equality comes from the wrapped loops.
            return ((wrapped != null) && subject.Equals(wrapped.subject));
        }

        #endregion

        #region IEquatable Members

        public override bool Equals(object obj)
        {
            return Equals(obj as OblaLio.Modeler.IForeignLoop);
        }

        public override int GetHashCode()
        {
            return subject.GetHashCode();
        }

        #endregion
    }
}
