using OblaLio;
using OblaLio.Api;
using OblaLio.Api.V23;
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Represents a region of a design mesh: a group of its faces tracked by a mesh point.
	/// </summary>
	public class DesignMeshRegion : DesignMeshItem, IDesignMeshRegion, IDesignMeshItem, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
	{
		internal DesignMeshRegion(IMeshPoint subject) : base(subject)
		{
		}

		internal static new IMeshPoint Unwrap(string argName, DesignMeshRegion wrapper)
		{
			return DesignMeshItem.Unwrap(argName, (DesignMeshItem) wrapper);
		}

		/// <summary>
		/// Returns the faces that the region tracks.
		/// </summary>
		public ICollection<OblaLio.Api.V23.Modeler.MeshFace> Faces
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => MeshPointHelper.GetFaces(Unwrap("this", this)));
			}
		}

		/// <summary>
		/// Returns the occurrence of this mesh region in the
		/// specified context.
		/// </summary>
		public new IDesignMeshRegion GetOccurrence(IDocObject companionOcc)
		{
			return (IDesignMeshRegion) base.GetOccurrence(companionOcc);
		}

		/// <summary>
		/// Registers this creator for IMeshPoint subjects, the master counterpart of the General
		/// creator.
		/// </summary>
		[Extension(typeof(IMeshPoint))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignMeshRegion((IMeshPoint) subject);
			}
		}
	}
}
