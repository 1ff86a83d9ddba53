/*
 * Bridges custom objects between the internal OblaLio model and the V23 API. The partial class
 * CustomObject wraps an OblaLio.ICustomObject and exposes its fields, rendering, display images,
 * selection order, visibility, layer and name. Most reads of subject state run inside a delegate
 * passed to RemoteObject.Result, and writes inside one passed to RemoteObject.Execute. Field
 * values cross the boundary through the paired static Wrap and Unwrap converters, which recurse
 * through arrays and key/value pairs. Unwrap turns values neither side knows into a pair of a type
 * header and DataContract XML, and Wrap rebuilds the object from it when the type can be loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;

namespace OblaLio.Api.V23
{
    public partial class CustomObject : DocObject, ICustomObject, IHasLayer
    {
        /// <summary>
        /// Casts the result of the general evaluation wrapper lookup to CustomObject, so the
        /// wrapper produced for an ICustomObject subject must be a CustomObject.
        /// </summary>
        internal static new CustomObject Wrap(OblaLio.ICustomObject subject)
        {
            return (CustomObject)Wrap((OblaLio.IEvaluation)subject);
        }
        /// <summary>
        /// Maps each subject through the single-item Wrap into a new array; the IList overload
        /// below does the same.
        /// </summary>
        internal static new System.Collections.Generic.ICollection<CustomObject> Wrap(System.Collections.Generic.ICollection<OblaLio.ICustomObject> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        internal static new System.Collections.Generic.IList<CustomObject> Wrap(System.Collections.Generic.IList<OblaLio.ICustomObject> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }

        #region Sub-class

        /// <summary>
        /// Registered for OblaLio.ICustomObject subjects; CreateWrapper casts its argument, so it
        /// must only be handed ICustomObject evaluations or the cast throws InvalidCastException.
        /// </summary>
        [Extension(typeof(OblaLio.ICustomObject))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            #region Public methods

            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new CustomObject((OblaLio.ICustomObject)subject);
            }

            #endregion
        }

        #endregion

        #region Private members

        /// <summary>
        /// Unwraps this wrapper again on every access, passing "this" as the argument name to
        /// DocObject.Unwrap.
        /// </summary>
        private OblaLio.ICustomObject Subject
        {
            get { return Unwrap("this", this); }
        }

        /// <summary>
        /// Marks the key of a serialized pair: TrySerializeObject prepends it to an
        /// assembly-qualified type name, and TryDeserialize looks for it and strips it.
        /// </summary>
        const string ToDeserialize = "ToDeserialize, ";

        #endregion

        #region Internal methods

        internal static OblaLio.ICustomObject Unwrap(string argName, CustomObject wrapper)
        {
            return (OblaLio.ICustomObject)DocObject.Unwrap(argName, (DocObject)wrapper);
        }
        /// <summary>
        /// Unwraps each wrapper into a new array, passing the same argName for every element.
        /// </summary>
        internal static System.Collections.Generic.ICollection<OblaLio.ICustomObject> Unwrap(string argName, System.Collections.Generic.ICollection<CustomObject> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(CustomObject wrapper) { return Unwrap(argName, wrapper); });
        }
        internal static System.Collections.Generic.IList<OblaLio.ICustomObject> Unwrap(string argName, System.Collections.Generic.IList<CustomObject> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(CustomObject wrapper) { return Unwrap(argName, wrapper); });
        }

        /// <summary>
        /// Reads the whole field set when valueName is null or empty, and otherwise only the fields
        /// of the named value. Every value goes through Wrap with the subject's evaluation context,
        /// so stored monikers resolve against that context and values Wrap cannot map appear as
        /// null entries.
        /// </summary>
        internal System.Collections.Generic.IDictionary<string, object> GetFields(string valueName)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate()
            {
                OblaLio.ICustomObject subject = (OblaLio.ICustomObject)this.Subject;
                OblaLio.IEvalContext context = ((OblaLio.IEvaluation)subject).Context;
                IDictionary<string, object> dictValues = (string.IsNullOrEmpty(valueName)) ? subject.Fields : subject.GetValueFields(valueName);
                return dictValues.ToDictionary(entry => entry.Key, entry => Wrap(context, entry.Value));
            });
        }

        internal void SetFields(string valueName, System.Collections.Generic.IDictionary<string, object> fields)
        {
            // Checked before the remote call, so a null dictionary fails without touching the
            // subject.
            Argument.ObjectIsNotNull("fields", fields);
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate()
            {
                // Values are unwrapped first, so document objects are stored as monikers and
                // unknown types as serialized pairs; an empty valueName replaces the whole field
                // set, otherwise only the named value's fields are set.
                Dictionary<string, object> dictValues = fields.ToDictionary(entry => entry.Key, entry => Unwrap("fields", entry.Value));
                if (string.IsNullOrEmpty(valueName))
                    this.Subject.Fields = dictValues;
                else
                    this.Subject.SetValueFields(valueName, dictValues);
            });
        }

        internal bool ValueIsChanged(string valueName)
        {
            return RemoteObject.Result<bool>(RemoteObject.Access.Read, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate()
            {
                return ((OblaLio.ICustomObject)this.Subject).ValueIsChanged(valueName);
            });
        }

        /// <summary>
        /// Converts a raw field value into its API form. The checks run in order and the first
        /// match wins; anything no branch handles gives null. Strings, primitives and Color pass
        /// through unchanged.
        /// </summary>
        internal static object Wrap(OblaLio.IEvalContext context, object obj)
        {
            if (obj == null)
                return null;
            if (obj is string)
                return obj;

            Type type = obj.GetType();
            if (type.IsPrimitive || obj is System.Drawing.Color)
                return obj;
            // Primitive arrays are returned as they are. Any other one-dimensional array becomes a
            // new object[] with each element wrapped, e.g. a two-item string[] becomes an object[]
            // holding the same two strings. Arrays of rank 2 or more give null.
            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                if (elementType.IsPrimitive)
                    return obj;

                Array array = (Array)obj;
                if (array.Rank != 1)
                    return null;
                int length = array.Length;
                object[] result = new object[length];
                for (int i = 0; i < length; i++)
                    result[i] = Wrap(context, array.GetValue(i));
                return result;
            }
            
            // Only KeyValuePair<object, object> matches here, which is the shape Unwrap produces
            // for every pair. A pair carrying a serialized object is restored first; any other
            // pair has its key and value wrapped separately.
            if(obj is KeyValuePair<object, object>)
            {
                var pair = (KeyValuePair<object, object>)obj;
                object subject;
                if (TryDeserialize(pair, out subject))
                    return subject;

                return new KeyValuePair<object, object>(Wrap(context, pair.Key), Wrap(context, pair.Value));
            }

            // A moniker is resolved in the given context and the resulting evaluation is wrapped,
            // which reverses what Unwrap does for document objects.
            IMoniker<OblaLio.IEvaluation> moniker = obj as IMoniker<OblaLio.IEvaluation>;

            if (moniker != null)
                return DocObjectGeneral.Wrap(moniker.Resolve(context));

            Base baseObj;
            // Only reference types are offered to Base.TryCreateWrapper; value types go on to the
            // geometry checks below.
            if (type.IsClass && Base.TryCreateWrapper(obj, out baseObj))
                return baseObj;

            // Each internal geometry value maps to the matching V23 geometry wrapper; Unwrap holds
            // the reverse list.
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
        /// Restores an object from a pair made by TrySerializeObject, whose key is the prefix plus
        /// an assembly-qualified type name and whose value is DataContract XML. For the key
        /// "ToDeserialize, Ns.Data, AddIn" the type name becomes "Ns.Data, AddIn". A key without
        /// the prefix returns false and shows nothing.
        /// </summary>
        private static bool TryDeserialize(KeyValuePair<object, object> dict, out object data)
        {
            data = null;

            try
            {
                string keyStr = dict.Key.ToString();
                if (!keyStr.Contains(ToDeserialize))
                    return false;

                string valueStr = dict.Value.ToString();
                string typeName = keyStr.Replace(ToDeserialize,"");

                AppDomain.CurrentDomain.GetAssemblies();

                // The resolver looks only among assemblies already loaded in the current domain
                // and matches on the simple name before the first comma, so a different version of
                // the same assembly still matches. throwOnError is true, so a missing type throws
                // into the catch block below.
                var serializer = new DataContractSerializer(System.Type.GetType(typeName,
                    name => (AppDomain.CurrentDomain.GetAssemblies().Where(z => z.GetName().Name == name.FullName.Split(',')[0])).FirstOrDefault(), null, true));

                using (Stream labelStream = GenerateStreamFromString(valueStr))
                {
                    data = serializer.ReadObject(labelStream);
                    return true;
                }
            }
            catch
            {
                // The warning box appears at most once per process, because showMessage is static
                // and cleared after the first failure. On false, Wrap goes on to wrap the pair's
                // key and value as plain values.
                if (showMessage)
                {
                    MessageBox.Show("Error while deserializing add-in data. The project may contain " +
                           "content from an add-in that is not loaded. Saving the project will lose add-in data.",
                           "Deserialization error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                showMessage = false;
                return false;  // This object is probably not serial, likely represents a pre-serialized value type
            }
        }

        /// <summary>
        /// The writer is flushed so its buffered text reaches the stream, and the stream is rewound
        /// to 0 so ReadObject reads from the start. The writer is not disposed, because disposing
        /// it would also close the returned stream.
        /// </summary>
        private static Stream GenerateStreamFromString(string s)
        {
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Shared by all instances; once false, later deserialization failures stay silent.
        /// </summary>
        static bool showMessage = true;

        /// <summary>
        /// Inverse of Wrap: converts an API value into what the internal field store holds. The
        /// checks run in order and the first match wins; null is returned when nothing applies,
        /// including when serialization fails. Strings, primitives and Color pass through.
        /// </summary>
        public static object Unwrap(string argName, object obj)
        {
            if (obj == null)
                return null;
            if (obj is string)
                return obj;

            Type type = obj.GetType();
            if (type.IsPrimitive || obj is System.Drawing.Color)
                return obj;

            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                if (elementType.IsPrimitive)
                    return obj;
                // Unlike Wrap, arrays whose element type TypeHelper.IsString accepts are passed
                // through whole instead of being copied element by element.
                if (TypeHelper.IsString(elementType))
                    return obj;
                
                Array array = (Array)obj;
                if (array.Rank != 1)
                    return null;
                int length = array.Length;
                object[] result = new object[length];
                for (int i = 0; i < length; i++)
                    result[i] = Unwrap(argName, array.GetValue(i));
                return result;
            }

            // Any KeyValuePair<,> is read through reflection, since its type arguments are not
            // known here. It is rebuilt as KeyValuePair<object, object> with both parts unwrapped,
            // the only pair shape Wrap recognises.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(KeyValuePair<,>))
            {
                object key = Unwrap(argName, type.GetProperty("Key").GetValue(obj, null));
                object value = Unwrap(argName, type.GetProperty("Value").GetValue(obj, null));
                return new KeyValuePair<object, object>(key, value);
            }

            IDocObject iDocObject = obj as IDocObject;
            // Document objects are stored as their moniker instead of a live reference; Wrap
            // resolves the moniker back in the subject's context.
            if (iDocObject != null)
                return ((IHasMoniker<IEvaluation>)DocObjectGeneral.Unwrap(argName, iDocObject)).Moniker;

            // Base wrappers give back their raw subject.
            Base baseObj = obj as Base;
            if (baseObj != null)
                return baseObj.RawSubject;

            if (obj is Geometry.Point)
                return Geometry.Point.Unwrap(argName, (Geometry.Point)obj);

            if (obj is Geometry.Direction)
                return Geometry.Direction.Unwrap(argName, (Geometry.Direction)obj);
            
            if (obj is Geometry.Vector)
                return Geometry.Vector.Unwrap(argName, (Geometry.Vector)obj);
            
            if (obj is Geometry.PointUV)
                return Geometry.PointUV.Unwrap(argName, (Geometry.PointUV)obj);

            if (obj is Geometry.DirectionUV)
                return Geometry.DirectionUV.Unwrap(argName, (Geometry.DirectionUV)obj);

            if (obj is Geometry.VectorUV)
                return Geometry.VectorUV.Unwrap(argName, (Geometry.VectorUV)obj);

            if (obj is Geometry.Frame)
                return Geometry.Frame.Unwrap(argName, (Geometry.Frame)obj);

            if (obj is Geometry.Matrix)
                return Geometry.Matrix.Unwrap(argName, (Geometry.Matrix)obj);

            // Fallback for all other types: an object the DataContractSerializer can write becomes
            // a header/XML pair that Wrap can restore.
            if (TrySerializeObject(obj, out KeyValuePair<object, object> serializedObj))
                return serializedObj;
            return null;
        }

        /// <summary>
        /// Writes obj as XML with a DataContractSerializer for its runtime type. The key is
        /// "ToDeserialize, " followed by the type name, a comma and the assembly's full name, as
        /// built by Assembly.CreateQualifiedName; TryDeserialize strips the prefix and loads the
        /// type from the rest. Any exception gives false and a default pair.
        /// </summary>
        static bool TrySerializeObject(object obj, out KeyValuePair<object, object> serializedObj)
        {
            Type type = obj.GetType();

            try
            {
                var serializer = new DataContractSerializer(type);

                string serializedValue;
                using (StringWriter sw = new StringWriter())
                using (XmlWriter writer = new XmlTextWriter(sw))
                {
                    serializer.WriteObject(writer, obj);
                    serializedValue = sw.GetStringBuilder().ToString();
                }

                string assemblyQualifiedName = Assembly.CreateQualifiedName(type.Assembly.FullName, type.ToString());
                string header = ToDeserialize + assemblyQualifiedName;
                serializedObj = new KeyValuePair<object, object>(header, serializedValue);
                return true;
            }
            catch
            {
                serializedObj = default;
                return false;
            }
        }
        #endregion

        #region Public members

        /// <summary>
        /// Built directly from the subject, outside any RemoteObject call.
        /// </summary>
        public Moniker<CustomObject> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<CustomObject>.GetMoniker(this.Subject); }
        }
        Moniker<ICustomObject> ICustomObject.Moniker
        {
            get { return OblaLio.Api.V23.Moniker<ICustomObject>.GetMoniker(this.Subject); }
        }

        /// <summary>
        /// In these explicit implementations the master is this object itself, and Original is
        /// always null.
        /// </summary>
        CustomObject ICustomObject.Master
        {
            get { return this; }
        }
        ICustomObject ICustomObject.Original
        {
            get { return null; }
        }

        /// <summary>
        /// Each overload delegates to the DocObject version and casts its result to ICustomObject.
        /// </summary>
        public ICustomObject GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        {
            return (ICustomObject)base.GetOccurrence(instancePath);
        }
        public ICustomObject GetOccurrence(Instance instance)
        {
            return (ICustomObject)base.GetOccurrence(instance);
        }

        public ICustomObject GetOccurrence(IDocObject companionOcc)
        {
            return (ICustomObject)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// The getter yields null when the subject has no scene graph or has one whose version is
        /// not V1. The setter stores a non-null graphic as a new V1 scene graph, and null clears
        /// the rendering.
        /// </summary>
        internal OblaLio.Api.V23.Display.Graphic Rendering
        {
            get
            {
                return RemoteObject.Result<OblaLio.Api.V23.Display.Graphic>(RemoteObject.Access.Read, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate()
                {
                    OblaLio.Display.SceneGraph sceneGraph = this.Subject.Rendering;
                    if (sceneGraph == null)
                        return null;
                    if (sceneGraph.Version != OblaLio.Display.SceneGraphVersion.V1)
                        return null;
                    return OblaLio.Api.V23.Display.Graphic.Wrap(sceneGraph.Root);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate()
                {
                    this.Subject.Rendering = (value != null) ? new OblaLio.Display.SceneGraph(OblaLio.Api.V23.Display.Graphic.Unwrap("value", value), OblaLio.Display.SceneGraphVersion.V1) : null;
                });
            }
        }

        internal DisplayImage DisplayImage
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate()
                {
                    OblaLio.ICustomObject subject = (OblaLio.ICustomObject)this.Subject;
                    return new DisplayImage(subject.ImageWhenVisible, subject.ImageWhenHidden);
                });
            }
            set
            {
                // Reads the current images first and skips the remote write when value == the
                // current DisplayImage; otherwise both images are written in one Execute call.
                if (value == this.DisplayImage)
                    return;
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate()
                {
                    OblaLio.ICustomObject subject = (OblaLio.ICustomObject)this.Subject;
                    subject.ImageWhenVisible = value.ImageWhenVisible;
                    subject.ImageWhenHidden = value.ImageWhenHidden;
                });
            }
        }

        internal SelectionOrder SelectionOrder
        {
            get
            {
                return RemoteObject.Result<SelectionOrder>(RemoteObject.Access.Read, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate ()
                {
                    return SelectionOrderHelper.ToExternal(Subject.SelectionOrder);
                });
            }
            set
            {
                // Uses the same compare-then-write pattern as DisplayImage, with
                // SelectionOrderHelper converting between the API and internal forms.
                if (value == this.SelectionOrder)
                    return;
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate ()
                {
                    Subject.SelectionOrder = SelectionOrderHelper.ToInternal(value);
                });
            }
        }
        /// <summary>
        /// Hides DocObject.Parent by casting its value; the explicit ICustomObject.Parent below
        /// returns this same object.
        /// </summary>
        public new OblaLio.Api.V23.ICustomObjectParentMaster Parent
        {
            get
            {
                return (OblaLio.Api.V23.ICustomObjectParentMaster)base.Parent;
            }
        }
        OblaLio.Api.V23.ICustomObjectParent ICustomObject.Parent
        {
            get
            {
                return this.Parent;
            }
        }
        public string Type
        {
            get
            {
                return RemoteObject.Result<string>(RemoteObject.Access.Read, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate ()
                {
                    return Subject.Type;
                });
            }
        }
        /// <summary>
        /// Returns this object, viewed as IHasLayer.
        /// </summary>
        OblaLio.Api.V23.IHasLayer OblaLio.Api.V23.IHasVisibility.Master
        {
            get
            {
                return (OblaLio.Api.V23.IHasLayer)this;
            }
        }
        public System.Nullable<bool> GetVisibility(OblaLio.Api.V23.IAppearanceContext context)
        {
            return RemoteObject.Result<System.Nullable<bool>>(RemoteObject.Access.Read, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate ()
            {
                return OblaLio.Api.V23.VisibilityHelper.GetVisible(this.Subject, context);
            });
        }
        /// <summary>
        /// Uses Access.Write, as Layer and Name do, while the field, rendering, image and
        /// selection-order setters use Access.PermittedWrite.
        /// </summary>
        public void SetVisibility(OblaLio.Api.V23.IAppearanceContext context, System.Nullable<bool> visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate ()
            {
                OblaLio.Api.V23.VisibilityHelper.SetVisible(this.Subject, context, visible);
            });
        }
        public bool IsVisible(OblaLio.Api.V23.IAppearanceContext context)
        {
            return RemoteObject.Result<bool>(RemoteObject.Access.Read, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate ()
            {
                return OblaLio.Api.V23.VisibilityHelper.IsVisible(this.Subject, context);
            });
        }
        public OblaLio.Api.V23.Layer Layer
        {
            get
            {
                return RemoteObject.Result<OblaLio.Api.V23.Layer>(RemoteObject.Access.Read, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate ()
                {
                    return OblaLio.Api.V23.LayerHelper.GetLayer(this.Subject);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate ()
                {
                    OblaLio.Api.V23.LayerHelper.SetLayer(this.Subject, value);
                });
            }
        }
        /// <summary>
        /// Always null for custom objects.
        /// </summary>
        public System.Nullable<bool> DefaultVisibility
        {
            get
            {
                return null;
            }
        }

        public new string Name
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate () { return NameHelper.GetName(this.Subject); }); }
            // The setter goes through CaptionHelper.SetName with the subject as an IEvaluation,
            // while the getter reads through NameHelper.
            set { RemoteObject.Execute(RemoteObject.Access.Write, OblaLio.Api.V23.RemoteObject.UseThread.Any, delegate () { CaptionHelper.SetName((OblaLio.IEvaluation)this.Subject, value, false, true); }); }
        }
        #endregion
    }
}
