/*
 * Wraps an internal custom object for the public API, and every member reaches that internal
 * object through the private Subject property. Reads run inside RemoteObject.Result with read
 * access. Writes run inside RemoteObject.Execute with Write or PermittedWrite access. Field
 * dictionaries cross the boundary through the static Wrap and Unwrap pair, which convert values in
 * both directions and recurse into arrays and key/value pairs. The nested Creator is what builds a
 * CustomObject around an internal custom object when the general wrapping machinery meets one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Display;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Public wrapper for a custom document object. It adds field access, rendering, display
    /// images, selection order, visibility, layer and name on top of DocObject.
    /// </summary>
    public class CustomObject: DocObject, ICustomObject, IHasLayer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomObject" /> class.
        /// </summary>
        /// <param name="subject">The subject.</param>
        public CustomObject(OblaLio.ICustomObject subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Delegates to the general IEvaluation Wrap and casts the result, so a wrapper of any
        /// other type makes the cast throw.
        /// </summary>
        internal static new CustomObject Wrap(OblaLio.ICustomObject subject)
        {
            return (CustomObject)Wrap((IEvaluation)subject);
        }
        /// <summary>
        /// Converts the collection element by element through CollectionHelper.ToArray, passing the
        /// single-subject Wrap as the converter.
        /// </summary>
        internal static new System.Collections.Generic.ICollection<CustomObject> Wrap(System.Collections.Generic.ICollection<OblaLio.ICustomObject> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        /// <summary>
        /// List overload of the same element-by-element conversion.
        /// </summary>
        internal static System.Collections.Generic.IList<CustomObject> Wrap(System.Collections.Generic.IList<OblaLio.ICustomObject> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        /// <summary>
        /// Casts the DocObject unwrap result back to the internal custom-object interface. argName
        /// is passed through unchanged.
        /// </summary>
        internal static new OblaLio.ICustomObject Unwrap(string argName, CustomObject wrapper)
        {
            return (OblaLio.ICustomObject)Unwrap(argName, (DocObject)wrapper);
        }
        /// <summary>
        /// Unwraps each wrapper with the same argName through CollectionHelper.ToArray.
        /// </summary>
        internal static new System.Collections.Generic.ICollection<OblaLio.ICustomObject> Unwrap(string argName, System.Collections.Generic.ICollection<CustomObject> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }
        internal static System.Collections.Generic.IList<OblaLio.ICustomObject> Unwrap(string argName, System.Collections.Generic.IList<CustomObject> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Resolved again on every access rather than cached, under the name "this".
        /// </summary>
        private OblaLio.ICustomObject Subject
        {
            get { return Unwrap("this", this); }
        }

        #region ICustomObject Members

        /// <summary>
        /// Moniker for this object, obtained from the internal subject.
        /// </summary>
        public Moniker<CustomObject> Moniker
        {
            get { return global::OblaLio.Api.V19.Moniker<CustomObject>.GetMoniker(Subject); }
        }
        /// <summary>
        /// Explicit interface version, typed on ICustomObject instead of the concrete class.
        /// </summary>
        Moniker<ICustomObject> ICustomObject.Moniker { get { return global::OblaLio.Api.V19.Moniker<ICustomObject>.GetMoniker(Subject); } }

        /// <summary>
        /// A master object reports itself as its own Master.
        /// </summary>
        CustomObject ICustomObject.Master
        {
            get { return this; }
        }

        /// <summary>
        /// A master has no Original, so this is null.
        /// </summary>
        ICustomObject ICustomObject.Original
        {
            get { return null; }
        }

        /// <summary>
        /// Hides the base overload only to narrow the returned occurrence to ICustomObject. The
        /// cast throws if the base returns another type.
        /// </summary>
        public new ICustomObject GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        {
            return (ICustomObject)base.GetOccurrence(instancePath);
        }

        public new ICustomObject GetOccurrence(Instance instance)
        {
            return (ICustomObject)base.GetOccurrence(instance);
        }

        public new ICustomObject GetOccurrence(IDocObject companionOcc)
        {
            return (ICustomObject)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Reads the whole field set when valueName is null or empty, otherwise only the fields of
        /// that named value. Each value is converted by Wrap with the subject's evaluation context,
        /// so monikers in the fields come back as resolved API objects. Keys are kept even where
        /// Wrap yields null.
        /// </summary>
        internal System.Collections.Generic.IDictionary<string, object> GetFields(string valueName)
        {
            return RemoteObject.Result(
                RemoteObject.Access.Read,
                RemoteObject.UseThread.Any,
                () =>
                {
                    // Subject and context are taken inside the lambda so the read happens under
                    // the Read access gate.
                    OblaLio.ICustomObject subject = this.Subject;
                    OblaLio.IEvalContext context = subject.Context;
                    return (from entry in
                                (string.IsNullOrEmpty(valueName) ?
                                (System.Collections.Generic.IDictionary<string, object>)subject.Fields :
                                (System.Collections.Generic.IDictionary<string, object>)subject.GetValueFields(valueName))
                            select new { entry.Key, Value = Wrap(context, entry.Value) }).ToDictionary(entry => entry.Key, entry => entry.Value);
                });
        }

        /// <summary>
        /// The null check on fields runs before the remote call, so a null dictionary fails without
        /// entering the write gate.
        /// </summary>
        internal void SetFields(string valueName, System.Collections.Generic.IDictionary<string, object> fields)
        {
            Argument.ObjectIsNotNull("fields", fields);
            RemoteObject.Execute(
                RemoteObject.Access.PermittedWrite,
                RemoteObject.UseThread.Any,
                () =>
                {
                    // Every value goes through Unwrap under the argument name "fields", turning
                    // API wrappers back into internal values or monikers before storage.
                    System.Collections.Generic.IDictionary<string, object> valueFields = (from entry in fields select new { entry.Key, Value = Unwrap("fields", entry.Value) }).ToDictionary(entry => entry.Key, entry => entry.Value);
                    // An empty valueName replaces the whole Fields dictionary. Otherwise only the
                    // named value's fields are set.
                    if (string.IsNullOrEmpty(valueName))
                        this.Subject.Fields = valueFields;
                    else
                        this.Subject.SetValueFields(valueName, valueFields);
                });
        }

        /// <summary>
        /// Asks the subject whether the named value has changed, under read access.
        /// </summary>
        internal bool ValueIsChanged(string valueName)
        {
            return RemoteObject.Result(
                RemoteObject.Access.Read,
                RemoteObject.UseThread.Any,
                () => this.Subject.ValueIsChanged(valueName));
        }

        /// <summary>
        /// Converts an internal value to its API form, checking cases in order and returning the
        /// first match. Null, strings, primitives and System.Drawing.Color pass through.
        /// Unconvertible values become null.
        /// </summary>
        internal static object Wrap(OblaLio.IEvalContext context, object obj)
        {
            if (obj == null)
                return null;
            if (obj is string)
                return obj;
            Type type = obj.GetType();
            if (type.IsPrimitive || (obj is System.Drawing.Color))
                return obj;
            // Arrays with a primitive element type pass through as is. Other one-dimensional
            // arrays become a new object[] with each element wrapped, so string[] {"a","b"} comes
            // back as object[] {"a","b"}. Arrays of rank above one give null.
            if (type.IsArray)
            {
                if (type.GetElementType().IsPrimitive)
                    return obj;
                Array array = (Array)obj;
                if (array.Rank != 1)
                    return null;
                int length = array.Length;
                object[] wrapped = new object[length];
                for (int i = 0; i < length; i++)
                    wrapped[i] = Wrap(context, array.GetValue(i));
                return wrapped;
            }
            // Matches only the exact KeyValuePair<object, object> type, wrapping key and value
            // separately.
            if (obj is KeyValuePair<object, object>)
            {
                KeyValuePair<object, object> pair = (KeyValuePair<object, object>)obj;
                return new KeyValuePair<object, object>(Wrap(context, pair.Key), Wrap(context, pair.Value));
            }
            // A moniker is resolved against the context before wrapping, so the caller gets the
            // referenced document object rather than the reference.
            OblaLio.IMoniker<OblaLio.IEvaluation> moniker = obj as OblaLio.IMoniker<OblaLio.IEvaluation>;
            if (moniker != null)
                return DocObjectGeneral.Wrap(moniker.Resolve(context));
            Base result;
            // The IsClass check keeps value types away from Base.TryCreateWrapper.
            if (type.IsClass && Base.TryCreateWrapper(obj, out result))
                return result;
            // Internal geometry values map one to one onto their API geometry wrappers.
            if (obj is OblaLio.Geometry.Point3D)
                return Geometry.Point.Wrap((OblaLio.Geometry.Point3D)obj);
            if (obj is OblaLio.Geometry.Direction)
                return Geometry.Direction.Wrap((OblaLio.Geometry.Direction)obj);
            if (obj is OblaLio.Geometry.Vector)
                return Geometry.Vector.Wrap((OblaLio.Geometry.Vector)obj);
            if (obj is OblaLio.Geometry.ParamUV)
                return Geometry.PointUV.Wrap((OblaLio.Geometry.ParamUV)obj);
            if (obj is OblaLio.Geometry.DirectionUV)
                return Geometry.DirectionUV.Wrap((OblaLio.Geometry.DirectionUV)obj);
            if (obj is OblaLio.Geometry.VectorUV)
                return Geometry.VectorUV.Wrap((OblaLio.Geometry.VectorUV)obj);
            if (obj is OblaLio.Geometry.IFrame)
                return Geometry.Frame.Wrap((OblaLio.Geometry.IFrame)obj);
            if (obj is OblaLio.Geometry.Matrix)
                return Geometry.Matrix.Wrap((OblaLio.Geometry.Matrix)obj);
            return null;
        }
        /// <summary>
        /// Converts API values back to internal form, roughly mirroring Wrap. Null, strings,
        /// primitives and Color pass through, and unmatched values give null.
        /// </summary>
        public static object Unwrap(string argName, object obj)
        {
            if (obj == null)
                return null;
            if (obj is string)
                return obj;
            Type type = obj.GetType();
            if (type.IsPrimitive || (obj is System.Drawing.Color))
                return obj;
            if (type.IsArray)
            {
                // Arrays of primitives, and arrays whose element type TypeHelper.IsString accepts,
                // are returned unchanged. Other one-dimensional arrays are unwrapped element by
                // element into object[].
                Type elementType = type.GetElementType();
                if (elementType.IsPrimitive)
                    return obj;
                if (TypeHelper.IsString(elementType))
                    return obj;
                Array array = (Array)obj;
                if (array.Rank != 1)
                    return null;
                int length = array.Length;
                object[] unwrapped = new object[length];
                for (int i = 0; i < length; i++)
                    unwrapped[i] = Unwrap(argName, array.GetValue(i));
                return unwrapped;
            }
            // Unlike Wrap, this matches a KeyValuePair with any type arguments. It reads Key and
            // Value by reflection, so KeyValuePair<string, Point> becomes KeyValuePair<object,
            // object> holding the string and the unwrapped point.
            if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(KeyValuePair<,>)))
            {
                object key = Unwrap(argName, type.GetProperty("Key").GetValue(obj, null));
                object value = Unwrap(argName, type.GetProperty("Value").GetValue(obj, null));
                return new KeyValuePair<object, object>(key, value);
            }
            // A document object is stored as its moniker rather than the object itself, which Wrap
            // later resolves back. The cast throws if the unwrapped object lacks a moniker.
            IDocObject docObject = obj as IDocObject;
            if (docObject != null)
                return ((OblaLio.IHasMoniker<OblaLio.IEvaluation>)DocObjectGeneral.Unwrap(argName, docObject)).Moniker;
            // Other Base wrappers hand back their RawSubject.
            Base result = obj as Base;
            if (result != null)
                return result.RawSubject;
            // API geometry types map back one to one onto internal geometry values.
            if (obj is OblaLio.Api.V19.Geometry.Point)
                return Geometry.Point.Unwrap(argName, (OblaLio.Api.V19.Geometry.Point)obj);
            if (obj is OblaLio.Api.V19.Geometry.Direction)
                return Geometry.Direction.Unwrap(argName, (OblaLio.Api.V19.Geometry.Direction)obj);
            if (obj is OblaLio.Api.V19.Geometry.Vector)
                return Geometry.Vector.Unwrap(argName, (OblaLio.Api.V19.Geometry.Vector)obj);
            if (obj is OblaLio.Api.V19.Geometry.PointUV)
                return Geometry.PointUV.Unwrap(argName, (OblaLio.Api.V19.Geometry.PointUV)obj);
            if (obj is OblaLio.Api.V19.Geometry.DirectionUV)
                return Geometry.DirectionUV.Unwrap(argName, (OblaLio.Api.V19.Geometry.DirectionUV)obj);
            if (obj is OblaLio.Api.V19.Geometry.VectorUV)
                return Geometry.VectorUV.Unwrap(argName, (OblaLio.Api.V19.Geometry.VectorUV)obj);
            if (obj is OblaLio.Api.V19.Geometry.Frame)
                return Geometry.Frame.Unwrap(argName, (OblaLio.Api.V19.Geometry.Frame)obj);
            if (obj is OblaLio.Api.V19.Geometry.Matrix)
                return Geometry.Matrix.Unwrap(argName, (OblaLio.Api.V19.Geometry.Matrix)obj);
            return null;
        }

        /// <summary>
        /// The getter returns null when there is no rendering or its version is not GraphicRoot.
        /// Otherwise it wraps the scene graph's root graphic.
        /// </summary>
        internal OblaLio.Api.V19.Display.Graphic Rendering
        {
            get
            {
                return
                    RemoteObject.Result(
                        RemoteObject.Access.Read,
                        RemoteObject.UseThread.Any,
                        () => 
                        {
                            var graph = Subject.Rendering;
                            if (graph == null || graph.Version != OblaLio.Display.SceneGraphVersion.GraphicRoot)
                                return null;
                            return OblaLio.Api.V19.Display.Graphic.Wrap(graph.Root);
                        });
            }
            // A non-null graphic is unwrapped and stored in a new SceneGraph tagged GraphicRoot,
            // which is the version the getter accepts. Null clears the rendering.
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.PermittedWrite,
                    RemoteObject.UseThread.Any,
                    () => Subject.Rendering = value != null ? new OblaLio.Display.SceneGraph(OblaLio.Api.V19.Display.Graphic.Unwrap("value", value), OblaLio.Display.SceneGraphVersion.GraphicRoot) : null);
            }
        }

        /// <summary>
        /// Combines the subject's two image settings into one DisplayImage value.
        /// </summary>
        internal DisplayImage DisplayImage
        {
            get
            {
                return
                    RemoteObject.Result(
                        RemoteObject.Access.Read,
                        RemoteObject.UseThread.Any,
                        () =>
                        {
                            var subject = this.Subject;
                            // The getter builds a new value on each read from ImageWhenVisible and
                            // ImageWhenHidden.
                            return new DisplayImage(subject.ImageWhenVisible, subject.ImageWhenHidden);
                        });
            }
            set
            {
                // Reads the current value through the getter, which is its own read call. The
                // setter returns before entering the write gate when nothing would change.
                if (value == this.DisplayImage)
                    return;
                RemoteObject.Execute(
                    RemoteObject.Access.PermittedWrite,
                    RemoteObject.UseThread.Any,
                    () =>
                    {
                        var subject = this.Subject;
                        // Both image settings are written inside the same write call.
                        subject.ImageWhenVisible = value.ImageWhenVisible;
                        subject.ImageWhenHidden = value.ImageWhenHidden;
                    });
            }
        }

        /// <summary>
        /// Converted between internal and external enumerations by SelectionOrderHelper in both
        /// directions.
        /// </summary>
        internal SelectionOrder SelectionOrder
        {
            get
            {
                return
                    RemoteObject.Result(
                        RemoteObject.Access.Read,
                        RemoteObject.UseThread.Any,
                        () => SelectionOrderHelper.ToExternal(this.Subject.SelectionOrder));
            }
            set
            {
                // The same early return as DisplayImage skips the write when the value is
                // unchanged.
                if (value == this.SelectionOrder)
                    return;
                RemoteObject.Execute(
                    RemoteObject.Access.PermittedWrite,
                    RemoteObject.UseThread.Any,
                    () => this.Subject.SelectionOrder = SelectionOrderHelper.ToInternal(value));
            }
        }

        /// <summary>
        /// Hides the base Parent only to narrow its type. The cast throws if the base parent is not
        /// an ICustomObjectParentMaster.
        /// </summary>
        public new ICustomObjectParentMaster Parent
        {
            get { return (ICustomObjectParentMaster)base.Parent; }
        }

        /// <summary>
        /// Explicit interface member returning the narrowed Parent.
        /// </summary>
        ICustomObjectParent ICustomObject.Parent
        {
            get { return this.Parent; }
        }

        /// <summary>
        /// Type string of the subject, read under read access.
        /// </summary>
        public string Type
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Type); }
        }

        #endregion

        #region IHasVisibility Members

        /// <summary>
        /// For visibility purposes this object is its own master.
        /// </summary>
        IHasLayer IHasVisibility.Master
        {
            get { return this; }
        }

        /// <summary>
        /// Nullable visibility for the given appearance context, as computed by VisibilityHelper.
        /// </summary>
        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(
                RemoteObject.Access.Read,
                RemoteObject.UseThread.Any,
                () => VisibilityHelper.GetVisible(this.Subject, context));
        }

        /// <summary>
        /// Writes under Write access, whereas field and rendering setters use PermittedWrite.
        /// </summary>
        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () => VisibilityHelper.SetVisible(this.Subject, context, visible));
        }

        /// <summary>
        /// Non-nullable visibility check for the context through VisibilityHelper.IsVisible.
        /// </summary>
        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(
                RemoteObject.Access.Read,
                RemoteObject.UseThread.Any,
                () => VisibilityHelper.IsVisible(this.Subject, context));
        }

        #endregion

        #region IHasLayer Members

        /// <summary>
        /// Layer read and written through LayerHelper on the subject.
        /// </summary>
        public Layer Layer
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => LayerHelper.GetLayer(this.Subject));
            }
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () => LayerHelper.SetLayer(this.Subject, value));
            }
        }

        /// <summary>
        /// This class supplies no default visibility, so the value is null.
        /// </summary>
        public bool? DefaultVisibility
        {
            get { return null; }
        }

        #endregion

        #region IHasName Members

        /// <summary>
        /// The name is read through NameHelper but written through CaptionHelper.SetName with fixed
        /// flags false and true.
        /// </summary>
        public string Name
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => NameHelper.GetName(this.Subject));
            }
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () => CaptionHelper.SetName(Subject, value, false, true));
            }
        }

        #endregion

        #region Wrapper Class

        /// <summary>
        /// Registered through the Extension attribute for the internal custom-object interface.
        /// CreateWrapper casts the subject, so a subject of any other type throws.
        /// </summary>
        [Extension(typeof(OblaLio.ICustomObject))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new CustomObject((OblaLio.ICustomObject)subject);
            }
        }

        #endregion
    }
}
