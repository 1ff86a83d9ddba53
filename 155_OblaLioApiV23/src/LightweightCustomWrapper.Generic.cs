using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Extensibility;

namespace OblaLio.Api.V23
{
	// Wrapper for working with lightweight custom objects
	public abstract class LightweightCustomWrapper<TWrapper> : LightweightCustomWrapper where TWrapper : LightweightCustomWrapper<TWrapper>
	{
		private static LightweightCustomWrapperStatic factory;
		/// <summary>
		/// Wrappers are held per subject so every lookup of one custom object yields the same
		/// wrapper instance; entries are weakly held, so an unreferenced wrapper can be dropped and
		/// rebuilt on the next lookup.
		/// </summary>
		private static readonly WeakDictionary<LightweightCustomObject, TWrapper> subjectToWrapper = new WeakDictionary<LightweightCustomObject, TWrapper>(default(CompactionPolicy), 50);
		private static readonly FieldInfo[] serializableFields;

		// The underlying type of custom objects wrapped by an instance of this wrapper type
		public static readonly string Type = typeof (TWrapper).FullName;

		/// <summary>
		/// Created on first use; two threads racing here may each create one, and the last
		/// assignment wins.
		/// </summary>
		private static LightweightCustomWrapperStatic Static => factory ?? (factory = SingleCall.Create<LightweightCustomWrapperStatic>());

		/// <summary>
		/// Runs once per closed TWrapper type, so each derived wrapper type gets its own field list
		/// and wrapper table.
		/// </summary>
		static LightweightCustomWrapper()
		{
			// Only fields declared on TWrapper and its bases below
			// LightweightCustomWrapper<TWrapper> are collected, one level at a time, because
			// DeclaredOnly hides inherited members.
			var serializationFields = new LazyList<FieldInfo>();
			var validationProperties = new LazyList<PropertyInfo>();

			// Collect serializable fields from each level of the inheritance hierarchy
			for (var type = typeof (TWrapper); type != typeof (LightweightCustomWrapper<TWrapper>); type = type.BaseType)
			{
				foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (Attribute.IsDefined(field, typeof (NonSerializedAttribute))) continue;

					var fieldType = field.FieldType;
					// DerivedValue fields are skipped since they are computed, not stored.
					if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof (DerivedValue<,>)) continue;

					serializationFields.Add(field);
				}

				// Validation properties are gathered but never stored past this constructor, so
				// only serializableFields affects behaviour.
				foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					var propertyType = property.PropertyType;
					if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof (DerivedValue<,>)) continue;

					// Attempt to find a ValidateXXX method (return bool, accept 1 parameter of the appropriate type)
					var validateMethodName = "Validate" + property.Name;
					// Lookup by name alone, so overloaded ValidateXXX methods raise
					// AmbiguousMatchException, and only public methods are found.
					var validateMethod = type.GetMethod(validateMethodName);
					if (validateMethod == null) continue;
					if (!TypeHelper.IsType<bool>(validateMethod.ReturnType)) continue;
					var parameters = validateMethod.GetParameters();
					if (parameters.Length != 1 || !TypeHelper.IsType(parameters[0].ParameterType, propertyType)) continue;

					validationProperties.Add(property);
				}
			}

			serializableFields = serializationFields.ToArray();
		}

		// Fields that should be stored as ContentData items in the custom
		protected sealed override ICollection<FieldInfo> SerializableFields => serializableFields;

		protected LightweightCustomWrapper(LightweightCustomObject subject) : base(subject)
		{
		}

		/// <summary>
		/// Creates the stored object under the wrapper's full type name, which GetWrapper later
		/// compares against.
		/// </summary>
		protected LightweightCustomWrapper(Window window) : this(LightweightCustomObjectStatic.Instance.Create(window, Type))
		{
		}

		// Called by the self-creator
		protected void Initialize()
		{
			// Must run after construction and before SetData, so a lookup during the write finds
			// this wrapper instead of building a second one.
			subjectToWrapper.Add(Subject, (TWrapper) this);
			SetData();
		}

		public static TWrapper GetWrapper(LightweightCustomObject subject)
		{
			if (subject == null) return null;
			// A subject of another type gets null rather than a mistyped wrapper.
			if (subject.Type != Type) return null;

			return DemandWrapper(subject);
		}

		// This may create an internal wrapper, but does not create a public one
		internal static TWrapper DemandWrapper(LightweightCustomObject subject)
		{
			// The lock covers both creation and the refresh, so a new wrapper is never returned
			// before GetData has filled its fields.
			lock (subjectToWrapper)
			{
				var wrapper = subjectToWrapper.DemandValue(subject, CreateWrapper);
				// Refreshed on every demand, not just on creation, so fields always reflect the
				// stored data.
				wrapper.GetData();
				return wrapper;
			}
		}

		/// <summary>
		/// TWrapper must declare a constructor taking a single LightweightCustomObject, public or
		/// not; otherwise constructor is null and the call throws.
		/// </summary>
		private static TWrapper CreateWrapper(LightweightCustomObject subject)
		{
			var constructor = typeof (TWrapper).GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] {typeof (LightweightCustomObject)}, null);
			try
			{
				return (TWrapper) constructor.Invoke(new object[] {subject});
			}
			catch (TargetInvocationException ex)
			{
				// Cancellation is rethrown unwrapped so callers can catch
				// OperationCanceledException directly; other failures keep the reflection wrapper.
				if (ex.InnerException is OperationCanceledException)
					throw ex.InnerException;

				throw;
			}
		}

		// This is called whenever the data has changed and an internal wrapper exists
		internal static void UpdateWrapperData(LightweightCustomObject subject)
		{
			// Does nothing when no wrapper exists, so data changes never create one.
			if (subjectToWrapper.TryGetValue(subject, out var wrapper))
			{
				wrapper.GetData();
			}
		}

		public static ICollection<TWrapper> GetChildren(Window window)
		{
			Argument.ObjectIsNotNull(nameof(window), window);

			return Static.GetChildren(Type, window).Select(DemandWrapper).ToList();
		}

		public static bool operator ==(LightweightCustomWrapper<TWrapper> a, LightweightCustomWrapper<TWrapper> b)
		{
			if (ReferenceEquals(a, b)) return true;
			if (ReferenceEquals(a, null)) return false;
			if (ReferenceEquals(b, null)) return false;
			// Equality is identity of the wrapped subject, not of the wrapper, and GetHashCode
			// agrees by hashing the subject.
			return ReferenceEquals(a.Subject, b.Subject);
		}

		public static bool operator !=(LightweightCustomWrapper<TWrapper> a, LightweightCustomWrapper<TWrapper> b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == other as LightweightCustomWrapper<TWrapper>;
		}

		public override int GetHashCode()
		{
			return Subject.GetHashCode();
		}
	}

	// This is separate so that the generic Wrapper can be a subclass of Base
	internal class LightweightCustomWrapperStatic : RemoteStatic
	{
		public ICollection<LightweightCustomObject> GetChildren(string type, Window window)
		{
			Argument.ObjectIsNotNull(nameof(window), window);

			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
			{
				IInteractionWindow implicitWindow = Window.Unwrap(nameof(window), window);
				var items = new LazyList<LightweightCustomObject>();

				// Filters by exact, case-sensitive type string; an empty window yields an empty
				// list.
				foreach (var custom in ((IImplicitCustomObjectContainer) implicitWindow).ImplicitCustomObjects)
				{
					if (custom.Type != type)
						continue;

					items.Add(LightweightCustomObject.Wrap(custom));
				}

				return items.List;
			});
		}
	}
}
