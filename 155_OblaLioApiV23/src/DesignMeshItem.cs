using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Represents the general <see cref="DesignMeshItemGeneral"/> class.
	/// </summary>
	internal abstract class DesignMeshItemGeneral : DocObjectGeneral, IDesignMeshItem, Modeler.IMeshPoint
	{
		/// <summary>
		/// Picks the wrapper type for a mesh point occurrence from its code, so one entry point
		/// yields topology, region, loop or mesh wrappers.
		/// </summary>
		[Extension(typeof(IMeshPointOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				var item = (IMeshPointOcc) subject;
				switch (item.Code)
				{
					// Unknown and single vertex or edge codes all become topology wrappers.
					case MeshPointCode.Unknown:
					case MeshPointCode.V0:
					case MeshPointCode.V1:
					case MeshPointCode.V2:
					case MeshPointCode.E0:
					case MeshPointCode.E1:
					case MeshPointCode.E2:
						return topyCreator.CreateWrapper(subject);
					// An area of one facet is treated as a single face; only areas of several
					// facets become regions.
					case MeshPointCode.FacetArea:
						if (item.Facets.Count == 1)
							return topyCreator.CreateWrapper(subject);
						return regionCreator.CreateWrapper(subject);
					// A loop is used only when hit info exists and its edge count is not one; a
					// null hit info or exactly one edge gives a topology wrapper.
					case MeshPointCode.EdgeArea:
						if (item.MeshHitInfoInternal != null &&
						    item.MeshHitInfoInternal.Edges.Length != 1)
						{
							return loopCreator.CreateWrapper(subject);
						}
						return topyCreator.CreateWrapper(subject);
					// The whole mesh is wrapped from the parent, not from the point itself.
					case MeshPointCode.Mesh:
						return meshCreator.CreateWrapper(item.Parent);
					// Codes not listed produce no wrapper.
					default:
						return null;
				}
			}
		} // class 

		#region IBase Members

		internal DesignMeshItemGeneral(IMeshPointOcc subject) : base(subject) { }

		#endregion

		/// <summary>
		/// Unwraps through the shared helper, not through RawSubject.
		/// </summary>
		IMeshPointOcc Subject { get { return (IMeshPointOcc)Unwrap("this", this); } }

		#region Conversion methods

		internal static new IDesignMeshItem Wrap(IMeshPoint subject)
		{
			return (IDesignMeshItem)DocObjectGeneral.Wrap(subject);
		}

		internal static new IMeshPoint Unwrap(string argName, IDesignMeshItem wrapper)
		{
			return (IMeshPoint)DocObjectGeneral.Unwrap(argName, wrapper);
		}

		internal static new IList<IMeshPoint> Unwrap(string argName, IList<IDesignMeshItem> wrappers)
		{
			return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
		}

		#endregion

		/// <summary>
		/// Returns an object that can get the object wrapped by this object after disposing this object.  Useful for Undo/Redo or checked for when used with <see cref="IDocument.Capture"/>.
		/// </summary>
		/// <remarks>Only objects in a document will return a valid moniker.</remarks>
		/// <value>A moniker for the <see cref="IDocObject"/> or null if unable.</value>
		public Moniker<IDesignMeshItem> Moniker
		{
			get { return global::OblaLio.Api.V23.Moniker<IDesignMeshItem>.GetMoniker(this.Subject); }
		}

		/// <summary>
		/// 	<para>Gets the master <see cref="DesignMeshItem"/> for which this item is either the same object or an occurrence of.  For a given object that is a master or occurrence, call Master multiple times until the same value is returned (it can be called twice at most) to locate the true master for that object.</para>
		/// </summary>
		/// <value>The <see cref="DesignMeshItem"/>.</value>
		public new DesignMeshItem Master
		{
			get { return (DesignMeshItem)base.Master; }
		}

		/// <overloads>
        /// <para>Gets the occurrence for this item for the supplied path to it.</para></overloads>
		///<summary>
		/// <para>Gets the occurrence for this item for the supplied path to it.</para>
		///</summary>
        ///<param name="instancePath"><para>The path, in order from the main design view impact, to the occurrence of interest.</para></param>
		///<returns><para>The occurrence.</para></returns>
		public new IDesignMeshItem GetOccurrence(IList<Instance> instancePath)
		{
			return base.GetOccurrence(instancePath) as IDesignMeshItem;
		}

		///<summary>
        /// <para>Gets the occurrence for this item whose own occurrence chain ends at the occurrence of the given instance.</para>
		///</summary>
        ///<param name="instance"><para>The instance whose occurrence is being sought.</para></param>
		///<returns><para>The occurrence.</para></returns>
		public new IDesignMeshItem GetOccurrence(Instance instance)
		{
			return base.GetOccurrence(instance) as IDesignMeshItem;
		}

		///<summary>
        /// <para>Gets the occurrence for this item whose own occurrence chain ends at the occurrence of the given other occurrence.</para>
		///</summary>
        ///<param name="companionOcc"><para>The occurrence to whom the returned occurrence should be related.</para></param>
		///<returns><para>The occurrence.</para></returns>
		public new IDesignMeshItem GetOccurrence(IDocObject companionOcc)
		{
			return base.GetOccurrence(companionOcc) as IDesignMeshItem;
		}

		/// <summary>
        /// <para>Gets the <see cref="IDesignMesh"/> that this design mesh item belongs to.  Null if this is a master object but not a model object (only a model object has a parent).</para>
		/// </summary>
		/// <value>The <see cref="IDesignMesh"/> that this design mesh item belongs to.</value>
		public new IDesignMesh Parent
		{
			get { return (IDesignMesh)base.Parent; }
		}

		/// <summary>
		/// Built once and shared by all calls to the switch above.
		/// </summary>
		private static readonly WrapperCreator<IEvaluation, IDocObject> meshCreator = new DesignMeshGeneral.Creator();
		private static readonly WrapperCreator<IEvaluation, IDocObject> topyCreator = new DesignMeshTopologyGeneral.Creator();
		private static readonly WrapperCreator<IEvaluation, IDocObject> regionCreator = new DesignMeshRegionGeneral.Creator();
		private static readonly WrapperCreator<IEvaluation, IDocObject> loopCreator = new DesignMeshLoopGeneral.Creator();
	} // class 

	/// <summary>
	/// Represents the public <see cref="DesignMeshItem"/> class.
	/// </summary>
	public abstract class DesignMeshItem : DocObject, IDesignMeshItem, Modeler.IMeshPoint
	{
		/// <summary>
		/// Same dispatch as the occurrence creator, with one difference for facet areas.
		/// </summary>
		[Extension(typeof(IMeshPoint))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				var item = (IMeshPoint)subject;
				switch (item.Code)
				{
					case MeshPointCode.Unknown:
					case MeshPointCode.V0:
					case MeshPointCode.V1:
					case MeshPointCode.V2:
					case MeshPointCode.E0:
					case MeshPointCode.E1:
					case MeshPointCode.E2:
						return topyCreator.CreateWrapper(subject);
					// Unlike the occurrence creator, a facet area always becomes a region here,
					// even with one facet.
					case MeshPointCode.FacetArea:
						return regionCreator.CreateWrapper(subject);
					case MeshPointCode.EdgeArea:
						if (item.MeshHitInfoInternal != null &&
						    item.MeshHitInfoInternal.Edges.Length != 1)
						{
							return loopCreator.CreateWrapper(subject);
						}
						return topyCreator.CreateWrapper(subject);
					case MeshPointCode.Mesh:
						// The whole mesh is wrapped from the parent, not from the point itself.
						return meshCreator.CreateWrapper(item.Parent);
					default:
						return null;
				}
			}
		} // class 

		#region IBase Members

		internal DesignMeshItem(IMeshPoint subject)
			: base(subject)
		{
		}

		#endregion
		IMeshPoint Subject { get { return Unwrap("this", this); } }

		#region Conversion methods

		internal static new IMeshPoint Unwrap(string argName, DesignMeshItem wrapper)
		{
			return (IMeshPoint)DocObject.Unwrap(argName, wrapper);
		}

		#endregion

		/// <summary>
		/// Returns an object that can get the object wrapped by this object after disposing this object.  Useful for Undo/Redo or checked for when used with <see cref="IDocument.Capture"/>.
		/// </summary>
		/// <remarks>Only objects in a document will return a valid moniker.</remarks>
		/// <value>A moniker for the <see cref="IDocObject"/> or null if unable.</value>
		public Moniker<DesignMeshItem> Moniker
		{
			get { return global::OblaLio.Api.V23.Moniker<DesignMeshItem>.GetMoniker(this.Subject); }
		}

		Moniker<IDesignMeshItem> IDesignMeshItem.Moniker
		{
			get { return global::OblaLio.Api.V23.Moniker<IDesignMeshItem>.GetMoniker(this.Subject); }
		}

		/// <summary>
		/// 	<para>Gets the master <see cref="DesignMeshItem"/> for which this item is either the same object or an occurrence of.  For a given object that is a master or occurrence, call Master multiple times until the same value is returned (it can be called twice at most) to locate the true master for that object.</para>
		/// </summary>
		/// <value>The <see cref="DesignMeshItem"/>.</value>
		DesignMeshItem IDesignMeshItem.Master
		{
			// A master is its own master, so a second call returns the same object.
			get { return this; }
		}

		/// <overloads>
        /// <para>Gets the occurrence for this item for the supplied path to it.</para></overloads>
		///<summary>
		/// <para>Gets the occurrence for this item for the supplied path to it.</para>
		///</summary>
        ///<param name="instancePath"><para>The path, in order from the main design view impact, to the occurrence of interest.</para></param>
		///<returns><para>The occurrence.</para></returns>
		public new IDesignMeshItem GetOccurrence(IList<Instance> instancePath)
		{
			return base.GetOccurrence(instancePath) as IDesignMeshItem;
		}

		///<summary>
        /// <para>Gets the occurrence for this item whose own occurrence chain ends at the occurrence of the given instance.</para>
		///</summary>
        ///<param name="instance"><para>The instance whose occurrence is being sought.</para></param>
		///<returns><para>The occurrence.</para></returns>
		public new IDesignMeshItem GetOccurrence(Instance instance)
		{
			return base.GetOccurrence(instance) as IDesignMeshItem;
		}

		///<summary>
        /// <para>Gets the occurrence for this item whose own occurrence chain ends at the occurrence of the given other occurrence.</para>
		///</summary>
        ///<param name="companionOcc"><para>The occurrence to whom the returned occurrence should be related.</para></param>
		///<returns><para>The occurrence.</para></returns>
		public new IDesignMeshItem GetOccurrence(IDocObject companionOcc)
		{
			return base.GetOccurrence(companionOcc) as IDesignMeshItem;
		}

		/// <summary>
        /// <para>Gets the <see cref="IDesignMesh"/> that this design mesh item belongs to.  Null if this is a master object but not a model object (only a model object has a parent).</para>
		/// </summary>
		/// <value>The <see cref="IDesignMesh"/> that this design mesh item belongs to.</value>
		public new DesignMesh Parent
		{
			get { return (DesignMesh)base.Parent; }
		}

		/// <summary>
		/// Gets the <see cref="IDesignMesh"/> that this design mesh item belongs to.  Null if this is a master object but not a model object (only a model object has a parent).
		/// </summary>
		/// <value>The <see cref="IDesignMesh"/> that this design mesh item belongs to.</value>
		IDesignMesh IDesignMeshItem.Parent
		{
			get { return Parent; }
		}

		/// <summary>
		/// These creators build master wrappers, while the occurrence class uses the general
		/// creators.
		/// </summary>
		private static readonly WrapperCreator<IEvaluation, IDocObject> meshCreator = new DesignMesh.Creator();
		private static readonly WrapperCreator<IEvaluation, IDocObject> topyCreator = new DesignMeshTopology.Creator();
		private static readonly WrapperCreator<IEvaluation, IDocObject> regionCreator = new DesignMeshRegion.Creator();
		private static readonly WrapperCreator<IEvaluation, IDocObject> loopCreator = new DesignMeshLoop.Creator();
	} // class 
} // namespace
