/*
 * Stores a pull's settings (select mode, extrude type, pull mode, edge-side handle flag and
 * thicken flag) on top of the base tool proxy definition, and creates PullToolProxy evaluations
 * from them. GetObjectData writes the settings under fixed names and tags the stream with
 * PullToolProxyDef_v1. When read back, that proxy builds an instance through the proxy constructor
 * and fills it through SetObjectData. The properties map enum values the stored ExtensibleEnum
 * cannot name to defaults.
 */
using System;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.UserInterface
{
	[Serializable]
	class PullToolProxyDef : ToolProxyDef, IPullToolProxyDef
	{
		ExtensibleEnum<PullSelectMode> mode;
		ExtensibleEnum<ExtrudeType> extrudeType;
		ExtensibleEnum<PullMode> pullMode;
		/// <summary>
		/// May be null; it is passed through unchanged by the constructors, serialization and the
		/// property.
		/// </summary>
		bool? isHandleInEdgeLeftSide = null;
		bool thickenSurfaces = false;

		/// <summary>
		/// The definition PullToolProxy.Create builds from the pull's settings.
		/// </summary>
		public PullToolProxyDef(IStoredSelectionDef parent, IMoniker<IEvaluation> anchor, Point3D? anchorPoint, IMoniker<IEvaluation> endMoniker, Point3D? endPoint,
			IDerivedValue derivedValue, PullSelectMode mode, ExtrudeType extrudeType, PullMode pullMode, bool? isHandleInEdgeLeftSide, bool thickenSurfaces)
			: base(parent, anchor, anchorPoint, endMoniker, endPoint, derivedValue)
		{
			this.mode = mode;
			this.extrudeType = extrudeType;
			this.pullMode = pullMode;
			this.isHandleInEdgeLeftSide = isHandleInEdgeLeftSide;
			this.thickenSurfaces = thickenSurfaces;
		}

		protected PullToolProxyDef(PullToolProxyDef other)
			: base(other)
		{
			this.mode = other.mode;
			this.extrudeType = other.extrudeType;
			this.pullMode = other.pullMode;
			this.isHandleInEdgeLeftSide = other.isHandleInEdgeLeftSide;
			this.thickenSurfaces = other.thickenSurfaces;
		}

		/// <summary>
		/// The fields keep their initial values until SetObjectData copies in the deserialized
		/// ones.
		/// </summary>
		protected internal PullToolProxyDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		/// <summary>
		/// Hides the base method with a typed result; the cast assumes the evaluation came from
		/// CreateEvaluation below.
		/// </summary>
		public new IPullToolProxy GetEvaluation(IEvalContext context)
		{
			return (IPullToolProxy)base.GetEvaluation(context);
		}
		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new PullToolProxy(context, this);
		}
		/// <summary>
		/// The copy constructor copies every field by value, since all of them are enums, bools or
		/// a nullable bool.
		/// </summary>
		public sealed override IDefinition Clone()
		{
			return new PullToolProxyDef(this);
		}

		public PullSelectMode PullSelectMode
		{
			// An unknown stored value reads as None; otherwise the wrapped value is returned.
			get { return this.mode.HasUnknownValue ? PullSelectMode.None : this.mode.Value; }
		}
		public ExtrudeType ExtrudeType
		{
			// An unknown value reads as default(ExtrudeType), the enum's zero value.
			get { return this.extrudeType.HasUnknownValue ? default(ExtrudeType) : this.extrudeType; }
		}

		public PullMode PullMode
		{
			get { return this.pullMode.HasUnknownValue ? PullMode.None : this.pullMode; }
		}

		public bool? IsHandleInEdgeLeftSide
		{
			get { return this.isHandleInEdgeLeftSide; }
		}

		public bool ThickenSurfaces
		{
			get { return this.thickenSurfaces; }
		}

		#region ISerializable Members

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("mode", this.mode);
			info.AddValue("extrudeType", this.extrudeType);
			info.AddValue("pullMode", this.pullMode);
			info.AddValue("isHandleInEdgeLeftSide", this.isHandleInEdgeLeftSide);
			info.AddValue("thickenSurfaces", this.thickenSurfaces);
			// Tags the data so that deserialization builds PullToolProxyDef_v1, not this class,
			// first.
			DeserializationProxy.SetType(info, typeof(PullToolProxyDef_v1));
		}

		internal void SetObjectData(PullToolProxyDef_v1 data)
		{
			this.mode = data.mode;
			this.extrudeType = data.extrudeType;
			this.pullMode = data.pullMode;
			this.isHandleInEdgeLeftSide = data.isHandleInEdgeLeftSide;
			this.thickenSurfaces = data.thickenSurfaces;
		}

		#endregion
	}
}
