/*
 * Holds an integer id and a version index as one value whose equality, hash and text form all
 * depend on both numbers, so holders work as dictionary keys. Disposal only calls the virtual
 * Dispose(bool) hook, which is empty here.
 */
using System;
using OblaLio.PersistenceMapInterfaces;

namespace OblaLio.DefIdMonikerHolder
{
    public class DefIdMonikerHolder : IMonikerHolder,IDisposable
    {
        private int m_id;
        private int m_versionIndex;

        public DefIdMonikerHolder(int id, int versionIndex)
        {
            m_id = id;
            m_versionIndex = versionIndex;
        }

        public DefIdMonikerHolder(int id)
            : this(id, 0)
        {
        }

        public DefIdMonikerHolder()
        {
            m_id = 0;
            m_versionIndex = 0;
        }

        public virtual int Value
        {
            get { return m_id; }
        }

        public virtual int VersionIndex
        {
            get { return m_versionIndex; }
        }

        /// <summary>
        /// Any IMonikerHolder implementation can match, compared through its Value and VersionIndex
        /// properties.
        /// </summary>
        public virtual bool Equals(IMonikerHolder otherObj)
        {
            if (otherObj == null)
                return false;

            return (this.Value == otherObj.Value && this.VersionIndex == otherObj.VersionIndex);
        }

        public override bool Equals(object otherObj)
        {
            if (otherObj == null)
                return false;

            // Here only DefIdMonikerHolder instances can match.
            var objCast = otherObj as DefIdMonikerHolder;
            if (objCast == null)
            {
                return false;
            }
                

            // objCast is typed DefIdMonikerHolder, so this binds to the interface overload, not
            // back to itself.
            return Equals(objCast);
        }


        public virtual bool op_Equality(DefIdMonikerHolder otherObj)
        {
            return Equals(otherObj);
        }

        public override int GetHashCode()
        {
            // Collisions are possible: Value 5 with VersionIndex 3 and Value 6 with VersionIndex 0
            // both give 6.
            return Value.GetHashCode() ^ VersionIndex.GetHashCode();
        }

        public override string ToString()
        {
            // Version comes first: Value 5 with VersionIndex 3 gives "3:5".
            return string.Format("{0}:{1}", VersionIndex, Value);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
