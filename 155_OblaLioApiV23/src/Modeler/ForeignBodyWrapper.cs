using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Adapts an add-in body to the modeler interface; equality and hash code come from the wrapped
    /// body, so two wrappers of equal bodies are equal.
    /// </summary>
    internal class ForeignBodyWrapper : OblaLio.Modeler.IForeignBody
    {
        private readonly ForeignBody subject;

        public ForeignBodyWrapper(ForeignBody subject)
        {
            // Keeps the add-in object alive while the modeler may still hold this wrapper.
            Api.KeepAlive(subject, true);
            this.subject = subject;
        }

        #region IForeignBody Members

        public ICollection<OblaLio.Modeler.IForeignLump> Lumps
        {
            get
            {
                // A fresh collection of new wrappers on every read; compare the items with Equals,
                // not by reference.
                return CollectionHelper.ConvertAll(subject.Lumps,
                    delegate(ForeignLump lump) { return lump.Wrap(); });
            }
            set
            {
                // The modeler may only read this topology through the wrapper.
                throw new NotImplementedException();
            }
        }

        public ICollection<OblaLio.Modeler.IForeignFace> Faces
        {
            get
            {
                List<OblaLio.Modeler.IForeignFace> faces = new List<OblaLio.Modeler.IForeignFace>();
                // Faces are gathered lump by lump and shell by shell, so a body with no lumps or
                // shells yields an empty list.
                foreach (OblaLio.Modeler.IForeignLump lump in Lumps)
                {
                    foreach (OblaLio.Modeler.IForeignShell shell in lump.Shells)
                    {
                        faces.AddRange(shell.Faces);
                    }
                }

                return faces;
            }
        }

        public ICollection<OblaLio.Modeler.IForeignEdge> Edges
        {
            get { throw new NotImplementedException(); }
        }

        public ICollection<OblaLio.Modeler.IForeignVertex> Vertices
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        #region IEquatable<IForeignBody> Members

        public bool Equals(OblaLio.Modeler.IForeignBody other)
        {
            if (other == null)
                return false;
            if (object.ReferenceEquals(other, this))
                return true;
            ForeignBodyWrapper wrapped = other as ForeignBodyWrapper;
            // Only another wrapper can match; a modeler body of any other type is never equal.
            return ((wrapped != null) && subject.Equals(wrapped.subject));
        }

        #endregion

        #region IEquatable Members

        public override bool Equals(object obj)
        {
            return Equals(obj as OblaLio.Modeler.IForeignBody);
        }

        public override int GetHashCode()
        {
            // Must agree with Equals, which compares the wrapped subjects.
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
