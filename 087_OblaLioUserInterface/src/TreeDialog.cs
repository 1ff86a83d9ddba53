using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    internal class KeyShotTreePartPathItem : KeyShotTreePathItem
    {
        private KeyShotTreePartPathItem(string name, IPart part) : base(name)
        {
            Part = part;
        }

        public IPart Part { get; private set; }

        /// <summary>
        /// Factory over the private constructor, so items are created only through this method.
        /// </summary>
        public static KeyShotTreePartPathItem Create(string name, IPart part)
        {
            return new KeyShotTreePartPathItem(name, part);
        }
    }

    internal partial class KeyShotTreeComponentNode
    {
        public static KeyShotTreeComponentNode Create(KeyShotLiveLink liveLink, string name, IPart part)
        {
            return new KeyShotTreeComponentNode(liveLink, name, part);
        }

        public string Name { get; private set; }
        public IPart Part { get; private set; }
        public string Path { get; private set; }

        private readonly List<KeyShotTreeComponentNode> components;
        private readonly List<KeyShotTreeBodyNode> bodies;

        public IEnumerable<KeyShotTreeComponentNode> Components => components;
        public IEnumerable<KeyShotTreeBodyNode> Bodies => bodies;

        public void AddComponent(KeyShotTreeComponentNode comp) => components.Add(comp);
        public void AddBody(KeyShotTreeBodyNode body) => bodies.Add(body);

        public void SetPath(KeyShotTreeComponentNode parent)
        {
            if (parent != null)
            {
                StringBuilder stringBuilder = new StringBuilder(parent.Path);
                stringBuilder.Append("\u0001");
                stringBuilder.Append(Name);
                Path = stringBuilder.ToString();
            }
            else
            {
                Path = Name;
            }
        }
    }

    public class FaceTracker : Dictionary<IFace, KeyShotMaterialTracker> { }

    public class MeshTracker : Dictionary<IEvaluation, KeyShotMaterialTracker> { }

    public class NameManager
    {
        /// <summary>
        /// The first request returns the name unchanged and stores 0; later requests raise the
        /// count and add it as a suffix, so "Bolt" then gives "Bolt (1)" and "Bolt (2)". Matching
        /// is case-sensitive, and suffixed results are not recorded, so a later request for a
        /// literal "Bolt (1)" is returned as is.
        /// </summary>
        public string GetUniqueName(string name)
        {
            int nameCount;
            if (nameDictionary.TryGetValue(name, out nameCount))
            {
                nameCount = nameCount + 1;
                nameDictionary[name] = nameCount;
                return $"{name} ({nameCount})";
            }
            else
            {
                nameDictionary.Add(name, 0);
                return name;
            }
        }

        public void AddPart(IPart part, NameItem nameItem)
        {
            // people occasionally report inserted components which leads to multiple map entries, so test first
            NameItem dummyItem;
            // The first mapping wins and later adds for the same part are dropped; UpdatePart is
            // the way to replace an entry.
            if (partMap.TryGetForward(part, out dummyItem))
                return;

            partMap.Add(part, nameItem);
        }

        public bool GetPart(IPart part, out NameItem curNameItem)
        {
            if (partMap.TryGetForward(part, out curNameItem))
                return true;

            // Every miss hands back the same shared Empty instance, so callers must not change its
            // properties.
            curNameItem = NameItem.Empty;
            return false;
        }

        public void UpdatePart(IPart part, NameItem nameItem)
        {
            NameItem dummyItem;
            // Absent parts are ignored, so UpdatePart never creates an entry.
            if (!partMap.TryGetForward(part, out dummyItem))
                return;

            partMap.Forward[part] = nameItem;
        }

        public void DeletePart(IPart part)
        {
            NameItem dummyItem;
            // Deleting a part that was never added does nothing.
            if (!partMap.TryGetForward(part, out dummyItem))
                return;

            partMap.Remove(part);
        }

        /// <summary>
        /// Mirrors the part methods above for evaluations, with the same first-add-wins,
        /// update-only-existing and silent-missing-delete rules.
        /// </summary>
        public void AddObject(IEvaluation eval, NameItem nameItem)
        {
            // people occasionally report inserted components which leads to multiple map entries, so test first
            NameItem dummyItem;
            if (objectMap.TryGetForward(eval, out dummyItem))
                return;

            objectMap.Add(eval, nameItem);
        }

        public bool GetObject(IEvaluation eval, out NameItem curNameItem)
        {
            if (objectMap.TryGetForward(eval, out curNameItem))
                return true;

            curNameItem = NameItem.Empty;
            return false;
        }

        public void UpdateObject(IEvaluation eval, NameItem nameItem)
        {
            NameItem dummyItem;
            if (!objectMap.TryGetForward(eval, out dummyItem))
                return;

            objectMap.Forward[eval] = nameItem;
        }

        public void DeleteObject(IEvaluation eval)
        {
            NameItem dummyItem;
            if (!objectMap.TryGetForward(eval, out dummyItem))
                return;

            objectMap.Remove(eval);
        }

        /// <summary>
        /// Maps each base name to the highest suffix number given out so far, where 0 means only
        /// the bare name has been issued.
        /// </summary>
        private readonly Dictionary<string, int> nameDictionary = new Dictionary<string, int>();

        private readonly Map<IPart, NameItem> partMap = new Map<IPart, NameItem>();
        private readonly Map<IEvaluation, NameItem>  objectMap = new Map<IEvaluation, NameItem>();
    }

    internal partial class KeyShotTreeBodyNode
    {
        public static KeyShotTreeBodyNode Create(string name, IEvaluation eval, RenderBodyItem bodyItem,
                                                 bool isMesh, KeyShotLiveLink liveLink, ref Box sceneBox, IHostWindow hostWindow)
        {
            return new KeyShotTreeBodyNode(name, eval, bodyItem, isMesh, liveLink, ref sceneBox, hostWindow);
        }

        public static KeyShotTreeBodyNode Create(string name, Color color, BodyFaceDictionary faceDictionary)
        {
            return new KeyShotTreeBodyNode(name, color, faceDictionary);
        }

        public static KeyShotTreeBodyNode Create(string name, IColorMaterial material, BodyFaceDictionary faceDictionary)
        {
            return new KeyShotTreeBodyNode(name, material, faceDictionary);
        }

        /// <summary>
        /// A node built this way holds exactly one face group, keyed by the colour; Evaluation and
        /// BodyItem stay unset.
        /// </summary>
        private KeyShotTreeBodyNode(string name, Color color, BodyFaceDictionary faceDictionary)
        {
            Name = name;
            colorDictionary = new ColorDictionary();
            materialDictionary = new MaterialDictionary();
            colorDictionary.Add(color, faceDictionary);
        }

        /// <summary>
        /// Like the colour overload, except the single face group is keyed by the material.
        /// </summary>
        private KeyShotTreeBodyNode(string name, IColorMaterial material, BodyFaceDictionary faceDictionary)
        {
            Name = name;
            colorDictionary = new ColorDictionary();
            materialDictionary = new MaterialDictionary();
            materialDictionary.Add(material, faceDictionary);
        }

        public string Name { get; private set; }
        public IEvaluation Evaluation { get; private set; }
        public RenderBodyItem BodyItem { get; private set; }

        public string Path { get; private set; }

        public bool WasUpdated { get; private set; }

        /// <summary>
        /// Counts colour and material groups together; it is 1 for nodes made by either of the two
        /// constructors shown above.
        /// </summary>
        public int NumFaceGroups => colorDictionary.Count + materialDictionary.Count;

        public ColorDictionary ColorDictionary => colorDictionary;
        public MaterialDictionary MaterialDictionary => materialDictionary;

        private readonly ColorDictionary colorDictionary;
        private readonly MaterialDictionary materialDictionary;

        /// <summary>
        /// Unlike the component version there is no root case: parent must not be null because
        /// parent.Path is read.
        /// </summary>
        internal void SetPath(KeyShotTreeComponentNode parent)
        {
            StringBuilder stringBuilder = new StringBuilder(parent.Path);
            stringBuilder.Append("\u0001");
            stringBuilder.Append(Name);
            Path = stringBuilder.ToString();
        }
    }

    public class KeyShotMaterialTracker
    {
        public string Name { get; set; }
        public string Material { get; set; }
    }

    internal class KeyShotTreeBodyPathItem : KeyShotTreePathItem
    {
        private KeyShotTreeBodyPathItem(string name, IEvaluation eval) : base(name)
        {
            Evaluation = eval;
        }

        public IEvaluation Evaluation { get; private set; }

        public static KeyShotTreeBodyPathItem Create(string name, IEvaluation eval)
        {
            return new KeyShotTreeBodyPathItem(name, eval);
        }
    }

    public class NameItem
    {
        public NameItem(string name, string uniqueName)
        {
            BaseName = name;
            UniqueName = uniqueName;
        }

        public string BaseName { get; set; }
        public string UniqueName { get; set; }
        public static NameItem Empty { get { return emptyItem; } }

        /// <summary>
        /// Both names are empty strings; the one instance is shared by every caller of Empty, so
        /// its setters affect every holder.
        /// </summary>
        private static readonly NameItem emptyItem = new NameItem(string.Empty, string.Empty);
    }
}
