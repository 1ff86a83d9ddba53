/*
 * Defines a sheet-metal text feature by a plane, a moniker to a folded face and a text type, and
 * creates SheetMetalText evaluations from it. Property setters and Transform call Backup before
 * changing state. Update and PostUpdate run through the post-update worker and defer to the
 * SheetMetalText evaluation stored in the document context. Serialization writes through
 * SheetMetalTextDef_v1. Glyph solid bodies handed in through SetGlyphs are cached in three
 * dictionaries, which DisposeUnmanaged disposes and CheckGlyphs drops once their bodies are
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
	[Serializable]
	public class SheetMetalTextDef : DefinitionWithUpdate, IDefinitionWithPostUpdate, ISheetMetalTextDef, ISerializable
	{
		private IPlane plane;
		private IMoniker<INominalFace> proxy;
		private ExtensibleEnum<SheetMetalTextType> type;

		#region Constructors

		public SheetMetalTextDef(IDefinition parent, IPlane plane, INominalFace foldedFace, SheetMetalTextType type)
			: base(parent)
		{
			this.plane = plane;
			// A null folded face leaves the moniker null.
			proxy = foldedFace?.Moniker;
			this.type = type;
		}
		#endregion

		/// <summary>
		/// Shares the plane and moniker instances of other rather than copying them.
		/// </summary>
		protected SheetMetalTextDef(SheetMetalTextDef other)
			: base(other)
		{
			this.plane = other.plane;
			this.proxy = other.proxy;
			this.type = other.type;
		}

		public IMoniker<INominalFace> FoldedFaceMoniker 
		{
			get { return proxy; }
			set {
				// Returns early on an equal value so Backup runs only for a real change.
				if (proxy == value)
					return;
				Backup();
				proxy = value;
			}
		}
		public new ISheetMetalText GetEvaluation(IEvalContext context)
		{
			return ((ISheetMetalText)(base.GetEvaluation(context)));
		}

		public IPlane Plane
		{
			get { return this.plane; }
			set
			{
				if (plane == value)
					return;
				Backup();
				this.plane = value;
			}
		}

		public SheetMetalTextType Type
		{
			get { return type; }
			set
			{
				if (type == value)
					return;
				Backup();
				type = value;
			}
		}

		#region ITransformable

		/// <summary>
		/// Inherited from ITransformable.
		/// </summary>
		void ITransformable.Transform(Matrix trans)
		{
			// Backup precedes the replacement; only the plane moves, while the folded face moniker
			// and the type stay as they are.
			Backup();
			this.plane = this.plane.CreateTransformedCopy(trans);
		}
		#endregion

		public override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new SheetMetalText(context, this);
		}

		public override IDefinition Clone()
		{
			return new SheetMetalTextDef(this);
		}

		static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithPostUpdate.StaticKey;
		public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			return DefaultDefinitionUpdateWorkerWithPostUpdate.CreateWorker();
		}

		public override DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			get { return definitionUpdateWorkerKey; }
		}

		public override bool Update()
		{
			// The checks short-circuit left to right, so base.Update runs first; false is returned
			// only when a check fails and a SheetMetalText evaluation exists, after its bodies are
			// flagged modified if it has a folded master body.
			if (!base.Update() || !proxy.IsResolvable(Document) || !AnyChildren)
			{
				var glyphs = DocManager.Instance.GetContext(Document).GetEvaluation(Id) as SheetMetalText;
				if (glyphs != null)
				{
					if (glyphs.GetFoldedMasterBody() != null)
						glyphs.SetBodiesModified();
					return false;
				}
			}
			return true;
		}

		public void PostUpdate()
		{
			// Does nothing when the context holds no SheetMetalText evaluation for this Id.
			var glyphs = DocManager.Instance.GetContext(Document).GetEvaluation(Id) as SheetMetalText;
			if (glyphs != null)
				glyphs.CheckUpdate();
		}

		#region Serialization

		protected internal SheetMetalTextDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("plane", plane);
			info.AddValue("proxy", this.proxy);
			info.AddValue("type", type);

			DeserializationProxy.SetType(info, typeof(SheetMetalTextDef_v1)); // note the highest version that we serialize.
		}

		internal void SetObjectData(SheetMetalTextDef_v1 data)
		{
			plane = data.plane;
			proxy = data.proxy;
			// A non-empty types array overrides the single type: entries with an empty id are
			// skipped and the first entry for an id wins, so (A,x),(A,y),(empty,z) yields {A: x}.
			if ((data.types != null) && (data.types.Length > 0))
			{
				type = SheetMetalTextType.Unknown; // Doesn't matter; this isn't used.
				Dictionary<ObjectId, SheetMetalTextType> types = new Dictionary<ObjectId, SheetMetalTextType>();
				foreach (var pair in data.types)
				{
					if (pair.First.IsEmpty || types.ContainsKey(pair.First))
						continue;
					types.Add(pair.First, pair.Second);
				}
				SheetMetalText.AddTypes(this, types);
				return;
			}
			// Only reached when types is null or empty.
			type = data.type;
		}

		#endregion

		#region Glyphs

		internal IDictionary<IEvaluation, ISolidBody> FoldedGlyphsSheet
		{
			get { CheckGlyphs(); return this.foldedGlyphsSheet; }
		}

		internal IDictionary<IFace, IList<ISolidBody>> FoldedGlyphs
		{
			get { CheckGlyphs(); return this.foldedGlyphs; }
		}

		internal IDictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> FlatGlyphs
		{
			get { CheckGlyphs(); return this.flatGlyphs; }
		}

		private void CheckGlyphs()
		{
			// Only the first body of the first list is tested: if it is deleted, all three caches
			// are cleared without disposing, and an empty first list keeps them.
			if (foldedGlyphs != null)
			{
				foreach (var g in foldedGlyphs.Values)
				{
					foreach (var body in g)
					{
						if (!body.IsDeleted)
							return;
						foldedGlyphs = null;
						flatGlyphs = null;
						foldedGlyphsSheet = null;
						break;
					}
					break;
				}
			}
		}

		internal void SetGlyphs(IDictionary<IEvaluation, ISolidBody> foldedGlyphsSheet, IDictionary<IFace, IList<ISolidBody>> foldedGlyphs, IDictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> flatGlyphs)
		{
			// Disposes the cached bodies first, so passing the dictionaries already held would
			// dispose the bodies being stored.
			DisposeUnmanaged();
			this.foldedGlyphsSheet = foldedGlyphsSheet;
			this.foldedGlyphs = foldedGlyphs;
			this.flatGlyphs = flatGlyphs;
		}

		private IDictionary<IEvaluation, ISolidBody> foldedGlyphsSheet;
		private IDictionary<IFace, IList<ISolidBody>> foldedGlyphs;
		private IDictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> flatGlyphs;

		internal void DisposeUnmanaged()
		{
			if (this.foldedGlyphsSheet != null)
			{
				// Null sheet values are tolerated here, while the lists in the other two caches
				// must hold non-null bodies.
				foreach (var sheet in this.foldedGlyphsSheet.Values)
				{
					if (sheet != null)
						sheet.Dispose();
				}
				this.foldedGlyphsSheet = null;
			}

			if (this.foldedGlyphs != null)
			{
				foreach (var list in this.foldedGlyphs.Values)
				{
					foreach (var body in list)
						body.Dispose();
				}
				this.foldedGlyphs = null;
			}

			if (this.flatGlyphs != null)
			{
				foreach (var dict in this.flatGlyphs.Values)
				{
					foreach (var list in dict.Values)
					{
						foreach (var body in list)
							body.Dispose();
					}
				}
				this.flatGlyphs = null;
			}
		}

		#endregion
	}
}
