/*
 * Builds one window holding a CHLB list that fills it, with three preset entries, and runs that
 * window as the application until it closes.
 */
using System;
using System.Windows.Forms;

namespace _Cleaner
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            CHLB list = new CHLB();
            list.Dock = DockStyle.Fill;
            list.CheckOnClick = true;
            // With this set on, a click on an entry's text flips its mark, as the tests check.
            list.CheckInCheckbox = true;
            list.Items.AddRange(new object[] { "Temporary files", "Browser cache", "Recycle bin" });
            Form form = new Form();
            form.Text = "CHLB example";
            form.Controls.Add(list);
            Application.Run(form);
        }
    }
}
