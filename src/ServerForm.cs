/*
 * Help dialog whose label and OK button InitializeComponent builds when the form is constructed.
 */
using System;
using System.Windows.Forms;

namespace GParkS
{
    public partial class ServerForm : Form
    {
        private Label helpLabel;
        private Button okButton;

        public ServerForm()
        {
            InitializeComponent();
        }
    }
}
