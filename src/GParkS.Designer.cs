using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace GParkS
{
    public partial class GParkS
    {
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GParkS));
            this.mainMenu1 = new MainMenu();
            this.inputPanel1 = new InputPanel(this.components);
            this.curcoordsBox = new TextBox();
            this.curcoordsLabel = new Label();
            this.loc1Label = new Label();
            this.loc1nameBox = new TextBox();
            this.loc1coordsBox = new TextBox();
            this.closeButton = new Button();
            this.clearButton = new Button();
            this.save1Button = new Button();
            this.loc2coordsBox = new TextBox();
            this.loc2nameBox = new TextBox();
            this.loc2Label = new Label();
            this.loc3coordsBox = new TextBox();
            this.loc3nameBox = new TextBox();
            this.loc3Label = new Label();
            this.save2Button = new Button();
            this.save3Button = new Button();
            this.helpButton = new Button();
            this.find1Button = new Button();
            this.find2Button = new Button();
            this.find3Button = new Button();
            this.headLabel = new Label();
            this.dirLabel = new Label();
            this.measLabel = new Label();
            this.distLabel = new Label();
            this.milesButton = new RadioButton();
            this.kmButton = new RadioButton();
            this.arrowBox = new PictureBox();
            this.arrowButton = new RadioButton();
            this.compassButton = new RadioButton();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // curcoordsBox
            // 
            this.curcoordsBox.Location = new Point(32, 242);
            this.curcoordsBox.MaxLength = 50;
            this.curcoordsBox.Name = "curcoordsBox";
            this.curcoordsBox.ReadOnly = true;
            this.curcoordsBox.Size = new Size(202, 21);
            this.curcoordsBox.TabIndex = 10;
            // 
            // curcoordsLabel
            // 
            this.curcoordsLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.curcoordsLabel.Location = new Point(3, 245);
            this.curcoordsLabel.Name = "curcoordsLabel";
            this.curcoordsLabel.Size = new Size(33, 16);
            this.curcoordsLabel.Text = "Loc:";
            // 
            // loc1Label
            // 
            this.loc1Label.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.loc1Label.Location = new Point(3, 32);
            this.loc1Label.Name = "loc1Label";
            this.loc1Label.Size = new Size(35, 15);
            this.loc1Label.Text = "Loc 1:";
            // 
            // loc1nameBox
            // 
            this.loc1nameBox.AcceptsTab = true;
            this.loc1nameBox.Location = new Point(39, 29);
            this.loc1nameBox.MaxLength = 50;
            this.loc1nameBox.Name = "loc1nameBox";
            this.loc1nameBox.Size = new Size(138, 21);
            this.loc1nameBox.TabIndex = 0;
            // 
            // loc1coordsBox
            // 
            this.loc1coordsBox.AcceptsTab = true;
            this.loc1coordsBox.Location = new Point(3, 54);
            this.loc1coordsBox.MaxLength = 50;
            this.loc1coordsBox.Name = "loc1coordsBox";
            this.loc1coordsBox.Size = new Size(174, 21);
            this.loc1coordsBox.TabIndex = 1;
            // 
            // closeButton
            // 
            this.closeButton.Location = new Point(84, 3);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(72, 20);
            this.closeButton.TabIndex = 15;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // clearButton
            // 
            this.clearButton.Location = new Point(6, 3);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new Size(72, 20);
            this.clearButton.TabIndex = 14;
            this.clearButton.Text = "Clear";
            this.clearButton.Click += new EventHandler(this.clearButton_Click);
            // 
            // save1Button
            // 
            this.save1Button.Location = new Point(183, 29);
            this.save1Button.Name = "save1Button";
            this.save1Button.Size = new Size(51, 20);
            this.save1Button.TabIndex = 2;
            this.save1Button.Text = "Save";
            this.save1Button.Click += new EventHandler(this.save1Button_Click);
            // 
            // loc2coordsBox
            // 
            this.loc2coordsBox.AcceptsTab = true;
            this.loc2coordsBox.Location = new Point(3, 106);
            this.loc2coordsBox.MaxLength = 50;
            this.loc2coordsBox.Name = "loc2coordsBox";
            this.loc2coordsBox.Size = new Size(174, 21);
            this.loc2coordsBox.TabIndex = 5;
            // 
            // loc2nameBox
            // 
            this.loc2nameBox.AcceptsTab = true;
            this.loc2nameBox.Location = new Point(39, 81);
            this.loc2nameBox.MaxLength = 50;
            this.loc2nameBox.Name = "loc2nameBox";
            this.loc2nameBox.Size = new Size(138, 21);
            this.loc2nameBox.TabIndex = 4;
            // 
            // loc2Label
            // 
            this.loc2Label.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.loc2Label.Location = new Point(3, 84);
            this.loc2Label.Name = "loc2Label";
            this.loc2Label.Size = new Size(35, 15);
            this.loc2Label.Text = "Loc 2:";
            // 
            // loc3coordsBox
            // 
            this.loc3coordsBox.AcceptsTab = true;
            this.loc3coordsBox.Location = new Point(3, 158);
            this.loc3coordsBox.MaxLength = 50;
            this.loc3coordsBox.Name = "loc3coordsBox";
            this.loc3coordsBox.Size = new Size(174, 21);
            this.loc3coordsBox.TabIndex = 9;
            // 
            // loc3nameBox
            // 
            this.loc3nameBox.AcceptsTab = true;
            this.loc3nameBox.Location = new Point(39, 133);
            this.loc3nameBox.MaxLength = 50;
            this.loc3nameBox.Name = "loc3nameBox";
            this.loc3nameBox.Size = new Size(138, 21);
            this.loc3nameBox.TabIndex = 8;
            // 
            // loc3Label
            // 
            this.loc3Label.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.loc3Label.Location = new Point(3, 136);
            this.loc3Label.Name = "loc3Label";
            this.loc3Label.Size = new Size(35, 15);
            this.loc3Label.Text = "Loc 3:";
            // 
            // save2Button
            // 
            this.save2Button.Location = new Point(183, 81);
            this.save2Button.Name = "save2Button";
            this.save2Button.Size = new Size(51, 20);
            this.save2Button.TabIndex = 6;
            this.save2Button.Text = "Save";
            this.save2Button.Click += new EventHandler(this.save2Button_Click);
            // 
            // save3Button
            // 
            this.save3Button.Location = new Point(183, 133);
            this.save3Button.Name = "save3Button";
            this.save3Button.Size = new Size(51, 20);
            this.save3Button.TabIndex = 10;
            this.save3Button.Text = "Save";
            this.save3Button.Click += new EventHandler(this.save3Button_Click);
            // 
            // helpButton
            // 
            this.helpButton.Location = new Point(162, 3);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new Size(72, 20);
            this.helpButton.TabIndex = 16;
            this.helpButton.Text = "Help";
            this.helpButton.Click += new EventHandler(this.helpButton_Click);
            // 
            // find1Button
            // 
            this.find1Button.Location = new Point(183, 54);
            this.find1Button.Name = "find1Button";
            this.find1Button.Size = new Size(51, 20);
            this.find1Button.TabIndex = 3;
            this.find1Button.Text = "Find";
            this.find1Button.Click += new EventHandler(this.find1Button_Click);
            // 
            // find2Button
            // 
            this.find2Button.Location = new Point(183, 106);
            this.find2Button.Name = "find2Button";
            this.find2Button.Size = new Size(51, 20);
            this.find2Button.TabIndex = 7;
            this.find2Button.Text = "Find";
            this.find2Button.Click += new EventHandler(this.find2Button_Click);
            // 
            // find3Button
            // 
            this.find3Button.Location = new Point(183, 158);
            this.find3Button.Name = "find3Button";
            this.find3Button.Size = new Size(51, 20);
            this.find3Button.TabIndex = 11;
            this.find3Button.Text = "Find";
            this.find3Button.Click += new EventHandler(this.find3Button_Click);
            // 
            // headLabel
            // 
            this.headLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.headLabel.Location = new Point(4, 195);
            this.headLabel.Name = "headLabel";
            this.headLabel.Size = new Size(39, 20);
            this.headLabel.TextAlign = ContentAlignment.TopRight;
            // 
            // dirLabel
            // 
            this.dirLabel.Font = new Font("Tahoma", 18F, FontStyle.Bold);
            this.dirLabel.Location = new Point(41, 187);
            this.dirLabel.Name = "dirLabel";
            this.dirLabel.Size = new Size(61, 33);
            this.dirLabel.TextAlign = ContentAlignment.TopCenter;
            this.dirLabel.Visible = false;
            // 
            // measLabel
            // 
            this.measLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.measLabel.Location = new Point(190, 195);
            this.measLabel.Name = "measLabel";
            this.measLabel.Size = new Size(47, 20);
            // 
            // distLabel
            // 
            this.distLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.distLabel.Location = new Point(111, 195);
            this.distLabel.Name = "distLabel";
            this.distLabel.Size = new Size(75, 18);
            this.distLabel.TextAlign = ContentAlignment.TopRight;
            // 
            // milesButton
            // 
            this.milesButton.Checked = true;
            this.milesButton.Location = new Point(0, 0);
            this.milesButton.Name = "milesButton";
            this.milesButton.Size = new Size(52, 20);
            this.milesButton.TabIndex = 12;
            this.milesButton.TabStop = false;
            this.milesButton.Text = "miles";
            this.milesButton.CheckedChanged += new EventHandler(this.milesKmButton_CheckedChanged);
            // 
            // kmButton
            // 
            this.kmButton.Location = new Point(52, 0);
            this.kmButton.Name = "kmButton";
            this.kmButton.Size = new Size(42, 20);
            this.kmButton.TabIndex = 13;
            this.kmButton.TabStop = false;
            this.kmButton.Text = "km";
            this.kmButton.CheckedChanged += new EventHandler(this.milesKmButton_CheckedChanged);
            // 
            // arrowBox
            // 
            this.arrowBox.Image = (Image)resources.GetObject("arrowBox.Image");
            this.arrowBox.Location = new Point(55, 186);
            this.arrowBox.Name = "arrowBox";
            this.arrowBox.Size = new Size(35, 35);
            // 
            // arrowButton
            // 
            this.arrowButton.Location = new Point(73, 0);
            this.arrowButton.Name = "arrowButton";
            this.arrowButton.Size = new Size(61, 20);
            this.arrowButton.TabIndex = 35;
            this.arrowButton.Text = "Arrows";
            this.arrowButton.CheckedChanged += new EventHandler(this.arrowCompassButton_CheckedChanged);
            // 
            // compassButton
            // 
            this.compassButton.Location = new Point(0, 0);
            this.compassButton.Name = "compassButton";
            this.compassButton.Size = new Size(72, 20);
            this.compassButton.TabIndex = 36;
            this.compassButton.Text = "Compass";
            this.compassButton.CheckedChanged += new EventHandler(this.arrowCompassButton_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.arrowButton);
            this.panel1.Controls.Add(this.compassButton);
            this.panel1.Location = new Point(3, 222);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(134, 18);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.milesButton);
            this.panel2.Controls.Add(this.kmButton);
            this.panel2.Location = new Point(144, 222);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(94, 18);
            // 
            // GParkS
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.arrowBox);
            this.Controls.Add(this.dirLabel);
            this.Controls.Add(this.distLabel);
            this.Controls.Add(this.measLabel);
            this.Controls.Add(this.headLabel);
            this.Controls.Add(this.save3Button);
            this.Controls.Add(this.save2Button);
            this.Controls.Add(this.find3Button);
            this.Controls.Add(this.find2Button);
            this.Controls.Add(this.find1Button);
            this.Controls.Add(this.save1Button);
            this.Controls.Add(this.curcoordsBox);
            this.Controls.Add(this.curcoordsLabel);
            this.Controls.Add(this.loc3Label);
            this.Controls.Add(this.loc2Label);
            this.Controls.Add(this.loc1Label);
            this.Controls.Add(this.loc3nameBox);
            this.Controls.Add(this.loc3coordsBox);
            this.Controls.Add(this.loc2nameBox);
            this.Controls.Add(this.loc2coordsBox);
            this.Controls.Add(this.loc1nameBox);
            this.Controls.Add(this.loc1coordsBox);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.clearButton);
            this.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Menu = this.mainMenu1;
            this.Name = APP_NAME;
            this.Text = APP_NAME;
            this.Load += new EventHandler(this.GParkS_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.GParkS_Closing);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
