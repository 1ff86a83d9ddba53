using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected broken-out section boundaries as the properties panel
    /// shows them: the depth of the section. A value that differs between the boundaries is shown empty.
    /// </summary>
    public class BrokenOutBoundaryHandlePropertiesProxy : DynamicPropertyList
    {
        readonly IBrokenOutBoundaryHandle[] handles;

        public static string DepthString { get { return "Depth"; } }
        public static string ChangeSectionDepthString { get { return "Change Section Depth"; } }

        static string Category { get { return "Broken-Out Section"; } }

        public BrokenOutBoundaryHandlePropertiesProxy(IBrokenOutBoundaryHandle[] handles)
        {
            this.handles = handles.Where(h => h != null).ToArray();

            Properties.Add(new PropertyData
            {
                Name = DepthString,
                CategoryAttribute = Category,
                TypeName = typeof(double).AssemblyQualifiedName,
                JournalName = "Depth",
                UndoTag = ChangeSectionDepthString,
                GetterDelegate = () =>
                {
                    var values = this.handles.Select(h => h.Depth).Distinct().ToArray();
                    return values.Length == 1 ? (object) values[0] : null;
                },
                SetterDelegate = value =>
                {
                    foreach (IBrokenOutBoundaryHandle handle in this.handles)
                        handle.Depth = Convert.ToDouble(value);
                }
            });
        }

        public override string JournalIdentifier
        {
            get { return "BrokenOutBoundary"; }
        }
    }
}
