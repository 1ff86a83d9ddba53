using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Puts copied objects on the system clipboard and reads them back, and reads the other
    /// programs' data the paste command takes (spreadsheet cells, the other modeller's data, images).
    /// The program's own objects go on the clipboard as the XML of their clipboard wrappers.
    /// </summary>
    public static class ClipboardHelper
    {
        public enum Operation
        {
            Copy,
            Cut
        }

        public enum ImageData
        {
            PNG,
            DIB,
            Bitmap
        }

        public const string OblaLioDataFormat = "OblaLioClipboardData";
        public const string ExcelDataFormat = "XML Spreadsheet";
        public const string MOIDataFormat = "MoI 3DM";
        public const string PNGDataFormat = "PNG";

        static Operation lastOperation = Operation.Copy;
        static string lastXml;
        static ICollection<object> lastObjects = EmptyCollection<object>.Default;

        public static Operation LastOperation
        {
            get { return lastOperation; }
        }

        /// <summary>
        /// Copies the objects (the context's selection when none are given) to the clipboard; a cut
        /// is recorded so that the next paste moves them.
        /// </summary>
        public static void Copy(IRootContext context, bool cut, ICollection<IEvaluation> evals)
        {
            if (evals == null)
            {
                evals = context.Selection;
            }
            Operation operation = cut ? Operation.Cut : Operation.Copy;
            var objects = new List<object>();
            Matrix normalizationMatrix = null;
            BaseClipboardHelper.lastSelection.Clear();
            foreach (IEvaluation eval in evals)
            {
                if (eval == null || eval.IsDeleted)
                {
                    continue;
                }
                IClipboardObjectWrapper wrapper;
                if (ClipboardObjectWrapperFactory.TryCreate(context, operation, eval, null, null, ref normalizationMatrix, out wrapper))
                {
                    objects.Add(wrapper);
                    BaseClipboardHelper.lastSelection.Add(eval);
                }
            }

            lastOperation = operation;
            lastObjects = objects;
            lastXml = null;
            var serializable = new List<object>();
            foreach (object obj in objects)
            {
                if (obj is DefinitionWrapper)
                {
                    serializable.Add(obj);
                }
            }
            if (serializable.Count > 0)
            {
                lastXml = XmlClipboardDocument<DefinitionWrapper>.Create(serializable).SaveWithReferences();
            }
            BaseClipboardHelper.LastNormalizationMatrix = normalizationMatrix ?? Matrix.Identity;
            BaseClipboardHelper.LastWindowId = InteractionWindow.ActiveWindow != null ? InteractionWindow.ActiveWindow.Id : -1;
            BaseClipboardHelper.Repeat = 1;

            var dataObject = new DataObject();
            dataObject.SetData(OblaLioDataFormat, lastXml ?? string.Empty);
            JournalClipboard.SetDataObject(dataObject, true, 30, 100);
        }

        /// <summary>
        /// The objects on the clipboard: those the last copy made (fromLastCopy), else those read
        /// back from the program's data on the system clipboard; empty when there are none.
        /// </summary>
        public static ICollection<object> GetObjectsFromClipboard(bool fromLastCopy)
        {
            string xml;
            if (fromLastCopy)
            {
                if (lastXml == null)
                {
                    return lastObjects;
                }
                xml = lastXml;
            }
            else
            {
                IDataObject dataObject = JournalClipboard.GetDataObject();
                if (dataObject == null || !dataObject.GetDataPresent(OblaLioDataFormat))
                {
                    return EmptyCollection<object>.Default;
                }
                xml = dataObject.GetData(OblaLioDataFormat) as string;
                if (string.IsNullOrEmpty(xml))
                {
                    return xml == lastXml ? lastObjects : EmptyCollection<object>.Default;
                }
            }
            var document = new XmlClipboardDocument<DefinitionWrapper>();
            document.LoadWithReferences(xml);
            return document.Objects;
        }

        /// <summary>
        /// Inserts the clipboard objects in the window at the attachment point; the new objects.
        /// </summary>
        public static ICollection<IEvaluation> PlaceObjects(IInteractionWindow window, ICollection<object> objects, SelectionPoint attachment, bool isPreview)
        {
            var placed = new List<IEvaluation>();
            foreach (IClipboardObjectWrapper wrapper in Walk.Filter<IClipboardObjectWrapper>(objects))
            {
                ICollection<IEvaluation> inserted = wrapper.Insert(window, null, attachment, isPreview);
                if (inserted != null)
                {
                    placed.AddRange(inserted);
                }
            }
            return placed;
        }

        public static bool CanCutCopy(IRootContext context)
        {
            ICollection<IEvaluation> selection = context.Selection;
            return selection != null && selection.Count > 0;
        }

        public static bool CanCutCopySpecial(IRootContext context)
        {
            return CanCutCopy(context);
        }

        public static bool CanPaste()
        {
            return ClipboardHasOblaLioData();
        }

        public static bool ClipboardHasOblaLioData()
        {
            IDataObject dataObject = JournalClipboard.GetDataObject();
            return dataObject != null && dataObject.GetDataPresent(OblaLioDataFormat);
        }

        /// <summary>
        /// The clipboard's data object when it holds the program's data, so that more can be added
        /// beside it.
        /// </summary>
        public static bool TryGetDataObjectWithOblaLioDataFromClipboard(out DataObject dataObject)
        {
            dataObject = null;
            IDataObject current = JournalClipboard.GetDataObject();
            if (current == null || !current.GetDataPresent(OblaLioDataFormat))
            {
                return false;
            }
            dataObject = new DataObject();
            foreach (string format in current.GetFormats())
            {
                dataObject.SetData(format, current.GetData(format));
            }
            return true;
        }

        public static bool HasExcelClipboardData()
        {
            return HasExcelClipboardData(JournalClipboard.GetDataObject());
        }

        public static bool HasExcelClipboardData(IDataObject dataObject)
        {
            return dataObject != null && dataObject.GetDataPresent(ExcelDataFormat);
        }

        /// <summary>
        /// The spreadsheet cells as the stream of their XML, with the clipboard's text.
        /// </summary>
        public static bool TryGetExcelClipboardData(out object data, out string text)
        {
            data = null;
            text = null;
            IDataObject dataObject = JournalClipboard.GetDataObject();
            if (!HasExcelClipboardData(dataObject))
            {
                return false;
            }
            data = dataObject.GetData(ExcelDataFormat) as Stream;
            text = dataObject.GetData(DataFormats.UnicodeText) as string;
            return data != null;
        }

        public static bool HasMOIClipboardData()
        {
            return HasMOIClipboardData(JournalClipboard.GetDataObject());
        }

        public static bool HasMOIClipboardData(IDataObject dataObject)
        {
            return dataObject != null && dataObject.GetDataPresent(MOIDataFormat);
        }

        public static bool TryGetMOIClipboardData(out object data)
        {
            data = null;
            IDataObject dataObject = JournalClipboard.GetDataObject();
            if (!HasMOIClipboardData(dataObject))
            {
                return false;
            }
            data = dataObject.GetData(MOIDataFormat);
            return data != null;
        }

        /// <summary>
        /// Writes the other modeller's data (a stream or the bytes of a 3dm file) to the file.
        /// </summary>
        public static bool WriteMOIClipboardToFile(object data, string path)
        {
            try
            {
                byte[] bytes = data as byte[];
                Stream stream = data as Stream;
                if (bytes == null && stream != null)
                {
                    using (var copy = new MemoryStream())
                    {
                        if (stream.CanSeek)
                        {
                            stream.Seek(0, SeekOrigin.Begin);
                        }
                        stream.CopyTo(copy);
                        bytes = copy.ToArray();
                    }
                }
                if (bytes == null)
                {
                    return false;
                }
                File.WriteAllBytes(path, bytes);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool HasImageClipboardData()
        {
            return HasImageClipboardData(JournalClipboard.GetDataObject());
        }

        public static bool HasImageClipboardData(IDataObject dataObject)
        {
            return dataObject != null && (dataObject.GetDataPresent(PNGDataFormat)
                || dataObject.GetDataPresent(DataFormats.Dib) || dataObject.GetDataPresent(DataFormats.Bitmap));
        }

        /// <summary>
        /// The image on the clipboard: a PNG or DIB stream, else a bitmap; its kind given out.
        /// </summary>
        public static bool TryGetImageClipboardData(out object data, out ImageData dataType)
        {
            data = null;
            dataType = ImageData.Bitmap;
            IDataObject dataObject = JournalClipboard.GetDataObject();
            if (dataObject == null)
            {
                return false;
            }
            if (dataObject.GetDataPresent(PNGDataFormat))
            {
                data = dataObject.GetData(PNGDataFormat);
                dataType = ImageData.PNG;
            }
            else if (dataObject.GetDataPresent(DataFormats.Dib))
            {
                data = dataObject.GetData(DataFormats.Dib);
                dataType = ImageData.DIB;
            }
            else if (dataObject.GetDataPresent(DataFormats.Bitmap))
            {
                data = dataObject.GetData(DataFormats.Bitmap);
                dataType = ImageData.Bitmap;
            }
            return data != null;
        }

        /// <summary>
        /// The clipboard's data in the named format; false when it holds none.
        /// </summary>
        public static bool TryGetClipboardData(string format, out object data)
        {
            data = null;
            IDataObject dataObject = JournalClipboard.GetDataObject();
            if (dataObject == null || string.IsNullOrEmpty(format) || !dataObject.GetDataPresent(format))
            {
                return false;
            }
            data = dataObject.GetData(format);
            return data != null;
        }
    }
}
