/*
 * An interface lets a host check and then apply changes to its collection and to the properties of
 * a DialogControl. Two colour-target enums each define four distinct values (0 to 3), and their
 * aliases share those values.
 */
namespace OblaLio
{
	internal interface IDialogControlHost
	{
		bool IsCollectionChangeAllowed();

		void ApplyCollectionChanged();

		bool IsControlPropertyChangeAllowed(string propertyName, DialogControl control);

		void ApplyControlPropertyChange(string propertyName, DialogControl control);
	}

    public enum FaceColorTarget
    {
        Undefined = 0,
        Face = 1,
        Body = 2,
        SameAsLayer = 3,
        None = Undefined,
        SelectedFace = Face,
        BodyOverFace = Body,
        /// <summary>
        /// Several names share one value, so ToString and parsing of these enums can report any one
        /// of the aliases for the same value.
        /// </summary>
        SelectedFaces = Face,
        Area = Face,
        WholeBody = Body
    }

    public enum EdgeColorTarget
    {
        Undefined = 0,
        Edge = 1,
        Body = 2,
        SameAsLayer = 3,
        None = Undefined,
        SelectedEdge = Edge,
        BodyOverEdge = Body,
        SelectedEdges = Edge,
        TangentEdges = Edge,
        BothVertices = Edge,
        WholeBody = Body
    }
}
