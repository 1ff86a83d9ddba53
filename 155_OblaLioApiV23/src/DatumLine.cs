using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23
{
	/// <summary>This class represents a named line used for construction and annotation purposes.</summary>
	public class DatumLine : DocObject
		, IDatumLine
		, Geometry.IHasCurveShape<Geometry.Line>
		, IHasLayer
	{
		internal DatumLine(OblaLio.IDatumLine subject) : base(subject)
		{ }

		/// <summary>
		/// Hides the base Subject with the datum line type and goes through the checked Unwrap
		/// path.
		/// </summary>
		private new OblaLio.IDatumLine Subject { get { return Unwrap("this", this); } }

		#region Conversions
		internal new static DatumLine Wrap(OblaLio.IDatumLine subject)
		{
			return (DatumLine)DocObject.Wrap(subject);
		}
		/// <summary>The subjects should be contained in the same document.</summary>
		internal new static System.Collections.Generic.IList<DatumLine> Wrap(System.Collections.Generic.IList<OblaLio.IDatumLine> subjects)
		{
			return Collections.CollectionHelper.ToArray(
					subjects,
					Wrap);
		}
		internal new static OblaLio.IDatumLine Unwrap(string argName, DatumLine wrapper)
		{
			return (OblaLio.IDatumLine)DocObject.Unwrap(argName, wrapper);
		}
		#endregion
		#region IDatumLine Members

		public Moniker<DatumLine> Moniker
		{
			get
			{
				return Moniker<DatumLine>.GetMoniker(Subject);
			}
		}

		/// <summary>
		/// Explicit interface version returns the moniker typed to the interface, while the public
		/// property returns one typed to the class.
		/// </summary>
		Moniker<IDatumLine> IDatumLine.Moniker
		{
			get
			{
				return Moniker<IDatumLine>.GetMoniker(Subject);
			}
		}

		/// <summary>
		/// A master line is its own master.
		/// </summary>
		DatumLine IDatumLine.Master
		{
			get
			{
				return this;
			}
		}

		public new IDatumLine GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
		{
			return (IDatumLine)base.GetOccurrence(instancePath);
		}

		public new IDatumLine GetOccurrence(Instance instance)
		{
			return (IDatumLine)base.GetOccurrence(instance);
		}

		public new IDatumLine GetOccurrence(IDocObject companionOcc)
		{
			return (IDatumLine)base.GetOccurrence(companionOcc);
		}

		public new Part Parent
		{
			get
			{
				return (Part)base.Parent;
			}
		}

		IPart IDatumLine.Parent
		{
			get
			{
				return Parent;
			}
		}

		#region ITransformable Members

		public void Transform(OblaLio.Api.V23.Geometry.Matrix trans)
		{
			RemoteObject.Execute(RemoteObject.Access.Write, delegate()
			{
				Subject.Transform(Geometry.Matrix.Unwrap("trans", trans));
			});
		}

		#endregion

		#endregion
		#region IHasLayer Members
		public Layer Layer
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, delegate()
				{
					return LayerHelper.GetLayer(Subject);
				});
			}
			set
			{
				RemoteObject.Execute(RemoteObject.Access.Write, delegate()
				{
					LayerHelper.SetLayer(Subject, value);
				});
			}
		}

		#endregion
		#region IHasVisibility Members
		/// <summary>
		/// Always null for a master line.
		/// </summary>
		public bool? DefaultVisibility
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// A master line acts as its own layer holder.
		/// </summary>
		IHasLayer IHasVisibility.Master { get { return this; } }
		public bool? GetVisibility(IAppearanceContext context)
		{
			return RemoteObject.Result<bool?>(RemoteObject.Access.Read, delegate()
			{
				return VisibilityHelper.GetVisible(Subject, context);
			});
		}
		public void SetVisibility(IAppearanceContext context, bool? visible)
		{
			RemoteObject.Execute(RemoteObject.Access.Write, delegate()
			{
				VisibilityHelper.SetVisible(Subject, context, visible);
			});
		}
		public bool IsVisible(IAppearanceContext context)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, delegate()
			{
				return VisibilityHelper.IsVisible(Subject, context);
			});
		}
		#endregion
		#region IHasName Members
		/// <summary>
		/// Names are read and written through the shared name helper inside remote access.
		/// </summary>
		public string Name
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, delegate()
				{
					return NameHelper.GetName(Subject);
				});
			}
			set
			{
				RemoteObject.Execute(RemoteObject.Access.Write, delegate()
				{
					NameHelper.SetName(Subject, value);
				});
			}
		}
		#endregion
		#region IHasShape Members
		public Geometry.ICurveShape<Geometry.Line> Shape
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, delegate()
				{
					return new Geometry.CurveShape<Geometry.Line>(Geometry.Line.Wrap(Subject.Line), false);
				});
			}
		}
		Geometry.ICurveShape Geometry.IHasCurveShape.Shape { get { return Shape; } }
		Geometry.IShape IHasShape.Shape { get { return Shape; } }
		#endregion

		#region WrapperCreator
		[Extension(typeof(OblaLio.IDatumLine))]
		internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DatumLine((OblaLio.IDatumLine)subject);
			}
		}
		#endregion
	}
}
