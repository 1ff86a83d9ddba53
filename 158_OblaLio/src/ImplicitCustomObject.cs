using System.Collections.Generic;
using OblaLio.Display;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Holds the forwarder that answers for lightweight custom objects: the add-in manager sets
    /// it once the add-ins are loaded and connected; until then no type is declared.
    /// </summary>
    public static class ImplicitCustomObject
    {
        private static IImplicitCustomObjectForwarder forwarder = new ImplicitCustomObjectForwarder();

        public static void Initialize(IImplicitCustomObjectForwarder implicitCustomObjectForwarder)
        {
            forwarder = implicitCustomObjectForwarder;
        }

        /// <summary>
        /// Makes a lightweight custom object of the type, owned by the part; the caller adds it to
        /// the window that holds it.
        /// </summary>
        public static IImplicitCustomObject Create(IImplicitCustomObjectContainer container, IPart owner, string type)
        {
            Argument.IsNotNull("container", container);
            return new LightweightObject(container, owner, type);
        }

        /// <summary>
        /// A lightweight custom object: it lives in its owner part's context, is held by its window
        /// (not by the document), keeps the add-in's fields and rendering, and asks the forwarder
        /// for what the add-in answers.
        /// </summary>
        private sealed class LightweightObject : ImplicitEvaluation<IImplicitCustomObject>, IImplicitCustomObject, IDeleteStateProvider
        {
            private readonly IImplicitCustomObjectContainer container;
            private readonly string type;
            private IDictionary<string, object> fields = new Dictionary<string, object>();
            private readonly Dictionary<string, IDictionary<string, object>> valueFields = new Dictionary<string, IDictionary<string, object>>();
            private bool deleted;

            public LightweightObject(IImplicitCustomObjectContainer container, IPart owner, string type)
                : base(owner)
            {
                this.container = container;
                this.type = type;
            }

            public string Type
            {
                get { return type; }
            }

            public CustomObjectSelectionOrder SelectionOrder { get; set; }

            public SceneGraph Rendering { get; set; }

            public IDictionary<string, object> Fields
            {
                get { return fields; }
                set { fields = value ?? new Dictionary<string, object>(); }
            }

            public IDictionary<string, object> GetValueFields(string valueName)
            {
                IDictionary<string, object> result;
                return valueFields.TryGetValue(valueName, out result) ? result : new Dictionary<string, object>();
            }

            public void SetValueFields(string valueName, IDictionary<string, object> fields)
            {
                valueFields[valueName] = fields ?? new Dictionary<string, object>();
            }

            public bool TryGetTransformTargetPoint(ref Point3D point)
            {
                Point3D target;
                if (!forwarder.TryGetTransformTargetPoint(this, out target))
                    return false;
                point = target;
                return true;
            }

            public bool TryGetMeasurementReference(out ITrimmedCurve trimmedCurve)
            {
                return forwarder.TryGetMeasurementReference(this, out trimmedCurve);
            }

            public bool TryGetTransformPath(out ITrimmedCurve trimmedCurve)
            {
                return forwarder.TryGetTransformPath(this, out trimmedCurve);
            }

            /// <summary>
            /// Deleting a lightweight object takes it out of its window.
            /// </summary>
            public override void Delete()
            {
                ForceDelete();
            }

            public void ForceDelete()
            {
                if (deleted)
                    return;
                deleted = true;
                container.ImplicitCustomObjects.Remove(this);
            }

            public void Restore()
            {
                if (!deleted)
                    return;
                deleted = false;
                container.AddImplicitCustomObject(this);
            }

            public new bool IsDeleted
            {
                get { return deleted || base.IsDeleted; }
            }

            public new bool IsDeletedOrDocumentRemoved
            {
                get { return deleted || base.IsDeletedOrDocumentRemoved; }
            }
        }
    }
}
