/*
 * Holds a dataset's name, description, type, tool and file references. Every constructor ends in
 * the five-argument one, and those that take a name without a type fill in DefaultType and
 * DefaultToolUsed.
 */
using System;
using System.Collections.Generic;

namespace MELMEDEX.CAD.Teamcenter.DataStructure
{
    public partial class Dataset
    {
        public const string DefaultType = "ANS3MelmedexOblaLio";
        public const string DefaultToolUsed = "ANS3OblaLio";

        public string Name;
        public string Description;

        public string Type;
        public string ToolUsed;

        public List<NamedReference> NamedReferences;

        public Dataset(string Name, string Description, string Type, string ToolUsed, List<NamedReference> NamedRefs)
        {
            this.Name = Name;
            this.Description = Description;
            this.Type = Type;
            this.ToolUsed = ToolUsed;
            this.NamedReferences = NamedRefs;
        }

        /// <summary>
        /// Leaves the type and tool empty and NamedReferences null, so callers must create the list
        /// before adding to it.
        /// </summary>
        public Dataset()
            : this(String.Empty, String.Empty, String.Empty, String.Empty, null)
        {
        }

        public Dataset(string Name, string Description)
            : this(Name, Description, DefaultType, DefaultToolUsed, null)
        {
        }

        /// <summary>
        /// Starts a new list holding just the given reference.
        /// </summary>
        public Dataset(string Name, string Description, NamedReference NamedRef)
            : this(Name, Description, DefaultType, DefaultToolUsed, new List<NamedReference>())
        {
            this.NamedReferences.Add(NamedRef);
        }

        public Dataset(string Name, string Description, List<NamedReference> NamedRefs)
            : this(Name, Description, DefaultType, DefaultToolUsed, NamedRefs)
        {
        }
    }
}
