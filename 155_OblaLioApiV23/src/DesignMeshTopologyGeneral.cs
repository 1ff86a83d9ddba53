using OblaLio;
using OblaLio.Api;
using OblaLio.Api.V23;
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Wraps an occurrence of a design mesh topology, such as one seen through an assembly
	/// instance. DesignMeshTopology is the wrapper for the master itself.
	/// </summary>
	class DesignMeshTopologyGeneral : DesignMeshItemGeneral, IDesignMeshTopology, IDesignMeshItem, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
	{
		internal DesignMeshTopologyGeneral(IMeshPointOcc subject) : base(subject)
		{
		}

		new IMeshPointOcc Subject
		{
			get
			{
				return (IMeshPointOcc) Unwrap("this", (IDesignMeshTopology) this);
			}
		}

		internal static new IDesignMeshTopology Wrap(IMeshPoint subject)
		{
			return (IDesignMeshTopology) DesignMeshItemGeneral.Wrap(subject);
		}

		public new Moniker<IDesignMeshTopology> Moniker
		{
			get
			{
				return OblaLio.Api.V23.Moniker<IDesignMeshTopology>.GetMoniker(Subject);
			}
		}

		new public DesignMeshTopology Master
		{
			get
			{
				return (DesignMeshTopology) base.Master;
			}
		}

		public OblaLio.Api.V23.Modeler.MeshTopology Topology
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => MeshPointHelper.GetTopology(Subject));
			}
		}

		[Extension(typeof(IMeshPointOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignMeshTopologyGeneral((IMeshPointOcc) subject);
			}
		}
	}
}
