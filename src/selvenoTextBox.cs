/*
 * Wraps a borderless multiline TextBox in a UserControl that draws a single dark gray underline
 * along its bottom edge. On each resize and paint the inner box is set to the control's width and
 * two pixels less than its height, which leaves room for the line. Most text, selection, color and
 * undo members pass straight through to the inner box. Its focus and key events are raised again
 * as this control's own, and text changes go out through OnTextChange.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GardaRo
{
    public class selvenoTextBox : UserControl
    {
        public string currentText;
        public selvenoTextBox()
        {
            InitializeComponent();
            // Clears the "textBox1" placeholder that InitializeComponent assigns, so the control
            // starts empty.
            baseTextBox.Text = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components;
        private TextBox baseTextBox;
        /// <summary>
        /// Creates the inner box and wires six of its events and three of this control's own while
        /// layout is suspended; the design sizes are 75x15 inside 78x17.
        /// </summary>
        private void InitializeComponent()
        {
            this.baseTextBox = new TextBox();
            this.SuspendLayout();

            //
            // baseTextBox
            //
            this.baseTextBox.BorderStyle = BorderStyle.None;
            this.baseTextBox.Location = new System.Drawing.Point(0, 0);
            this.baseTextBox.Multiline = true;
            this.baseTextBox.Name = "baseTextBox";
            this.baseTextBox.Size = new System.Drawing.Size(75, 15);
            this.baseTextBox.TabIndex = 0;
            this.baseTextBox.Text = "textBox1";
            this.baseTextBox.LostFocus += new EventHandler(this.baseTextBox_LostFocus);
            this.baseTextBox.GotFocus += new EventHandler(this.baseTextBox_GotFocus);
            this.baseTextBox.KeyUp += new KeyEventHandler(this.baseTextBox_KeyUp);
            this.baseTextBox.KeyPress += new KeyPressEventHandler(this.baseTextBox_KeyPress);
            this.baseTextBox.TextChanged += new EventHandler(this.baseTextBox_TextChanged);
            this.baseTextBox.KeyDown += new KeyEventHandler(this.baseTextBox_KeyDown);
            //
            // selvenoTextBox
            //
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.baseTextBox);
            this.Name = "selvenoTextBox";
            this.Size = new System.Drawing.Size(78, 17);
            this.Resize += new EventHandler(this.selvenoTextBox_Resize);
            this.KeyUp += new KeyEventHandler(this.selvenoTextBox_KeyUp);
            this.Paint += new PaintEventHandler(this.selvenoTextBox_Paint);
            this.ResumeLayout(false);
        }

        #endregion


        #region Overrides of virtuals

        /// <summary>
        /// Each override only calls the base method; the baseTextBox handlers below call them so
        /// that subscribers to this control receive the inner box's focus and key events.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        #endregion

        #region  Delegates
        public delegate void TextChangedHandler(object selvenoTextBox, EventArgs e);

        /// <summary>
        /// Raised with this control, not the inner box, as the sender.
        /// </summary>
        public event TextChangedHandler OnTextChange;

        #endregion


        #region Properties
        public int TextLength {
            get { return baseTextBox.TextLength; }
        }

        public int MaxLength {
            get { return baseTextBox.MaxLength; }
            set { baseTextBox.MaxLength = value; }
        }

        public HorizontalAlignment TextAlign {
            get { return baseTextBox.TextAlign; }
            set { baseTextBox.TextAlign = value; }
        }
        /// <summary>
        /// Text is read from and written to the inner box, so the UserControl's own Text storage is
        /// bypassed.
        /// </summary>
        public override string Text {
            get { return baseTextBox.Text; }
            set {baseTextBox.Text= value; }
        }

        public string SelectedText {
            get { return baseTextBox.SelectedText; }
            set { baseTextBox.SelectedText = value; }
        }

        public int SelectionLength {
            get { return baseTextBox.SelectionLength; }
            set { baseTextBox.SelectionLength = value; }
        }

        public int Selectionstart {
            get { return baseTextBox.SelectionStart; }
            set { baseTextBox.SelectionStart = value; }
        }

        /// <summary>
        /// The designer code sets BackColor after creating the inner box, so that assignment colors
        /// the inner box.
        /// </summary>
        public override Color BackColor  {
            get { return baseTextBox.BackColor; }
            set { baseTextBox.BackColor = value; }
        }

        public override Color ForeColor  {
            get { return baseTextBox.ForeColor; }
            set { baseTextBox.ForeColor = value; }
        }       

        public void SelectAll() {
            baseTextBox.SelectAll();
        }

        public bool CanUndo {
            get { return baseTextBox.CanUndo; }
        }

        /// <summary>
        /// Reports the inner box's focus, since the inner box is what takes keyboard input.
        /// </summary>
        public override bool Focused {
            get { return baseTextBox.Focused; }
        }

        public void Undo() {
            baseTextBox.Undo();
        }
        #endregion

        #region EventProcessor

        /// <summary>
        /// Syncs font and size, then draws the underline at Height-1 across the inner box's width.
        /// For example, at 78x17 the box is 78x15 (rows 0-14), row 15 stays a gap, and the line is
        /// drawn on row 16 from x=0 to x=78.
        /// </summary>
        private void selvenoTextBox_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            baseTextBox.Font = this.Font;
            baseTextBox.Height= this.Height-2;
            baseTextBox.Width = this.Width;
            // A new Pen is created on each paint and disposed once the line is drawn.
            Pen p = new Pen(Color.DarkGray, 1);
            int x1, x2, y1, y2;
            x1 = baseTextBox.Location.X ;
            x2 = baseTextBox.Location.X + baseTextBox.Width;
            y1 = this.Height - 1;
            y2 = this.Height - 1;
            g.DrawLine(p, x1, y1, x2, y2);
            p.Dispose();
        }

        private void selvenoTextBox_KeyUp(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Keeps the inner box sized in step with the control without waiting for the next paint.
        /// </summary>
        private void selvenoTextBox_Resize(object sender, EventArgs e)
        {
            baseTextBox.Width = this.Width;
            baseTextBox.Height = this.Height - 2;
        }

        #endregion
        #region baseTextBox
        private void baseTextBox_GotFocus(object sender, EventArgs e) {
            OnGotFocus(e);
        }

        private void baseTextBox_KeyPress(object sender, KeyPressEventArgs e) {
            OnKeyPress(e);
        }

        private void baseTextBox_TextChanged(object sender, EventArgs e) {
            // With no subscriber the event is null and nothing is raised.
            if (OnTextChange != null) OnTextChange(this,e);
        }

        private void baseTextBox_LostFocus(object sender, EventArgs e) {
            OnLostFocus(e);
        }
        private void baseTextBox_KeyUp(object sender, KeyEventArgs e) {
            OnKeyUp(e);
        }
        private void baseTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }
        #endregion

    }
}
