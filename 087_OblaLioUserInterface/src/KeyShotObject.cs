using System;
using System.Xml.Serialization;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Maps one XML "object" element of KeyShot's object list: a scene object's name and the id of
    /// the material KeyShot has on it.
    /// </summary>
    [XmlType(TypeName = "object")]
    [Serializable]
    public class KeyShotObject
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("material_id")]
        public long MaterialId { get; set; }
    }
}
