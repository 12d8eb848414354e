/*
 * Builds a small window with two selvenoTextBox controls and a label, and copies the first box's
 * text into the label whenever that text changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GardaRo;

static class Program
{
    [STAThread]
    static void Main()
    {
        var form = new Form { Text = "selvenoTextBox", ClientSize = new Size(240, 110) };
        var first = new selvenoTextBox { Location = new Point(10, 10), Size = new Size(220, 20) };
        var second = new selvenoTextBox { Location = new Point(10, 45), Size = new Size(220, 20) };
        var label = new Label { Location = new Point(10, 80), Size = new Size(220, 20) };
        // The sender is cast to selvenoTextBox, so this relies on the event reporting the outer
        // control rather than its inner TextBox.
        first.OnTextChange += (sender, e) => label.Text = ((selvenoTextBox)sender).Text;
        form.Controls.AddRange(new Control[] { first, second, label });
        Application.Run(form);
    }
}
