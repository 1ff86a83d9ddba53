/*
 * Captures a bill-of-materials table's layout as a template object and stores it in or restores it
 * from an XML file whose root element is BomTemplate. The table constructor starts from the
 * defaults in Init and, only when the table's data source is an IBillOfMaterials, copies its type,
 * header position and anchor. It then adds one column template per grid column, each with width,
 * common text alignment, title, type and property names. Save and Load round-trip the whole object
 * through XmlSerializer.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OblaLio.Annotations
{
    [XmlRoot(ElementName = "BomTemplate")]
    public class BOMTableTemplate
    {
        public const double LatestVersion = 1.1;
        public double Version { get; set; }
        public BillOfMaterialsType Type { get; set; }
        public HeaderPosition HeaderPosition { get; set; }
        public AnchorPosition AnchorPosition { get; set; }
        public List<BOMTableColumnTemplate> Columns { get; set; }

        /// <summary>
        /// Both constructors share these defaults, so a table without bill-of-materials data still
        /// yields a current-version template with an empty column list.
        /// </summary>
        private void Init()
        {
            this.Version = LatestVersion;
            this.Type = BillOfMaterialsType.None;
            this.HeaderPosition = HeaderPosition.Bottom;
            this.AnchorPosition = AnchorPosition.LeftTop;
            this.Columns = new List<BOMTableColumnTemplate>();
        }

        public BOMTableTemplate() 
        { 
            this.Init(); 
        }
        public BOMTableTemplate(ITable table)
        {
            this.Init();

            if (!(table.DataSource is IBillOfMaterials bom))
                return;

            this.Type = (BillOfMaterialsType)bom.Type;
            this.HeaderPosition = bom.HeaderPosition;
            this.AnchorPosition = ((IAnnotation)table).AnchorPosition;

            foreach (var column in table.Grid.Columns)
            {
                var guid = column.DataSource.ColumnId;
                bom.TryGetColumnTitle(guid, out var title);
                bom.TryGetColumnType(guid, out var columnType);

                string categoryName = null;
                string propertyName = null;
                // Category and property names stay null unless the column has a non-null property
                // proxy.
                if(bom.TryGetColumnPropertyProxy(guid, out var propertyProxy) && propertyProxy != null) 
                {
                    categoryName = propertyProxy.CategoryName;
                    propertyName = propertyProxy.Name;
                }

                // Alignment is kept only when every paragraph of every existing cell in the column
                // agrees; for example Left, Left, Center gives null.
                TextAlignType? currentColumnTextAlginCheck = null;
                // TryGetTableCell takes a column position, so the column's index in the grid is
                // looked up; rows without a cell are skipped.
                int colIndex = table.Grid.Columns.IndexOf(column);
                for(int rowIndex = 0; rowIndex < table.Grid.Rows.Count; rowIndex ++)
                {
                    if (table.Grid.TryGetTableCell(colIndex, rowIndex, out var cell))
                    {
                        foreach(ITextParagraph parahraph in cell.Text.Paragraphs)
                        {
                            TextAlignType curVal = parahraph.Properties.TextAlign;
                            if (currentColumnTextAlginCheck.HasValue)
                            {
                                if (currentColumnTextAlginCheck.Value != curVal)
                                {
                                    currentColumnTextAlginCheck = null;
                                    break;
                                }
                            }
                            else
                                currentColumnTextAlginCheck = curVal;
                        }

                        // This stops the row scan after a mismatch, so a later cell cannot restart
                        // the check. It also stops it when the first existing cell has no
                        // paragraphs, which leaves the alignment null.
                        if (!currentColumnTextAlginCheck.HasValue)
                            break;
                    }
                }
                this.Columns.Add(new BOMTableColumnTemplate(column.Width, currentColumnTextAlginCheck,
                    title, columnType.Value, categoryName, propertyName));
            }
        }

        public void Save(string fileName)
        {
            // FileMode.Create overwrites an existing file of the same name.
            using (System.IO.FileStream writer = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
            {
                var xmlSerializer = new XmlSerializer(this.GetType());
                xmlSerializer.Serialize(writer, this);
            }
        }
        public static BOMTableTemplate Load(string fileName)
        {
            BOMTableTemplate rc = null;
            // A missing file makes Load return null instead of throwing.
            if(System.IO.File.Exists(fileName))
            {
                using (System.IO.FileStream reader = new System.IO.FileStream(fileName,
                    System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    var xmlSerializer = new XmlSerializer(typeof(BOMTableTemplate));
                    try
                    {
                        rc = xmlSerializer.Deserialize(reader) as BOMTableTemplate;
                    }
                    catch
                    {
                        rc = null;
                    }
                }
            }

            return rc;
        }
    }
}
