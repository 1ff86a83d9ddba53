using System;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Presents an add-in shell to the modeler; the shell's faces and lump are read only.
    /// </summary>
    internal class ForeignShellWrapper : OblaLio.Modeler.IForeignShell
    {
        private readonly ForeignShell subject;

        public ForeignShellWrapper(ForeignShell subject)
        {
            Api.KeepAlive(subject, true);
            this.subject = subject;
        }

        #region IForeignShell Members

        public System.Collections.Generic.ICollection<OblaLio.Modeler.IForeignFace> Faces
        {
            get
            {
                // New face wrappers are made on each read.
                return CollectionHelper.ConvertAll(subject.Faces,
                    delegate(ForeignFace face) { return face.Wrap(); });
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public OblaLio.Modeler.IForeignLump Lump
        {
            get
            {
                return subject.Lump.Wrap();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion

        #region IEquatable<IForeignShell> Members

        public bool Equals(OblaLio.Modeler.IForeignShell other)
        {
            if (other == null)
                return false;
            if (object.ReferenceEquals(other, this))
                return true;
            ForeignShellWrapper wrapped = other as ForeignShellWrapper;
            // Equality comes from the wrapped shells.
            return ((wrapped != null) && subject.Equals(wrapped.subject));
        }

        #endregion

        #region IEquatable Members

        public override bool Equals(object obj)
        {
            return Equals(obj as OblaLio.Modeler.IForeignShell);
        }

        public override int GetHashCode()
        {
            return subject.GetHashCode();
        }

        #endregion
    }
}
