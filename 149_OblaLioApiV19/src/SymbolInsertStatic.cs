/*
 * Creates symbol inserts on a drawing sheet or a datum plane: each public overload checks its
 * arguments and that both objects share a document, then unwraps the parent to a planar evaluation
 * and passes it to one private builder that places the block at the plane point.
 */
using System;
using System.Drawing;
using OblaLio.Annotations;

namespace OblaLio.Api.V19
{
	internal class SymbolInsertStatic : RemoteStatic
	{
		private static SymbolInsertStatic instance;
		public static SymbolInsertStatic Instance
		{
			// Created by SingleCall on first access and reused afterwards.
			get { return instance ?? (instance = SingleCall.Create<SymbolInsertStatic>()); }
		}

		public SymbolInsert Create(DrawingSheet parent, Symbol symbol, Geometry.PointUV location)
		{
			Argument.ObjectIsNotNull(nameof(parent), parent);
			Argument.ObjectIsNotNull(nameof(symbol), symbol);
			// Compared before unwrapping, so a mismatch throws ArgumentException before anything
			// is created.
			if (parent.Document != symbol.Document)
				throw new ArgumentException("The drawing sheet and symbol do not belong to the same document.");
			return Create((IPlanarEvaluation)DrawingSheet.Unwrap(nameof(parent), parent), symbol, location);
		}

		public SymbolInsert Create(DatumPlane parent, Symbol symbol, Geometry.PointUV location)
		{
			Argument.ObjectIsNotNull(nameof(parent), parent);
			Argument.ObjectIsNotNull(nameof(symbol), symbol);
			if (parent.Document != symbol.Document)
				throw new ArgumentException("The datum plane and symbol do not belong to the same document.");
			return Create((IPlanarEvaluation)DatumPlane.Unwrap(nameof(parent), parent), symbol, location);
		}

		private static SymbolInsert Create(IPlanarEvaluation parent, Symbol symbol, Geometry.PointUV location)
		{
			// Maps the 2D location through the plane to a world point, which anchors the child
			// frame.
			OblaLio.Geometry.Point3D worldLocation = parent.Plane.Evaluate(Geometry.PointUV.Unwrap(nameof(location), location)).Point;
			IAnnotationOnPlaneFrame frame = AnnotationOnPlaneFrame.CreateChildFrame(parent, worldLocation);
			
			return SymbolInsert.Wrap(BlockInstance.Create(parent,
				Symbol.Unwrap(nameof(symbol), symbol), frame, 1,
			false, null, null, null, null, null, null));
		}
	}
}
