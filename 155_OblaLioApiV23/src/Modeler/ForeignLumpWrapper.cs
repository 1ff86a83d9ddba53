using System;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Presents an add-in lump to the modeler; its owner and shells are read only.
    /// </summary>
    internal class ForeignLumpWrapper : OblaLio.Modeler.IForeignLump
    {
        private readonly ForeignLump subject;

        public ForeignLumpWrapper(ForeignLump subject)
        {
            Api.KeepAlive(subject, true);
            this.subject = subject;
        }

        #region IForeignLump Members

        public System.Collections.Generic.ICollection<OblaLio.Modeler.IForeignShell> Shells
        {
            get
            {
                // New shell wrappers are made on each read.
                return CollectionHelper.ConvertAll(subject.Shells,
                    delegate(ForeignShell shell) { return shell.Wrap(); });
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public OblaLio.Modeler.IForeignBody Body
        {
            get
            {
                return subject.Body.Wrap();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion

        #region IEquatable<IForeignLump> Members

        public bool Equals(OblaLio.Modeler.IForeignLump other)
        {
            if (other == null)
                return false;
            if (object.ReferenceEquals(other, this))
                return true;
            ForeignLumpWrapper wrapped = other as ForeignLumpWrapper;
            // Equal only to another lump wrapper whose subject is equal.
            return ((wrapped != null) && subject.Equals(wrapped.subject));
        }

        #endregion

        #region IEquatable Members

        public override bool Equals(object obj)
        {
            return Equals(obj as OblaLio.Modeler.IForeignLump);
        }

        public override int GetHashCode()
        {
            return subject.GetHashCode();
        }

        #endregion
    }
}
