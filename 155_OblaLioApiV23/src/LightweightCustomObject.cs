using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using OblaLio.Collections;
using OblaLio.Display;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Display;
using OblaLio.Api.V23.Modeler;
using Graphic = OblaLio.Api.V23.Display.Graphic;

namespace OblaLio.Api.V23
{
	// A LightweightCustomObject models a lightweight custom object, which is the new type of user-defined object,
	// supporting update and graphics.
	public class LightweightCustomObject : DocObject
	{
		internal LightweightCustomObject(IImplicitCustomObject subject) : base(subject)
		{
		}

		// Wrapper helpers
		//-------------------------------------------------------------------------------------------------------------

		private IImplicitCustomObject Subject => Unwrap("this", this);

		internal static LightweightCustomObject Wrap(IImplicitCustomObject subject)
		{
			return (LightweightCustomObject) DocObject.Wrap(subject);
		}

		internal static ICollection<LightweightCustomObject> Wrap(ICollection<IImplicitCustomObject> subjects)
		{
			return subjects.ToArray(Wrap);
		}

		internal static IList<LightweightCustomObject> Wrap(IList<IImplicitCustomObject> subjects)
		{
			return subjects.ToArray(Wrap);
		}

		internal static IImplicitCustomObject Unwrap(string argName, LightweightCustomObject wrapper)
		{
			return (IImplicitCustomObject) DocObject.Unwrap(argName, wrapper);
		}

		internal static ICollection<IImplicitCustomObject> Unwrap(string argName, ICollection<LightweightCustomObject> wrappers)
		{
			return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
		}

		internal static IList<IImplicitCustomObject> Unwrap(string argName, IList<LightweightCustomObject> wrappers)
		{
			return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
		}

		// Fields
		//-------------------------------------------------------------------------------------------------------------

