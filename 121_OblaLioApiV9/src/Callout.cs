using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A callout of a tool: a dimension in the tool's window that shows live values of a
    /// geometric parameter, one field per <see cref="CalloutField"/>.
    /// </summary>
    /// <remarks>Because this class is derived from RemoteObject, all access must be serialized.</remarks>
    public class Callout : RemoteObject
    {
        readonly InnerTool tool;
        readonly IUIDimensionGeometry geometry;
        OblaLio.UserInterface.UIDimension dim;
        CalloutField[] fields = EmptyArray<CalloutField>.Default;
        bool useLeader;

        internal Callout(InnerTool tool, IUIDimensionGeometry geometry)
        {
            this.tool = tool;
            this.geometry = geometry;
        }

        /// <summary>
        /// Gets or sets whether an arrow is drawn from the callout's text to its location.
        /// </summary>
        public bool UseLeader
        {
            get { return Result(Access.Read, UseThread.Any, delegate { return useLeader; }); }
            set
            {
                Execute(Access.PermittedWrite, UseThread.Main, delegate
                {
                    if (value == useLeader)
                        return;
                    useLeader = value;
                    Apply();
                });
            }
        }

        /// <summary>
        /// Sets the fields the callout shows; an empty array clears them.
        /// </summary>
        public void SetFields(params CalloutField[] fields)
        {
            Argument.ObjectIsNotNull("fields", fields);
            Execute(Access.PermittedWrite, UseThread.Main, delegate
            {
                this.fields = fields;
                // The converters are kept alive, as the dimension formats with them for as long
                // as the callout shows.
                foreach (CalloutField field in fields)
                    Api.KeepAlive(field.Converter, true);
                if (dim != null)
                    dim.UpdateFields();
            });
        }

        internal IList<CalloutField> Fields
        {
            get { return fields; }
        }

        RootUIObject RootUIObject
        {
            get { return tool.InteractionTool.Window.RootUIObject; }
        }

        /// <summary>
        /// Makes the callout's dimension in the tool's window; the fields may be set before or
        /// after.
        /// </summary>
        internal OblaLio.UserInterface.UIDimension CreateDimension()
        {
            RootUIObject rootObject = RootUIObject;
            dim = new CalloutDimension(rootObject, geometry, this);
            Apply();
            rootObject.Add(dim);
            return dim;
        }

        /// <summary>
        /// Forgets the dimension once the tool has cleared its window's UI objects.
        /// </summary>
        internal void ClearDimension()
        {
            dim = null;
        }

        void Apply()
        {
            if (dim == null)
                return;
            dim.IsCalloutDimension = useLeader;
        }
    }
}
