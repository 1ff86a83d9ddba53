using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Point = OblaLio.Api.V23.Geometry.Point;
using Line = OblaLio.Api.V23.Geometry.Line;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Sketch;
using SectionPlane = OblaLio.Api.V23.Geometry.Plane;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Provides access to geometry in the context of an interaction window.
	/// </summary>
	/// <remarks>
	/// An interaction context allows you to modify the context in which geometry is accessed. If, for example,
	/// you need to access the current part, geometry in the current part will be available for retrieval and
	/// manipulation. Geometry outside the current part, however, is unavailable for retrieval or manipulation.
	/// Translations, node assignments, and intersections that occur within a sketching plane are examples of
	/// changes that mandate the need for a changed context.
	/// </remarks>
	public class InteractionContext : RemoteObject, IEquatable<InteractionContext>
	{
		/// <summary>
		/// Owning window; every member reaches the live window through Subject, which rejects a
		/// deleted context root.
		/// </summary>
		readonly InnerWindow window;
		/// <summary>
		/// Null means the context follows the window's active root, re-resolved on every access
		/// through ActiveContextRoot; non-null pins the context to this root.
		/// </summary>
		readonly IEvaluation contextRoot;

		#region EqualityOperators

		/// <summary>
		/// Compares the specified <see cref="InteractionContext"/>s for equality.
		/// </summary>
		/// <param name="a">The first operand.</param>
		/// <param name="b">The second operand.</param>
		/// <returns>
		/// <see langword="true"/> if the specified <see cref="InteractionContext"/>s are equal; 
		/// otherwise, <see langword="false"/>.
		/// </returns>
		public static bool operator==(InteractionContext a, InteractionContext b)
		{
			// Covers both operands being null, so two null references compare equal without
			// reaching Equals.
			if (ReferenceEquals(a, b))
				return true;
			if (a is null || b is null)
				return false;

			return a.Equals(b);
		}

		/// <summary>
		/// Compares the specified <see cref="InteractionContext"/>s for inequality.
		/// </summary>
		/// <param name="a">The first operand.</param>
		/// <param name="b">The second operand.</param>
		/// <returns>
		/// Returns <see langword="true"/> if the specified <see cref="InteractionContext"/>s are not equal; 
		/// otherwise, <see langword="false"/>.
		/// </returns>
		public static bool operator!=(InteractionContext a, InteractionContext b)
		{
			return !(a == b);
		}

		/// <inheritdoc />
		public bool Equals(InteractionContext other)
		{
			// The window is compared by reference here, and the root by reference too, so two
			// contexts that follow the active root are equal only if both have a null root.
			return other != null &&
				window == other.window &&
				ReferenceEquals(contextRoot, other.contextRoot);
		}

		/// <inheritdoc />
		public override bool Equals(object other)
		{
			return Equals(other as InteractionContext);
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			// Hashes only the window subject, so contexts on the same window with different roots
			// share a hash code; that stays consistent with Equals, which also requires the same
			// window.
			return window.Subject.GetHashCode();
		}

		#endregion

		/// <summary>
		/// Unwraps the public object to its evaluation; Unwrap is given the argument name so a
		/// failure can report "contextRoot".
		/// </summary>
		internal InteractionContext(InnerWindow window, IDocObject contextRoot)
			: this(window, DocObjectGeneral.Unwrap("contextRoot", contextRoot))
		{ }

		internal InteractionContext(
			InnerWindow window,
			IEvaluation contextRoot)
		{
			this.window = window;
			this.contextRoot = contextRoot;
		}

		/// <summary>
		/// A context made this way has no fixed root, so ContextRoot resolves the window's active
		/// root each time it is read.
		/// </summary>
		internal InteractionContext(InnerWindow window)
		{
			this.window = window;
			this.contextRoot = null;
		}

		IInteractionWindow Subject
		{
			get
			{
				// The window is unwrapped before the deletion check, so every property on a
				// context whose pinned root was deleted throws InvalidOperationException rather
				// than reading stale data.
				var subject = InnerWindow.Unwrap("window", window);
				if (contextRoot is IDeleteStateProvider provider && provider.IsDeleted)
					throw new InvalidOperationException("The context has been deleted.");
				return subject;
			}
		}

		/// <summary>
		/// Gets the <see cref="Window"/> that this context was created for.
		/// </summary>
		public Window Window
		{
			get
			{
				return Result<Window>(Access.Read, UseThread.Any, () => global::OblaLio.Api.V23.Window.Wrap(Subject));
			}
		}

		/// <summary>
		/// Gets the root of the current context.
		/// </summary>
		/// <remarks>
		/// The root or base of a context is the part or component that the changes are made to. For example, within the drawing
		/// window the root would be the editable 2D drawing view.
		/// </remarks>
		public IDocObject Context
		{
			get
			{
				return Result<IDocObject>(Access.Read, UseThread.Any, () => DocObjectGeneral.Wrap(ContextRoot));
			}
		}

		/// <summary>
		/// A pinned root always wins; otherwise the active root is computed fresh, so a following
		/// context tracks edits to the active part or section.
		/// </summary>
		internal IEvaluation ContextRoot =>
			contextRoot ?? ActiveContextRoot;

		/// <summary>
		/// Resolution order is section site first, then the tail of the current part instance path,
		/// then the window's own object.
		/// </summary>
		IEvaluation ActiveContextRoot
		{
			get
			{
				var subject = Subject;

				// While a section is shown, its site's parent is the root, taking precedence over
				// the current part path.
				var sectionSite = subject.GetSectionSite();
				if (sectionSite != null)
					return sectionSite.Parent;

				var path = subject.CurrentPartInstancePath;
				// The equivalent occurrence of the last path entry is used, so an instance nested
				// several levels down maps back to the top-level scene through the whole path.
				if (ListHelper.TryGetTail(path, out var i))
					return Occurrence.GetEquivalentOccurrence(path, i.Source);

				return subject.Object;
			}
		}

		#region MapToContext

		/// <summary>
		/// Returns the equivalent object in the current <see cref="InteractionContext"/>.
		/// </summary>
		/// <typeparam name="TDocObject">The type of the object.</typeparam>
		/// <param name="sceneObject">The object in the scene.</param>
		/// <returns>The corresponding object in the current context.</returns>
		/// <exception cref="ArgumentException">The object does not belong to this interaction context.</exception>
		public TDocObject MapToContext<TDocObject>(TDocObject sceneObject)
			where TDocObject : class, IDocObject
		{
			// A null object maps to null rather than throwing, matching the scene-direction
			// overload.
			if (sceneObject == null)
				return null;

			// With this option on, a deleted object, or one whose deletion check itself throws,
			// maps to null and is only traced instead of failing inside the mapping.
			if (IncubatorOptions.ValdanoUndoDeletedObjectFix)
			{
				try
				{
					if (sceneObject.IsDeleted)
					{
						System.Diagnostics.Trace.WriteLine("In MapToContext, sceneObject is deleted");
						return null;
					}
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLine("In MapToContext, an exception occurred: " + ex.Message);
					return null;
				}
			}

			return Result<TDocObject>(Access.Read, UseThread.Any, () =>
			{
				return DocObjectGeneral.Wrap(ContextHelper.ToContext(
					DocObjectGeneral.Unwrap("sceneObject", sceneObject), ContextRoot)) as TDocObject;
			});
		}

		/// <summary>
		/// Returns the equivalent objects in the current <see cref="InteractionContext"/>.
		/// </summary>
		/// <typeparam name="TDocObject">The type of the objects.</typeparam>
		/// <param name="sceneObjects">
		/// The objects in the scene.
		/// Objects of a different type than <typeparamref name="TDocObject"/> are ignored.
		/// </param>
		/// <returns>The corresponding objects in the current context.</returns>
		/// <exception cref="ArgumentException">An object does not belong to this interaction context.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="sceneObjects"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException">An object in <paramref name="sceneObjects"/> is <see langword="null"/>.</exception>
		public ICollection<TDocObject> MapToContext<TDocObject>(ICollection<TDocObject> sceneObjects)
			where TDocObject : class, IDocObject
		{
			// Only the collection is checked here; a null element is reported by Unwrap inside
			// MapCollection under the same argument name.
			Argument.ObjectIsNotNull("sceneObjects", sceneObjects);

			return Result<ICollection<TDocObject>>(Access.Read, UseThread.Any, () =>
			{
				return ToContext("sceneObjects", sceneObjects);
			});
		}

		ICollection<TDocObject> ToContext<TDocObject>(string argName, ICollection<TDocObject> collection)
			where TDocObject : class, IDocObject
		{
			return MapCollection(argName, collection, ContextHelper.ToContext);
		}

		/// <summary>
		/// Returns the equivalent object in the main part representation.
		/// </summary>
		/// <typeparam name="TDocObject">The type of the object.</typeparam>
		/// <param name="contextObject">The object in the current context.</param>
		/// <returns>The corresponding object in the scene.</returns>
		/// <exception cref="ArgumentException">The object does not belong to this interaction context.</exception>
		public TDocObject MapToScene<TDocObject>(TDocObject contextObject)
			where TDocObject : class, IDocObject
		{
			if (contextObject == null)
				return null;

			return Result<TDocObject>(Access.Read, UseThread.Any, () =>
			{
				return DocObjectGeneral.Wrap(ContextHelper.ToScene(
					DocObjectGeneral.Unwrap("contextObject", contextObject), ContextRoot)) as TDocObject;
			});
		}

		/// <summary>
		/// Returns the equivalent collection in the main part representation.
		/// </summary>
		/// <typeparam name="TDocObject">The type of the objects.</typeparam>
		/// <param name="contextObjects">
		/// The objects in the current context.
		/// Objects of a different type than <typeparamref name="TDocObject"/> are ignored.
		/// </param>
		/// <returns>The corresponding objects in the scene.</returns>
		/// <exception cref="ArgumentException">An object does not belong to this interaction context.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="contextObjects"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException">An object in <paramref name="contextObjects"/> is <see langword="null"/>.</exception>
		public ICollection<TDocObject> MapToScene<TDocObject>(ICollection<TDocObject> contextObjects)
			where TDocObject : class, IDocObject
		{
			Argument.ObjectIsNotNull("contextObjects", contextObjects);

			return Result<ICollection<TDocObject>>(Access.Read, UseThread.Any, () =>
			{
				return ToScene("contextObjects", contextObjects);
			});
		}

		ICollection<TDocObject> ToScene<TDocObject>(string argName, ICollection<TDocObject> collection)
			where TDocObject : class, IDocObject
		{
			return MapCollection(argName, collection, ContextHelper.ToScene);
		}

		ICollection<TDocObject> MapCollection<TDocObject>(
			string argName,
			ICollection<TDocObject> collection,
			Mapper<IEvaluation> mapper) where TDocObject : class, IDocObject
		{
			// An empty input returns the shared empty collection without resolving the root, so it
			// works even without a valid context.
			int count = collection.Count;
			if (count == 0)
				return EmptyCollection<TDocObject>.Default;

			var root = ContextRoot;
			// When the root is an occurrence and the requested element type is DocObject-based,
			// the result is empty rather than mapped.
			if (root is IOccurrence && TypeHelper.IsType<DocObject>(typeof(TDocObject)))
				return EmptyCollection<TDocObject>.Default;

			// Preallocated to the input size; objects the mapper returns null for are dropped, so
			// the result can be shorter than the input.
			var result = new List<TDocObject>(count);
			foreach (var obj in collection)
			{
				var evaluation = DocObjectGeneral.Unwrap(argName, obj);
				var mapped = mapper(evaluation, root);
				if (mapped != null)
					result.Add((TDocObject)DocObjectGeneral.Wrap(mapped));
			}

			return result;
		}

		#endregion

		/// <summary>
		/// Gets the transformation from the current <see cref="InteractionContext"/> to the main part representation of objects.
		/// </summary>
		public Geometry.Matrix TransformToContext
		{
			get
			{
				return Result<Geometry.Matrix>(Access.Read, UseThread.Any, () =>
				{
					return Geometry.Matrix.Wrap(TransToContext);
				});
			}
		}

		/// <summary>
		/// Gets the transformation from the main part representation of objects to the current <see cref="InteractionContext"/>.
		/// </summary>
		public Geometry.Matrix TransformToScene
		{
			get
			{
				return Result<Geometry.Matrix>(Access.Read, UseThread.Any, () =>
				{
					return Geometry.Matrix.Wrap(TransToScene);
				});
			}
		}

		/// <summary>
		/// Inverse of the scene transform: a point in the scene goes through this to land in the
		/// context, and TransToScene takes it back.
		/// </summary>
		internal OblaLio.Geometry.Matrix TransToContext => TransToScene.Inverse;

		/// <summary>
		/// Master-to-occurrence transform of the current root, so it is recomputed whenever a
		/// following context changes its active root.
		/// </summary>
		internal OblaLio.Geometry.Matrix TransToScene => TransformOcc.GetTransformFromMaster(ContextRoot);

		/// <summary>
		/// Gets the object that is used when creating geometry inside the current context.
		/// </summary>
		public DocObject Root
		{
			get
			{
				return Result<DocObject>(Access.Read, UseThread.Any, () =>
				{
					return DocObject.Wrap(Occurrence.GetMaster(ContextRoot));
				});
			}
		}

		/// <summary>
		/// Gets or sets the current part when making changes within this context.
		/// </summary>
		public IPart ActivePart
		{
			get
			{
				return Result<IPart>(Access.Read, UseThread.Any, () =>
				{
					OblaLio.IPart scenePart = CurrentPartHelper.GetCurrentPart(Subject);
					var contextPart = ContextHelper.ToContext(scenePart, ContextRoot);
					return PartGeneral.Wrap(contextPart);
				});
			}
			set
			{
				// Assigning the part that is already active is a no-op, so null is accepted when
				// the active part is itself null and rejected otherwise by the next check.
				if (ReferenceEquals(value, ActivePart))
					return;

				Argument.ObjectIsNotNull("value", value);

				Execute(Access.PermittedWrite, UseThread.Any, () =>
				{
					var scenePart = ContextHelper.ToScene(PartGeneral.Unwrap("value", value), ContextRoot);
					CurrentPartHelper.SetCurrentPart(Subject, scenePart);
				});
			}
		}

		/// <summary>
		/// Gets or sets the active datum plane that is used when sketching in this context.
		/// </summary>
		public IDatumPlane ActiveDatum
		{
			get
			{
				return Result<IDatumPlane>(Access.Read, UseThread.Any, () =>
				{
					var sceneDatum = Subject.ActiveDatumForSketching;
					return DatumPlaneGeneral.Wrap(ContextHelper.ToContext(sceneDatum, ContextRoot));
				});
			}
			set
			{
				Execute(Access.PermittedWrite, UseThread.Any, () =>
				{
					var window = Subject;
					var sceneDatum = ContextHelper.ToScene(
						DatumPlaneGeneral.Unwrap("value", value), ContextRoot);

					// Reset the active datum plane to ensure it gets saved even if it is the same as the current plane.
					if (sceneDatum != null)
						window.ActiveDatumForSketching = null;

					window.ActiveDatumForSketching = sceneDatum;
				});
			}
		}

		/// <summary>
		/// Gets the representation of the current sketch plane or part in the current context.
		/// </summary>
		public IDesignCurveParent DesignCurveParent
		{
			get
			{
				return Result<IDesignCurveParent>(Access.Read, UseThread.Any, () =>
				{
					var window = Subject;

					// A pinned root uses its master directly and ignores the active datum and
					// current part.
					if (contextRoot != null)
						return DocObjectGeneral.Wrap(Occurrence.GetMaster(contextRoot)) as IDesignCurveParent;

					var root = ContextRoot;
					OblaLio.IPart part = root as OblaLio.IPart;
					if (part != null)
					{
						var activeDatum = window.ActiveDatumForSketching;

						// Preference order for a part root: active sketch datum, then current
						// part, then the root part itself.
						IEvaluation scenePart = activeDatum;
						if (activeDatum == null)
						{
							scenePart = CurrentPartHelper.GetCurrentPart(window);
							if (scenePart == null)
								scenePart = part;
						}

						var contextPart = ContextHelper.ToContext(scenePart, root);
						return DocObjectGeneral.Wrap(contextPart) as IDesignCurveParent;
					}
					else
					{
						return DocObjectGeneral.Wrap(Occurrence.GetMaster(root)) as IDesignCurveParent;
					}
				});
			}
		}

		const string ValueName = "value";

		/// <summary>
		/// Gets or sets the objects that are selected in this interaction context.
		/// </summary>
		public ICollection<IDocObject> Selection
		{
			get
			{
				return Result<ICollection<IDocObject>>(Access.Read, UseThread.Any, () =>
				{
					// Selection is always read from the window's root context, then filtered to
					// what exists in this context; objects outside it map to null and are dropped.
					var sceneSelection = Subject.RootContext.Selection;

					if (sceneSelection.Count == 0)
						return EmptyCollection<IDocObject>.Default;

					var root = ContextRoot;
					// A set removes duplicates that arise when several scene objects wrap to the
					// same public object, for example after climbing base wrappers.
					var set = new Set<IDocObject>();

					foreach (var item in sceneSelection.ConvertAll(AdjustSelectedObject))
					{
						var obj = ContextHelper.ToContext(item, root);
						if (obj != null)
							set.Add(WrapSelectedObject(obj));
					}

					return set.ToArray();
				});
			}
			set
			{
				Execute(Access.PermittedWrite, UseThread.Main, () =>
				{
					var rootContext = Subject.RootContext;

					// An empty or null value clears the selection instead of assigning an empty
					// list.
					var sceneValue = DocObjectGeneral.Unwrap(ValueName, value);
					if (sceneValue == null || sceneValue.Count == 0)
					{
						rootContext.ClearSelection();
					}
					else
					{
						rootContext.Selection = ContextHelper.ToScene(sceneValue, ContextRoot);
					}
				});
			}
		}

		/// <summary>
		/// Selects the IDs of the masters of the objects in the current part.
		/// </summary>
		/// <param name="ids">An array of object IDs in the current part whose masters will be selected.</param>
		public void SelectById(params string[] ids)
		{
			Execute(Access.PermittedWrite, UseThread.Main, () =>
			{
				var rootContext = Subject.RootContext;
				var selection = new List<IEvaluation>();

				foreach (var id in ids)
				{
					// The root part is re-resolved for every id; ids not found are skipped, and
					// the existing selection stays unchanged when none match.
					var scenePart = ContextHelper.ToContext(CurrentPartHelper.GetRootPart(Subject), ContextRoot);

					var obj = PartHelper.Find(scenePart, id);
					if (obj != null)
						selection.Add(obj);
				}

				if (selection.Any())
					rootContext.Selection = ContextHelper.ToScene(selection, ContextRoot);
			});
		}

		/// <summary>
		/// Selects the IDs of the masters of the objects in the current part as secondary selections.
		/// </summary>
		/// <remarks>
		/// Note that when using the command line to select edges in "wireframe" view mode, the secondary selections are highlighted.
		/// </remarks>
		/// <param name="ids">An array of object IDs in the current part whose masters will be selected.</param>
		public void SecondarySelectById(params string[] ids)
		{
			Execute(Access.PermittedWrite, UseThread.Main, () =>
			{
				var rootContext = Subject.RootContext;
				var secondarySelection = new List<IEvaluation>();

				foreach (var id in ids)
				{
					var scenePart = ContextHelper.ToContext(CurrentPartHelper.GetRootPart(Subject), ContextRoot);

					var obj = PartHelper.Find(scenePart, id);
					if (obj != null)
						secondarySelection.Add(obj);
				}

				if (secondarySelection.Any())
					rootContext.SecondarySelection = ContextHelper.ToScene(secondarySelection, ContextRoot);
			});
		}

		/// <summary>
		/// Select the objects in the named selection groups using primary selections.
		/// </summary>
		/// <param name="groupNames">An array of the group names whose objects will be selected.</param>
		public void SelectByGroup(params string[] groupNames)
		{
			Execute(Access.PermittedWrite, UseThread.Main, () =>
			{
				var rootContext = Subject.RootContext;

				// Groups are read only from the window object's single stored selection table;
				// zero or several tables make this a silent no-op.
				if (!Subject.Object.GetChildren<IStoredSelectionTable>().TryGetSingleMember(out var scenePartStoredSelectionTable))
					return;

				ICollection<IEvaluation> primarySelection = new List<IEvaluation>();
				ICollection<IEvaluation> secondarySelection = new List<IEvaluation>();

				foreach (var groupName in groupNames)
				{
					// Only the first group with a matching name is used, and duplicate names in
					// groupNames add the same objects again.
					var found = scenePartStoredSelectionTable.GetChildren<IStoredSelection>()
						.Where(selection => selection.GetName(true) == groupName)
						.FirstOrDefault();

					if (found != null)
					{
						var ps = found.PrimarySelection;
						if (ps.Any())
							primarySelection.AddRange(ps);

						var ss = found.SecondarySelection;
						if (ss.Any())
							secondarySelection.AddRange(ss);
					}
				}

				// Each selection kind is replaced only when something was found for it, so an
				// empty result leaves the current selection intact.
				if (primarySelection.Any())
					rootContext.Selection = ContextHelper.ToScene(primarySelection, ContextRoot);

				if (secondarySelection.Any())
					rootContext.SecondarySelection = ContextHelper.ToScene(secondarySelection, ContextRoot);
			});
		}

		/// <summary>
		/// Gets or sets the objects that are secondary selected in this interaction context.
		/// </summary>
		/// <remarks>
		/// Note that when using the command line to select edges in "wireframe" view mode, the secondary selections are highlighted.
		/// </remarks>
		public ICollection<IDocObject> SecondarySelection
		{
			get
			{
				return Result<ICollection<IDocObject>>(Access.Read, UseThread.Any, () =>
				{
					var sceneSelection = Subject.RootContext.SecondarySelection;

					if (sceneSelection.Count == 0)
						return EmptyCollection<IDocObject>.Default;

					var root = ContextRoot;
					var set = new Set<IDocObject>();

					foreach (var item in sceneSelection.ConvertAll(AdjustSelectedObject))
					{
						var obj = ContextHelper.ToContext(item, root);
						if (obj != null)
							set.Add(WrapSelectedObject(obj));
					}

					return set.ToArray();
				});
			}
			set
			{
				Execute(Access.PermittedWrite, UseThread.Main, () =>
				{
					var rootContext = Subject.RootContext;

					var sceneValue = DocObjectGeneral.Unwrap(ValueName, value);
					if (sceneValue == null || sceneValue.Count == 0)
					{
						rootContext.ClearSecondarySelection();
					}
					else
					{
						rootContext.SecondarySelection = ContextHelper.ToScene(sceneValue, ContextRoot);
					}
				});
			}
		}

		static IDocObject WrapSelectedObject(IEvaluation obj)
		{
			if (obj == null)
				return null;

			var docObject = DocObjectGeneral.Wrap(obj);

			// Climbs past base wrappers so callers get the owning object, not the internal
			// wrapper.
			while (DocObjectHelper.IsBaseWrapper(docObject))
				docObject = docObject.Parent;

			return docObject;
		}

		static IEvaluation AdjustSelectedObject(IEvaluation obj)
		{
			if (obj is null)
				return null;

			// A datum axis evaluated from a nominal face is reported as that face, so selecting
			// such an axis reads back as its face.
			if (obj is IDatumAxis axis &&
				axis.Evaluation is INominalFace face)
				return face;

			return obj;
		}

		/// <summary>
		/// Gets all selected objects of the specified type in this context.
		/// </summary>
		/// <typeparam name="TDocObject">The type of object to retrieve.</typeparam>
		public ICollection<TDocObject> GetSelection<TDocObject>() where TDocObject : class, IDocObject
		{
			// Filters the full Selection, so the same context mapping and duplicate removal apply.
			return Selection.Filter<IDocObject, TDocObject>();
		}

		/// <summary>
		/// Gets or sets the object that is the only selected object in this context.
		/// </summary>
		/// <remarks>
		/// Use this property if there is no need to retrieve a collection of multiple selected objects.
		/// </remarks>
		public IDocObject SingleSelection
		{
			get
			{
				return Result<IDocObject>(Access.Read, UseThread.Any, () =>
				{
					var sceneSelection = AdjustSelectedObject(Subject.RootContext.SingleSelection);
					return WrapSelectedObject(ContextHelper.ToContext(sceneSelection, ContextRoot));
				});
			}
			set
			{
				Execute(Access.PermittedWrite, UseThread.Main, () =>
				{
					var rootContext = Subject.RootContext;
					var sceneValue = DocObjectGeneral.Unwrap(ValueName, value);
					rootContext.SingleSelection = ContextHelper.ToScene(sceneValue, ContextRoot);
				});
			}
		}

		/// <summary>
		/// Returns the location of the last selection point for a given object.
		/// </summary>
		/// <remarks>
		/// When a curve is double-selected, it will not be currently selected and this function will
		/// return the double-selection coordinate. When a curve is selected and an endpoint is also
		/// selected, this function will return the endpoint location. For a face, it will return the
		/// last selection coordinate that is on the face.
		/// </remarks>
		/// <param name="selectedObject">The object whose selection point will be returned.</param>
		public Point? GetSelectionPoint(IDocObject selectedObject)
		{
			Argument.ObjectIsNotNull("selectedObject", selectedObject);

			return Result<Point?>(Access.Read, UseThread.Any, () =>
			{
				var sceneSelectedObject = ContextHelper.ToScene(DocObjectGeneral.Unwrap(
					"selectedObject", selectedObject), ContextRoot);

				var selectionPoints = Subject.RootContext.SelectionPoints;

				// Lookup order: the object itself, then the endpoints of a design edge, then the
				// endpoints of a sketch curve; the first hit wins.
				var selectionPoint = SelectionPoint.FindInCollection(selectionPoints, sceneSelectedObject);
				if (selectionPoint.IsEmpty)
				{
					var edge = sceneSelectedObject as OblaLio.IDesignEdge;
					if (edge != null)
					{
						foreach (var obj in edge.GetEndPoints())
						{
							selectionPoint = SelectionPoint.FindInCollection(selectionPoints, obj);
							if (!selectionPoint.IsEmpty)
								break;
						}
					}
				}

				if (selectionPoint.IsEmpty)
				{
					OblaLio.Sketch.ISketchCurve curve = sceneSelectedObject as OblaLio.Sketch.ISketchCurve;
					if (curve != null)
					{
						foreach (var obj in curve.GetEndPoints())
						{
							selectionPoint = SelectionPoint.FindInCollection(selectionPoints, obj);
							if (!selectionPoint.IsEmpty)
								break;
						}
					}
				}

				if (selectionPoint.IsEmpty)
					return null;

				// Selection points are stored in scene coordinates and are moved into the context
				// with TransToContext.
				if (selectionPoint.ApproximatePoint.HasValue)
					return Point.Wrap(TransToContext * selectionPoint.ApproximatePoint.Value);

				return null;
			});
		}

		/// <summary>
		/// Gets or sets the pre-selected object.
		/// </summary>
		/// <remarks>
		/// The highlight of the set pre-selection will remain in place until the next pre-selection, even if the view is
		/// rotated.The mouse click/selection of the pre-selected object and the pre-selected object by Selection.Preselection
		/// are different.Mouse click will select the object (highlighting the object),whereas selecting the pre-selected object
		/// will highlight the object but not select it.
		/// </remarks>
		public IDocObject Preselection
		{
			get
			{
				return Result<IDocObject>(Access.Read, UseThread.Any, () =>
				{
					var sceneObject = AdjustSelectedObject(Subject.RootContext.Preselection);
					return WrapSelectedObject(ContextHelper.ToContext(sceneObject, ContextRoot));
				});
			}
			set
			{
				Execute(Access.PermittedWrite, UseThread.Main, () =>
				{
					var rootContext = Subject.RootContext;
					var sceneValue = DocObjectGeneral.Unwrap("value", value);
					rootContext.Preselection = ContextHelper.ToScene(sceneValue, ContextRoot);
				});
			}
		}

		/// <summary>
		/// Gets the location of the last pre-selection point.
		/// </summary>
		/// <remarks>
		/// To get the pre-selection location for a face selection, move the cursor near an edge first.
		/// Refer to the <see cref="GetSelectionPoint"/> method for more information.
		/// </remarks>
		public Point? PreselectionPoint
		{
			get
			{
				return Result<Point?>(Access.Read, UseThread.Any, () =>
				{
					var sceneObject = Subject.RootContext.PreselectionPoint;

					// An empty point, or one with no approximate location, both yield null.
					if (sceneObject.IsEmpty)
						return null;

					if (sceneObject.ApproximatePoint.HasValue)
						return Point.Wrap(TransToContext * sceneObject.ApproximatePoint.Value);

					return null;
				});
			}
		}

		/// <summary>
		/// Gets a collection of visible design bodies.
		/// </summary>
		public ICollection<IDesignBody> VisibleBodies
		{
			get
			{
				return Result<ICollection<IDesignBody>>(Access.Read, UseThread.Any, () =>
				{
					var window = Subject;
					var part = ContextRoot;

					var oblaLioPart = part as OblaLio.IPart;

					var bodies = new TotalCollection<IDesignBody>();
					foreach (var designContext in window.RootContext.WalkContexts<IDesignContext>())
					{
						var rootPart = designContext.RootPart;
						// Only design contexts whose root part is unchanged by conversion to the
						// window are walked, so each root part contributes its bodies once.
						if (ReferenceEquals(designContext.ConvertToWindow(rootPart), rootPart))
						{
							// With a part root, only bodies under that part are listed; any other
							// kind of root lists every qualifying design context.
							if (oblaLioPart == null || OblaLio.Part.IsChildOfPart(oblaLioPart, rootPart))
							{
								var sceneBodies = window.WalkVisibleBodies(rootPart).Filter<OblaLio.IDesignBody, INominalBody>();
								bodies.Add(DesignBodyGeneral.Wrap(ContextHelper.ToContext(sceneBodies, part)));
							}
						}
					}

					return bodies.Collection;
				});
			}
		}

		/// <summary>
		/// Gets the visible curves within a specified plane in this context.
		/// </summary>
		/// <param name="plane">The plane in which the curves are visible.</param> 
		public ICollection<IDesignCurve> GetVisibleCurves(global::OblaLio.Api.V23.Geometry.Plane plane)
		{
			return Result<IDesignCurve[]>(Access.Read, UseThread.Any, () =>
			{
				var root = ContextRoot;
				var scPlane = Geometry.Plane.Unwrap("plane", plane);

				// Pairs whose first item has no equivalent in the context are dropped before any
				// of their curves are examined.
				return Subject.WalkVisibleSketchCurves()
					.Where(pair =>
					{
						var scc = ContextHelper.ToContext(pair.First, root);
						return scc != null;
					})
					.SelectMany(pair =>
					{
						var wrapped = pair.Second
							.Select(curves => ContextHelper.ToContext(curves, root))
							.Where(curve => scPlane == null || scPlane.ContainsCurve(curve.TrimmedCurve))
							.Select(DesignCurveGeneral.Wrap);
						return wrapped;
					})
					.ToArray();
			});
		}

		/// <summary>
		/// Gets the section plane in this context.
		/// </summary>
		/// <remarks>
		/// If there is no section plane in this context, then it will return null.
		/// <para>
		/// To get the plane that this context should be sectioned at, use <see cref="GetSection"/>.
		/// </para>
		/// </remarks>
		public SectionPlane SectionPlane
		{
			get
			{
				return Result<SectionPlane>(Access.Read, UseThread.Main, () =>
				{
					if (!ContextIsSectioned)
						return null;

					var scPlane = Subject.SectionPlane;
					var plane = ContextHelper.GeometryToContext(this, scPlane);
					return Geometry.Plane.Wrap(plane);
				});
			}
		}

		/// <summary>
		/// Gets the section of the design body.
		/// </summary>
		public ISection GetSection(IDesignBody desBody)
		{
			Argument.ObjectIsNotNull("desBody", desBody);

			return Result<ISection>(Access.Read, UseThread.Main, () =>
			{
				// Null when no section is shown or the context does not cover the active root.
				if (!ContextIsSectioned)
					return null;

				// Sections are only looked up when the active root is a part, regardless of a
				// pinned root.
				if (!(ActiveContextRoot is OblaLio.IPart))
					return null;

				var contextRoot = ContextRoot;

				var body = ContextHelper.ToScene(DesignBodyGeneral.Unwrap(
					"desBody", desBody), contextRoot) as INominalBody;

				if (body == null)
					throw ObjectIsNotFromThisContext("desBody");

				var window = Subject;
				var sceneSectionPlane = window.SectionPlane;

				// A body may have several section sketches; only the one whose plane coincides
				// with the window's current section plane is returned.
				foreach (var section in window.SectionSketches.BodyOccToSketchOcc.GetValues(body))
					if (OblaLio.Geometry.Plane.Coincident(section.Plane, sceneSectionPlane))
						return SectionGeneral.Wrap(ContextHelper.ToContext(section, contextRoot));

				return null;
			});
		}

		static Exception ObjectIsNotFromThisContext(string argName)
		{
			return new ArgumentException("The object does not belong to this interaction context.", argName);
		}

		bool ContextIsSectioned
		{
			get
			{
				var window = Subject;

				// A hidden section makes every context unsectioned.
				if (!window.ShowSection)
					return false;

				if (contextRoot is null)
					return true;

				var activeRoot = ActiveContextRoot;
				if (ReferenceEquals(contextRoot, activeRoot))
					return true;

				var contextPart = contextRoot as OblaLio.IPart;
				var activePart = activeRoot as OblaLio.IPart;

				// A pinned root counts as sectioned when it is the active root or an ancestor part
				// of the active part.
				return contextPart != null
					&& activePart != null
					&& OblaLio.Part.IsChildOfPart(contextPart, activePart);
			}
		}

		/// <summary>
		/// Converts a point to a size in pixels.
		/// </summary>
		/// <param name="point">The point whose pixel scale will be evaluated.</param>
		/// <returns>
		/// Returns the size of one pixel with respect to a point projected to the plane of the specified point.
		/// </returns>
		/// <remarks>
		/// Invoking this method is analogous to drawing a gauge near the specified point to measure the
		/// relative size of objects in the display.
		/// </remarks>
		public double GetPixelSize(Point point)
		{
			return Result<double>(Access.Read, UseThread.Main, () =>
			{
				var scPoint = TransToScene * Point.Unwrap("point", point);
				// The view measures the pixel in scene space; the result is then scaled into the
				// context.
				return TransToContext * Subject.ActiveView.GetPixelSize(scPoint);
			});
		}

		/// <summary>
		/// Projects a point onto the currently active view.
		/// </summary>
		/// <param name="point">The point to be projected.</param>
		/// <returns>The screen coordinates of the point.</returns>
		/// <remarks>
		/// Invoking this method is performed by transforming the world coordinates of the point into the
		/// view coordinate system and dropping the z value.
		/// </remarks>
		public System.Drawing.Point ProjectToScreen(Point point)
		{
			return Result<System.Drawing.Point>(Access.Read, UseThread.Main, () =>
			{
				// Points are moved into the scene before projection because the view works in
				// scene coordinates; fractional pixels round to the nearest integer.
				var sceneCoords = TransToScene * Point.Unwrap("point", point);
				Subject.ActiveView.Project(ref sceneCoords);

				return new System.Drawing.Point(
					(int)Math.Round(sceneCoords.X),
					(int)Math.Round(sceneCoords.Y));
			});
		}

		/// <summary>
		/// Gets a cursor ray from the currently active view based on a single input screen point.
		/// </summary>
		/// <param name="screenPoint">The screen point.</param>
		/// <returns>The cursor ray that extends from the screen point.</returns>
		public Line GetCursorRay(System.Drawing.Point screenPoint)
		{
			return Result<Line>(Access.Read, UseThread.Main, () =>
			{
				var view = Subject.ActiveView;
				var ray = new OblaLio.UserInterface.CursorRay(view, screenPoint.X, screenPoint.Y, true);
				return Line.Wrap(ContextHelper.GeometryToContext(this, ray.Ray));
			});
		}

		/// <summary>
		/// Gets the current position of the mouse cursor as a ray from the viewpoint
		/// through the cursor position until it strikes the first plane.
		/// </summary>
		/// <returns>The line starting at the viewpoint extending to the nearest plane or body.</returns>
		public Line CursorRay
		{
			get
			{
				return Result<Line>(Access.Read, UseThread.Main, () =>
				{
					var view = Subject.ActiveView;
					var clientPoint = view.PointToClient(Control.MousePosition);

					// Null while the mouse is outside the view's client area.
					if (!view.ClientRectangle.Contains(clientPoint))
						return null;

					var ray = new OblaLio.UserInterface.CursorRay(view, clientPoint.X, clientPoint.Y, true);
					return Line.Wrap(ContextHelper.GeometryToContext(this, ray.Ray));
				});
			}
		}

		/// <summary>
		/// Gets the associated layout grid for the current context.
		/// </summary>
		/// <remarks>
		/// Returns <see langword="null"/> if the context has no associated layout grid.
		/// </remarks>
		public LayoutGrid LayoutGrid
		{
			get
			{
				return Result<LayoutGrid>(Access.Read, UseThread.Main, () =>
				{
					var occ = ContextRoot as IOccurrence;
					if (occ is null)
						return null;

					// Only a first-level occurrence of a drawing view has a grid; nested
					// occurrences return null.
					if (occ.Original is IOccurrence)
						return null;

					if (!(occ.RootInstance is OblaLio.Drawing.IDrawingView drawing))
						return null;

					if (!CarGridHelper.TryGetCarGridPresentation(drawing, out ICarGridPresentation presentation))
						return null;

					return LayoutGrid.Wrap(presentation);
				});
			}
		}

		/// <summary>
		/// Sets an option of the tool that is active in this context's window, by name: the tool's
		/// public writable property of that name takes the value, read from its text as written in
		/// the current culture (a number such as "0.5", a flag such as "True"). An option the active
		/// tool does not have, or no active tool, leaves everything as it is.
		/// </summary>
		/// <param name="name">The name of the option.</param>
		/// <param name="value">The option's value, as text.</param>
		public void SetOption(string name, string value)
		{
			Execute(Access.PermittedWrite, UseThread.Main, () =>
			{
				object tool = Subject.ActiveTool;
				var property = tool?.GetType().GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
				if (property == null || !property.CanWrite)
					return;

				var converter = System.ComponentModel.TypeDescriptor.GetConverter(property.PropertyType);
				property.SetValue(tool, converter.ConvertFromString(value));
			});
		}
	}

}
