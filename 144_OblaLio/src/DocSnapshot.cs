using System;
using System.Drawing.Imaging;
using OblaLio.UserInterface;
using System.Windows.Forms;
using OblaLio.Properties;
#if WIN64
using PointerType = System.Int64;
using NumberType = System.UInt64;
#else
using PointerType = System.Int32;
using NumberType = System.UInt32;
#endif

namespace OblaLio
{
    // A DocImageHolder whose image is a snapshot of the document.
    internal class DocSnapshot : DocImageHolder
    {
        private void Initialize(MainForm mainForm)
        {
            Argument.IsNotNull("mainForm", mainForm);
            getImage = document => Thumbnails.CreateSnapshot(Document);
        }

        public DocSnapshot(MainForm mainForm, IDocument doc)
            : base(doc)
        {
            Initialize(mainForm);
        }
        public DocSnapshot(MainForm mainForm, string packagePath)
            : base(packagePath)
        {
            Initialize(mainForm);
        }
    }
}
