using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V21
{
    /// <summary>
    /// Wrapper of a program part (a master or an occurrence), as V16's and V23's, with the members
    /// the V21 callers use: its name, contents and export.
    /// </summary>
    public class Part : DocObject, IPart
    {
        internal Part(OblaLio.IPart subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Null in gives null out, for example for a document with no main part.
        /// </summary>
        internal static Part Wrap(OblaLio.IPart subject)
        {
            return subject == null ? null : new Part(subject);
        }

        OblaLio.IPart Subject
        {
            get { return (OblaLio.IPart)Unwrap("this", this); }
        }

        /// <summary>
        /// The part's own name in the design.
        /// </summary>
        public string Name
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => NominalHelper.GetName(Subject)); }
        }

        public ICollection<IDocObject> Bodies
        {
            get
            {
                return RemoteObject.Result<ICollection<IDocObject>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    Subject.Bodies.Select(body => (IDocObject)new DocObject(body)).ToList());
            }
        }

        /// <summary>
        /// The part's design curves (its sketch curves).
        /// </summary>
        public ICollection<IDocObject> Curves
        {
            get
            {
                return RemoteObject.Result<ICollection<IDocObject>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    Subject.GetChildren<OblaLio.Sketch.ISketchCurve>().Select(curve => (IDocObject)new DocObject(curve)).ToList());
            }
        }

        public ICollection<IComponent> Components
        {
            get
            {
                return RemoteObject.Result<ICollection<IComponent>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    Subject.Components.Select(component => (IComponent)Component.Wrap(component)).ToList());
            }
        }

        /// <summary>
        /// Exports the part (with deepExport, its components too) to path in the format, as V23's:
        /// the path's extension is replaced by the format's, the export licence is checked before
        /// anything is written, and a failed export throws. Options hold no settings in this
        /// version, so the user settings apply as they stand.
        /// </summary>
        public void Export(PartExportFormat format, string path, bool deepExport, ExportOptions options)
        {
            V23.Argument.PathIsValid("path", path);
            OblaLio.IPart subject = Subject;
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
            {
                path = System.IO.Path.ChangeExtension(path, GetFileExtension(format));
                V23.License.CheckLicenseToExport(path, TranslatorUtilities.ExportDataType.Default);
                if (!ApplicationManager.Application.Export(subject, deepExport, path, TranslatorUtilities.ExportDataType.Default))
                    throw Error.OperationFailed;
            });
        }

        private static string GetFileExtension(PartExportFormat format)
        {
            switch (format)
            {
                case PartExportFormat.STEP:
                    return ".stp";
                case PartExportFormat.ParasolidText:
                    return ".x_t";
                case PartExportFormat.ParasolidBinary:
                    return ".x_b";
                case PartExportFormat.AcisText:
                    return ".sat";
                case PartExportFormat.AcisBinary:
                    return ".sab";
                case PartExportFormat.Rhino:
                    return ".3dm";
                default:
                    return TranslatorUtilities.FileExtensions.OblaLio;
            }
        }
    }
}
