/*
 * Two plain data holders hold an assembly tree as integer ids. A QIFAssembly belongs to an IPart,
 * carries a label and an origin point, and owns a list of QIFComponent entries. Each entry stores
 * an id, a transform id, a reference id, an assembly flag and a label. Nothing here resolves those
 * ids; they are stored exactly as given.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class QIFComponent
    {
        int id;
        int transformId;
        bool isAssembly;
        int refId;
        string label;

        public QIFComponent(int id, int transformId, bool isAssembly, int refId, string label)
        {
            this.id = id;
            this.transformId = transformId;
            this.isAssembly = isAssembly;
            this.refId = refId;
            this.label = label;
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int TransformId
        {
            get { return transformId; }
            set { transformId = value; }
        }

        public bool IsAssembly
        {
            get { return isAssembly; }
            set { isAssembly = value; }
        }

        public int RefId
        {
            get { return refId; }
            set { refId = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }
    }

    internal class QIFAssembly
    {
        /// <summary>
        /// The part is fixed after construction; every other field of this class has a setter.
        /// </summary>
        IPart part;
        int id;
        /// <summary>
        /// The constructor creates this as a new empty list, so it is null only if a caller assigns
        /// null through the Components setter.
        /// </summary>
        IList<QIFComponent> components;
        string label;
        Point3D origin;

        public QIFAssembly(IPart part, int id, string label, Point3D origin)
        {
            this.part = part;
            this.id = id;
            components = new List<QIFComponent>();
            this.label = label;
            this.origin = origin;
        }

        public IPart Part
        {
            get { return part; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public IList<QIFComponent> Components
        {
            get { return components; }
            set { components = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public Point3D Origin
        {
            get { return origin; }
            set { origin = value; }
        }
    }
}
