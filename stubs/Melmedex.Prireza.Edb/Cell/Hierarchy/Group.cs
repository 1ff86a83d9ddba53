// Stand-in for the electronics layout database library's Group: a named group of a layout and its member objects.
using System.Collections.Generic;
using System.Linq;

namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public class Group : Connectable
    {
        private readonly List<Connectable> members = new List<Connectable>();
        private readonly string name;

        protected Group(Layout layout, string name)
            : base(layout, null)
        {
            this.name = name;
        }

        public override LayoutObjType GetObjType()
        {
            return LayoutObjType.Group;
        }

        public string GetName()
        {
            return name;
        }

        public IEnumerable<Connectable> LayoutObjs => members.Where(m => !m.IsNull()).ToList();

        /// <summary>
        /// Puts the object into the group (out of the group it was in).
        /// </summary>
        public bool AddMember(Connectable obj)
        {
            if (obj == null || obj.IsNull())
            {
                return false;
            }
            obj.Owner?.members.Remove(obj);
            members.Add(obj);
            obj.Owner = this;
            return true;
        }

        public bool RemoveMember(Connectable obj)
        {
            if (!members.Remove(obj))
            {
                return false;
            }
            obj.Owner = null;
            return true;
        }
    }
}
