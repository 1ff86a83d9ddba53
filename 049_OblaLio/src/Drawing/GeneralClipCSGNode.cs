/*
 * Clips solids against a fixed solid body that the node owns and disposes. Each clip request works
 * from a fresh copy of that body, either handed out directly as the clip body or used as the tool
 * of an intersect Boolean on the body being clipped; the box argument is ignored in both cases.
 */
namespace OblaLio.Drawing
{
	using System;
	using OblaLio.Geometry;
	using OblaLio.Modeler;
	using OblaLio.Section;

	internal class GeneralClipCSGNode : Disposable, IClipCSGNode
	{
		private readonly ISolidBody clipBody;

		/// <summary>
		/// Bounding box of clipBody in identity coordinates, computed on the first read of Box and
		/// kept afterwards.
		/// </summary>
		private Box? box;

		public GeneralClipCSGNode(ISolidBody clipBody)
		{
			this.clipBody = clipBody;
		}

		#region IClipCSGNode Members

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && (clipBody != null))
				{
					clipBody.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Copying leaves the owned clipBody intact, so it can serve repeated calls and still be
		/// disposed once.
		/// </summary>
		private ISolidBody CreateClipBody()
		{
			return this.clipBody.Copy(null);
		}

		public ISolidBody CreateClipBody(Box box)
		{
			return CreateClipBody();
		}

		private Box Box
		{
			get
			{
				if (!this.box.HasValue)
				{
					this.box = this.clipBody.GetBoundingBox(Matrix.Identity);
				}
				return this.box.Value;
			}
		}

		private ISolidBody CreateClipBody(ISolidBody inner, bool nondestructive)
		{
			// With nondestructive set, the caller's body is left untouched and a copy of it is
			// intersected instead.
			if (nondestructive)
				inner = inner.Copy(null);
			ISolidBody result = CreateClipBody();
			BooleanOperation operation = BooleanOperation.Intersect;
			var options = PlanarSection.GetSectionBooleanOptions(inner, true, BooleanOperation.Intersect);
			options.AllowDisjoint = NominalBody.GetAllowDisjoint(operation);
			// If the intersection fails, the result is null; the copies made here are disposed,
			// and the caller's body is not.
			if (!inner.Boolean(result, operation, options, null, null))
			{
				result.Dispose();
				if (nondestructive)
					inner.Dispose();
				return null;
			}
			return inner;
		}

		public ISolidBody CreateClipBody(Box box, ISolidBody inner, bool nondestructive)
		{
			return CreateClipBody(inner, nondestructive);
		}

		/// <summary>
		/// Ranks below the planar node, whose precedence is 10.
		/// </summary>
		public int Precedence
		{
			get { return 1; }
		}

		public bool TryCombine(IClipCSGNode inner, out IClipCSGNode combined)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool CanReorder(IClipCSGNode inner)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
