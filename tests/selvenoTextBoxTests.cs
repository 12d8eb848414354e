/*
 * Checks that selvenoTextBox forwards size, font, text, selection, undo and colour members to the
 * TextBox found as its first child, and paints a DarkGray underline in its bottom row. The Inner
 * helper exposes that box so values set on either side can be compared. Focus and key events of
 * the inner box must reach the outer control's handlers, with key handlers called by reflection
 * through Raise.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GardaRo;
using Xunit;

public class selvenoTextBoxTests
{
    /// <summary>
    /// Assumes the inner TextBox sits at child index zero; a cast failure here means the control's
    /// children changed.
    /// </summary>
    static TextBox Inner(selvenoTextBox c) { return (TextBox)c.Controls[0]; }

    [Fact]
    public void SizesInnerBoxAndPaintsUnderline()
    {
        var c = new selvenoTextBox();
        c.Size = new Size(100, 30);
        // Setting the outer size to 100 by 30 leaves the inner box 100 by 28, freeing the bottom
        // two rows.
        Assert.Equal(new Size(100, 28), Inner(c).Size);

        // Changing the inner font first proves the outer Font setter overrides it.
        Inner(c).Font = new Font(FontFamily.GenericSerif, 9f);
        c.Font = new Font(FontFamily.GenericMonospace, 14f);
        var bmp = new Bitmap(100, 30);
        c.DrawToBitmap(bmp, new Rectangle(0, 0, 100, 30));
        Assert.Equal(c.Font, Inner(c).Font);
        // Row 29 must be DarkGray in all 100 columns while row 28 is not, so the line is one pixel
        // high.
        for (int x = 0; x < 100; x++)
            Assert.Equal(Color.DarkGray.ToArgb(), bmp.GetPixel(x, 29).ToArgb());
        Assert.NotEqual(Color.DarkGray.ToArgb(), bmp.GetPixel(50, 28).ToArgb());
    }

    [Fact]
    public void TextMembersUseInnerBox()
    {
        var c = new selvenoTextBox();
        Assert.Equal("", c.Text);
        c.Text = "abc";
        Assert.Equal("abc", Inner(c).Text);
        Inner(c).Text = "hello";
        Assert.Equal("hello", c.Text);
        Assert.Equal(5, c.TextLength);
        c.MaxLength = 7;
        Assert.Equal(7, Inner(c).MaxLength);
        c.TextAlign = HorizontalAlignment.Right;
        Assert.Equal(HorizontalAlignment.Right, Inner(c).TextAlign);
    }

    [Fact]
    public void SelectionAndUndoActOnInnerBox()
    {
        var c = new selvenoTextBox();
        // A plain multiline TextBox gets the same edits so its CanUndo and Undo results serve as
        // the expected values.
        var plain = new TextBox { Multiline = true };
        c.Text = plain.Text = "hello world";
        c.SelectAll();
        Assert.Equal(11, Inner(c).SelectionLength);
        c.Selectionstart = plain.SelectionStart = 6;
        c.SelectionLength = plain.SelectionLength = 5;
        Assert.Equal(6, Inner(c).SelectionStart);
        Assert.Equal("world", c.SelectedText);
        c.SelectedText = plain.SelectedText = "there";
        Assert.Equal("hello there", Inner(c).Text);
        Assert.Equal(plain.CanUndo, c.CanUndo);
        c.Undo();
        plain.Undo();
        Assert.Equal(plain.Text, c.Text);
    }

    [Fact]
    public void ColoursUseInnerBox()
    {
        var c = new selvenoTextBox();
        c.BackColor = Color.Red;
        Assert.Equal(Color.Red, Inner(c).BackColor);
        Inner(c).ForeColor = Color.Blue;
        Assert.Equal(Color.Blue, c.ForeColor);
    }

    [Fact]
    public void OnTextChangeRaisedOnceWithControlAsSender()
    {
        var c = new selvenoTextBox();
        int raised = 0;
        c.OnTextChange += (sender, e) => { raised++; Assert.Same(c, sender); };
        Inner(c).Text = "a";
        Assert.Equal(1, raised);
        c.Text = "ab";
        Assert.Equal(2, raised);

        // Setting text with no handler attached must not throw.
        new selvenoTextBox().Text = "no handler";
    }

    [Fact]
    public void FocusAndKeysRaisedAsControlsOwn()
    {
        var form = new Form();
        var c = new selvenoTextBox();
        var other = new TextBox { Top = 40 };
        form.Controls.Add(c);
        form.Controls.Add(other);
        string seen = "";
        c.GotFocus += (s, e) => seen += "got ";
        c.LostFocus += (s, e) => seen += "lost ";
        c.KeyDown += (s, e) => seen += "down ";
        c.KeyPress += (s, e) => seen += e.KeyChar + " ";
        c.KeyUp += (s, e) => seen += "up ";
        form.Show();
        other.Focus();
        Application.DoEvents();
        // Focus starts on the other box and seen is cleared, so only the focus changes that follow
        // are recorded.
        seen = "";
        Inner(c).Focus();
        Application.DoEvents();
        Assert.True(c.Focused);
        other.Focus();
        Application.DoEvents();
        Assert.False(c.Focused);
        Assert.Equal("got lost ", seen);

        Raise(Inner(c), "OnKeyDown", new KeyEventArgs(Keys.A));
        Raise(Inner(c), "OnKeyPress", new KeyPressEventArgs('a'));
        Raise(Inner(c), "OnKeyUp", new KeyEventArgs(Keys.A));
        Assert.Equal("got lost down a up ", seen);
        form.Dispose();
    }

    static void Raise(Control target, string method, EventArgs e)
    {
        // Looks up the protected Control method taking exactly the event-args type, so OnKeyPress
        // resolves with KeyPressEventArgs.
        typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
            .Invoke(target, new object[] { e });
    }
}
