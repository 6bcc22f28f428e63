using System.Windows.Forms;
using CustomUi.Components;

namespace M4.M4Components.Compilance_Panel
{
    /// <summary>
    /// The compliance panel of a Quote List: the tree of the compliance documents (PDF files under
    /// My Documents\Compilance) that ctlCompilanceTreepanelLocal1 shows and watches.
    /// </summary>
    public class ctlCompilancePanel : M4Component
    {
        private ctlCompilanceTreepanelLocal1 trvCompilanceDocuments;

        public ctlCompilancePanel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.trvCompilanceDocuments = new ctlCompilanceTreepanelLocal1();
            this.SuspendLayout();
            // 
            // trvCompilanceDocuments
            // 
            this.trvCompilanceDocuments.Dock = DockStyle.Fill;
            this.trvCompilanceDocuments.Name = "trvCompilanceDocuments";
            // 
            // ctlCompilancePanel
            // 
            this.Controls.Add(this.trvCompilanceDocuments);
            this.Name = "ctlCompilancePanel";
            this.Size = new System.Drawing.Size(300, 400);
            this.ResumeLayout(false);
        }
    }
}
