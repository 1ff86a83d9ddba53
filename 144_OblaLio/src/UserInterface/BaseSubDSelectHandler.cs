/*
 * Base for tools that pass clicks to the host window's own selection handling and use IsValid to
 * limit what may be selected, according to a SelectType. SelectMode is stored for subclasses, but
 * IsValid does not read it.
 */
using OblaLio;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	internal abstract class BaseSubDSelectHandler : BaseToolHandler
	{
		protected enum SelectMode
		{
			Single,
			Full
		}

		protected enum SelectType
		{
			SubD,
			Mesh,
			Solid,
			Datum,
			Alternative
		}

		/// <summary>
		/// Starts as Single, the first member of the enum.
		/// </summary>
		private SelectMode _mode;

		/// <summary>
		/// Starts as SubD, the first member of the enum.
		/// </summary>
		private SelectType _type;

		protected BaseSubDSelectHandler(IInteractionWindow window) : base(window)
		{
		}

		protected SelectMode Mode
		{
			get
			{
				return this._mode;
			}
			set
			{
				// Any value other than the two named members, such as a cast integer, throws
				// ArgumentException.
				if (value == SelectMode.Single)
				{
					this._mode = SelectMode.Single;
					return;
				}
				if (value != SelectMode.Full)
				{
					throw new ArgumentException();
				}
				this._mode = SelectMode.Full;
			}
		}

		protected SelectType Type
		{
			get
			{
				return this._type;
			}
			set
			{
				// Unnamed enum values throw here instead of being stored.
				switch (value)
				{
					case SelectType.SubD:
						this._type = SelectType.SubD;
						return;
					case SelectType.Mesh:
						this._type = SelectType.Mesh;
						return;
					case SelectType.Solid:
						this._type = SelectType.Solid;
						return;
					case SelectType.Datum:
						this._type = SelectType.Datum;
						return;
					case SelectType.Alternative:
						this._type = SelectType.Alternative;
						return;
					default:
						throw new ArgumentException();
				}
			}
		}

		/// <summary>
		/// Mesh accepts meshes and Datum accepts datums. SubD accepts subdivision bodies, faces,
		/// edges and vertices, while Solid accepts the same four kinds when they are not
		/// subdivision ones. Alternative and null targets always return false.
		/// </summary>
		public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
		{
			if (target == null)
			{
				return false;
			}
			if (this.Type == SelectType.Mesh && target is IMesh)
			{
				return true;
			}
			if (this.Type == SelectType.Datum && target is IDatum)
			{
				return true;
			}
			if (this.Type == SelectType.SubD)
			{
				INominalBody nb = target as INominalBody;
				if (nb != null && nb.Form.Body is ISubDivBody)
				{
					return true;
				}
				INominalFace nf = target as INominalFace;
				if (nf != null && nf.ModelerFace is ISubDivFace)
				{
					return true;
				}
				INominalEdge ne = target as INominalEdge;
				if (ne != null && ne.ModelerEdge is ISubDivEdge)
				{
					return true;
				}
				IEdgePoint vert = target as IEdgePoint;
				if (vert != null && (Occurrence.GetMaster<IEdgePoint>(vert) as EdgePoint)?.Vertex is ISubDivVertex)
				{
					return true;
				}
			}
			if (this.Type == SelectType.Solid)
			{
				INominalBody nb2 = target as INominalBody;
				if (nb2 != null && !(nb2.Form.Body is ISubDivBody))
				{
					return true;
				}
				INominalFace nf2 = target as INominalFace;
				if (nf2 != null && !(nf2.ModelerFace is ISubDivFace))
				{
					return true;
				}
				INominalEdge ne2 = target as INominalEdge;
				if (ne2 != null && !(ne2.ModelerEdge is ISubDivEdge))
				{
					return true;
				}
				IEdgePoint vert2 = target as IEdgePoint;
				// When the master is not an EdgePoint, the cast gives null, which is not a
				// subdivision vertex, so the point is accepted as a solid vertex.
				if (vert2 != null && !((Occurrence.GetMaster<IEdgePoint>(vert2) as EdgePoint)?.Vertex is ISubDivVertex))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The cursor ray is ignored, and the host window performs the selection.
		/// </summary>
		public override void StartClick(ILine cursorRay)
		{
			((IHostWindow)base.Window).HandleSelection();
		}
	}
}
