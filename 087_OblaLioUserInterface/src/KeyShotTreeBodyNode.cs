using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    internal partial class KeyShotTreeBodyNode
    {
        /// <summary>
        /// Body of the scene: its faces form one group, keyed by the body's material when it has one,
        /// else by its color; the body's box is added to sceneBox. Path stays unset until assigned.
        /// </summary>
        private KeyShotTreeBodyNode(string name, IEvaluation eval, RenderBodyItem bodyItem, bool isMesh,
                                    KeyShotLiveLink liveLink, ref Box sceneBox, IHostWindow hostWindow)
        {
            Name = name;
            Evaluation = eval;
            BodyItem = bodyItem;
            colorDictionary = new ColorDictionary();
            materialDictionary = new MaterialDictionary();

            BodyFaceDictionary faceDictionary = new BodyFaceDictionary();
            faceDictionary.Add(bodyItem, new List<IFaceInfo>(bodyItem.BodyDisplay.PerFaceInfo.Values));
            if (bodyItem.material != null)
                materialDictionary.Add(bodyItem.material, faceDictionary);
            else
                colorDictionary.Add(bodyItem.bodyColor, faceDictionary);

            sceneBox = Box.Unite(sceneBox, bodyItem.transform * bodyItem.BodyDisplay.BoundingBox);
        }
    }
}
