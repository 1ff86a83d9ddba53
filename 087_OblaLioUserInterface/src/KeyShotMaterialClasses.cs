using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace OblaLio.UserInterface
{
    #region Material Classes

    [XmlType(TypeName = "parameter")]
    [Serializable]
    public class KeyShotMaterialParameter
    {
        #region properties

        // Attributes
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("value")]
        public string ValueString { get; set; }

        /// <summary>
        /// XmlSerializer pairs this with ValueString by the Specified naming convention: it becomes
        /// true when the attribute was present on read, and while it is false the attribute is left
        /// out on write.
        /// </summary>
        [XmlIgnore]
        public bool ValueStringSpecified { get; set; }

        [XmlAttribute("red")]
        public float Red { get; set; }

        /// <summary>
        /// Red, Green and Blue read as 0 when their attribute is absent, so these flags are the
        /// only way to tell a missing channel from a zero one.
        /// </summary>
        [XmlIgnore]
        public bool RedSpecified { get; set; }

        [XmlAttribute("green")]
        public float Green { get; set; }

        [XmlIgnore]
        public bool GreenSpecified { get; set; }

        [XmlAttribute("blue")]
        public float Blue { get; set; }

        [XmlIgnore]
        public bool BlueSpecified { get; set; }

        #endregion

        #region value evaluation

        [XmlIgnore]
        public float FloatValue
        {
            get
            {
                // Returns NaN for any other type. float.Parse uses the invariant culture and throws
                // if the value is missing or malformed.
                if (Type != "luxFLOAT")
                    return float.NaN;

                return float.Parse(ValueString, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        [XmlIgnore]
        public int IntValue
        {
            get
            {
                if (Type != "luxINT")
                    return int.MinValue;

                // Returns int.MinValue for any other type; int.Parse uses the current culture and
                // throws if the value is missing or malformed.
                return int.Parse(ValueString);
            }
        }

        [XmlIgnore]
        public bool BoolValue
        {
            get
            {
                // False is returned both for a non-boolean parameter and for a stored "False", so
                // callers cannot tell the two apart from this property alone.
                if (Type != "luxBOOLEAN")
                    return false;

                // bool.Parse accepts "True" or "False" in any letter case and throws for anything
                // else, including a missing value.
                return bool.Parse(ValueString);
            }
        }

        #endregion
    }

    /// <summary>
    /// Named List subclasses give XmlSerializer concrete collection types for the repeated group
    /// and object elements.
    /// </summary>
    public class KeyShotGroups : List<KeyShotGroup> {}

    public class KeyShotGroup
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlElement("group")]
        public KeyShotGroups Groups { get; set; }

        [XmlElement("object")]
        public KeyShotObjects Objects { get; set; }

        [XmlIgnore]
        public bool HasObjects
        {
            // Depth-first search that stops at the first object found; a group whose descendants
            // are only empty groups yields false.
            get
            {
                // check for objects at this level
                if (Objects.Any())
                    return true;

                // otherwise, check if we have objects further down
                foreach (KeyShotGroup keyShotGroup in Groups)
                {
                    if (keyShotGroup.HasObjects)
                        return true;
                }

                return false;
            }
        }

        internal void GetObjectsAndMaterials(KeyShot keyShot, string path, ref ObjectMaterialDictionary objectMaterialDict,
                                             ref KeyShotMaterialDictionary materialDict)
        {
            // add the name to the path
            StringBuilder newPath = new StringBuilder(path);
            // An unnamed group adds no segment, so its objects and subgroups sit directly under
            // the incoming path.
            if (!string.IsNullOrEmpty(Name))
            {
                // The separator is added only between segments, so a top-level named group starts
                // its path without a leading separator.
                if (newPath.Length > 0)
                    newPath.Append("\u0001");

                newPath.Append(Name);
            }

            // get the material and path for each object
            foreach (KeyShotObject keyShotObject in Objects)
            {
                StringBuilder fullPath = new StringBuilder(newPath.ToString());
                fullPath.Append("\u0001");
                fullPath.Append(keyShotObject.Name);

                KeyShotMaterialDefinition materialDef;
                // A material id is looked up through keyShot only on the first object that uses
                // it; later objects reuse the cached definition.
                if (!materialDict.TryGetValue(keyShotObject.MaterialId, out materialDef))
                {
                    // get info and add to material dictionary
                    materialDef = keyShot.GetMaterialDefinition(keyShotObject.MaterialId);
                    materialDict.Add(keyShotObject.MaterialId, materialDef);
                }

                // we want to remove the root node of the path
                objectMaterialDict.Add(RemoveRootNodeFromPath(fullPath.ToString()),
                                       new KeyShotMaterialInfo(keyShotObject.MaterialId, materialDef));
            }

            // get objects from any subgroups
            foreach (KeyShotGroup keyShotGroup in Groups)
            {
                keyShotGroup.GetObjectsAndMaterials(keyShot, newPath.ToString(),
                                                    ref objectMaterialDict, ref materialDict);
            }
        }

        private string RemoveRootNodeFromPath(string fullPath)
        {
            int index = fullPath.IndexOf("\u0001", StringComparison.InvariantCulture);
            if (index < 0)
            {
                return fullPath;
            }
            return fullPath.Remove(0, index + 1);
        }
    }


    public class KeyShotObjects : List<KeyShotObject> {}

    #endregion
}
