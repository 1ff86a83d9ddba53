using OblaLio;
using OblaLio.Api;
using OblaLio.Api.V23;
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Wraps an occurrence of a design mesh region, such as a region seen through an assembly
	/// instance. DesignMeshRegion is the wrapper for the master region itself.
	/// </summary>
	class DesignMeshRegionGeneral : DesignMeshItemGeneral, IDesignMeshRegion, IDesignMeshItem, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
	{
		internal DesignMeshRegionGeneral(IMeshPointOcc subject) : base(subject)
		{
		}

		/// <summary>
		/// The base Wrap picks the wrapper from the subject's runtime type through the registered
		/// creators; the cast assumes that creator yields an IDesignMeshRegion for this subject.
		/// </summary>
		internal static new IDesignMeshRegion Wrap(IMeshPoint subject)
		{
			return (IDesignMeshRegion) DesignMeshItemGeneral.Wrap(subject);
		}

		public ICollection<OblaLio.Api.V23.Modeler.MeshFace> Faces
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => MeshPointHelper.GetFaces(Unwrap("this", (IDesignMeshRegion) this)));
			}
		}

		/// <summary>
		/// Registers this creator for IMeshPointOcc subjects, so occurrences in assembly context
		/// get the General wrapper while masters get DesignMeshRegion.
		/// </summary>
		[Extension(typeof(IMeshPointOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignMeshRegionGeneral((IMeshPointOcc) subject);
			}
		}
	}
}
