using System;
using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// The base class for all objects found in a <see cref="Document"/>.
	/// </summary>
	public class DocObject : RemoteObject, IDocObjectWrapper, IDocObject
	{
		/// <summary>
		/// Kept after the subject is deleted. Only Unwrap applies the deletion check, so RawSubject
		/// users still work on deleted objects.
		/// </summary>
		readonly IEvaluation rawSubject;

		/// <summary>
		/// Creates a new attribute with a specified name and value.
		/// </summary>
		/// <param name="name">The name for the attribute.  The name must not be empty.</param>
		/// <param name="value">The value for the attribute.</param>
		public void SetNumberAttribute(string name, double value)
		{
			// Arguments are checked on the calling thread, before the write access is requested.
			Argument.StringIsNotEmpty("name", name);

			RemoteObject.Execute(Access.Write, UseThread.Any, delegate
			{
				IEvaluation obj = Subject;
				// Acts as an upsert: an existing attribute with this name is updated in place,
				// otherwise a new one is created.
				ICustomNumberAttribute customAttribute = CustomAttributeHelper.GetCustomAttribute<ICustomNumberAttribute>(obj, name);
				if (customAttribute != null)
				{
					customAttribute.Value = value;
				}
				else
				{
					CustomNumberAttribute.Create(obj, name, value);
				}
			});
		}

		/// <summary>
		/// Gets the value of a particular numerical attribute.
		/// </summary>
		/// <param name="name">The name of the attribute to retrieve.  The name must not be empty.</param>
		/// <param name="value">The value of the numerical attribute to retrieve.</param>
		/// <returns>
		/// <see langword="true" /> if the requested attribute is found, <see langword="false" /> otherwise.
		/// </returns>
		public bool TryGetNumberAttribute(string name, out double value)
		{
			Argument.StringIsNotEmpty("name", name);

			// Out parameters can't be assigned inside the delegate, so the value travels out
			// through this captured local.
			double result = 0.0;
			if (RemoteObject.Result(Access.Read, UseThread.Any, delegate
			{
				ICustomNumberAttribute customAttribute = CustomAttributeHelper.GetCustomAttribute<ICustomNumberAttribute>(Subject, name);
				if (customAttribute != null)
				{
					result = customAttribute.Value;
					return true;
				}
				return false;
			})) { value = result; return true; }
			// Reached only when no attribute of this name exists.
			return TryGetHelper.Failed(out value);
		}

		/// <summary>
		/// Removes the specified numerical attribute.
		/// </summary>
		/// <param name="name">The name of the attribute to remove.  The name must not be empty.</param>
		/// <returns>
		/// <see langword="true" /> if the numerical attribute was found and removed, <see langword="false" /> otherwise.
		/// </returns>
		public bool RemoveNumberAttribute(string name)
		{
			Argument.StringIsNotEmpty("name", name);

			return RemoteObject.Result(Access.Write, UseThread.Any,
			delegate
			{
				ICustomNumberAttribute customAttribute = CustomAttributeHelper.GetCustomAttribute<ICustomNumberAttribute>(Subject, name);
				if (customAttribute != null)
				{
					customAttribute.Delete();
					return true;
				}
				return false;
			});
		}

		/// <summary>
		/// Gets the list of custom numerical attributes applied to this object.
		/// </summary>
		/// <value>
		/// The list of custom numerical attributes applied to this object.
		/// </value>
		public IDictionary<string, double> NumberAttributes
		{
		get
		{
			return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate
				{
					Dictionary<string, double> result = new Dictionary<string, double>();
					foreach (ICustomNumberAttribute customAttribute in Subject.GetChildren<ICustomNumberAttribute>())
					{
						// The indexer is used instead of Add, so a repeated name keeps the last
						// value rather than throwing.
						result[customAttribute.Name] = customAttribute.Value;
					}
					return result;
				});
		}
		}

		/// <summary>
		/// Creates a new attribute with a specified name and value.
		/// </summary>
		/// <param name="name">The name for the attribute.  The name must not be empty.</param>
		/// <param name="value">The value for the attribute.  The value must not be null.</param>
		public void SetTextAttribute(string name, string value)
		{
			Argument.StringIsNotEmpty("name", name);
			Argument.ObjectIsNotNull("value", value);

			RemoteObject.Execute(Access.Write, UseThread.Any, delegate
			{
				IEvaluation obj = Subject;
				ICustomTextAttribute customAttribute = CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(obj, name);
				if (customAttribute != null)
				{
					customAttribute.Value = value;
				}
				else
				{
					CustomTextAttribute.Create(obj, name, value);
				}
			});
		}

		/// <summary>
		/// Gets the value of a particular text attribute.
		/// </summary>
		/// <param name="name">The name of the attribute to retrieve.  The name must not be empty.</param>
		/// <param name="value">The value of the text attribute to retrieve.</param>
		/// <returns>
		/// <see langword="true" /> if the requested attribute is found, <see langword="false" /> otherwise.
		/// </returns>
		public bool TryGetTextAttribute(string name, out string value)
		{
			Argument.StringIsNotEmpty("name", name);

			// Returned only when the attribute is found; the not-found path goes through
			// TryGetHelper.Failed.
			string result = string.Empty;
			if (RemoteObject.Result(Access.Read, UseThread.Any,
			delegate
			{
				ICustomTextAttribute customAttribute = CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(Subject, name);
				if (customAttribute != null)
				{
					result = customAttribute.Value;
					return true;
				}
				return false;
			})) { value = result; return true; }
			return TryGetHelper.Failed(out value);
		}

		/// <summary>
		/// Removes the specified text attribute.
		/// </summary>
		/// <param name="name">The name of the attribute to remove.  The name must not be empty.</param>
		/// <returns>
		/// <see langword="true" /> if the text attribute was found and removed, <see langword="false" /> otherwise.
		/// </returns>
		public bool RemoveTextAttribute(string name)
		{
			Argument.StringIsNotEmpty("name", name);

			return RemoteObject.Result(Access.Write, UseThread.Any,
			delegate
			{
				ICustomTextAttribute customAttribute = CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(Subject, name);
				if (customAttribute != null)
				{
					customAttribute.Delete();
					return true;
				}
				return false;
			});
		}

		/// <summary>
		/// The list of custom text attributes applied to this object.
		/// </summary>
		/// <value>
		/// The list of custom text attributes applied to this object.
		/// </value>
		public IDictionary<string, string> TextAttributes
		{
		get
		{
			return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate
				{
					Dictionary<string, string> result = new Dictionary<string, string>();
					foreach (ICustomTextAttribute customAttribute in Subject.GetChildren<ICustomTextAttribute>())
					{
						result[customAttribute.Name] = customAttribute.Value;
					}
					return result;
				});
		}
		}

		internal static DocObject CreateWrapper(IEvaluation subject)
		{
			// A null subject yields a null wrapper rather than an exception.
			if (subject == null) return null;
			return (DocObject)DocObjectHelper.CreateWrapper(subject);
		}

		internal static void RemoveWrapper(IEvaluation subject)
		{
			DocObjectHelper.RemoveWrapper(subject);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DocObject"/> class.
		/// </summary>
		/// <param name="subject">The subject of the wrapper.</param>
		public DocObject(IEvaluation subject)
		{
			rawSubject = subject;
		}

		IEvaluation RawSubject
		{
			get
			{
				return rawSubject;
			}
		}

		IEvaluation IDocObjectWrapper.RawSubject
		{
			get
			{
				return RawSubject;
			}
		}

		IEvaluation Subject
		{
			get
			{
				return (IEvaluation)Unwrap("this", this);
			}
		}

		IEvaluation IDocObjectWrapper.Subject
		{
			get
			{
				return Subject;
			}
		}

		/// <summary>
		/// Returns the wrapper for a subject, or <see langword="null"/> if the subject is null.
		/// </summary>
		public static DocObject Wrap(IEvaluation subject)
		{
			return CreateWrapper(subject);
		}

		internal static ICollection<DocObject> Wrap(ICollection<IEvaluation> subjects)
		{
			return CollectionHelper.ToArray(subjects, Wrap);
		}

		internal static IList<DocObject> Wrap(IList<IEvaluation> subjects)
		{
			return CollectionHelper.ToArray(subjects, Wrap);
		}

		/// <summary>
		/// Returns the inner <see href="$NominalApiRoot/Nom/Evaluation/index.html">Nom.Evaluation</see> instance for the external object. 
		/// </summary>
		/// <param name="argName">The name of the argument for error reporting.</param>
		/// <param name="wrapper">The external object.</param>
		/// <returns>The <see href="$NominalApiRoot/Nom/Evaluation/index.html">Nom.Evaluation</see> object that the external object wraps.</returns>
		/// <exception cref="T:OblaLio.Api.V23.ObjectDeletedException">Thrown if an object has been deleted.</exception>
		public static IEvaluation Unwrap(string argName, DocObject wrapper)
		{
			// A null wrapper maps to null. GetColor relies on this for a null context.
			if (wrapper == null) return null;

			IEvaluation raw = wrapper.RawSubject;
			// A deleted subject throws under argName, which is "this" when an object unwraps
			// itself.
			if (raw.IsDeleted)
				throw Argument.ObjectIsNotDeletedViolation(argName);
			return raw;
		}

		/// <summary>
		/// No deletion check, for callers that need the subject of an already deleted wrapper.
		/// </summary>
		internal static IEvaluation UnwrapDeleted(string argName, DocObject wrapper)
		{
			if (wrapper == null) return null;
			return wrapper.RawSubject;
		}

		internal static ICollection<IEvaluation> Unwrap(string argName, ICollection<DocObject> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, delegate (DocObject wrapper)
			{
				return Unwrap(argName, wrapper);
			});
		}

		internal static IList<IEvaluation> Unwrap(string argName, IList<DocObject> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, delegate (DocObject wrapper)
			{
				return Unwrap(argName, wrapper);
			});
		}

		/// <summary>
		/// Returns the root of the object.
		/// </summary>
		public DocObject Root
		{
		get
		{
			return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate { return DocObjectHelper.GetRoot(this); });
		}
		}

		/// <summary>
		/// Returns the instance parent of the object, if any.
		/// </summary>
		public DocObject Parent
		{
		get
		{
			return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate { return DocObject.Wrap(DocObjectHelper.GetInternalParent(Subject)); });
		}
		}

		/// <summary>
		/// Returns the instance parent of the object, if any.
		/// </summary>
		IDocObject IDocObject.Parent
		{
			get
			{
				return Parent;
			}
		}

		/// <summary>
		/// Returns the ancestor of the object that is of the specified type.
		/// </summary>
		public TDocObject GetAncestor<TDocObject>() where TDocObject : DocObject
		{
			return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate { return DocObjectHelper.GetAncestor<TDocObject>(this); });
		}

		/// <summary>
		/// Returns the ancestor of the object that is of the specified type.
		/// </summary>
		TDocObject IDocObject.GetAncestor<TDocObject>()
		{
			return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate { return DocObjectHelper.GetAncestor<TDocObject>(this); });
		}

		/// <summary>
		/// Returns all of the immediate children of the object that are of the specified type.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException"><typeparamref name="TDocObject"/> has no compatible subject in the API.</exception>
		public ICollection<TDocObject> GetChildren<TDocObject>() where TDocObject : class, IDocObject
		{
			// The cast holds only if GetChildren(Type) returns an array whose run-time element
			// type is TDocObject.
			return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate { return (TDocObject[])GetChildren(typeof(TDocObject)); });
		}

		/// <summary>
		/// Returns all of the immediate children of the object that are of the specified type.
		/// </summary>
		IDocObject[] IDocObjectWrapper.GetChildren(Type childType)
		{
			return GetChildren(childType);
		}

		/// <summary>
		/// Returns all of the immediate children of the object that are of the specified type.
		/// </summary>
		protected virtual IDocObject[] GetChildren(Type childType)
		{
			return DocObjectHelper.Filter<IDocObject>(Children, childType);
		}

		/// <summary>
		/// All of the immediate children of this object.
		/// </summary>
		protected virtual List<IDocObject> Children
		{
			get
			{
				// A fresh list is built on every call, so callers may change it without affecting
				// the object.
				return DocObjectHelper.GetChildren(this, new List<IDocObject>());
			}
		}

		/// <summary>
		/// Returns all descendants of the object that are of the specified type.
		/// </summary>
		public ICollection<TDocObject> GetDescendants<TDocObject>() where TDocObject : class, IDocObject
		{
			return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate { return DocObjectHelper.GetDescendants<TDocObject>(this); });
		}

		/// <summary>
		/// Gets the <see href="dpi:\Miscellaneous_DesApi.chm::/44_introduction.html#Moniker">moniker</see> that identifies this object.
		/// </summary>
		public Moniker<DocObject> Moniker
		{
			get
			{
				return OblaLio.Api.V23.Moniker<DocObject>.GetMoniker(Subject);
			}
		}

		/// <summary>
		/// Gets the <see href="dpi:\Miscellaneous_DesApi.chm::/44_introduction.html#Moniker">moniker</see> that identifies this object.
		/// </summary>
		Moniker<IDocObject> IDocObject.Moniker
		{
			get
			{
				return OblaLio.Api.V23.Moniker<IDocObject>.GetMoniker(Subject);
			}
		}

		/// <summary>
		/// Gets the assembly instance of which this object is an occurrence.
		/// </summary>
		/// <value>The assembly instance of which this object is an occurrence, or <see langword="null"/> if this object is not an occurrence.</value>
		IDocObject IDocObject.Original
		{
			get
			{
				// This base type is never an occurrence. Original is null, Master is this, the
				// transform is identity, the path is empty and Instance is null.
				return null;
			}
		}

		/// <summary>
		/// Gets a value that must not be null if, and only if <see cref="IDocObject.Original"/> is null.
		/// </summary>
		DocObject IDocObject.Master
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Gets a matrix that transforms this object into its <see cref="P:Master"/>'s coordinate space.
		/// </summary>
		Geometry.Matrix IDocObject.TransformToMaster
		{
			get
			{
				return Geometry.Matrix.Identity;
			}
		}

		/// <summary>
		/// Gets a collection of instance objects that describes the path from <see cref="Master"/> to this object.
		/// </summary>
		IList<Instance> IDocObject.PathToMaster
		{
			get
			{
				return EmptyList<Instance>.Default;
			}
		}

		/// <summary>
		/// Gets the assembly instance of which this object is an occurrence (root visual, non null if PathToMaster.Count > 0).
		/// </summary>
		Instance IDocObject.Instance
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Gets the occurrence of this object as found in a particular path (assembly instance) through an assembly tree.
		/// </summary>
		public IDocObject GetOccurrence(IList<Instance> instancePath)
		{
			return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate { return DocObjectHelper.GetOccurrence(this, instancePath); });
		}

		/// <summary>
		/// Gets the occurrence of this object within a particular assembly instance.
		/// </summary>
		public IDocObject GetOccurrence(Instance instance)
		{
			return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate { return DocObjectHelper.GetOccurrence(this, instance); });
		}

		/// <summary>
		/// Gets the occurrence of this object within the instance to which a particular object is an occurrence.
		/// </summary>
		public IDocObject GetOccurrence(IDocObject companionOcc)
		{
			return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate { return DocObjectHelper.GetOccurrence(this, companionOcc); });
		}

		/// <summary>
		/// Gets the <see href="dpi:\Miscellaneous_DesApi.chm::/44_introduction.html#UpdateState">update state</see> of this object.
		/// </summary>
		public UpdateState UpdateState
		{
		get
		{
			return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate
				{
					IEvaluation e = Subject;
					// Section sketches and section curves always report Empty without walking up
					// the parents.
					if (e is OblaLio.Sketch.ISectionSketch || e is ISectionCurve)
						return UpdateState.Empty;
					// Walks up from the object to the first ancestor with a Definition and reports
					// that definition's update state. Empty if the root is passed without finding
					// one.
					for (; e != null; e = e.Parent)
					{
						IDefinition definition = e.Definition;
						if (definition != null)
						{
							ObjectId objectId = definition.UpdateState;
							return new UpdateState(objectId.VersionIndex, objectId.Value);
						}
					}
					return UpdateState.Empty;
				});
		}
		}

		/// <summary>
		/// Returns the document containing this object.
		/// </summary>
		public Document Document
		{
		get
		{
			return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate { return DocObjectHelper.GetDocument(RawSubject); });
		}
		}

		/// <summary>
		/// Deletes the object from it's <see cref="P:Document"/>.
		/// </summary>
		/// <remarks>
		/// Many API objects wrap directly to an underlying kernel object (<see href="$NominalApiRoot/Nom/Evaluation/index.html">Nom.Evaluation</see>), 
		/// and exist purely as a means of accessing the underlying object in a context safe for API threads. When the underlying object 
		/// is deleted as a result of user or API actions the wrapper also becomes deleted.  After this has happened, the subject is considered
		/// invalid and any attempts to access it will throw an exception.
		/// </remarks>
		public virtual void Delete()
		{
			// Deletion needs write access and runs only on the main thread.
			RemoteObject.Execute(Access.Write, UseThread.Main,
				delegate
				{
					IEvaluation evaluation = Subject;
					DeleteHelper.DeleteObjects(Walk.Over(evaluation));
					// The wrapper for the deleted subject is removed after the objects themselves
					// are deleted.
					RemoveWrapper(evaluation);
				});
		}
		/// <summary>
		/// Returns <see langword="true" /> if this object has been deleted, either as a result of user activity or as a result of 
		/// a call to <see cref="M:Delete"/>, and <see langword="false" /> otherwise.
		/// </summary>
		public bool IsDeleted
		{
		get
		{
			// Reads RawSubject rather than Subject, so asking a deleted object returns true
			// instead of throwing.
			return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate { return RawSubject.IsDeleted; });
		}
		}

		#region Wrapper Creator
		[Extension(typeof(IEvaluation))]
		internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			/// <summary>
			/// Builds a plain DocObject for an IEvaluation subject.
			/// </summary>
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DocObject(subject);
			}
		}
		#endregion Wrapper Creator
	}
}
