/*
 * Identifies a handle by its type and name; two identities are equal only when both the type and
 * the name match.
 */
using System;

namespace OblaLio.UserInterface
{
    internal abstract class HandleIdentity : IHandleIdentity
    {
        private Type type;
        private string name;

        public Type HandleType
        {
            get { return type; }
        }

        public string Name
        {
            get { return name; }
        }

        public HandleIdentity(Type type, string name)
        {
            this.type = type;
            this.name = name;
        }

        public virtual bool Equals(IHandleIdentity other)
        {
            if (other == null)
                return false;

            if (!type.Equals(other.HandleType))
                return false;

            // A null name on either side means not equal, so two unnamed identities of the same
            // type never match.
            if (name == null || other.Name == null || name != other.Name)
                return false;

            return true;
        }
    }
}
