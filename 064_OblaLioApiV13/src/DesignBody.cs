using System;
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;
using OblaLio.Collections;
using Body = OblaLio.Api.V13.Modeler.Body;
using Frame = OblaLio.Api.V13.Geometry.Frame;
using Matrix = OblaLio.Api.V13.Geometry.Matrix;

namespace OblaLio.Api.V13
{
	/// <summary>
	/// A design body of a part: a solid or sheet body with its design faces and edges
	/// (IDesignBody.Master).
	/// </summary>
	public class DesignBody : DocObject, IDesignBody, IHasLayer
	{
		internal DesignBody(INominalBody subject) : base(subject)
		{
		}

		/// <summary>
		/// Goes through DocObject.Unwrap, so any member using Subject throws once the body has
		/// been deleted.
		/// </summary>
		new INominalBody Subject
		{
			get { return Unwrap("this", this); }
		}

		#region Static Members

		internal new static DesignBody Wrap(INominalBody subject)
		{
			return (DesignBody)DocObject.Wrap((IEvaluation)subject);
		}

		internal static ICollection<DesignBody> Wrap(ICollection<INominalBody> subjects)
		{
			return CollectionHelper.ToArray<INominalBody, DesignBody>(subjects, Wrap);
		}

		internal new static INominalBody Unwrap(string argName, DesignBody wrapper)
		{
			return (INominalBody)DocObject.Unwrap(argName, (DocObject)wrapper);
		}

		#endregion

		protected override IDocObject[] GetChildren(Type childType)
		{
			if (TypeHelper.IsType<IDesignFace>(childType))
				return DocObjectHelper.Filter(Faces, childType);
			if (TypeHelper.IsType<IDesignEdge>(childType))
				return DocObjectHelper.Filter(Edges, childType);
			return base.GetChildren(childType);
		}

		#region IDesignBody Members

		public new Moniker<DesignBody> Moniker
		{
			get { return Moniker<DesignBody>.GetMoniker(Subject); }
		}

		Moniker<IDesignBody> IDesignBody.Moniker
		{
			get { return Moniker<IDesignBody>.GetMoniker(Subject); }
		}

		/// <summary>
		/// A body wrapper is never an occurrence: it is its own master and has no original.
		/// </summary>
		DesignBody IDesignBody.Master
		{
			get { return this; }
		}

		IDesignBody IDesignBody.Original
		{
			get { return null; }
		}

		public new IDesignBody GetOccurrence(IList<Instance> instancePath)
		{
			return (IDesignBody)base.GetOccurrence(instancePath);
		}

		public new IDesignBody GetOccurrence(Instance instance)
		{
			return (IDesignBody)base.GetOccurrence(instance);
		}

		public new IDesignBody GetOccurrence(IDocObject companionOcc)
		{
			return (IDesignBody)base.GetOccurrence(companionOcc);
		}

		public new Part Parent
		{
			get { return (Part)base.Parent; }
		}

		IPart IDesignBody.Parent
		{
			get { return Parent; }
		}

		public ICollection<DesignFace> Faces
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return DesignFace.Wrap(Subject.Faces); }); }
		}

		ICollection<IDesignFace> IDesignBody.Faces
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return DesignFaceGeneral.Wrap(Subject.Faces); }); }
		}

		public ICollection<DesignEdge> Edges
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return DesignEdge.Wrap(Subject.Edges); }); }
		}

		ICollection<IDesignEdge> IDesignBody.Edges
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return DesignEdgeGeneral.Wrap(Subject.Edges); }); }
		}

		/// <summary>
		/// The rendering style from the body's fill style: a body that inherits its fill style
		/// keeps the default; wireframe and any other style count as opaque.
		/// </summary>
		public BodyStyle Style
		{
			get
			{
				return RemoteObject.Result(Access.Read, UseThread.Any, delegate
				{
					switch (OblaLio.UserInterface.AppearanceHelper.GetFillStyle(Subject, null))
					{
						default:
							return BodyStyle.Opaque;
						case FillStyle.Transparent:
							return BodyStyle.Transparent;
						case FillStyle.SurfaceColor:
							return BodyStyle.Metal;
						case FillStyle.Inherit:
							return BodyStyle.Default;
					}
				});
			}
		}

		public void Transform(Matrix trans)
		{
			RemoteObject.Execute(Access.Write, UseThread.Any, delegate { ((OblaLio.Geometry.ITransformable)Subject).Transform(Matrix.Unwrap("trans", trans)); });
		}

		/// <summary>
		/// Scales the body by a factor along each axis of the frame; the factors are checked
		/// before anything changes.
		/// </summary>
		public void Scale(Frame frame, double scaleX, double scaleY, double scaleZ)
		{
			Argument.LengthIsPositive("scaleX", scaleX);
			Argument.LengthIsPositive("scaleY", scaleY);
			Argument.LengthIsPositive("scaleZ", scaleZ);
			RemoteObject.Execute(Access.Write, UseThread.Any, delegate
			{
				((OblaLio.Geometry.IScalable)Subject).Scale(new OblaLio.Geometry.NonUniformScale(Frame.Unwrap("frame", frame), new OblaLio.Geometry.Vector(scaleX, scaleY, scaleZ)));
			});
		}

		/// <summary>
		/// The body's modeler body.
		/// </summary>
		public Body Shape
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Body.Wrap(Subject.Form.Body); }); }
		}

		ITrimmedSpace IHasTrimmedSpace.Shape
		{
			get { return Shape; }
		}

		ITrimmedGeometry IHasTrimmedGeometry.Shape
		{
			get { return Shape; }
		}

		IShape IHasShape.Shape
		{
			get { return Shape; }
		}

		/// <summary>
		/// The body's mass properties; null when they cannot be found accurately.
		/// </summary>
		public MassProperties MassProperties
		{
			get
			{
				return RemoteObject.Result(Access.Read, UseThread.Any, delegate
				{
					OblaLio.MassProperties? mp = NominalMassProperties.TryCreate(Subject, true, null);
					if (!mp.HasValue)
						return null;
					return MassProperties.Wrap(mp.Value.VolumeOrAreaProperties);
				});
			}
		}

		#endregion

		#region IHasLayer Members

		public Layer Layer
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return LayerHelper.GetLayer(Subject); }); }
			set { RemoteObject.Execute(Access.Write, UseThread.Any, delegate { LayerHelper.SetLayer(Subject, value); }); }
		}

		/// <summary>
		/// A design body sets no visibility of its own: its layer decides.
		/// </summary>
		public bool? DefaultVisibility
		{
			get { return null; }
		}

		#endregion

		#region IHasVisibility Members

		IHasLayer IHasVisibility.Master
		{
			get { return this; }
		}

		public bool? GetVisibility(IAppearanceContext context)
		{
			return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return VisibilityHelper.GetVisible(Subject, context); });
		}

		public void SetVisibility(IAppearanceContext context, bool? visible)
		{
			RemoteObject.Execute(Access.Write, UseThread.Any, delegate { VisibilityHelper.SetVisible(Subject, context, visible); });
		}

		public bool IsVisible(IAppearanceContext context)
		{
			return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return VisibilityHelper.IsVisible(Subject, context); });
		}

		#endregion

		#region Wrapper Creator
		[Extension(typeof(INominalBody))]
		internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignBody((INominalBody)subject);
			}
		}
		#endregion Wrapper Creator
	}
}
