using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Toggles master bodies between the lightweight (Stride) form and the full (heavyweight)
    /// form. A lightweight body is converted to the full form, a full body to the lightweight
    /// form. Each body keeps its identity: the converted geometry replaces the contents of its
    /// definition, and the faces and edges the conversion maps keep their design ids.
    /// </summary>
    public sealed class ToggleStrideCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;

        public ToggleStrideCommand(IInteractionWindow window, ICollection<INominalBody> bodies)
            : base(window)
        {
            Argument.IsNotNull("bodies", bodies);
            this.bodies = bodies;
        }

        #region ICommand Members

        public string Name
        {
            get { return "Toggle Stride"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (INominalBody body in this.bodies)
            {
                INominalBody master = Occurrence.GetMaster(body);
                if (!Toggle(master))
                    throw CommandException.Create(Properties.Resources.Error, master);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #endregion

        /// <summary>
        /// Converts the body's template body to the other form and puts the result in place of
        /// its contents. False when the conversion gives no single body.
        /// </summary>
        private static bool Toggle(INominalBody master)
        {
            INominalBodyDef bodyDef = master.Definition;
            IRawFormTemplate oldTemplate = bodyDef.RawFormTemplate;
            ISolidBody oldBody = oldTemplate.Body;
            if (oldBody == null)
                return false;

            var input = new List<ISolidBody> { oldBody };
            Dictionary<ISolidBody, ISolidBody> bodyMap;
            Dictionary<IFace, IFace> faceMap;
            Dictionary<IEdge, IEdge> edgeMap;
            ICollection<ISolidBody> converted = oldBody is IStrideBody
                ? StrideTranslator.ConvertFromFullStride(input, out bodyMap, out faceMap, out edgeMap)
                : StrideTranslator.ConvertToStride(input, out bodyMap, out faceMap, out edgeMap);
            if (converted == null || converted.Count != 1)
                return false;

            ISolidBody newBody = converted.First();

            // The design ids are read from the old template before its contents are replaced.
            var faceIds = new List<KeyValuePair<IFace, ObjectId>>();
            if (faceMap != null)
            {
                foreach (KeyValuePair<IFace, IFace> pair in faceMap)
                    faceIds.Add(new KeyValuePair<IFace, ObjectId>(pair.Value, oldTemplate.GetDesignFaceId(pair.Key)));
            }
            var edgeIds = new List<KeyValuePair<IEdge, ObjectId>>();
            if (edgeMap != null)
            {
                foreach (KeyValuePair<IEdge, IEdge> pair in edgeMap)
                    edgeIds.Add(new KeyValuePair<IEdge, ObjectId>(pair.Value, oldTemplate.GetDesignEdgeId(pair.Key)));
            }

            // A temporary definition under the same part supplies the new contents and is deleted
            // once they have moved into the body's definition.
            INominalBodyDef newBodyDef = NominalBodyDef.Create((IPartDef)((IDefinition)bodyDef).Parent, newBody, LabelOptions.Default);
            bodyDef.ReplaceContents(newBodyDef);
            ((IDefinition)newBodyDef).Delete();

            foreach (KeyValuePair<IFace, ObjectId> faceId in faceIds)
                bodyDef.RawFormTemplate.LabelFace(faceId.Key, faceId.Value);
            foreach (KeyValuePair<IEdge, ObjectId> edgeId in edgeIds)
                bodyDef.RawFormTemplate.LabelEdge(edgeId.Key, edgeId.Value);
            return true;
        }
    }
}
