// Stand-in for the electronics layout database library's LayoutObj: an object of a layout, with its id.
namespace Melmedex.Prireza.Edb.Cell
{
    public abstract class LayoutObj
    {
        private static int lastId;

        protected LayoutObj(Layout layout)
        {
            Layout = layout;
            Id = ++lastId;
            layout?.Objects.Add(this);
        }

        internal Layout Layout { get; private set; }

        internal int Id { get; }

        public abstract LayoutObjType GetObjType();

        public Layout GetLayout()
        {
            return Layout;
        }

        public uint GetId()
        {
            return (uint)Id;
        }

        public bool IsNull()
        {
            return Layout == null;
        }

        /// <summary>
        /// Takes the object out of its layout; after that it is a null object.
        /// </summary>
        public virtual bool Delete()
        {
            if (Layout == null)
            {
                return false;
            }
            Layout.Objects.Remove(this);
            Layout = null;
            return true;
        }
    }
}
