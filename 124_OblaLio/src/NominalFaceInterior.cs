/*
 * Wraps a parent nominal face and a set of nominal faces as one evaluation. Create maps both to
 * their masters, builds the proxy there and returns the parent's equivalent occurrence of it.
 * Occurrences are FaceGroupProxyOcc objects built on a transform instance, and monikers are
 * stateless FaceGroupProxyMoniker objects that resolve to nothing.
 */
using OblaLio.ElroNia;
using System;
using System.Collections.Generic;
using System.Resources;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;


namespace OblaLio
{
	public class FaceGroupProxy : ImplicitEvaluation<IFaceGroupProxy>, IFaceGroupProxy
	{
		private FaceGroupProxy(INominalFace parent, ICollection<INominalFace> faces) : base(parent)
		{ 
			this.faces = faces;
		}

		public static IFaceGroupProxy Create(INominalFace parent, ICollection<INominalFace> faces)
		{
			Argument.IsNotNull("parent", parent);
			// The proxy is built on the master side so that it is created once per master,
			// whichever occurrence Create is called with.
			INominalFace masterParent = parent.GetMaster<INominalFace>();
			ICollection<INominalFace> parentFaces = faces.GetMasters<INominalFace>();

			IFaceGroupProxy masterTarget = new FaceGroupProxy(masterParent, parentFaces);

			return parent.GetEquivalentOccurrence(masterTarget);
		}

		public INominalFace Parent
		{
			get
			{
				// The cast holds because the constructor passes an INominalFace as the parent to
				// the base class.
				return (INominalFace)base.Parent;
			}
		}

		public ICollection<INominalFace> Faces
		{
			get
			{
				return this.faces;
			}
		}

		public override void Delete()
		{
		}

		/// <summary>
		/// Delete does nothing, so the deleted state follows the parent face alone.
		/// </summary>
		public bool IsDeleted
		{
			get
			{
				return Parent.IsDeleted;
			}
		}
		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
		{
			// A new moniker is made whatever the source context, since it carries no data.
			return new FaceGroupProxyMoniker<TEvaluation>();
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// The instance must be an ITransformInstance, or the cast throws InvalidCastException.
			return new FaceGroupProxyOcc((ITransformInstance)instance, this);
		}

		public IMoniker<IFaceGroupProxy> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IFaceGroupProxy>(sourceContext);
		}

		private readonly ICollection<INominalFace> faces;
	}

	// dummy moniker
	[Serializable]
	public class FaceGroupProxyMoniker<TEvaluation> : IMoniker<TEvaluation>, IMoniker where TEvaluation : class, IEvaluation
	{
		public FaceGroupProxyMoniker() { }
		public TEvaluation Resolve(IEvalContext context)
		{
			// TEvaluation is a class, so the result is null for any context.
			return default(TEvaluation);
		}

		public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
		{
			throw new NotImplementedException();
		}

		IEvaluation IMoniker.Resolve(IEvalContext context)
		{
			throw new NotImplementedException();
		}

		ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
		{
			throw new NotImplementedException();
		}

		public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			throw new NotImplementedException();
		}

		public bool ResolvesTo(IEvaluation eval)
		{
			throw new NotImplementedException();
		}

		public bool HasInterDocRelationship
		{
			get { throw new NotImplementedException(); }
		}

		public InterDocRelationship InterDocRelationship
		{
			get { throw new NotImplementedException(); }
		}

		public bool SupportsMonikerSurvivors
		{
			get { throw new NotImplementedException(); }
		}

		public bool IsResolvable(IDocument doc, IDefinition def)
		{
			return false;
		}

		public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
			where TOtherEvaluation : class, IEvaluation
		{
			// Conversion only changes the type argument, because the moniker has no state to copy.
			return new FaceGroupProxyMoniker<TOtherEvaluation>();
		}

		public bool IsCanonical
		{
			get
			{
				return true;
			}
		}
	}
}