		internal IDictionary<string, object> GetFields(string valueName)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
			{
				var subject = Subject;
				var context = subject.Context;
				// A null or empty valueName reads the object's own fields; otherwise the named
				// value's fields.
				return (string.IsNullOrEmpty(valueName) ? (IDictionary<string, object>) subject.Fields : subject.GetValueFields(valueName))
					.ToDictionary(entry => entry.Key, entry => Wrap(context, entry.Value));
			});
		}

		internal void SetFields(string valueName, IDictionary<string, object> fields)
		{
			Argument.ObjectIsNotNull(nameof(fields), fields);

			RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
			{
				// Unwrapping runs before either assignment, so an unconvertible entry becomes null
				// rather than partially writing fields.
				var unwrappedFields = fields.ToDictionary(entry => entry.Key, entry => Unwrap(nameof(fields), entry.Value));

				if (string.IsNullOrEmpty(valueName))
					Subject.Fields = unwrappedFields;
				else
					Subject.SetValueFields(valueName, unwrappedFields);
			});
		}

		// Properties
		//-------------------------------------------------------------------------------------------------------------

		public string Type => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
			() => Subject.Type);

		// Wraps Base objects before sending them back to client code
		internal static object Wrap(IEvalContext context, object obj)
		{
			// Values go out in add-in form: strings, primitives, Color and primitive arrays pass
			// through; other one-dimensional arrays are wrapped item by item into object[].
			if (obj == null)
				return null;

			if (obj is string)
				return obj;

			var type = obj.GetType();
			if (type.IsPrimitive || obj is Color)
				return obj;

			if (type.IsArray)
			{
				if (type.GetElementType().IsPrimitive)
					return obj;

				var array = (Array) obj;
				// Multi-dimensional arrays are not carried and become null.
				if (array.Rank != 1)
					return null;

				var count = array.Length;
				var items = new object[count];
				for (var i = 0; i < count; ++i)
				{
					items[i] = Wrap(context, array.GetValue(i));
				}

				return items;
			}

			// Only KeyValuePair<object, object> is matched here; other generic pairs fall through
			// and may end as null.
			if (obj is KeyValuePair<object, object> pair)
				return new KeyValuePair<object, object>(Wrap(context, pair.Key), Wrap(context, pair.Value));

			if (obj is IMoniker<IEvaluation> monikerKey)
				return DocObjectGeneral.Wrap(monikerKey.Resolve(context));

			// Base wrappers are tried before geometry types; value-type geometry skips this check
			// via IsClass.
			if (type.IsClass && Base.TryCreateWrapper(obj, out var baseObj))
				return baseObj;

			if (obj is Point3D) return Geometry.Point.Wrap((Point3D)obj);
			if (obj is Direction) return Geometry.Direction.Wrap((Direction)obj);
			if (obj is Vector) return Geometry.Vector.Wrap((Vector)obj);
			if (obj is ParamUV) return Geometry.PointUV.Wrap((ParamUV)obj);
			if (obj is DirectionUV) return Geometry.DirectionUV.Wrap((DirectionUV)obj);
			if (obj is VectorUV) return Geometry.VectorUV.Wrap((VectorUV)obj);
			if (obj is IFrame) return Geometry.Frame.Wrap((IFrame)obj);
			if (obj is Matrix) return Geometry.Matrix.Wrap((Matrix)obj);

			// Unknown types become null rather than throwing.
			return null;
		}

		// Unwraps a graphical primitive before sending it to the server
		internal static object Unwrap(string argName, object obj)
		{
			if (obj == null)
				return null;

			if (obj is string)
				return obj;

			var type = obj.GetType();
			if (type.IsPrimitive || obj is Color)
				return obj;

			if (type.IsArray)
			{
				var itemType = type.GetElementType();
				if (itemType.IsPrimitive)
					return obj;

				// String arrays also pass through unchanged, unlike in Wrap where they are copied
				// into object[].
				if (TypeHelper.IsString(itemType))
					return obj;

				var array = (Array) obj;
				if (array.Rank != 1)
					return null;

				var count = array.Length;
				var items = new object[count];
				for (var i = 0; i < count; ++i)
				{
					items[i] = Unwrap(argName, array.GetValue(i));
				}

				return items;
			}

			// Any KeyValuePair<,> is matched here by reflection, and its halves are unwrapped to a
			// KeyValuePair<object, object>.
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof (KeyValuePair<,>))
			{
				var key = Unwrap(argName, type.GetProperty("Key").GetValue(obj, null));
				var value = Unwrap(argName, type.GetProperty("Value").GetValue(obj, null));
				return new KeyValuePair<object, object>(key, value);
			}

			// Document objects are stored as monikers rather than live references, matching the
			// moniker case in Wrap.
			if (obj is IDocObject docObj) return ((IHasMoniker<IEvaluation>) DocObjectGeneral.Unwrap(argName, docObj)).Moniker;
			if (obj is Base apiObject) return apiObject.RawSubject;

			if (obj is Geometry.Point) return Geometry.Point.Unwrap(argName, (Geometry.Point)obj);
			if (obj is Geometry.Direction) return Geometry.Direction.Unwrap(argName, (Geometry.Direction)obj);
			if (obj is Geometry.Vector) return Geometry.Vector.Unwrap(argName, (Geometry.Vector)obj);
			if (obj is Geometry.PointUV) return Geometry.PointUV.Unwrap(argName, (Geometry.PointUV)obj);
			if (obj is Geometry.DirectionUV) return Geometry.DirectionUV.Unwrap(argName, (Geometry.DirectionUV)obj);
			if (obj is Geometry.VectorUV) return Geometry.VectorUV.Unwrap(argName, (Geometry.VectorUV)obj);
			if (obj is Geometry.Frame) return Geometry.Frame.Unwrap(argName, (Geometry.Frame)obj);
			if (obj is Geometry.Matrix) return Geometry.Matrix.Unwrap(argName, (Geometry.Matrix)obj);

			return null;
		}

		internal Graphic Rendering
		{
			get => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
			{
				if (!(Subject.Rendering is SceneGraph graph)) return null;

				// Only standard-version scene graphs map to Graphic; older versions read back as
				// null.
				switch (graph.Version)
				{
					case SceneGraphVersion.Standard:
						return Graphic.Wrap(graph.Root);
					default:
						// Graphic was introduced with the standard scene graph
						return null;
				}
			});
			set => RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
			{
				// Setting null clears the rendering; new renderings are always tagged as the
				// standard version.
				Subject.Rendering = value != null ? new SceneGraph(Graphic.Unwrap(nameof(value), value), SceneGraphVersion.Standard) : null;
			});
		}

		public void Delete()
		{
			RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate
			{
				// Held before deletion because Subject may not resolve once the object is deleted,
				// and RemoveWrapper needs it.
				var subject = Subject;
				Subject.ForceDelete();
				RemoveWrapper(subject);
			});
		}

		public void Restore()
		{
			RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate
			{
				// Deleted objects must be unwrapped with UnwrapDeleted, since Subject would not
				// resolve them.
				var subject = (IImplicitCustomObject) DocObject.UnwrapDeleted("this", this);
				if (subject == null)
					throw new InvalidOperationException("An error occurred while restoring.");

				if (!subject.IsDeleted)
					throw new InvalidOperationException("Cannot restore an object that is not deleted.");

				subject.Restore();
			});
		}

		internal SelectionOrder SelectionOrder
		{
			get => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SelectionOrderHelper.ToExternal(Subject.SelectionOrder));
			set
			{
				// Skipping an equal value avoids a needless write access.
				if (value == SelectionOrder)
					return;

				RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any,
					() => Subject.SelectionOrder = SelectionOrderHelper.ToInternal(value));
			}
		}

		[Extension(typeof (IImplicitCustomObject))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new LightweightCustomObject((IImplicitCustomObject) subject);
			}
		}
	}

	internal class LightweightCustomObjectStatic : RemoteStatic
	{
		private static LightweightCustomObjectStatic instance;
		public static LightweightCustomObjectStatic Instance => instance ?? (instance = SingleCall.Create<LightweightCustomObjectStatic>());

		public LightweightCustomObject Create(Window window, string type)
		{
			Argument.ObjectIsNotNull(nameof(window), window);
			type = type.Trim();
			Argument.StringIsNotEmpty(nameof(type), type);

			return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
			{
				var implicitWindow = Window.Unwrap(nameof(window), window);
				// The object is owned by the root part master of the window, whatever part is
				// active.
				var implicitOwner = CurrentPartHelper.GetRootPartMaster(implicitWindow);

				var implicitCustom = ImplicitCustomObject.Create((IImplicitCustomObjectContainer) implicitWindow, implicitOwner, type);
				// Wrapped before being added to the container, and returned in that wrapped form.
				var lightweightCustomObject = LightweightCustomObject.Wrap(implicitCustom);

				((IImplicitCustomObjectContainer) implicitWindow).AddImplicitCustomObject(implicitCustom);

				return lightweightCustomObject;
			});
		}

		public IDictionary<string, object> GetFields(LightweightCustomObject custom, string valueName)
		{
			return custom.GetFields(valueName);
		}

		public void SetFields(LightweightCustomObject custom, string valueName, IDictionary<string, object> fields)
		{
			custom.SetFields(valueName, fields);
		}

		public bool ValueIsChanged(CustomObject custom, string valueName)
		{
			return custom.ValueIsChanged(valueName);
		}
	}
}
