using OblaLio.Modeler;

namespace DxWrapper
{
/// <summary>
/// Two faces whose facets overlap: each named by the index of its body in the pairs the test was given and the face.
/// </summary>
public struct FacePair
{
  public int BodyA;
  public IFace FaceA;
  public int BodyB;
  public IFace FaceB;

  public FacePair(int bodyA, IFace faceA, int bodyB, IFace faceB)
  {
    BodyA = bodyA;
    FaceA = faceA;
    BodyB = bodyB;
    FaceB = faceB;
  }
}
}
