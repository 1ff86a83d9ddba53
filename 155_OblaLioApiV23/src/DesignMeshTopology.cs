using OblaLio;
using OblaLio.Api;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Represents a topology in a design mesh.
	/// </summary>
	public class DesignMeshTopology : DesignMeshItem, IDesignMeshTopology, IDesignMeshItem, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
	{
		internal DesignMeshTopology(IMeshPoint subject) : base(subject)
		{
		}
		
		new IMeshPoint Subject
		{
			get
			{
				return Unwrap("this", this);
			}
		}
		
		internal static new IMeshPoint Unwrap(string argName, DesignMeshTopology wrapper)
		{
			return DesignMeshItem.Unwrap(argName, (DesignMeshItem) wrapper);
		}
		
		/// <summary>
		/// Returns a moniker that may be used to reference this object at a later time.
		/// </summary>
		public new Moniker<DesignMeshTopology> Moniker
		{
			get
			{
				return OblaLio.Api.V23.Moniker<DesignMeshTopology>.GetMoniker(Subject);
			}
		}
		
		Moniker<IDesignMeshTopology> IDesignMeshTopology.Moniker
		{
			get
			{
				return OblaLio.Api.V23.Moniker<IDesignMeshTopology>.GetMoniker(Subject);
			}
		}
		
		DesignMeshTopology IDesignMeshTopology.Master
		{
			get
			{
				return this;
			}
		}
		
		/// <summary>
		/// Returns the occurrence of this mesh topology in the
		/// specified context.
		/// </summary>
		public new IDesignMeshTopology GetOccurrence(IList<Instance> instancePath)
		{
			return (IDesignMeshTopology) base.GetOccurrence(instancePath);
		}
		
		/// <summary>
		/// Returns the occurrence of this mesh topology in the
		/// specified context.
		/// </summary>
		public new IDesignMeshTopology GetOccurrence(Instance instance)
		{
			return (IDesignMeshTopology) base.GetOccurrence(instance);
		}
		
		/// <summary>
		/// Returns the occurrence of this mesh topology in the
		/// specified context.
		/// </summary>
		public new IDesignMeshTopology GetOccurrence(IDocObject companionOcc)
		{
			return (IDesignMeshTopology) base.GetOccurrence(companionOcc);
		}
		
		/// <summary>
		/// Returns the tracked topology.
		/// </summary>
		public MeshTopology Topology
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => MeshPointHelper.GetTopology(Subject));
			}
		}
		
		[Extension(typeof(IMeshPoint))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignMeshTopology((IMeshPoint) subject);
			}
		}
	}
}
