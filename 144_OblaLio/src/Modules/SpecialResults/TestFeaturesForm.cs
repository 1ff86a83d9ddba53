/*
 * Empty modeless window with an 800 by 450 client area, created and shown owned by the main window
 * only through the static Open method.
 */
using System.Windows.Forms;

namespace OblaLio.Modules.SpecialResults
{
    public class TestFeaturesForm : Form
    {
        private global::System.ComponentModel.IContainer components;

        public static void Open()
        {
            TestFeaturesForm testFeaturesForm = new TestFeaturesForm();
            testFeaturesForm.Show(MainForm.Instance);
        }

        private TestFeaturesForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Releases the component container made in InitializeComponent before the base form does
        /// its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new global::System.Drawing.Size(800, 450);
            base.Text = "TestFeaturesFormcs";
        }
    }
}
