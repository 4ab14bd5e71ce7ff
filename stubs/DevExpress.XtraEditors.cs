// Stand-in for DevExpress.XtraEditors: only the members that src/ calls.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class BaseEdit
    {
        public object EditValue { get; set; }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
