/*
 * Bridges a host custom object to the public API and lets API users attach their own typed state
 * to it. CustomObject wraps the host object. Its Fields property converts stored values between
 * host and API forms, through Wrap on reading and Unwrap on writing, and runs inside RemoteObject
 * with read or write access. CustomWrapper<TWrapper> finds a subclass's instance fields that lack
 * NonSerialized once per type. SetData copies those fields into Fields, and GetData copies them
 * back out, but skips the read when the object's UpdateState matches the state cached after the
 * last transfer. Wrappers are kept per custom object in a static weak map and are only produced
 * for objects whose Type string equals the wrapper's full type name.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Collections;
using OblaLio.Display;
using OblaLio.Geometry;
using GeoPoint = OblaLio.Api.V9.Geometry.Point;
using GeoDirection = OblaLio.Api.V9.Geometry.Direction;
using GeoVector = OblaLio.Api.V9.Geometry.Vector;
using GeoPointUV = OblaLio.Api.V9.Geometry.PointUV;
using GeoDirectionUV = OblaLio.Api.V9.Geometry.DirectionUV;
using GeoVectorUV = OblaLio.Api.V9.Geometry.VectorUV;
using GeoFrame = OblaLio.Api.V9.Geometry.Frame;
using GeoMatrix = OblaLio.Api.V9.Geometry.Matrix;

namespace OblaLio.Api.V9
{
    #region CustomObject
    /// <summary>
    /// Wraps a host custom object. It acts as its own master and has no original, and its members
    /// reach the host object through Subject.
    /// </summary>
    public class CustomObject : DocObject, ICustomObject
    {
        #region Statics
        internal CustomObject(global::OblaLio.ICustomObject subject) : base(subject) { }

        private global::OblaLio.ICustomObject Subject
        {
            // Unwrap with the name "this" recovers the host object passed to the DocObject base
            // constructor.
            get { return Unwrap("this", this); }
        }

        /// <summary>
        /// The cast relies on DocObject.Wrap producing a CustomObject for a host custom object,
        /// which is what the nested Creator builds.
        /// </summary>
        internal static new CustomObject Wrap(global::OblaLio.ICustomObject subject)
        {
            return (CustomObject) DocObject.Wrap(subject);
        }
        /// <summary>
        /// Converts each item through the single-item Wrap into a new array; the IList overload
        /// below does the same with list typing.
        /// </summary>
        internal static ICollection<CustomObject> Wrap(ICollection<global::OblaLio.ICustomObject> subjects)
        {
            return CollectionHelper.ToArray(subjects, delegate(global::OblaLio.ICustomObject subject) { return Wrap(subject); });
        }
        internal static IList<CustomObject> Wrap(IList<global::OblaLio.ICustomObject> subjects)
        {
            return CollectionHelper.ToArray(subjects, delegate(global::OblaLio.ICustomObject subject) { return Wrap(subject); });
        }

        internal static new global::OblaLio.ICustomObject Unwrap(string argName, CustomObject wrapper)
        {
            return (global::OblaLio.ICustomObject) DocObject.Unwrap(argName, wrapper);
        }
        /// <summary>
        /// Each item is unwrapped with the collection's own argName.
        /// </summary>
        internal static ICollection<global::OblaLio.ICustomObject> Unwrap(string argName, ICollection<CustomObject> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(CustomObject wrapper) { return Unwrap(argName, wrapper); });
        }
        internal static IList<global::OblaLio.ICustomObject> Unwrap(string argName, IList<CustomObject> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(CustomObject wrapper) { return Unwrap(argName, wrapper); });
        }
        #endregion Statics

        /// <summary>
        /// This moniker is typed to the concrete CustomObject; the explicit interface version below
        /// gives the same host object a moniker typed to the interface.
        /// </summary>
        public new Moniker<CustomObject> Moniker
        {
            get { return Moniker<CustomObject>.GetMoniker(Subject); }
        }
        Moniker<ICustomObject> ICustomObject.Moniker
        {
            get { return Moniker<ICustomObject>.GetMoniker(Subject); }
        }

        CustomObject ICustomObject.Master
        {
            get { return this; }
        }

        ICustomObject ICustomObject.Original
        {
            get { return null; }
        }

        /// <summary>
        /// The occurrence overloads only narrow the base result to ICustomObject; the cast assumes
        /// the base returns a custom-object occurrence.
        /// </summary>
        public new ICustomObject GetOccurrence(IList<Instance> instancePath)
        {
            return (ICustomObject) base.GetOccurrence(instancePath);
        }
        public new ICustomObject GetOccurrence(Instance instance)
        {
            return (ICustomObject) base.GetOccurrence(instance);
        }
        public new ICustomObject GetOccurrence(IDocObject companionOcc)
        {
            return (ICustomObject) base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Type is the kind string given at creation. CustomWrapper&lt;TWrapper&gt; compares it
        /// with its own full type name to decide which custom objects it handles.
        /// </summary>
        public string Type
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return Subject.Type;
                });
            }
        }

        /// <summary>
        /// Values pass through Wrap on reading and Unwrap on writing, so callers see API wrappers
        /// while the host keeps its own objects and monikers.
        /// </summary>
        internal IDictionary<string, object> Fields
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        // Subject is read once so that the same host object supplies both the
                        // fields and the evaluation context used to resolve monikers.
                        global::OblaLio.ICustomObject rawSubject = Subject;
                        IDictionary<string, object> source = rawSubject.Fields;
                        int count = source.Count;
                        // An empty store returns the shared empty dictionary instead of allocating
                        // a new one.
                        if (count == 0)
                            return EmptyDictionary<string, object>.Default;
                        IEvalContext context = rawSubject.Context;
                        Dictionary<string, object> dictionary = new Dictionary<string, object>(count);
                        foreach (KeyValuePair<string, object> sourcePair in source)
                            dictionary.Add(sourcePair.Key, Wrap(context, sourcePair.Value));
                        return dictionary;
                    });
            }
            set
            {
                // Null is rejected before entering RemoteObject, while an empty dictionary is
                // accepted and stored as the shared empty instance.
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    delegate
                    {
                        int count = value.Count;
                        if (count == 0)
                        {
                            Subject.Fields = EmptyDictionary<string, object>.Default;
                            return;
                        }
                        Dictionary<string, object> dictionary = new Dictionary<string, object>(count);
                        foreach (KeyValuePair<string, object> pair in value)
                            dictionary.Add(pair.Key, Unwrap("value", pair.Value));
                        Subject.Fields = dictionary;
                    });
            }
        }

        /// <summary>
        /// Converts one host value to its API form by trying cases in a fixed order: null,
        /// primitives, strings, arrays, object/object pairs, evaluation monikers, class wrappers
        /// from Base, then the eight geometry values; anything else becomes null. For example, an
        /// int[] comes back as the same array, while a string[] is rebuilt as an object[] whose
        /// items went through Wrap.
        /// </summary>
        private static object Wrap(IEvalContext context, object obj)
        {
            if (obj == null)
                return null;

            Type type = obj.GetType();
            // Boxed primitives such as int or double need no conversion and are returned as they
            // are.
            if (type.IsPrimitive)
                return obj;

            string str = obj as string;
            if (str != null)
                return str;

            if (type.IsArray)
            {
                // Arrays of primitives are shared, not copied, so the caller receives the host's
                // own array instance.
                if (type.GetElementType().IsPrimitive)
                    return obj;

                Array array = (Array) obj;
                // Only one-dimensional arrays are converted; a multidimensional array reads as
                // null.
                if (array.Rank != 1)
                    return null;
                int count = array.Length;
                object[] dstArray = new object[count];
                for (int i = 0; i < count; i++)
                    dstArray[i] = Wrap(context, array.GetValue(i));
                return dstArray;
            }

            // Only pairs typed exactly as KeyValuePair<object, object> match here, which is the
            // shape Unwrap writes.
            if (obj is KeyValuePair<object, object>)
            {
                KeyValuePair<object, object> srcPair = (KeyValuePair<object, object>) obj;
                return new KeyValuePair<object, object>(Wrap(context, srcPair.Key), Wrap(context, srcPair.Value));
            }

            // A moniker is resolved against the subject's context, so a field can refer to another
            // document object and read back a live wrapper for it.
            IMoniker<IEvaluation> mon = obj as IMoniker<IEvaluation>;
            if (mon != null)
                return DocObjectGeneral.Wrap(mon.Resolve(context));

            Base res;
            // Only reference types are offered to Base.TryCreateWrapper; other values fall through
            // to the geometry checks below.
            if (type.IsClass && Base.TryCreateWrapper(obj, out res))
                return res;

            if (obj is global::OblaLio.Geometry.Point3D)
                return GeoPoint.Wrap((global::OblaLio.Geometry.Point3D) obj);

            if (obj is global::OblaLio.Geometry.Direction)
                return GeoDirection.Wrap((global::OblaLio.Geometry.Direction) obj);

            if (obj is global::OblaLio.Geometry.Vector)
                return GeoVector.Wrap((global::OblaLio.Geometry.Vector) obj);

            // Host ParamUV maps to the API PointUV; the other geometry types map to API types of
            // the same name.
            if (obj is global::OblaLio.Geometry.ParamUV)
                return GeoPointUV.Wrap((global::OblaLio.Geometry.ParamUV) obj);

            if (obj is global::OblaLio.Geometry.DirectionUV)
                return GeoDirectionUV.Wrap((global::OblaLio.Geometry.DirectionUV) obj);

            if (obj is global::OblaLio.Geometry.VectorUV)
                return GeoVectorUV.Wrap((global::OblaLio.Geometry.VectorUV) obj);

            if (obj is global::OblaLio.Geometry.IFrame)
                return GeoFrame.Wrap((global::OblaLio.Geometry.IFrame) obj);

            if (obj is global::OblaLio.Geometry.Matrix)
                return GeoMatrix.Wrap((global::OblaLio.Geometry.Matrix) obj);

            // Unrecognised types read as null rather than throwing.
            return null;
        }

        /// <summary>
        /// Mirror of Wrap for the write path. Primitives, strings and primitive arrays pass
        /// through, and other one-dimensional arrays become an object[] of unwrapped items. Any
        /// KeyValuePair becomes KeyValuePair&lt;object, object&gt;. Document objects are stored as
        /// monikers, Base wrappers as their raw subject, and API geometry values through their own
        /// Unwrap; anything else becomes null.
        /// </summary>
        private static object Unwrap(string argName, object obj)
        {
            if (obj == null)
                return null;

            Type type = obj.GetType();
            if (type.IsPrimitive)
                return obj;

            string str = obj as string;
            if (str != null)
                return str;

            if (type.IsArray)
            {
                if (type.GetElementType().IsPrimitive)
                    return obj;
                Array array = (Array) obj;
                if (array.Rank != 1)
                    return null;
                int count = array.Length;
                object[] dstArray = new object[count];
                for (int i = 0; i < count; i++)
                    dstArray[i] = Unwrap(argName, array.GetValue(i));
                return dstArray;
            }

            // Pairs with any type arguments are matched by their generic definition and read by
            // reflection. A typed pair such as KeyValuePair<string, int> is therefore stored in
            // the untyped form that Wrap recognises.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof (KeyValuePair<,>))
            {
                object key = Unwrap(argName, type.GetProperty("Key").GetValue(obj, null));
                object value = Unwrap(argName, type.GetProperty("Value").GetValue(obj, null));
                return new KeyValuePair<object, object>(key, value);
            }

            IDocObject wrapper = obj as IDocObject;
            if (wrapper != null)
                return ((IHasMoniker<IEvaluation>)DocObjectGeneral.Unwrap(argName, wrapper)).Moniker;

            Base geo = obj as Base;
            // Base wrappers are stored as their RawSubject.
            if (geo != null)
                return geo.RawSubject;

            if (obj is GeoPoint)
                return GeoPoint.Unwrap(argName, (GeoPoint) obj);

            if (obj is GeoDirection)
                return GeoDirection.Unwrap(argName, (GeoDirection) obj);
            
            if (obj is GeoVector)
                return GeoVector.Unwrap(argName, (GeoVector) obj);

            if (obj is GeoPointUV)
                return GeoPointUV.Unwrap(argName, (GeoPointUV) obj);

            if (obj is GeoDirectionUV)
                return GeoDirectionUV.Unwrap(argName, (GeoDirectionUV) obj);

            if (obj is GeoVectorUV)
                return GeoVectorUV.Unwrap(argName, (GeoVectorUV) obj);

            if (obj is GeoFrame)
                return GeoFrame.Unwrap(argName, (GeoFrame) obj);

            if (obj is GeoMatrix)
                return GeoMatrix.Unwrap(argName, (GeoMatrix) obj);

            return null;
        }

        /// <summary>
        /// Builds a new update state from the definition's state merged with the state of each
        /// non-null determinant, compares it with the state stored on the subject, stores the new
        /// one, and reports whether they differed. When no state is stored yet the result is true;
        /// a second call made right after, with nothing changed, returns false, so a change is
        /// reported once.
        /// </summary>
        internal bool IsChanged<TDocObject>(ICollection<TDocObject> determinants)
            where TDocObject : class, IDocObject
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate
                {
                    global::OblaLio.ICustomObject subject = Subject;
                    global::OblaLio.UpdateState newState = new global::OblaLio.UpdateState(subject.Definition.UpdateState);
                    foreach (TDocObject determinant in determinants)
                    {
                        if (determinant == null)
                            continue;
                        newState.AddState(DocObjectGeneral.Unwrap("determinants", determinant).UpdateState);
                    }
                    IUpdateState oldState = subject.State;
                    // Equals is called with true as its second argument, and the result is
                    // negated, so a null old state counts as changed.
                    bool result = !(oldState != null && oldState.Equals(newState, true));
                    // The new state is saved even when nothing changed, so this query also records
                    // the state it compared against.
                    subject.State = newState;
                    return result;
                });
        }

        public OblaLio.Api.V9.Display.Graphic Rendering
        {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        SceneGraph scene = Subject.Rendering;
                        // Only version V0 scene graphs can be shown through the API; other
                        // versions and a cleared rendering read as null.
                        return scene != null && scene.Version == SceneGraphVersion.V0 ? OblaLio.Api.V9.Display.Graphic.Wrap(scene.Root) : null;
                    });
            }
            internal set
            {
                // Writing uses PermittedWrite access. A null graphic clears the rendering, and any
                // other graphic is stored as a V0 scene graph so the getter can show it again.
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any,
                    delegate
                    {
                        Subject.Rendering = value == null ? null : new SceneGraph(OblaLio.Api.V9.Display.Graphic.Unwrap("value", value), SceneGraphVersion.V0);
                    });
            }
        }

        /// <summary>
        /// The Extension attribute ties this creator to the host custom-object type; it builds the
        /// CustomObject that DocObject.Wrap casts to.
        /// </summary>
        [Extension(typeof(global::OblaLio.ICustomObject))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new CustomObject((global::OblaLio.ICustomObject) subject);
            }
        }
    }
    #endregion CustomObject

    #region CustomObjectStatics
    /// <summary>
    /// Static operations on custom objects, used by CustomWrapper for creation and field transfer.
    /// </summary>
    internal class CustomObjectStatic : RemoteStatic
    {
        #region Singleton
        private static CustomObjectStatic instance;
        public static CustomObjectStatic Instance
        {
            // Created on first access through SingleCall.Create and reused afterwards.
            get { return instance ?? (instance = SingleCall.Create<CustomObjectStatic>()); }
        }
        #endregion Singleton

        /// <summary>
        /// The type string is trimmed before the emptiness check, so "  Box " is created as "Box"
        /// and a blank string is rejected. CustomWrapper&lt;TWrapper&gt; passes its full type name
        /// here.
        /// </summary>
        public CustomObject Create(Part parent, string type)
        {
            Argument.ObjectIsNotNull("parent", parent);
            type = type.Trim();
            Argument.StringIsNotEmpty("type", type);
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                delegate
                {
                    return CustomObject.Wrap(global::OblaLio.CustomObject.Create(Part.Unwrap("parent", parent), type, true));
                });
        }

        /// <summary>
        /// GetFields and SetFields just forward to the internal Fields property, so CustomWrapper
        /// goes through the same conversions.
        /// </summary>
        public IDictionary<string, object> GetFields(CustomObject custom)
        {
            return custom.Fields;
        }

        public void SetFields(CustomObject custom, IDictionary<string, object> fields)
        {
            custom.Fields = fields;
        }
    }
    #endregion CustomObjectStatics

    #region CustomWrapper
    /// <summary>
    /// Base class for user types stored in a custom object. The subclass's fields are the data:
    /// Commit writes them, and GetData rereads them when the custom object's UpdateState moves on.
    /// </summary>
    public abstract class CustomWrapper : IDeletable
    {
        [NonSerialized]
        private readonly CustomObject subject;
        /// <summary>
        /// state holds the subject's UpdateState seen at the last read or write; GetData compares
        /// against it.
        /// </summary>
        [NonSerialized]
        private UpdateState state;

        protected CustomWrapper(CustomObject subject)
        {
            Api.KeepAlive(subject, true);
            this.subject = subject;
            // Starting from UpdateState.Empty makes the first GetData read the stored fields
            // unless the subject's state equals Empty.
            this.state = UpdateState.Empty;
        }

        public CustomObject Subject
        {
            get { return subject; }
        }


        protected OblaLio.Api.V9.Display.Graphic Rendering
        {
            get { return subject.Rendering; }
            set { subject.Rendering = value; }
        }

        /// <summary>
        /// Writes the current field values into the custom object and records its new update state.
        /// </summary>
        protected void Commit()
        {
            SetData();
        }

        /// <summary>
        /// CallIsAlive and CallUpdate are internal entry points to the protected IsAlive and Update
        /// members.
        /// </summary>
        internal bool CallIsAlive()
        {
            return IsAlive;
        }

        protected virtual bool IsAlive
        {
            get { return true; }
        }

        internal void CallUpdate()
        {
            // Fields are refreshed before Update runs so that it sees the stored data.
            GetData();
            Update();
        }

        protected virtual void Update()
        {
        }

        /// <summary>
        /// By default no transform frame is reported and Transform below does nothing; subclasses
        /// may override both.
        /// </summary>
        public virtual bool TryGetTransformFrame(out OblaLio.Api.V9.Geometry.Frame frame, out OblaLio.Api.V9.Geometry.Transformations transformations)
        {
            return TryGetHelper.Failed(out frame, out transformations);
        }

        public virtual void Transform(OblaLio.Api.V9.Geometry.Matrix trans)
        {
        }

        /// <summary>
        /// Delegates to CustomObject.IsChanged, so each call also stores the new state; null
        /// entries in the array are skipped there.
        /// </summary>
        protected bool IsChanged(params IDocObject[] determinants)
        {
            Argument.ObjectIsNotNull("determinants", determinants);
            return subject.IsChanged(determinants);
        }

        protected bool IsChanged<TDocObject>(ICollection<TDocObject> determinants)
            where TDocObject : class, IDocObject
        {
            Argument.ObjectIsNotNull("determinants", determinants);
            return subject.IsChanged(determinants);
        }

        internal void GetData()
        {
            UpdateState subjectState = subject.UpdateState;
            // The read is skipped when the subject's UpdateState equals the one cached at the last
            // read or write, so repeated lookups leave in-memory field values alone unless the
            // object changed.
            if (subjectState == state)
                return;
            ReadData();
            state = subjectState;
        }

        internal void SetData()
        {
            WriteData();
            // Recording the state after the write makes the next GetData skip reading back the
            // values just written.
            state = subject.UpdateState;
        }

        private void ReadData()
        {
            using (new AutoKeepAliveBlock())
            {
                // Goes through CustomObjectStatic so the values arrive already converted by
                // CustomObject.Wrap.
                IDictionary<string, object> fields = CustomObjectStatic.Instance.GetFields(subject);
                // An empty store leaves every field as it is, and below, a field with no stored
                // entry also keeps its current value.
                if (fields.Count == 0)
                    return;

                // Set fields:
                foreach (System.Reflection.FieldInfo info in SerializableFields)
                {
                    object value;
                    if (fields.TryGetValue(GetFieldName(info), out value))
                        SetFieldValue(info, value);
                }
            }
        }

        /// <summary>
        /// Writes every serializable field, nulls included, as a new dictionary that replaces the
        /// stored one. Two fields with the same name in the hierarchy would make Dictionary.Add
        /// throw.
        /// </summary>
        private void WriteData()
        {
            Dictionary<string, object> fields = new Dictionary<string, object>();

            // Get fields:
            foreach (System.Reflection.FieldInfo info in SerializableFields)
                fields.Add(GetFieldName(info), GetFieldValue(info));

            CustomObjectStatic.Instance.SetFields(subject, fields);
        }

        /// <summary>
        /// The stored key is the bare field name, so renaming a field leaves its old stored value
        /// unread.
        /// </summary>
        private static string GetFieldName(System.Reflection.FieldInfo info)
        {
            return info.Name;
        }

        /// <summary>
        /// Collections are stored as typed arrays. For a List&lt;int&gt; holding 1 and 2, Count
        /// gives 2, an int[2] is created and CopyTo fills it. Arrays and non-collection values are
        /// returned as they are.
        /// </summary>
        private object GetFieldValue(System.Reflection.FieldInfo info)
        {
            // Convert collections to arrays.
            object value = info.GetValue(this);
            if (value == null)
                return null;
            Type fieldType = info.FieldType;
            if (fieldType.IsArray)
                return value;
            Type iCollection = GetCollectionInterface(fieldType);
            if (iCollection != null)
            {
                int count = (int) iCollection.GetProperty("Count").GetValue(value, null);
                Array array = Array.CreateInstance(iCollection.GetGenericArguments()[0], count);
                iCollection.GetMethod("CopyTo").Invoke(value, new object[] {array, 0});
                return array;
            }
            return value;
        }

        /// <summary>
        /// Reverses GetFieldValue. An array read back for a collection field is poured into that
        /// collection, either reusing the existing instance after Clear or building one with a
        /// parameterless constructor; if there is no such constructor, the field is left unchanged.
        /// Other values, including arrays for array fields, are assigned directly.
        /// </summary>
        private void SetFieldValue(System.Reflection.FieldInfo info, object value)
        {
            // Convert arrays to collections.
            if (value != null && value.GetType().IsArray)
            {
                Type fieldType = info.FieldType;
                if (!fieldType.IsArray)
                {
                    Type iCollection = GetCollectionInterface(fieldType);
                    if (iCollection != null)
                    {
                        object collection = info.GetValue(this);
                        if (collection == null)
                        {
                            System.Reflection.ConstructorInfo ctor = fieldType.GetConstructor(EmptyArray<Type>.Default);
                            if (ctor == null)
                                return;
                            collection = ctor.Invoke(EmptyArray<object>.Default);
                            info.SetValue(this, collection);
                        }
                        else
                        {
                            iCollection.GetMethod("Clear").Invoke(collection, EmptyArray<object>.Default);
                        }
                        System.Reflection.MethodInfo add = iCollection.GetMethod("Add");
                        Type item = iCollection.GetGenericArguments()[0];
                        // For element types that are KeyValuePair<K, V>, as in a Dictionary<K, V>
                        // field, the typed pair constructor rebuilds each entry from the untyped
                        // pairs that CustomObject.Wrap yields.
                        System.Reflection.ConstructorInfo kvpCtor =
                            item.IsGenericType && item.GetGenericTypeDefinition() == typeof (KeyValuePair<,>)
                                ? item.GetConstructor(item.GetGenericArguments())
                                : null;
                        foreach (object entry in ((Array) value))
                        {
                            object itemValue;
                            if (kvpCtor != null)
                            {
                                KeyValuePair<object, object> tmp = (KeyValuePair<object, object>)entry;
                                // Entries with a null key are dropped rather than added.
                                if (tmp.Key == null)
                                    continue;
                                itemValue = kvpCtor.Invoke(new object[] { tmp.Key, tmp.Value });
                            }
                            else
                            {
                                itemValue = entry;
                            }
                            add.Invoke(collection, new object[] { itemValue });
                        }
                        return;
                    }
                }
            }

            info.SetValue(this, value);
        }

        /// <summary>
        /// Returns the first ICollection&lt;T&gt; the type implements, or null; for
        /// Dictionary&lt;string, int&gt; that is ICollection&lt;KeyValuePair&lt;string,
        /// int&gt;&gt;.
        /// </summary>
        private static Type GetCollectionInterface(Type fieldType)
        {
            Type[] interfaces = fieldType.GetInterfaces();
            foreach (Type iface in interfaces)
            {
                if (iface.IsGenericType && iface.GetGenericTypeDefinition() == typeof (ICollection<>))
                    return iface;
            }
            return null;
        }

        #region IDeletable Members

        public void Delete()
        {
            // Deleting and the IsDeleted check go straight to the custom object.
            subject.Delete();
        }

        public bool IsDeleted
        {
            get { return subject.IsDeleted; }
        }

        #endregion

        #region Consumer hooks

        /// <summary>
        /// The fields copied to and from the custom object; CustomWrapper&lt;TWrapper&gt; supplies
        /// them from its per-type cache.
        /// </summary>
        protected abstract ICollection<System.Reflection.FieldInfo> SerializableFields { get; }

        #endregion Consumer hooks
    }
    #endregion CustomWrapper

    #region CustomWrapper<...>
    /// <summary>
    /// Typed base that consumers derive from as CustomWrapper&lt;MyType&gt;, giving per-type field
    /// discovery, a type name, and one registered wrapper per custom object.
    /// </summary>
    public abstract class CustomWrapper<TWrapper> : CustomWrapper, ICustomWrapperInternal
        where TWrapper : CustomWrapper<TWrapper>
    {
        /// <summary>
        /// Maps each custom object to its wrapper so that repeated GetWrapper calls can return the
        /// same instance.
        /// </summary>
        private static readonly WeakDictionary<CustomObject, TWrapper> subjectToWrapper = new WeakDictionary<CustomObject, TWrapper>(CompactionPolicy.Sensitive, 50);

        private static readonly System.Reflection.FieldInfo[] serializableFields;

        /// <summary>
        /// The full type name is both the type string given to new custom objects and the filter in
        /// GetWrapper, so after the class is renamed or moved, GetWrapper no longer recognises
        /// objects created under the old name.
        /// </summary>
        public static readonly string Type = typeof(TWrapper).FullName;

        /// <summary>
        /// Runs once per TWrapper. It walks from TWrapper up through its base classes, stops before
        /// CustomWrapper&lt;TWrapper&gt;, and collects declared instance fields of any visibility
        /// that lack NonSerialized. For MyShape deriving from ShapeBase&lt;MyShape&gt;, which
        /// derives from CustomWrapper&lt;MyShape&gt;, the fields of both MyShape and ShapeBase are
        /// collected, while those of CustomWrapper itself are never reached.
        /// </summary>
        static CustomWrapper()
        {
            LazyList<System.Reflection.FieldInfo> serFields = new LazyList<System.Reflection.FieldInfo>();
            for (Type iType = typeof(TWrapper); iType != typeof(CustomWrapper<TWrapper>); iType = iType.BaseType)
            {
                foreach (System.Reflection.FieldInfo fieldInfo in iType.GetFields(
                    System.Reflection.BindingFlags.DeclaredOnly |
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic))
                {
                    if (Attribute.GetCustomAttribute<NonSerializedAttribute>(fieldInfo) != null)
                        continue;
                    
                    serFields.Add(fieldInfo);
                }
            }
            serializableFields = serFields.ToArray();
        }

        protected CustomWrapper(CustomObject subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Creates a new custom object of this wrapper's Type under parent; a wrapper made this way
        /// is neither in the lookup map nor stored until Initialize runs.
        /// </summary>
        protected CustomWrapper(Part parent)
            : this(CustomObjectStatic.Instance.Create(parent, Type))
        {
        }

        /// <summary>
        /// Registers this wrapper for its subject and writes its fields; without it, GetWrapper
        /// cannot return this instance and nothing is stored.
        /// </summary>
        protected void Initialize()
        {
            subjectToWrapper.Add(Subject, (TWrapper)(object)this);
            SetData();
        }

        public static TWrapper GetWrapper(CustomObject subject)
        {
            // Null, or a custom object whose Type differs from this wrapper's full type name,
            // yields null.
            if (subject == null) return default(TWrapper);
            // Only handle our own kind
            if (subject.Type != Type)
                return default(TWrapper);
            return DemandWrapper(subject);
        }

        private static TWrapper DemandWrapper(CustomObject subject)
        {
            // CreateWrapper is passed to DemandValue as the factory; GetData then refreshes the
            // fields if the object changed since the last read or write.
            TWrapper result = subjectToWrapper.DemandValue(subject, CreateWrapper);
            result.GetData();
            return result;
        }

        private static TWrapper CreateWrapper(CustomObject subject)
        {
            // TWrapper must declare a constructor taking exactly one CustomObject, which may be
            // non-public. A wrapper built here skips Initialize, so its fields are filled by the
            // GetData that follows.
            System.Reflection.ConstructorInfo ctor = typeof(TWrapper).GetConstructor(
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.NonPublic, null, new Type[] { typeof(CustomObject) }, null);

            return (TWrapper)ctor.Invoke(new CustomObject[] { subject });
        }

        /// <summary>
        /// Returns wrappers for the parent's custom-object children that belong to this wrapper
        /// type, skipping others; each wrapper is refreshed through GetData.
        /// </summary>
        public static ICollection<TWrapper> GetChildren(Part parent)
        {
            Argument.ObjectIsNotNull("parent", parent);

            LazyList<TWrapper> result = new LazyList<TWrapper>();
            foreach (CustomObject child in parent.GetChildren<CustomObject>())
            {
                TWrapper wrapper = GetWrapper(child);
                if (wrapper != null)
                    result.Add(wrapper);
            }
            return result.List;
        }

        /// <summary>
        /// Two wrappers are equal when they are the same instance or share the same CustomObject
        /// instance; null equals only null.
        /// </summary>
        public static bool operator ==(CustomWrapper<TWrapper> a, CustomWrapper<TWrapper> b)
        {
            if (object.ReferenceEquals(a, b))
                return true;
            if (object.ReferenceEquals(a, null) || object.ReferenceEquals(b, null))
                return false;
            return object.ReferenceEquals(a.Subject, b.Subject);
        }

        public static bool operator !=(CustomWrapper<TWrapper> a, CustomWrapper<TWrapper> b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            // Objects of other types become null through the as cast and compare unequal.
            return this == other as CustomWrapper<TWrapper>;
        }

        public override int GetHashCode()
        {
            // The hash comes from Subject so it agrees with the subject-based equality.
            return Subject.GetHashCode();
        }

        #region Consumer hooks

        /// <summary>
        /// By default no copy is made and null is returned; the non-generic interface version
        /// forwards here.
        /// </summary>
        public virtual TWrapper Copy()
        {
            return default(TWrapper);
        }

        CustomWrapper ICustomWrapperInternal.Copy()
        {
            return Copy();
        }

        protected override ICollection<System.Reflection.FieldInfo> SerializableFields
        {
            get { return serializableFields; }
        }
        #endregion Consumer hooks
    }
    #endregion CustomWrapper<...>

    #region DrawingViewDisplayName Classes
    /// <summary>
    /// Display names keep a reference to the view and compute Text on demand.
    /// </summary>
    [Serializable]
    public abstract class DrawingViewDisplayName
    {
        private readonly DrawingView view;

        internal DrawingViewDisplayName(DrawingView view) { this.view = view; }

        internal DrawingView View { get { return view; } }
        
        public abstract string Text { get; }
    }

    [Serializable]
    public class LongDisplayName : DrawingViewDisplayName
    {
        public static LongDisplayName Create(DrawingView view)
        {
            Argument.ObjectIsNotNull("view", view);
            return new LongDisplayName(view);
        }

        internal LongDisplayName(DrawingView view) : base(view) { }

        /// <summary>
        /// Read from the view on each call, so the text follows later name changes.
        /// </summary>
        public override string Text { get { return View.LongName; } }
    }

    [Serializable]
    public class ShortDisplayName : DrawingViewDisplayName
    {
        public static ShortDisplayName Create(DrawingView view)
        {
            Argument.ObjectIsNotNull("view", view);
            return new ShortDisplayName(view);
        }

        internal ShortDisplayName(DrawingView view) : base(view) { }

        public override string Text { get { return View.ShortName; } }
    }

    [Serializable]
    public class CustomDisplayName : DrawingViewDisplayName
    {
        /// <summary>
        /// The same empty and trim checks guard the Name setter.
        /// </summary>
        public static CustomDisplayName Create(DrawingView view, string name)
        {
            Argument.ObjectIsNotNull("view", view);
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);
            return new CustomDisplayName(view, name);
        }

        internal CustomDisplayName(DrawingView view, string name)
            : base(view)
        {
            this.name = name;
        }

        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                Argument.StringIsNotEmpty("value", value);
                Argument.StringIsNotTrimmable("value", value);
                this.name = value;
            }
        }

        public override string Text { get { return Name; } }
    }
    #endregion DrawingViewDisplayName Classes

    #region TextPoint Support
    /// <summary>
    /// Converts between the public TextPoint and the host's TextAnchor and AnchorPosition
    /// enumerations. Each mapping pairs the nine named positions one to one, and any unlisted value
    /// becomes Center.
    /// </summary>
    internal static class TextPointHelper
    {
        public static TextPoint ToExternal(this TextAnchor anchor)
        {
            switch (anchor)
            {
                case TextAnchor.LeftSide: return TextPoint.LeftSide;
                case TextAnchor.TopSide: return TextPoint.TopSide;
                case TextAnchor.RightSide: return TextPoint.RightSide;
                case TextAnchor.BottomSide: return TextPoint.BottomSide;
                case TextAnchor.TopLeftCorner: return TextPoint.TopLeftCorner;
                case TextAnchor.TopRightCorner: return TextPoint.TopRightCorner;
                case TextAnchor.BottomLeftCorner: return TextPoint.BottomLeftCorner;
                case TextAnchor.BottomRightCorner: return TextPoint.BottomRightCorner;
                case TextAnchor.Center: return TextPoint.Center;
                default: return TextPoint.Center;
            }
        }

        public static TextPoint ToExternal(this AnchorPosition anchor)
        {
            switch (anchor)
            {
                case AnchorPosition.Left: return TextPoint.LeftSide; 
                case AnchorPosition.Top: return TextPoint.TopSide;
                case AnchorPosition.Right: return TextPoint.RightSide;
                case AnchorPosition.Bottom: return TextPoint.BottomSide;
                // Compass names map to corners: NorthWest is the top-left corner and SouthEast the
                // bottom-right.
                case AnchorPosition.NorthWest: return TextPoint.TopLeftCorner; 
                case AnchorPosition.NorthEast: return TextPoint.TopRightCorner; 
                case AnchorPosition.SouthWest: return TextPoint.BottomLeftCorner;
                case AnchorPosition.SouthEast: return TextPoint.BottomRightCorner; 
                case AnchorPosition.Center: return TextPoint.Center; 
                default: return TextPoint.Center; 
            }
        }

        public static TextAnchor ToDisplayAnchor(this TextPoint point)
        {
            switch (point)
            {
                case TextPoint.LeftSide: return TextAnchor.LeftSide;
                case TextPoint.TopSide: return TextAnchor.TopSide;
                case TextPoint.RightSide: return TextAnchor.RightSide;
                case TextPoint.BottomSide: return TextAnchor.BottomSide;
                case TextPoint.TopLeftCorner: return TextAnchor.TopLeftCorner;
                case TextPoint.TopRightCorner: return TextAnchor.TopRightCorner;
                case TextPoint.BottomLeftCorner: return TextAnchor.BottomLeftCorner;
                case TextPoint.BottomRightCorner: return TextAnchor.BottomRightCorner;
                case TextPoint.Center: return TextAnchor.Center;
                default: return TextAnchor.Center;
            }
        }

        /// <summary>
        /// Inverse of the AnchorPosition overload of ToExternal, so a round trip returns the same
        /// position for each of the nine listed values.
        /// </summary>
        public static AnchorPosition ToNoteAnchor(this TextPoint point)
        {
            switch (point)
            {
                case TextPoint.LeftSide: return AnchorPosition.Left;
                case TextPoint.TopSide: return AnchorPosition.Top;
                case TextPoint.RightSide: return AnchorPosition.Right;
                case TextPoint.BottomSide: return AnchorPosition.Bottom;
                case TextPoint.TopLeftCorner: return AnchorPosition.NorthWest;
                case TextPoint.TopRightCorner: return AnchorPosition.NorthEast;
                case TextPoint.BottomLeftCorner: return AnchorPosition.SouthWest;
                case TextPoint.BottomRightCorner: return AnchorPosition.SouthEast;
                case TextPoint.Center: return AnchorPosition.Center;
                default: return AnchorPosition.Center;
            }
        }
    }


    #endregion TextPoint Support
}
