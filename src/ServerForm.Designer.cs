using System;
using System.Drawing;
using System.Windows.Forms;

namespace GParkS
{
    public partial class ServerForm
    {
        private void InitializeComponent()
        {
            this.helpLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // helpLabel
            // 
            this.helpLabel.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.helpLabel.Location = new Point(3, 3);
            this.helpLabel.Name = "helpLabel";
            this.helpLabel.Size = new Size(234, 236);
            this.helpLabel.Text = "Loc 1, Loc 2, Loc 3: a name box and, below it, the coordinates box of a mark.\n" +
                "Save: puts the current location (Loc) into the mark's coordinates and keeps it.\n" +
                "Find: shows the distance to the mark and the way to go; each new fix updates it.\n" +
                "Arrows / Compass: shows the way as an arrow or as a compass direction.\n" +
                "miles / km: distances in Feet and Miles, or in Meters and Km.\n" +
                "Loc: the current GPS location.\n" +
                "Clear: after asking, puts back Name 1 to 3 and empties the marks.\n" +
                "Close: stops the GPS and closes " + GParkS.APP_NAME + ".";
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(84, 244);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(72, 20);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            // 
            // ServerForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.helpLabel);
            this.Controls.Add(this.okButton);
            this.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.Name = "ServerForm";
            this.Text = GParkS.APP_NAME + " Help";
            this.ResumeLayout(false);
        }
    }
}
