/*
 * Shows a borderless, centred wait window with one message label, shared through a single lazily
 * created instance. Handle creates the form on first access, and a Disposed handler clears the
 * static reference, so the next access after disposal builds a fresh window. Setting Message
 * resizes the window to fit the text, shows it and processes pending window messages so it paints
 * at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI
{
    /// <summary>
    /// Wartefenster mit einer Meldung.
    /// </summary>
    public class NcFormWait : Form
    {
        private delegate void SetOwnerDelegate(Form newOwner);
        private System.ComponentModel.IContainer components;
        private Label labelWait;
        /// <summary>
        /// Shared instance returned by Handle; it is null until first access and again after the
        /// form is disposed.
        /// </summary>
        private static NcFormWait _handle;

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelWait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.labelWait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelWait.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelWait.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold,
                                     System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelWait.Location = new System.Drawing.Point(0, 0);
            this.labelWait.Name = "labelWait";
            this.labelWait.Size = new System.Drawing.Size(201, 48);
            this.labelWait.TabIndex = 0;
            this.labelWait.Text = "Bitte warten ...";
            this.labelWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(201, 48);
            this.Controls.Add(this.labelWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormWait";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormWait";
            this.ResumeLayout(false);
        }

        public NcFormWait()
        {
            InitializeComponent();
            this.Disposed += new EventHandler(FormWait_Disposed);
            // Handles queued messages and repaints so the window is drawn before the caller goes
            // on with its own work.
            Application.DoEvents();
            this.Refresh();
        }

        private void FormWait_Disposed(object sender, EventArgs e)
        {
            _handle = null;
        }

        #endregion

        #region Properties

        public string Message
        {
            get
            {
                return labelWait.Text;
            }
            set
            {
                // Any exception raised while resizing or showing is caught and ignored, leaving
                // the window in whatever state it had reached.
                try
                {
                    this.Hide();
                    labelWait.Hide();
                    labelWait.Text = value;
                    // AutoSize briefly lets the label size itself to the new text so its width can
                    // be read; a measured 170 px gives a window 200 px wide, and switching
                    // AutoSize off lets Dock Fill stretch the label again.
                    labelWait.AutoSize = true;
                    int pixel = labelWait.Width;
                    labelWait.AutoSize = false;
                    this.Width = pixel + 30;
                    labelWait.Show();
                    this.Show();
                    CenterToScreen();
                    Application.DoEvents();
                    this.Refresh();
                    labelWait.Refresh();
                    this.BringToFront();
                }
                catch (Exception)
                {
                }
            }
        }

        private void SetOwner(Form newOwner)
        {
            this.Owner = newOwner;
        }

        public static NcFormWait Handle
        {
            get
            {
                if (_handle == null)
                {
                    _handle = new NcFormWait();
                }
                return _handle;
            }
        }

        #endregion
    }
}
