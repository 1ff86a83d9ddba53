/*
 * Labels bodies, faces and optionally edges, returns a unique name for each, and saves or loads
 * its data through binary streams.
 */
using System.Collections;
using System.IO;
using OblaLio.Modeler;

namespace OblaLio
{
	public interface ITranslatorLabeler
	{
		TranslatorLabelerType LabelerType { get; }

		bool HasData { get; }

		/// <summary>
		/// The parameter named path is a BinaryWriter, not a file path; LoadFromStream mirrors this
		/// with a BinaryReader.
		/// </summary>
		void SaveToStream(BinaryWriter path);

		void LoadFromStream(BinaryReader path);

		void LabelEntities(IList datas, bool labelEdges, bool appendPartName, string[] partNameOverride = null);

		string GetBodyUniqueName(ISolidBody body);

		string GetFaceUniqueName(IFace face);

		string GetEdgeUniqueName(IEdge edge);
	}
}
