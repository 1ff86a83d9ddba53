using System;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Wraps an IBlockInstance; all property access goes through RemoteObject.Result or Execute, so
	/// reads and writes run with the declared access mode on any thread.
	/// </summary>
	public class SymbolInsert : Instance, ISymbolInsert
	{
		#region Implementation

		internal SymbolInsert(IBlockInstance subject) : base(subject)
		{
		}

		IBlockInstance Subject
		{
			get { return Unwrap("this", this); }
		}

		/// <summary>
		/// Wrap relies on the registered Creator to return a SymbolInsert; any other wrapper type
		/// for the subject makes the cast throw.
		/// </summary>
		internal new static SymbolInsert Wrap(IBlockInstance subject)
		{
			return (SymbolInsert)DocObject.Wrap(subject);
		}

		internal static IList<SymbolInsert> Wrap(IList<IBlockInstance> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
		}

		internal new static IBlockInstance Unwrap(string argName, SymbolInsert wrapper)
		{
			return (IBlockInstance)DocObject.Unwrap(argName, wrapper);
		}

		#region IKeepAliveObject Implementation
		/// <inheritdoc/>
		public new Moniker<SymbolInsert> Moniker
		{
			get { return Moniker<SymbolInsert>.GetMoniker(Subject); }
		}
		Moniker<ISymbolInsert> ISymbolInsert.Moniker
		{
			get { return Moniker<ISymbolInsert>.GetMoniker(Subject); }
		}
		#endregion

		#region IDocObject
		SymbolInsert ISymbolInsert.Master
		{
			// A symbol insert is its own master; Original is null because this wrapper is never an
			// occurrence.
			get { return this; }
		}

		ISymbolInsert ISymbolInsert.Original
		{
			get { return null; }
		}

		/// <inheritdoc/>
		public new ISymbolInsert GetOccurrence(IList<Instance> instancePath)
		{
			return (ISymbolInsert)base.GetOccurrence(instancePath);
		}

		/// <inheritdoc/>
		public new ISymbolInsert GetOccurrence(Instance instance)
		{
			return (ISymbolInsert)base.GetOccurrence(instance);
		}

		/// <inheritdoc/>
		public new ISymbolInsert GetOccurrence(IDocObject companionOcc)
		{
			return (ISymbolInsert)base.GetOccurrence(companionOcc);
		}

		#endregion

		/// <inheritdoc/>
		protected override IDocObject[] GetChildren(System.Type childType)
		{
			// Only ISymbol children come from Content; every other child type falls through to the
			// base lookup.
			if (TypeHelper.IsType<ISymbol>(childType))
				return DocObjectHelper.Filter(OblaLio.Collections.CollectionHelper.Collection(Content), childType);
			return base.GetChildren(childType);
		}

		#endregion
		#region CreateSymbolInsert

		#endregion

		#region Size

		/// <summary>
		/// Gets or sets the size of the symbol.
		/// </summary>
		/// <returns>A <see cref="SymbolSize"/> containing the symbol size in mm and its type.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">The size is less than or equal to 0.</exception>
		public SymbolSize Size
		{
			get
			{
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() =>
					{
						IBlockInstance subject = Subject;
						// A definition text height takes precedence: when it is set, Size reports
						// Height with that value and ignores the instance scale.
						double? textHeight = subject.Definition.TextHeight;
						if (!textHeight.HasValue)
							return new SymbolSize(subject.Scale, SymbolSizeType.Scale);
						return new SymbolSize(textHeight.Value, SymbolSizeType.Height);
					});
			}
			set
			{
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() =>
					{
						// Any type other than Scale is written as a text height, so Height and any
						// future SymbolSizeType values take the same path.
						switch (value.Type)
						{
							case SymbolSizeType.Scale:
								Subject.Scale = value.Size;
								break;
							default:
								// Writes the instance text height, while the getter reads the
								// definition's, so the value read back can differ from the one
								// just set.
								Subject.TextHeight = value.Size;
								break;
						}
					});
			}
		}

		#endregion

		/// <summary>
		/// The symbol's parent.
		/// </summary>
		/// <value>The parent.</value>
		public new IAnnotationParentMaster Parent
		{
			get { return (IAnnotationParentMaster)base.Parent; }
		}

		IAnnotationParent ISymbolInsert.Parent
		{
			get { return Parent; }
		}

		/// <summary>
		/// Gets the <see cref="ISymbol"/> used by this block instance.
		/// </summary>
		/// <returns>The <see cref="ISymbol"/> used by this block instance.</returns>
		public new ISymbol Content
		{
			get { return (ISymbol)base.Content; }
		}

		/// <summary>
		/// The cosmetic space for the symbol.
		/// </summary>
		/// <returns>The cosmetic space.</returns>
		public AnnotationSpace AnnotationSpace
		{
			get
			{
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => AnnotationSpaceHelper.ToExternal(Subject.CosmeticSpace));
			}
			set
			{
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => Subject.CosmeticSpace = AnnotationSpaceHelper.ToInternal(value));
			}
		}

		/// <summary>
		/// Gets or sets whether the symbol uses its original colors.
		/// </summary>
		/// <returns><see langword="true"/> if the original colors are used, <see langword="false"/>if other colors are used.</returns>
		public bool UseSymbolStyle
		{
			get
			{
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => Subject.UseOriginalColor);
			}
			set
			{
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => Subject.UseOriginalColor = value);
			}
		}

		/// <summary>
		/// 插入点在绘图板上的位置(X和Y)，基于 2D 坐标系
		/// </summary>
		public OblaLio.Api.V23.Geometry.PointUV Location
		{
			get
			{
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => SymbolInsertHelper.GetLocation(Subject));
			}
			set
			{
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => SymbolInsertHelper.SetLocation(Subject, Geometry.PointUV.Unwrap(nameof(value), value)));
			}
		}

		/// <summary>
		/// 符号的角度
		/// </summary>
		public double Angle
		{
			get
			{
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => Subject.Rotation);
			}
			set
			{
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => Subject.Rotation = value);
			}
		}

		/// <summary>
		/// 符号比例
		/// </summary>
		public double Scale
		{
			get
			{
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => Subject.Scale);
			}
		}

		/// <summary>
		/// 符号是否翻转(镜像)
		/// </summary>
		public bool IsReversed
		{
			get
			{
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => Subject.Flipped);
			}
			set
			{
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => Subject.Flipped = value);
			}
		}

		#region IHasLayer

		/// <summary>
		/// Gets or sets the layer that the object is on.
		/// </summary>
		/// <returns>The layer the object is on.</returns>
		public Layer Layer
		{
			get
			{
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => LayerHelper.GetLayer(Subject));
			}
			set
			{
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => LayerHelper.SetLayer(Subject, value));
			}
		}

		#endregion
		#region IHasColor
		#endregion

		#region Wrapper Creators

		/// <summary>
		/// Registers this creator for IBlockInstance, so DocObject.Wrap builds a SymbolInsert for
		/// those subjects and the cast in Wrap holds.
		/// </summary>
		[Extension(typeof(IBlockInstance))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new SymbolInsert((IBlockInstance)subject);
			}
		}
		#endregion
	}

	/// <summary>
	/// A symbol's size and size type.
	/// </summary>
	[Serializable]
	public struct SymbolSize
	{
		/// <summary>
		/// Kept positive by both the constructor and the Size setter; default(SymbolSize) still
		/// holds 0, since a struct can be created without either.
		/// </summary>
		private double size;

		/// <summary>
		/// The symbol's size.
		/// </summary>
		/// <returns>The size in mm.</returns>
		public double Size
		{
			get
			{
				return size;
			}
			set
			{
				Argument.LengthIsPositive(nameof(value), value);
				size = value;
			}
		}

		/// <summary>
		/// The symbol's size type.
		/// </summary>
		/// <returns>The type for the symbol's size.</returns>
		public SymbolSizeType Type { get; set; }

		/// <summary>
		/// Creates a new <see cref="SymbolSize"/> object.
		/// </summary>
		/// <param name="size">The size for the symbol.</param>
		/// <param name="type">The type of the size.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">size is less than or equal to 0.</exception>
		public SymbolSize(double size, SymbolSizeType type) : this()
		{
			// Zero and negative sizes throw ArgumentOutOfRangeException, matching the documented
			// contract.
			Argument.LengthIsPositive(nameof(size), size);
			this.size = size;
			Type = type;
		}
	}
}
