/*
 * Groups a list of kernel faces into a single outer shell of a hybrid body. Unlike the fin and
 * loop wrappers, it has no lookup by kernel key. Each Resolve with a face list builds and
 * registers a new shell with a fresh hybrid key, and that shell can later be found only through
 * Resolve(int). Faces are wrapped on each read, and spatial, bounding and deletion questions go to
 * the parent body.
 */
using System;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public class HybridShell : IShell
    {
        HybridBody parent;
        /// <summary>
        /// Stores the caller's list itself, so faces added to that list later also appear in Faces
        /// and in the debug output.
        /// </summary>
        List<IFace> innerFaces;
        int key;

        private HybridShell(HybridBody parent, List<IFace> innerFaces)
        {
            this.parent = parent;
            this.innerFaces = innerFaces;
            key = HybridModeler.Instance.AddTopology(this);

            // Shells have only the hybrid-key map, so that map also serves as the lock.
            ThreadHelper.Monitor.Enter(hybridKeyDictionary);
            try
            {
                hybridKeyDictionary[key] = this;
            }
            finally
            {
                ThreadHelper.Monitor.Exit(hybridKeyDictionary);
            }
        }

        static Dictionary<int, HybridShell> hybridKeyDictionary = new Dictionary<int, HybridShell>();

        /// <summary>
        /// Calling this twice with the same faces gives two distinct shells with different keys.
        /// </summary>
        public static HybridShell Resolve(HybridBody parent, List<IFace> innerFaces)
        {
            return new HybridShell(parent, innerFaces);
        }

        /// <summary>
        /// Returns null when no shell was registered under the key.
        /// </summary>
        public static HybridShell Resolve(int key)
        {
            ThreadHelper.Monitor.Enter(hybridKeyDictionary);
            try
            {
                if (hybridKeyDictionary.TryGetValue(key, out HybridShell innerShell))
                {
                    return innerShell;
                }
            }
            finally
            {
                ThreadHelper.Monitor.Exit(hybridKeyDictionary);
            }
            return null;
        }

        public Key<IShell> Key => new Key<IShell>(key, ModelerImplementation.Hybrid);

        /// <summary>
        /// Fixed to Outer, whatever faces the shell holds.
        /// </summary>
        public ShellType Type => ShellType.Outer;

        public ICollection<IFace> Faces
        {
            get
            {
                // A new list is built on each read, and each kernel face is wrapped with this
                // shell's parent.
                var result = new List<IFace>();
                foreach (IFace innerFace in innerFaces)
                {
                    HybridFace face = HybridFace.Resolve(parent, innerFace);
                    result.Add(face);
                }
                return result;
            }
        }

        public IBody Body => parent;

        Key<ITopology> ITopology.Key => new Key<ITopology>(key, ModelerImplementation.Hybrid);

        // The shell holds every face of the body, so it answers as the body does

        public bool IsDeleted => parent.IsDeleted;

        [Obsolete]
        public IModel Model => parent.Model;

        public ITopologyExtreme GetExtreme(IFrame frame) => parent.GetExtreme(frame);

        public Point3D ProjectPoint(Point3D point) => ((ISpatial)parent).ProjectPoint(point);

        public bool ContainsPoint(Point3D point) => parent.ContainsPoint(point);

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint) => parent.TryGetExtremePoint(dir1, dir2, dir3, out extremePoint);

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint) => parent.TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out extremePoint);

        public Box GetBoundingBox(Matrix trans) => parent.GetBoundingBox(trans);

        /// <summary>
        /// With no faces, only the prefix is returned.
        /// </summary>
        public string DebugToString() => "Hybrid Shell: " + string.Join(", ", innerFaces.ConvertAll(innerFace => innerFace.DebugToString()));

        public void DebugWrite() => innerFaces.ForEach(innerFace => innerFace.DebugWrite());
    }
}
