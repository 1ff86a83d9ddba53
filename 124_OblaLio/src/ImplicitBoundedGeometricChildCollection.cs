/*
 * Presents the TChild children of an evaluation as one implicit bounded geometric, together with a
 * moniker that names that collection through its parent's moniker. TryCreate caches one collection
 * per context and parent moniker. For an occurrence, it builds the collection on the original and
 * maps it to the equivalent occurrence. The moniker resolves by resolving the parent and calling
 * TryCreate through a delegate built once by reflection. Spatial queries combine the children's
 * bounded geometries into a BoundedSpatialCollection, and deletion and update state follow the
 * parent and its children.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
	[Serializable]
	class ImplicitBoundedGeometricChildCollectionMoniker<TEvaluation, TChild> : Moniker<TEvaluation>
		where TEvaluation : class, IEvaluation
		where TChild : class, IEvaluation
	{
		/// <summary>
		/// Built once per closed TEvaluation/TChild pair through Singleton. It finds
		/// ImplicitBoundedGeometricChildCollection&lt;TChild&gt;.TryCreate(IEvaluation) by
		/// reflection and binds it to a delegate, since the moniker's TChild constraint cannot name
		/// that type directly.
		/// </summary>
		private class TypeInformation
		{
			#region Creation
			private readonly Type evaluationType;
			private TypeInformation()
			{
				try
				{
					evaluationType = typeof(ImplicitBoundedGeometricChildCollection<>).MakeGenericType(typeof(TChild));
					var tryCreateMethod = evaluationType.GetMethod("TryCreate", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(IEvaluation)}, null);
					tryCreate = (GetEvaluationDelegate)Delegate.CreateDelegate(typeof(GetEvaluationDelegate), tryCreateMethod);
				}
				catch (Exception)
				{
					// MakeGenericType throws when TChild does not meet the collection's
					// constraints, and CreateDelegate throws when the method is not found. Either
					// way the type is cleared, IsValid is false, and TryCreate returns null.
					evaluationType = null;
				}
			}

			internal static TypeInformation Instance
			{
				get { return Singleton<TypeInformation>.Instance; }
			}
			#endregion

			public bool IsValid
			{
				get { return evaluationType != null; }
			}

			public Type EvaluationType
			{
				get { return evaluationType; }
			}

			public delegate IEvaluation GetEvaluationDelegate(IEvaluation eval);
			private readonly TypeInformation.GetEvaluationDelegate tryCreate;

			public IEvaluation TryCreate(IEvaluation parent)
			{
				if (tryCreate == null)
					return null;
				return tryCreate(parent);
			}
		}

		#region Construction
		protected ImplicitBoundedGeometricChildCollectionMoniker()
		{
		}

		public ImplicitBoundedGeometricChildCollectionMoniker(IMoniker<IEvaluation> parentMoniker)
		{
			this.parentMoniker = parentMoniker;
		}

		private ImplicitBoundedGeometricChildCollectionMoniker(IMoniker parentMoniker)
		{
			this.parentMoniker = parentMoniker;
		}
		#endregion

		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;
			var other = obj as ImplicitBoundedGeometricChildCollectionMoniker<TEvaluation, TChild>;
			// The exact runtime type must match, so a moniker converted to another TEvaluation
			// never equals the original. Beyond that, equality rests only on the parent monikers.
			if (other == null || obj.GetType() != GetType())
				return false;
			return Equals(this.parentMoniker, other.parentMoniker);
		}

		public override int GetHashCode()
		{
			// Combines the runtime type with the parent moniker, matching the two things Equals
			// compares.
			int hashCode = GetType().GetHashCode();
			if (parentMoniker != null)
				hashCode ^= parentMoniker.GetHashCode();
			return hashCode;
		}

		#region Properties
		protected sealed override bool HasInterDocRelationshipCore
		{
			get
			{
				return parentMoniker != null && parentMoniker.HasInterDocRelationship;
			}
		}

		public sealed override InterDocRelationship InterDocRelationship
		{
			get
			{
				if (parentMoniker == null)
					return null;
				return parentMoniker.InterDocRelationship;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Resolves the parent first. A null moniker, an unresolved parent or an invalid
		/// TypeInformation gives null.
		/// </summary>
		public override IEvaluation Resolve(IEvalContext context)
		{
			if (parentMoniker == null)
				return null;
			IEvaluation parent = parentMoniker.Resolve(context);
			if (parent == null)
				return null;
			return TypeInformation.Instance.TryCreate(parent);
		}

		public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
		{
			LazyList<IEvaluation> list = new LazyList<IEvaluation>();
			// Each surviving parent that yields a collection adds one entry; parents that yield
			// null are skipped.
			foreach (IEvaluation parent in parentMoniker.ResolveSurvivors(context))
			{
				IEvaluation result = TypeInformation.Instance.TryCreate(parent);
				if (result != null)
					list.Add(result);
			}
			return list.List;
		}

		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			if (parentMoniker == null)
				return false;
			return parentMoniker.IsResolvable(doc, def);
		}

		public override bool ResolvesTo(IEvaluation eval)
		{
			if (eval == null || parentMoniker == null)
				return false;
			// The evaluation must be exactly the reflected collection type, and its parent must
			// carry an equal moniker.
			if (eval.GetType() != TypeInformation.Instance.EvaluationType)
				return false;
			return Equals(parentMoniker, eval.Parent.Moniker);
		}

		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			return new ImplicitBoundedGeometricChildCollectionMoniker<TOtherEvaluation, TChild>(parentMoniker);
		}
		#endregion
		private IMoniker parentMoniker;
	}

	public class ImplicitBoundedGeometricChildCollection<TChild> : ImplicitEvaluation<IBoundedGeometricChildCollection<TChild>>, IBoundedGeometricChildCollection<TChild>, IBoundedGeometric where TChild : class, IBoundedGeometric
	{
		#region Cache

		/// <summary>
		/// Two-level table: one dictionary per evaluation context, each mapping a parent moniker to
		/// its collection, so repeated TryCreate calls for one parent in one context return the
		/// same instance.
		/// </summary>
		private class BoundedChildCache
		{
			private readonly WeakKeyDictionary<IEvalContext, WeakDictionary<IMoniker<IEvaluation>, ImplicitBoundedGeometricChildCollection<TChild>>> table;

			private BoundedChildCache()
			{
				table = new WeakKeyDictionary<IEvalContext, WeakDictionary<IMoniker<IEvaluation>, ImplicitBoundedGeometricChildCollection<TChild>>>();
			}

			public static BoundedChildCache Instance
			{
				get { return Singleton<BoundedChildCache>.Instance; }
			}

			/// <summary>
			/// Creates and stores the inner dictionary the first time a context is seen.
			/// </summary>
			public WeakDictionary<IMoniker<IEvaluation>, ImplicitBoundedGeometricChildCollection<TChild>> DemandContextCache(IEvalContext context)
			{
				WeakDictionary<IMoniker<IEvaluation>, ImplicitBoundedGeometricChildCollection<TChild>> result;
				if (!table.TryGetValue(context, out result))
				{
					result = new WeakDictionary<IMoniker<IEvaluation>, ImplicitBoundedGeometricChildCollection<TChild>>();
					table[context] = result;
				}
				return result;
			}
		}
		#endregion

		#region Construction
		private static ImplicitBoundedGeometricChildCollection<TChild> TryCreateMaster(IEvaluation parent)
		{
			WeakDictionary<IMoniker<IEvaluation>, ImplicitBoundedGeometricChildCollection<TChild>> cache = BoundedChildCache.Instance.DemandContextCache(parent.Context);
			ImplicitBoundedGeometricChildCollection<TChild> result;
			// IsDeleted is computed live from the parent's children. A cached collection is kept
			// even while deleted and is returned again once TChild children appear.
			if (cache.TryGetValue(parent.Moniker, out result))
				return !result.IsDeleted ? result : null;
			result = new ImplicitBoundedGeometricChildCollection<TChild>(parent);
			cache[parent.Moniker] = result;
			return !result.IsDeleted ? result : null;
		}

		/// <summary>
		/// An occurrence parent recurses on its original, which may itself be an occurrence, until
		/// a master is reached. The master collection is then mapped to the occurrence equivalent
		/// to this parent, and a null parent returns null.
		/// </summary>
		public static IBoundedGeometricChildCollection<TChild> TryCreate(IEvaluation parent)
		{
			if (parent == null)
				return null;
			IOccurrence parentOcc = parent as IOccurrence;
			if (parentOcc != null)
			{
				IBoundedGeometricChildCollection<TChild> childOriginal = ImplicitBoundedGeometricChildCollection<TChild>.TryCreate(parentOcc.Original);
				if (childOriginal == null)
					return null;
				return parentOcc.GetEquivalentOccurrence(childOriginal);
			}
			return ImplicitBoundedGeometricChildCollection<TChild>.TryCreateMaster(parent);
		}

		protected ImplicitBoundedGeometricChildCollection(IEvaluation parent)
			: base(parent)
		{
		}
		#endregion

		/// <summary>
		/// The moniker depends only on the parent's moniker; sourceContext is not used.
		/// </summary>
		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext) 
		{
			return new ImplicitBoundedGeometricChildCollectionMoniker<TEvaluation,TChild>(Parent.Moniker);
		}

		IEnumerable<OblaLio.Geometry.IBoundedSpatial> BoundedGeometries
		{
			get
			{
				// A child that is itself an IBoundedSpatial is used directly. Otherwise its
				// bounded geometry is used, and a child with neither is skipped. The sequence is
				// lazy, so each enumeration reads the parent's children again.
				foreach (TChild geom in this.BoundedGeometrics)
				{
					OblaLio.Geometry.IBoundedSpatial spatial = geom as OblaLio.Geometry.IBoundedSpatial;
					if (spatial != null)
					{
						yield return spatial;
						continue;
					}
					OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan bounds;
					if (geom.TryGetBoundedGeometry(out bounds))
						yield return bounds;
				}
			}
		}

		IList<TChild> BoundedGeometrics
		{
			get 
			{
				IEvaluation parent = Parent;
				// A missing or deleted parent gives an empty list instead of null, so callers can
				// enumerate without checks.
				if (parent == null || parent.IsDeleted)
					return EmptyList<TChild>.Default;
				return parent.GetChildren<TChild>();
			}
		}

		public bool IsDeleted
		{
			get
			{
				IEvaluation parent = Parent;
				if (parent == null || parent.IsDeleted)
					return true;
				// Having no children of type TChild counts as deleted, just as a missing or
				// deleted parent does.
				return BoundedGeometrics.Count < 1;
			}
		}

		public void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
			// Folds each child's update state into state, so the recorded state covers the
			// children as well as this evaluation.
			foreach (TChild child in this.BoundedGeometrics)
				state.AddState(child.UpdateState);
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{ 
			// The instance must be an ITransformInstance, or the cast throws.
			return new ImplicitBoundedGeometricChildCollectionOcc<TChild>((ITransformInstance)instance,this);
		}
		
		#region IBoundedGeometricChildCollection<TChild> Members

		public IMoniker<IBoundedGeometricChildCollection<TChild>> Moniker
		{
			get { return GetMoniker<IBoundedGeometricChildCollection<TChild>>(Context); }
		}

		public IMoniker<IBoundedGeometricChildCollection<TChild>> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IBoundedGeometricChildCollection<TChild>>(sourceContext);
		}
		#endregion

		#region IBoundedGeometric Members

		IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
		{
			get { return GetMoniker<IBoundedGeometric>(Context); }
		}

		IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IBoundedGeometric>(sourceContext);
		}

		public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
		{
			// Always succeeds, even with no children, and returns a new collection rather than
			// this. That keeps BoundedGeometricHelper's self-reference check from throwing for
			// ProjectPoint and ContainsPoint.
			boundedSpatial = new BoundedSpatialCollection(this.BoundedGeometries);
			return true;
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			IBoundedSpatialWithExtremePointsAndSpan bounds;
			if (!this.TryGetBoundedGeometry(out bounds))
				return TryGetHelper.Failed(out extremePoint);
			// Same as the overload below, but calls the BoundedSpatialHelper overload without a
			// ModelerBehavior.
			return Modeler.BoundedSpatialHelper.TryGetExtremePoint(bounds, dir1, dir2, dir3, out extremePoint);
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			IBoundedSpatialWithExtremePointsAndSpan bounds;
			if (!this.TryGetBoundedGeometry(out bounds))
				return TryGetHelper.Failed(out extremePoint);
			return Modeler.BoundedSpatialHelper.TryGetExtremePoint(bounds, dir1, dir2, dir3, modelerBehavior, out extremePoint);
		}
		#endregion

		#region IBounded Members

		public Box GetBoundingBox(Matrix trans)
		{
			IBoundedSpatialWithExtremePointsAndSpan boundedSpatial;
			if (this.TryGetBoundedGeometry(out boundedSpatial))
				return boundedSpatial.GetBoundingBox(trans);
			return Box.Empty;
		}
		#endregion

		#region ISpatial Members

		public Point3D ProjectPoint(Point3D point)
		{
			// Goes through the helper, which asks TryGetBoundedGeometry for the combined children
			// and projects onto them.
			return BoundedGeometricHelper.ProjectPoint(this, point);
		}

		public bool ContainsPoint(Point3D point)
		{
			return BoundedGeometricHelper.ContainsPoint(this, point);
		}
		#endregion

		#region IHasMoniker<IBoundedGeometric> Members

		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
		{
			get { return GetMoniker<IBoundedGeometric>(Context); }
		}

		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IBoundedGeometric>(sourceContext);
		}
		#endregion
	}
}
