/*
 * Builds in code a fixed-size dialog that shows the assembly name and version on two lines. Its OK
 * button's DialogResult closes the dialog when it is shown modally, and as the accept button it
 * also answers Enter.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace SkypeDeTRPG
{
    // プログラム名とバージョンを表示する
    public class About : Form
    {
        public About()
        {
            AssemblyName assembly = typeof(About).Assembly.GetName();

            Label NameLabel = new Label();
            NameLabel.Location = new System.Drawing.Point(12, 12);
            NameLabel.Size = new System.Drawing.Size(200, 40);
            NameLabel.Text = assembly.Name + "\r\nVer." + assembly.Version;

            Button OKButton = new Button();
            OKButton.DialogResult = DialogResult.OK;
            // Left edge 137 plus width 75 ends at 212, the label's right edge (12 + 200), which
            // leaves a 12-pixel margin in the 224-wide client area.
            OKButton.Location = new System.Drawing.Point(137, 60);
            OKButton.Size = new System.Drawing.Size(75, 23);
            OKButton.Text = "OK";

            this.AcceptButton = OKButton;
            this.ClientSize = new System.Drawing.Size(224, 95);
            this.Controls.Add(NameLabel);
            this.Controls.Add(OKButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "About";
        }
    }
}
