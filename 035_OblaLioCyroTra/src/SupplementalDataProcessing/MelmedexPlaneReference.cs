using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Modeling.ModelManager;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.Utilities;
using System.IO;
using SCGeo = OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
	/// <summary>
	/// Represents a plane reference.
	/// </summary>
	public class MelmedexPlaneReference : MelmedexModelerReference, OblaLio.ElroNia.SupplementalDataReferences.IMelmedexPlaneReference
	{
		private OblaLio.ElroNia.ComponentReferences.IMelmedexComponentReference _componentReference;
		private uint _cachedPlaneId;

		/// <summary>
		/// Written first by Save; Load reads it but does not branch on it yet.
		/// </summary>
		private const int CURRENTVERSION = 1;

		/// <summary>
		/// Tags written after the owner id so Load knows which owner lookup to call.
		/// </summary>
		private const uint ASSEMBLYCOMPONENTTYPE = 0;
		private const uint PARTCOMPONENTTYPE = 1;

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		internal MelmedexPlaneReference() : base()
		{
		}

		/// <summary>
		/// Constructor taking a COM plane reference.
		/// </summary>
		/// <param name="modelManagerQuery"></param>
		/// <param name="planeReferenceCOM"></param>
		internal MelmedexPlaneReference(ICyroTraQuery modelManagerQuery, WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM planeReferenceCOM) : base(planeReferenceCOM)
		{
			// Name and Moniker start as null here, so a reference built this way cannot be found
			// by GetExistingPlaneReference until a moniker is set.
			_componentReference = modelManagerQuery.PlaneQuery.GetOwnerComponent(this);
			this.Name = null;
			this.Moniker = null;
			_cachedPlaneId = modelManagerQuery.PlaneQuery.GetPlaneId(this);
		}

		/// <summary>
		/// Constructor taking an API plane reference.
		/// </summary>
		/// <param name="modelManagerQuery"></param>
		/// <param name="planeReferenceAPI"></param>
		internal MelmedexPlaneReference(ICyroTraQuery modelManagerQuery, Melmedex.Modeling.ModelManager.IMelmedexModelReference planeReferenceAPI)
			: base(planeReferenceAPI)
		{
			_componentReference = modelManagerQuery.PlaneQuery.GetOwnerComponent(this);
			this.Name = null;
			this.Moniker = null;
			_cachedPlaneId = modelManagerQuery.PlaneQuery.GetPlaneId(this);
		}

		/// <summary>
		/// Constructor taking a plane reference COM and component reference
		/// suitable when creating planes by the model manager engine.
		/// </summary>
		/// <param name="modelManagerQuery"></param>
		/// <param name="planeReferenceCom"></param>
		/// <param name="componentReferenceCom"></param>
		/// <param name="name"></param>
		public MelmedexPlaneReference(ICyroTraQuery modelManagerQuery, WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM planeReferenceCom, OblaLio.ElroNia.ComponentReferences.IMelmedexComponentReference componentReferenceCom, string name)
			: this(modelManagerQuery, planeReferenceCom, componentReferenceCom, name, null)
		{
		}

		/// <summary>
		/// Constructor taking a plane reference COM and component reference
		/// suitable when creating planes by the model manager engine.
		/// </summary>
		/// <param name="modelManagerQuery"></param>
		/// <param name="planeReferenceCom"></param>
		/// <param name="componentReferenceCom"></param>
		/// <param name="name"></param>
		/// <param name="moniker"></param>
		public MelmedexPlaneReference(ICyroTraQuery modelManagerQuery, WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM planeReferenceCom, OblaLio.ElroNia.ComponentReferences.IMelmedexComponentReference componentReferenceCom, string name, IMoniker moniker)
			: base(planeReferenceCom)
		{
			_componentReference = componentReferenceCom;
			this.Name = name;
			this.Moniker = moniker;
			_cachedPlaneId = modelManagerQuery.PlaneQuery.GetPlaneId(this);
		}

		#endregion

		#region IMelmedexPlaneReference Members

		/// <summary>
		/// The name associated with the plane reference.
		/// </summary>
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// The visual moniker associated with the plane reference.
		/// </summary>
		public IMoniker Moniker
		{
			get;
			set;
		}
		#endregion

		#region IMelmedexPlaneReference Properties

		/// <summary>
		/// The COM plane reference associated with the plane reference.
		/// </summary>
		public WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM PlaneReferenceCOM
		{
			get
			{
				return this.RawCOMReference;
			}
		}

		/// <summary>
		/// The COM component reference that owns this plane.
		/// </summary>
		public OblaLio.ElroNia.ComponentReferences.IMelmedexComponentReference ComponentReferenceCOM
		{
			get
			{
				return _componentReference;
			}
		}
		#endregion

		#region Save and Load
		/// <summary>
		/// Saves plane reference data to the specified binary writer.
		/// </summary>
		/// <param name="writer"></param>
		public void Save(BinaryWriter writer)
		{
			// Field order is the stream format: version, owner id, owner type, plane id, name,
			// moniker flag, then the moniker string; Load must read in the same order.
			writer.Write(CURRENTVERSION);

			uint id = 0;
			// An owner that is neither an assembly nor a part reference is saved as id 0 with the
			// assembly type.
			uint componentType = 0;
			if (_componentReference is OblaLio.ElroNia.ComponentReferences.IMelmedexAssemblyReference)
			{
				componentType = ASSEMBLYCOMPONENTTYPE;
				id = ((OblaLio.ElroNia.ComponentReferences.IMelmedexAssemblyReference)_componentReference).Id;
			}
			else
			{
				OblaLio.ElroNia.ComponentReferences.IMelmedexPartReference partRef = _componentReference as OblaLio.ElroNia.ComponentReferences.IMelmedexPartReference;
				if (partRef != null)
				{
					componentType = PARTCOMPONENTTYPE;
					id = partRef.Id;
				}
			}

			writer.Write(id);
			writer.Write(componentType);

			// The 32-bit id is widened to 64 bits in the stream; Load narrows it back.
			ulong id2 = _cachedPlaneId;
			writer.Write(id2);

			// BinaryWriter.Write(string) throws on null, so a reference whose Name was never set
			// cannot be saved.
			writer.Write(Name);
			// A flag goes first so a missing moniker costs one byte and Load knows whether a
			// string follows.
			bool hasMoniker = Moniker != null;
			writer.Write(hasMoniker);
			if (hasMoniker)
			{
				string monikerString = MonikerUtilities.MonikerToString(Moniker);
				writer.Write(monikerString);
			}
		}

		/// <summary>
		/// Loads plane reference data from the specified binary reader.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="modelManager"></param>
		public void Load(BinaryReader reader, CyroTra modelManager)
		{
			int version = reader.ReadInt32();

			// If the reference manager is not an MelmedexReferenceManager this is null, and the owner
			// lookups below throw.
			var referenceManagerCOM = (modelManager.ReferenceManager as MelmedexReferenceManager)?.RawReferenceManager;

			uint id = reader.ReadUInt32();
			uint componentType = reader.ReadUInt32();
			WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM componentReferenceCom;
			// Any type value other than the assembly tag is read as a part owner.
			if (componentType == ASSEMBLYCOMPONENTTYPE)
			{
				componentReferenceCom = referenceManagerCOM.GetAssemblyReference(id);
				_componentReference = new MelmedexAssemblyReference(modelManager.ModelManagerQuery, componentReferenceCom);
			}
			else
			{
				componentReferenceCom = referenceManagerCOM.GetPartReference(id);
				_componentReference = new MelmedexPartReference(modelManager.ModelManagerQuery, componentReferenceCom);
			}
			ulong planeReferenceId = reader.ReadUInt64();

			// May be null when no reference manager is available, while the cached id is still
			// restored.
			this.RawCOMReference = GetPlaneReferenceById(modelManager, componentReferenceCom, planeReferenceId);
			_cachedPlaneId = (uint)planeReferenceId;

			this.Name = reader.ReadString();
			// When the flag is false Moniker keeps whatever value it had before Load.
			bool hasMoniker = reader.ReadBoolean();
			if (hasMoniker)
			{
				string monikerString = reader.ReadString();
				this.Moniker = MonikerUtilities.MonikerFromString(monikerString);
			}
		}

		private WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM GetPlaneReferenceById(CyroTra modelManager, WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM componentReferenceCom, ulong id)
		{
			var referenceManagerCOM = (modelManager.ReferenceManager as MelmedexReferenceManager)?.RawReferenceManager;
			if (referenceManagerCOM == null)
			{
				return null;
			}
			return referenceManagerCOM.GetPlaneReference(componentReferenceCom, id);
		}
		#endregion
	}
}
