using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
   /// <summary>
   /// Struct for holding face and containing body
   /// </summary>
   public struct MateFaceCandidate
   {
      /// <summary>
      /// A default-constructed value has a null face, and GetHashCode would then throw.
      /// </summary>
      private INominalFace face;
      private INominalBody parent;
      private Box inflatedBoundingBox;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="face">Nominal Face</param>
      /// <param name="parent">Nominal body (face's parent)</param>
      /// <param name="inflatedBoundingBox">Inflated bounding box of the face</param>
      public MateFaceCandidate(INominalFace face, INominalBody parent, Box inflatedBoundingBox)
      {
         this.face = face;
         this.parent = parent;
         this.inflatedBoundingBox = inflatedBoundingBox;
      }

      /// <summary>
      /// Inflated bounding box for this face
      /// </summary>
      public Box InflatedBoundingBox
      {
         get
         {
            return inflatedBoundingBox;
         }
      }

      /// <summary>
      /// Nominal face
      /// </summary>
      public INominalFace Face
      {
         get { return face; }
      }
      /// <summary>
      /// Parent body
      /// </summary>
      public INominalBody Parent
      {
         get { return parent; }
      }

      /// <summary>
      /// Hash based on face
      /// </summary>
      /// <returns>Face hash</returns>
      public override int GetHashCode() => face.GetHashCode();
   }
}
