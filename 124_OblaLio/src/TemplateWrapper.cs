/*
 * Maps a modeler face or edge to its design id through the wrapped raw form template; any other
 * object yields the empty id.
 */
namespace OblaLio
{
    using OblaLio.Modeler;

    class TemplateWrapper
    {
        private IRawFormTemplate template;

        public TemplateWrapper(IRawFormTemplate temp)
        {
            this.template = temp;
        }

        public ObjectId GetId(object obj)
        {
            if (obj is IFace)
            {
                return template.GetDesignFaceId((IFace)obj);
            }
            if (obj is IEdge)
            {
                return template.GetDesignEdgeId((IEdge)obj);
            }
            // A null argument also ends here, because both type tests are false for null.
            return ObjectId.Empty;
        }
    }
}
