namespace OblaLio.Api.V23.Unsupported
{
	using System.Collections.Generic;
	using System.Drawing;
	using OblaLio.Api.V23.Unsupported;

	/// <summary>
	/// Represents a hand-drawn curve.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The color and line style of a PenStroke can be specified using the SetColor()
	/// and SetLineStyle() methods.
	/// </para>
	/// </remarks>
	public class PenStroke : DocObject, IPenStroke, IHasLayer, IHasColor
	{

		/// <summary>
		/// Registers this wrapper for master IPenStroke subjects; occurrences are wrapped by
		/// PenStrokeGeneral.
		/// </summary>
		[Extension(typeof(OblaLio.Sketch.IPenStroke))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new PenStroke((OblaLio.Sketch.IPenStroke)subject);
			}
		}

		internal PenStroke(OblaLio.Sketch.IPenStroke subject)
			: base(subject)
		{
		}

		private OblaLio.Sketch.IPenStroke Subject
		{
			get { return Unwrap("this", this); }
		}

		internal static new OblaLio.Sketch.IPenStroke Unwrap(string argName, PenStroke wrapper)
		{
			return (OblaLio.Sketch.IPenStroke) DocObject.Unwrap(argName, wrapper);
		}

        /// <summary>
        /// Gets a moniker that can be used across processes to refer to this PenStroke.
        /// </summary>
        /// <remarks>
        /// <para>
        /// A moniker is a serializable means of identifying a PenStroke. It can be stored (persisted) for
        /// later use or used to retrieve a PenStroke from external code like VBA.
        /// </para>
        /// <para>
        /// Monikers are returned as interface types, e.g., ProMonikers.PenStroke, so they
        /// can be serialized (marshaled) successfully.
        /// </para>
        ///
        /// </remarks>
        public new Moniker<PenStroke> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<PenStroke>.GetMoniker(this.Subject); }
        }

        Moniker<IPenStroke> IPenStroke.Moniker
        {
            get { return OblaLio.Api.V23.Moniker<IPenStroke>.GetMoniker(this.Subject); }
        }
        
		/// <summary>
		/// Gets the master PenStroke.
		/// </summary>
		PenStroke IPenStroke.Master
		{
			// Through the interface, a master stroke is its own master.
			get { return this; }
		}

        IPenStroke IPenStroke.Original
        {
            // A master has no original, so this is always null through the interface.
            get { return null; }

        }

		/// <summary>
		/// Gets the occurrence of this PenStroke through the specified path.
		/// </summary>
		/// <param name="instancePath">An ordered list of component occurrences leading to this PenStroke.</param>
		public new IPenStroke GetOccurrence(IList<Instance> instancePath)
		{
			return (IPenStroke) base.GetOccurrence(instancePath);
		}

		/// <summary>
		/// Gets the occurrence of this PenStroke through the specified path.
		/// </summary>
		/// <param name="instance">A component occurrence leading to this PenStroke.</param>
		public new IPenStroke GetOccurrence(Instance instance)
		{
			return (IPenStroke) base.GetOccurrence(instance);
		}

		/// <summary>
		/// Gets the occurrence of this PenStroke through the same path as the specified occurrence.
		/// </summary>
		/// <param name="companionOcc">An occurrence that shares the same path to its root part.</param>
		public new IPenStroke GetOccurrence(IDocObject companionOcc)
		{
			return (IPenStroke) base.GetOccurrence(companionOcc);
		}

		/// <summary>
		/// Gets the container that this PenStroke is stored in.
		/// </summary>
		public new IDesignCurveParentMaster Parent
		{
			get { return (IDesignCurveParentMaster) base.Parent; }
		}

		IDesignCurveParent IPenStroke.Parent
		{
			get { return this.Parent; }
		}

		/// <summary>
		/// Gets the list of points used to define this pen stroke.
		/// </summary>
		public IList<OblaLio.Api.V23.Geometry.Point> Points
		{
			get
			{
				return
					RemoteObject.Result(
						RemoteObject.Access.Read, RemoteObject.UseThread.Any,  delegate
						{
							return OblaLio.Api.V23.Geometry.Point.Wrap(this.Subject.Points);
						});
			}
		}

        /// <summary>
        /// Applies the given transform to this design curve.
        /// </summary>
        /// <param name="trans">The transform to apply.</param>
        public void Transform(OblaLio.Api.V23.Geometry.Matrix trans)
		{
			RemoteObject.Execute( RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
			{
				this.Subject.Transform( OblaLio.Api.V23.Geometry.Matrix.Unwrap( "trans", trans ) );
			});
		}

		/// <summary>
		/// Scales this design curve at a frame by the provided magnitudes in x.
		/// </summary>
		/// <param name="frame">The frame to scale the curve. The default is Scale.Origin</param>
		/// <param name="scaleX">The scale factor in x direction of the frame</param>
		/// <param name="scaleY">The scale factor in y direction of the frame</param>
		/// <param name="scaleZ">The scale factor in z direction of the frame</param>
		public void Scale(OblaLio.Api.V23.Geometry.Frame frame, double scaleX, double scaleY, double scaleZ)
		{
			Argument.LengthIsPositive("scaleX", scaleX);
			Argument.LengthIsPositive("scaleY", scaleY);
			Argument.LengthIsPositive("scaleZ", scaleZ);
			// Factors are passed per frame axis; for example (2, 1, 1) doubles lengths only along
			// the frame's x direction.
			RemoteObject.Execute( RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
			{
				this.Subject.Scale( new OblaLio.Geometry.NonUniformScale(OblaLio.Api.V23.Geometry.Frame.Unwrap( "frame", frame ), new global::OblaLio.Geometry.Vector( scaleX, scaleY, scaleZ ) ) );
			});
		}

		/// <summary>
		/// Gets or sets the layer of this PenStroke.
		/// </summary>
		public Layer Layer
		{
			get
			{
				return RemoteObject.Result(
					RemoteObject.Access.Read, RemoteObject.UseThread.Any,  delegate
					{
						return LayerHelper.GetLayer( this.Subject );
					});
			}
			set
			{
				RemoteObject.Execute( RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
				{
					LayerHelper.SetLayer( this.Subject, value );
				});
			}
		}

		/// <summary>
		/// Gets the default visibility of the pen stroke.
		/// </summary>
		public bool? DefaultVisibility
		{
			get
			{
				return RemoteObject.Result(
					RemoteObject.Access.Read, RemoteObject.UseThread.Any,  delegate
					{
						// This reads the master override visibility, which may be null when no
						// default was given at creation.
						return this.Subject.MasterOverrideVisibility;
					});
			}
		}

		/// <summary>
		/// Gets the color of the PenStroke.
		/// </summary>
		public Color? GetColor(IAppearanceContext context)
		{
			return RemoteObject.Result(
				RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
				{
					return ColorHelper.GetColor( this.Subject, context );
				});
		}

		/// <summary>
		/// Sets the color of the PenStroke.
		/// </summary>
		public void SetColor(IAppearanceContext context, Color? color)
		{
			RemoteObject.Execute( RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
			{
				ColorHelper.SetColor( this.Subject, context, color );
			});
		}

		IHasLayer IHasVisibility.Master
		{
			// A master stroke carries its own layer, so it serves as its own layer source.
			get { return this; }
		}

		public bool? GetVisibility(IAppearanceContext context)
		{
			return RemoteObject.Result(
				RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate 
				{
					return VisibilityHelper.GetVisible( this.Subject, context );
				});
		}

		public void SetVisibility(IAppearanceContext context, bool? visible)
		{
			RemoteObject.Execute( RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate 
			{
				VisibilityHelper.SetVisible( this.Subject, context, visible );
			});
		}

		public bool IsVisible(IAppearanceContext context)
		{
			return RemoteObject.Result(
				RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate 
				{
					return VisibilityHelper.IsVisible( this.Subject, context );
				});
		}

	}
}
