/*
 * Holds the values read back from a serialized TransformToolProxyDef. Deserialize copies each
 * named entry into the matching field. GetRealObject builds the definition through its proxy
 * constructor, and SetObjectData then hands this proxy to that definition, which copies the fields
 * across. The entry names match the ones TransformToolProxyDef.GetObjectData writes, so
 * "rotateFaceId" and "rotateFaceFrame" hold the definition's rotate evaluation id and frame.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Serialization
{
	class TransformToolProxyDef_v1 : DeserializationProxy
	{
		TransformToolProxyDef realObject;
		internal ExtensibleEnum<HandleAxis> handleAxis = HandleAxis.X;
		internal bool rotate;
		internal Frame selectionFrame;
		internal Frame handleFrame;
		internal bool flipX;
		internal bool flipY;
		internal bool moveSymmetric;
		internal IPlane symmetricPlaneInTranslate;
		internal Frame symmetricFrameInFrontSide;
		internal int? rotateFaceId;
		internal Frame rotateFaceFrame;
		internal bool isRadialMove;
		internal bool userSetDirection;
		internal Frame principalFrame;

		public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetValue(info, "handleAxis", out this.handleAxis);
			GetValue(info, "rotate", out this.rotate);
			GetValue(info, "selectionFrame", out this.selectionFrame);
			GetValue(info, "handleFrame", out this.handleFrame);
			GetValue(info, "flipX", out this.flipX);
			GetValue(info, "flipY", out this.flipY);
			GetValue(info, "moveSymmetric", out this.moveSymmetric);
			GetValue(info, "symmetricPlaneInTranslate", out this.symmetricPlaneInTranslate);
			GetValue(info, "symmetricFrameInFrontSide", out this.symmetricFrameInFrontSide);
			GetValue(info, "rotateFaceId", out this.rotateFaceId);
			GetValue(info, "rotateFaceFrame", out this.rotateFaceFrame);
			GetValue(info, "isRadialMove", out this.isRadialMove);
			GetValue(info, "userSetDirection", out this.userSetDirection);
			GetValue(info, "principalFrame", out this.principalFrame);
		}

		public void SetObjectData(object obj)
		{
			((TransformToolProxyDef)obj).SetObjectData(this);
		}
		public object GetRealObject()
		{
			// The definition is created only once, so repeated calls return the same instance,
			// which SetObjectData then fills.
			if (this.realObject == null)
				this.realObject = new TransformToolProxyDef((IDeserializationProxy)this);
			return this.realObject;
		}
	}
}
