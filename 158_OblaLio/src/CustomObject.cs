using System.Collections.Generic;
using OblaLio.Display;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Holds the forwarder that answers for custom objects: the add-in manager sets it once the
    /// add-ins are loaded and connected; until then no type is declared.
    /// </summary>
    public static class CustomObject
    {
        private static ICustomObjectForwarder forwarder = new CustomObjectForwarder();

        public static void Initialize(ICustomObjectForwarder customObjectForwarder)
        {
            forwarder = customObjectForwarder;
        }

        /// <summary>
        /// The decoration (name, group, images) the add-in gives the object's type.
        /// </summary>
        public static Decoration GetDecoration(ICustomObject custom)
        {
            return forwarder.GetDecoration(custom.Type);
        }

        /// <summary>
        /// Makes a custom object of the type in the parent's document, under the parent; it is
        /// saved with the document when isSerialized, else kept for the session only.
        /// </summary>
        public static ICustomObject Create(IEvaluation parent, string type, bool isSerialized)
        {
            Argument.IsNotNull("parent", parent);
            return new CustomObjectDef(parent.Definition, type, isSerialized).GetEvaluation(parent.Context);
        }

        /// <summary>
        /// A custom object stored in the document: its data lives in its definition, and what the
        /// add-in answers is asked of the forwarder.
        /// </summary>
        internal sealed class DocumentObject : Evaluation, ICustomObject
        {
            private ILayer cachedLayer;

            internal DocumentObject(IEvalContext context, CustomObjectDef def)
                : base(context, def)
            {
            }

            public new CustomObjectDef Definition
            {
                get { return (CustomObjectDef)base.Definition; }
            }

            public string Type
            {
                get { return Definition.Type; }
            }

            /// <summary>
            /// No occurrence of a custom object is made for an instance.
            /// </summary>
            public override IOccurrence CreateOccurrence(IInstance instance)
            {
                return null;
            }

            /// <summary>
            /// The add-in computes the object again.
            /// </summary>
            public override void Update()
            {
                forwarder.Update(this);
            }

            /// <summary>
            /// The object depends on the determinants the add-in names.
            /// </summary>
            public override void RecordUpdateState(IUpdateState state)
            {
                foreach (IEvaluation determinant in forwarder.GetDeterminants(this))
                    if (determinant != null)
                        state.AddState(determinant.UpdateState);
            }

            public bool TryGetTransformFrame(out IFrame frame, out Transformations transformations)
            {
                return forwarder.TryGetTransformFrame(this, out frame, out transformations);
            }

            public bool TryGetTransformPath(out ITrimmedCurve trimmedCurve)
            {
                return forwarder.TryGetTransformPath(this, out trimmedCurve);
            }

            public bool TryGetPositionOrigin(ref Point3D origin)
            {
                Point3D positionOrigin;
                if (!forwarder.TryGetPositionOrigin(this, out positionOrigin))
                    return false;
                origin = positionOrigin;
                return true;
            }

            public CustomObjectSelectionOrder SelectionOrder
            {
                get { return Definition.SelectionOrder; }
                set { Definition.SelectionOrder = value; }
            }

            public IDictionary<string, object> ValidationData
            {
                get { return forwarder.GetValidationData(this); }
            }

            public bool Validate(string name, object value)
            {
                return forwarder.Validate(this, name, value);
            }

            public int PickboxFilter
            {
                get { return forwarder.GetPickBoxFilter(this); }
            }

            public int ImageWhenVisible
            {
                get { return Definition.ImageWhenVisible; }
                set { Definition.ImageWhenVisible = value; }
            }

            public int ImageWhenHidden
            {
                get { return Definition.ImageWhenHidden; }
                set { Definition.ImageWhenHidden = value; }
            }

            public SceneGraph Rendering
            {
                get { return Definition.rendering; }
                set { Definition.rendering = value; }
            }

            public IDictionary<string, object> Fields
            {
                get { return Definition.Fields; }
                set { Definition.Fields = value; }
            }

            public IUpdateState State
            {
                get { return Definition.state; }
                set { Definition.state = value; }
            }

            public IDictionary<string, object> GetValueFields(string valueName)
            {
                IDictionary<string, object> result;
                return Definition.valueFields.TryGetValue(valueName, out result) ? result : new Dictionary<string, object>();
            }

            /// <summary>
            /// Also records the state of what the value is computed from, for ValueIsChanged.
            /// </summary>
            public void SetValueFields(string valueName, IDictionary<string, object> fields)
            {
                Definition.valueFields[valueName] = fields ?? new Dictionary<string, object>();
                Definition.valueStates[valueName] = GetComputedFromState();
            }

            /// <summary>
            /// True when no fields were set for the value, or when the object or a determinant has
            /// changed since.
            /// </summary>
            public bool ValueIsChanged(string valueName)
            {
                IUpdateState saved;
                return !Definition.valueStates.TryGetValue(valueName, out saved) || !saved.Equals(GetComputedFromState(), true);
            }

            /// <summary>
            /// The state of the object's definition with the states of its determinants.
            /// </summary>
            private IUpdateState GetComputedFromState()
            {
                var state = new UpdateState(Definition.UpdateState);
                RecordUpdateState(state);
                return state;
            }

            public bool IsLayerReadOnly
            {
                get { return false; }
            }

            public ILayer Layer
            {
                get
                {
                    cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                    return cachedLayer;
                }
                set { cachedLayer = LayerHelper.AssignLayer(value, this); }
            }

            /// <summary>
            /// A lock set on the object wins; otherwise the layer's lock (no layer counts as locked).
            /// </summary>
            public bool IsLocked
            {
                get { return Definition.IsLocked ?? (Layer == null || Layer.IsLocked); }
                set { Definition.IsLocked = value; }
            }

            /// <summary>
            /// Not kept for a custom object: no line style, and writes are dropped.
            /// </summary>
            public ILineStyle LineStyle
            {
                get { return null; }
                set { }
            }

            public LineWeight LineWeight
            {
                get { return LineWeight.None; }
                set { }
            }
        }
    }
}
