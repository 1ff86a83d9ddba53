/*
 * Holds a solid body placed by a projection matrix, together with the master nominal body it comes
 * from, the component path to it and an optional thread edge display. It also lets callers stack
 * wire rendering wrappers over the base class's wire rendering. Adding a wrapper or replacing the
 * base rendering marks the chain stale. Reading WireRendering then links each wrapper onto the one
 * before it and returns the outermost one. The copy constructors all lead to one private
 * constructor, which can swap in a different body or thread display.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio.UserInterface
{
	public partial class MasterNominalBodyWithTransformation : BodyHlr
	{
		private INominalBody masterNominalBody;

		/// <summary>
		/// May be null; Path returns an empty array in its place.
		/// </summary>
		private IComponent[] path;

		private NominalThreadEdgeDisplay? threadEdgeDisplay;

		/// <summary>
		/// Order matters: index 0 wraps the base rendering directly, and the last entry is what
		/// WireRendering returns.
		/// </summary>
		private LazyList<IWireRenderingWrapper> renderingWrappers;

		/// <summary>
		/// Set when the list or the base rendering changes, so that the next read sets
		/// BaseRendering again on every wrapper.
		/// </summary>
		private bool wrappersInvalid;

		public MasterNominalBodyWithTransformation(MasterNominalBodyWithTransformation other)
			: this(other, other.Body)
		{
		}

		public MasterNominalBodyWithTransformation(MasterNominalBodyWithTransformation other, ISolidBody replacementBody)
			: this(other, replacementBody, other.ThreadEdgeDisplay)
		{
		}

		/// <summary>
		/// Keeps the other instance's path, master, update state, projection and index; only the
		/// body and thread display can be replaced.
		/// </summary>
		public MasterNominalBodyWithTransformation(MasterNominalBodyWithTransformation other, ISolidBody replacementBody, NominalThreadEdgeDisplay? replacementThreadEdgeDisplay)
			: this(other.Path, other.MasterNominalBody, replacementBody, other.UpdateState, other.Projection, other.Index, replacementThreadEdgeDisplay, other.renderingWrappers.List)
		{
		}

		public MasterNominalBodyWithTransformation(IComponent[] path, INominalBody masterNominalBody, ISolidBody body, PersistentId updateState, Matrix projection, int index)
			: this(path, masterNominalBody, body, updateState, projection, index, null, null)
		{
		}

		/// <summary>
		/// The master body itself, placed by projection: its body and its update state are the
		/// master's. With no master, the body is null and the update state empty.
		/// </summary>
		public MasterNominalBodyWithTransformation(IComponent[] path, INominalBody masterNominalBody, Matrix projection, int index)
			: this(path, masterNominalBody,
				masterNominalBody != null ? masterNominalBody.Form.Body : null,
				masterNominalBody != null ? masterNominalBody.Definition.Document.GetPersistentId(masterNominalBody.Definition.UpdateState) : PersistentId.Empty,
				projection, index)
		{
		}

		MasterNominalBodyWithTransformation(IComponent[] path, INominalBody masterNominalBody, ISolidBody body, PersistentId updateState, Matrix projection, int index, NominalThreadEdgeDisplay? threadEdgeDisplay, IList<IWireRenderingWrapper> renderingWrappers)
			: base(body, updateState, projection, index)
		{
			this.path = path;
			this.masterNominalBody = masterNominalBody;
			this.threadEdgeDisplay = threadEdgeDisplay;
			// The wrappers are copied, so a copy's chain can grow without changing the original's;
			// they are linked again on the first read.
			this.renderingWrappers = renderingWrappers != null ? new LazyList<IWireRenderingWrapper>(renderingWrappers) : new LazyList<IWireRenderingWrapper>(0);
			this.wrappersInvalid = true;
		}

		public void PushRenderingWrapper(IWireRenderingWrapper wrapper)
		{
			// Null and already-present wrappers are ignored, so a wrapper never appears twice in
			// the chain.
			if (wrapper != null && !renderingWrappers.Contains(wrapper))
			{
				renderingWrappers.Add(wrapper);
				wrappersInvalid = true;
			}
		}

		public void PrependRenderingWrapper(IWireRenderingWrapper wrapper)
		{
			if (wrapper != null && !renderingWrappers.Contains(wrapper))
			{
				// Inserting at 0 puts the wrapper directly over the base rendering, beneath every
				// wrapper already present.
				renderingWrappers.Insert(0, wrapper);
				wrappersInvalid = true;
			}
		}

		public override IWireRendering WireRendering
		{
			get
			{
				IWireRendering wireRendering;
				while (true)
				{
					wireRendering = base.WireRendering;
					// With no base rendering, nothing is linked or returned, even when wrappers
					// exist.
					if (wireRendering == null)
					{
						return null;
					}
					int count = renderingWrappers.Count;
					if (wrappersInvalid)
					{
						IWireRendering wireRendering2 = wireRendering;
						// With wrappers [A, B]: A.BaseRendering becomes the base rendering,
						// B.BaseRendering becomes A, and B is returned.
						foreach (IWireRenderingWrapper item in renderingWrappers)
						{
							item.BaseRendering = wireRendering2;
							wireRendering2 = item;
						}
					}
					if (count >= 1)
					{
						return renderingWrappers[count - 1];
					}
					return wireRendering;
				}
			}
			set
			{
				base.WireRendering = value;
				// The wrappers still point at the old base rendering until the next read links
				// them onto the new one.
				wrappersInvalid = true;
			}
		}

		public INominalBody MasterNominalBody => masterNominalBody;

		public IComponent[] Path
		{
			get
			{
				if (path == null)
				{
					return EmptyArray<IComponent>.Default;
				}
				return path;
			}
		}

		public NominalThreadEdgeType? ThreadEdgeType
		{
			get
			{
				NominalThreadEdgeDisplay? nominalThreadEdgeDisplay = threadEdgeDisplay;
				if (!nominalThreadEdgeDisplay.HasValue)
				{
					return null;
				}
				return nominalThreadEdgeDisplay.GetValueOrDefault().EdgeType;
			}
		}

		public NominalThreadEdgeDisplay? ThreadEdgeDisplay => threadEdgeDisplay;

		public override string ToString()
		{
			return string.Format("{0}, masterNominalBody={1}", base.ToString(), masterNominalBody);
		}
	}
}
