/*
 * The definition of a nominal body. It holds the edge colour, styles, a raw form template and the
 * lock, and it labels modeler faces and edges with object ids. It also creates, separates and
 * replaces body definitions, and yields the evaluated INominalBody for a context.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	public interface INominalBodyDef : IHasLayerDef, IDefinition, ICloneable, IHasMasterColorDef, IHasFillStyleDef, IHasVisibilityDef, IHasMaterialDef, IDesignBodyDef, IHasModificationLock
	{
		int EdgeColor { get; set; }

		RenderingStyle RenderingStyle { get; set; }

		FinishStyle FinishStyle { get; set; }

		bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint);

		/// <summary>
		/// Works like the overload above, but with an explicit ModelerBehavior.
		/// </summary>
		bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint);

		INominalBody GetEvaluation(IEvalContext context);

		IRawFormTemplate RawFormTemplate { get; }

		/// <summary>
		/// doBackup defaults to true, so a caller must pass false to label without a backup.
		/// </summary>
		void LabelFace(IFace modFace, ObjectId faceId, bool doBackup = true);

		void LabelEdge(IEdge modEdge, ObjectId edgeId, bool doBackup = true);

		INominalBodyDef CreateNewBodyDef(IPartDef parent);

		INominalBodyDef SeparateFaces(ICollection<INominalFaceDef> faces, bool heal, CopyTracker copyTracker);

		void ReplaceContents(INominalBodyDef sourceDef);

		bool TryGetTransformChange(ChangeState sinceState, out Matrix trans);

		bool TryGetVolume(out double volume);

		bool IsLightweight { get; }
	}
}
