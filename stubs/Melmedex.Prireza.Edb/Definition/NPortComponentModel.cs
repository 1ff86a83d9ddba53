// Stand-in for the electronics layout database library's NPortComponentModel: a named N-port model of a component
// definition and the file (touchstone) it refers to.
using System.Linq;

namespace Melmedex.Prireza.Edb.Definition
{
    public class NPortComponentModel
    {
        private static readonly NPortComponentModel NullModel = new NPortComponentModel(null);

        private readonly string name;

        private NPortComponentModel(string name)
        {
            this.name = name;
        }

        internal string ReferenceFile { get; private set; } = "";

        /// <summary>
        /// A new model, not yet of a definition (ComponentDef.AddComponentModel adds it); a null model for an empty name.
        /// </summary>
        public static NPortComponentModel Create(string name)
        {
            return string.IsNullOrEmpty(name) ? NullModel : new NPortComponentModel(name);
        }

        public static NPortComponentModel FindByName(ComponentDef definition, string name)
        {
            return definition.Models.FirstOrDefault(m => m.name == name) ?? NullModel;
        }

        public bool IsNull()
        {
            return name == null;
        }

        public string GetName()
        {
            return name ?? "";
        }

        public bool SetReferenceFile(string fileName)
        {
            if (IsNull() || string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            ReferenceFile = fileName;
            return true;
        }
    }
}
