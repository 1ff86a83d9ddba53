using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V13
{
	/// <summary>
	/// A custom object of an add-in in a part or drawing sheet (ICustomObject.Master). The
	/// add-in's own data and behaviour go through the CustomWrapper classes beside it.
	/// </summary>
	public class CustomObject : DocObject, ICustomObject, IHasLayer
	{
		internal CustomObject(OblaLio.ICustomObject subject) : base(subject)
		{
		}

		/// <summary>
		/// Goes through DocObject.Unwrap, so any member using Subject throws once the object has
		/// been deleted.
		/// </summary>
		new OblaLio.ICustomObject Subject
		{
			get { return Unwrap("this", this); }
		}

		/// <summary>
		/// The custom object as the program's object with visibility and a layer.
		/// </summary>
		OblaLio.IHasVisibility VisibilitySubject
		{
			get { return (OblaLio.IHasVisibility)(IEvaluation)Subject; }
		}

		#region Static Members

		internal new static CustomObject Wrap(OblaLio.ICustomObject subject)
		{
			return (CustomObject)DocObject.Wrap((IEvaluation)subject);
		}

		internal static ICollection<CustomObject> Wrap(ICollection<OblaLio.ICustomObject> subjects)
		{
			return CollectionHelper.ToArray<OblaLio.ICustomObject, CustomObject>(subjects, Wrap);
		}

		internal new static OblaLio.ICustomObject Unwrap(string argName, CustomObject wrapper)
		{
			return (OblaLio.ICustomObject)DocObject.Unwrap(argName, (DocObject)wrapper);
		}

		#endregion

		#region ICustomObject Members

		public new Moniker<CustomObject> Moniker
		{
			get { return Moniker<CustomObject>.GetMoniker(Subject); }
		}

		Moniker<ICustomObject> ICustomObject.Moniker
		{
			get { return Moniker<ICustomObject>.GetMoniker(Subject); }
		}

		/// <summary>
		/// A custom object wrapper is never an occurrence: it is its own master and has no
		/// original.
		/// </summary>
		CustomObject ICustomObject.Master
		{
			get { return this; }
		}

		ICustomObject ICustomObject.Original
		{
			get { return null; }
		}

		public new ICustomObject GetOccurrence(IList<Instance> instancePath)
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
		/// The part or drawing sheet that holds the custom object.
		/// </summary>
		public new ICustomObjectParentMaster Parent
		{
			get { return (ICustomObjectParentMaster)base.Parent; }
		}

		ICustomObjectParent ICustomObject.Parent
		{
			get { return Parent; }
		}

		/// <summary>
		/// The custom type: the full name of the add-in's wrapper class.
		/// </summary>
		public string Type
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Subject.Type; }); }
		}

		/// <summary>
		/// An empty or null valueName reads the object's own fields, any other name the fields
		/// stored under that value; each value goes through Wrap (after V19's).
		/// </summary>
		internal IDictionary<string, object> GetFields(string valueName)
		{
			return RemoteObject.Result(Access.Read, UseThread.Any, delegate
			{
				OblaLio.ICustomObject subject = Subject;
				OblaLio.IEvalContext context = subject.Context;
				IDictionary<string, object> source = string.IsNullOrEmpty(valueName) ? subject.Fields : subject.GetValueFields(valueName);
				Dictionary<string, object> result = new Dictionary<string, object>(source.Count);
				foreach (KeyValuePair<string, object> entry in source)
					result.Add(entry.Key, Wrap(context, entry.Value));
				return result;
			});
		}

		/// <summary>
		/// The values are unwrapped inside the write, so a failing Unwrap stops before the object
		/// is touched.
		/// </summary>
		internal void SetFields(string valueName, IDictionary<string, object> fields)
		{
			Argument.ObjectIsNotNull("fields", fields);
			RemoteObject.Execute(Access.PermittedWrite, UseThread.Any, delegate
			{
				Dictionary<string, object> values = new Dictionary<string, object>(fields.Count);
				foreach (KeyValuePair<string, object> entry in fields)
					values.Add(entry.Key, Unwrap("fields", entry.Value));
				if (string.IsNullOrEmpty(valueName))
					Subject.Fields = values;
				else
					Subject.SetValueFields(valueName, values);
			});
		}

		internal bool ValueIsChanged(string valueName)
		{
			return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Subject.ValueIsChanged(valueName); });
		}

		/// <summary>
		/// A stored value in the add-in's form: primitives, strings and colours as they are,
		/// one-dimensional arrays item by item, stored monikers resolved in the context, wrappable
		/// objects and the geometry values wrapped; anything else null.
		/// </summary>
		internal static object Wrap(OblaLio.IEvalContext context, object obj)
		{
			if (obj == null || obj is string)
				return obj;
			System.Type type = obj.GetType();
			if (type.IsPrimitive || obj is System.Drawing.Color)
				return obj;
			if (type.IsArray)
			{
				if (type.GetElementType().IsPrimitive)
					return obj;
				System.Array array = (System.Array)obj;
				if (array.Rank != 1)
					return null;
				object[] result = new object[array.Length];
				for (int i = 0; i < result.Length; i++)
					result[i] = Wrap(context, array.GetValue(i));
				return result;
			}
			if (obj is KeyValuePair<object, object>)
			{
				KeyValuePair<object, object> pair = (KeyValuePair<object, object>)obj;
				return new KeyValuePair<object, object>(Wrap(context, pair.Key), Wrap(context, pair.Value));
			}
			OblaLio.IMoniker<OblaLio.IEvaluation> moniker = obj as OblaLio.IMoniker<OblaLio.IEvaluation>;
			if (moniker != null)
				return DocObjectGeneral.Wrap(moniker.Resolve(context));
			Base wrapper;
			if (type.IsClass && Base.TryCreateWrapper(obj, out wrapper))
				return wrapper;
			if (obj is OblaLio.Geometry.Point3D)
				return Geometry.Point.Wrap((OblaLio.Geometry.Point3D)obj);
			if (obj is OblaLio.Geometry.Direction)
				return Geometry.Direction.Wrap((OblaLio.Geometry.Direction)obj);
			if (obj is OblaLio.Geometry.Vector)
				return Geometry.Vector.Wrap((OblaLio.Geometry.Vector)obj);
			if (obj is OblaLio.Geometry.ParamUV)
				return Geometry.PointUV.Wrap((OblaLio.Geometry.ParamUV)obj);
			if (obj is OblaLio.Geometry.IFrame)
				return Geometry.Frame.Wrap((OblaLio.Geometry.IFrame)obj);
			if (obj is OblaLio.Geometry.Matrix)
				return Geometry.Matrix.Wrap((OblaLio.Geometry.Matrix)obj);
			return null;
		}

		/// <summary>
		/// The inverse of Wrap: document objects are stored as their monikers, other wrappers as
		/// their subjects; any KeyValuePair is stored as KeyValuePair&lt;object, object&gt;.
		/// </summary>
		internal static object Unwrap(string argName, object obj)
		{
			if (obj == null || obj is string)
				return obj;
			System.Type type = obj.GetType();
			if (type.IsPrimitive || obj is System.Drawing.Color)
				return obj;
			if (type.IsArray)
			{
				System.Type elementType = type.GetElementType();
				if (elementType.IsPrimitive || TypeHelper.IsString(elementType))
					return obj;
				System.Array array = (System.Array)obj;
				if (array.Rank != 1)
					return null;
				object[] result = new object[array.Length];
				for (int i = 0; i < result.Length; i++)
					result[i] = Unwrap(argName, array.GetValue(i));
				return result;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(KeyValuePair<,>))
			{
				object key = Unwrap(argName, type.GetProperty("Key").GetValue(obj, null));
				object value = Unwrap(argName, type.GetProperty("Value").GetValue(obj, null));
				return new KeyValuePair<object, object>(key, value);
			}
			IDocObject docObject = obj as IDocObject;
			if (docObject != null)
				return ((OblaLio.IHasMoniker<OblaLio.IEvaluation>)DocObjectGeneral.Unwrap(argName, docObject)).Moniker;
			Base wrapper = obj as Base;
			if (wrapper != null)
				return wrapper.RawSubject;
			if (obj is Geometry.Point)
				return Geometry.Point.Unwrap(argName, (Geometry.Point)obj);
			if (obj is Geometry.Direction)
				return Geometry.Direction.Unwrap(argName, (Geometry.Direction)obj);
			if (obj is Geometry.Vector)
				return Geometry.Vector.Unwrap(argName, (Geometry.Vector)obj);
			if (obj is Geometry.PointUV)
				return Geometry.PointUV.Unwrap(argName, (Geometry.PointUV)obj);
			if (obj is Geometry.Frame)
				return Geometry.Frame.Unwrap(argName, (Geometry.Frame)obj);
			if (obj is Geometry.Matrix)
				return Geometry.Matrix.Unwrap(argName, (Geometry.Matrix)obj);
			return null;
		}

		/// <summary>
		/// Only GraphicRoot scene graphs read back; null clears the rendering.
		/// </summary>
		internal Display.Graphic Rendering
		{
			get
			{
				return RemoteObject.Result(Access.Read, UseThread.Any, delegate
				{
					OblaLio.Display.SceneGraph graph = Subject.Rendering;
					return graph == null || graph.Version != OblaLio.Display.SceneGraphVersion.GraphicRoot ? null : Display.Graphic.Wrap(graph.Root);
				});
			}
			set
			{
				RemoteObject.Execute(Access.PermittedWrite, UseThread.Any, delegate
				{
					Subject.Rendering = value == null ? null : new OblaLio.Display.SceneGraph(Display.Graphic.Unwrap("value", value), OblaLio.Display.SceneGraphVersion.GraphicRoot);
				});
			}
		}

		/// <summary>
		/// The design tree images of the object; setting an equal value writes nothing.
		/// </summary>
		internal DisplayImage DisplayImage
		{
			get
			{
				return RemoteObject.Result(Access.Read, UseThread.Any, delegate
				{
					OblaLio.ICustomObject subject = Subject;
					return new DisplayImage(subject.ImageWhenVisible, subject.ImageWhenHidden);
				});
			}
			set
			{
				if (value == DisplayImage)
					return;
				RemoteObject.Execute(Access.PermittedWrite, UseThread.Any, delegate
				{
					OblaLio.ICustomObject subject = Subject;
					subject.ImageWhenVisible = value.ImageWhenVisible;
					subject.ImageWhenHidden = value.ImageWhenHidden;
				});
			}
		}

		#endregion

		#region IHasVisibility Members

		IHasLayer IHasVisibility.Master
		{
			get { return this; }
		}

		public bool? GetVisibility(IAppearanceContext context)
		{
			return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return VisibilityHelper.GetVisible(VisibilitySubject, context); });
		}

		public void SetVisibility(IAppearanceContext context, bool? visible)
		{
			RemoteObject.Execute(Access.Write, UseThread.Any, delegate { VisibilityHelper.SetVisible(VisibilitySubject, context, visible); });
		}

		public bool IsVisible(IAppearanceContext context)
		{
			return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return VisibilityHelper.IsVisible(VisibilitySubject, context); });
		}

		#endregion

		#region IHasLayer Members

		public Layer Layer
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return LayerHelper.GetLayer((OblaLio.IHasLayer)VisibilitySubject); }); }
			set { RemoteObject.Execute(Access.Write, UseThread.Any, delegate { LayerHelper.SetLayer((OblaLio.IHasLayer)VisibilitySubject, value); }); }
		}

		/// <summary>
		/// Custom objects give no default visibility.
		/// </summary>
		public bool? DefaultVisibility
		{
			get { return null; }
		}

		#endregion

		#region Wrapper Creator
		[Extension(typeof(OblaLio.ICustomObject))]
		internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new CustomObject((OblaLio.ICustomObject)subject);
			}
		}
		#endregion Wrapper Creator
	}
}
