using System;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Presents an add-in face to the modeler; reads go to the subject, setters are not supported.
    /// </summary>
    internal class ForeignFaceWrapper : OblaLio.Modeler.IForeignFace
    {
        private readonly ForeignFace subject;

        public ForeignFaceWrapper(ForeignFace subject)
        {
            Api.KeepAlive(subject, true);
            this.subject = subject;
        }

        #region IForeignFace Members

        public OblaLio.Modeler.IForeignBody Body
        {
            get
            {
                // Follows the owner chain; any null owner along it throws NullReferenceException.
                return subject.Shell.Lump.Body.Wrap();
            }
        }

        public OblaLio.Modeler.IForeignShell Shell
        {
            get
            {
                return subject.Shell.Wrap();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public OblaLio.Geometry.ISurface Surface
        {
            get
            {
                // The name passed along labels the value that failed to unwrap.
                return Geometry.Surface.Unwrap("Surface", subject.Surface);
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public System.Collections.Generic.ICollection<OblaLio.Modeler.IForeignLoop> Loops
        {
            get
            {
                return CollectionHelper.ConvertAll(subject.Loops,
                    delegate(ForeignLoop loop) { return loop.Wrap(); });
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

        public int RGB
        {
            get
            {
                // Add-in faces carry no colour; -1 stands for none.
                return -1;
            }
        }

        #endregion

        #region IEquatable<IForeignFace> Members

        public bool Equals(OblaLio.Modeler.IForeignFace other)
        {
            if (other == null)
                return false;
            if (object.ReferenceEquals(other, this))
                return true;
            ForeignFaceWrapper wrapped = other as ForeignFaceWrapper;
            // A wrapper is only ever equal to another face wrapper whose subject is equal.
            return ((wrapped != null) && subject.Equals(wrapped.subject));
        }

        #endregion

        #region IEquatable Members

        public override bool Equals(object obj)
        {
            return Equals(obj as OblaLio.Modeler.IForeignFace);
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
