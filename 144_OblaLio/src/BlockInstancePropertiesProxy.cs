using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more block instances as the properties panel shows them: the scale,
    /// the rotation and whether the instance is flipped. A value that differs between the instances
    /// is shown empty.
    /// </summary>
    public class BlockInstancePropertiesProxy : DynamicPropertyList
    {
        readonly IBlockInstance[] blockInstances;
        readonly bool fromTool;

        static string Category { get { return "Block"; } }

        public BlockInstancePropertiesProxy(IBlockInstance[] blockInstances)
            : this(blockInstances, false)
        {
        }

        public BlockInstancePropertiesProxy(IBlockInstance[] blockInstances, bool fromTool)
        {
            this.blockInstances = blockInstances.Where(b => b != null).ToArray();
            this.fromTool = fromTool;

            Add("Scale", "Scale", "Change Block Scale", typeof(double), b => b.Scale, (b, v) => b.Scale = Convert.ToDouble(v));
            Add("Rotation", "Rotation", "Change Block Rotation", typeof(double), b => b.Rotation, (b, v) => b.Rotation = Convert.ToDouble(v));
            Add("Flipped", "Flipped", "Change Block Flip", typeof(bool), b => b.Flipped, (b, v) => b.Flipped = Convert.ToBoolean(v));
        }

        public override string JournalIdentifier
        {
            get { return fromTool ? "BlockTool" : "Block"; }
        }

        void Add(string name, string journalName, string undoTag, Type type, Func<IBlockInstance, object> get, Action<IBlockInstance, object> set)
        {
            Properties.Add(new PropertyData
            {
                Name = name,
                CategoryAttribute = Category,
                TypeName = type.AssemblyQualifiedName,
                JournalName = journalName,
                UndoTag = undoTag,
                GetterDelegate = () =>
                {
                    var values = blockInstances.Select(get).Distinct().ToArray();
                    return values.Length == 1 ? values[0] : null;
                },
                SetterDelegate = value =>
                {
                    foreach (IBlockInstance blockInstance in blockInstances)
                        set(blockInstance, value);
                }
            });
        }
    }
}
