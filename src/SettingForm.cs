/*
 * An empty settings window: only its title is set, and it has no controls.
 */
using System;
using System.Windows.Forms;

namespace SkypeDeTRPG
{
    // 設定画面
    public class SettingForm : Form
    {
        public SettingForm()
        {
            this.Text = "設定";
        }
    }
}
