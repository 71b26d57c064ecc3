using System;
using System.Drawing;
using System.Windows.Forms;

namespace PSTSplitter
{
    /// <summary>
    /// Evaluation dialog shown when the main window loads. It shows the product title and version
    /// as they stand when it opens.
    /// </summary>
    public class EvaluationsDlg : Form
    {
        public Product pd;
        private Label productLabel;
        private Button closeButton;

        public EvaluationsDlg()
        {
            InitializeComponent();
        }

        private void EvaluationsDlgLoad(object sender, EventArgs e)
        {
            if (pd != null)
            {
                Text = pd.pd_title;
                productLabel.Text = pd.pd_title + Environment.NewLine + pd.pd_version;
            }
        }

        private void InitializeComponent()
        {
            productLabel = new Label();
            closeButton = new Button();
            SuspendLayout();
            productLabel.Location = new Point(12, 12);
            productLabel.Size = new Size(300, 60);
            closeButton.DialogResult = DialogResult.OK;
            closeButton.Location = new Point(237, 80);
            closeButton.Size = new Size(75, 23);
            closeButton.Text = "OK";
            AcceptButton = closeButton;
            ClientSize = new Size(324, 115);
            Controls.Add(productLabel);
            Controls.Add(closeButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Load += EvaluationsDlgLoad;
            ResumeLayout(false);
        }
    }
}
