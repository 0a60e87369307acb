/*
 * Shows a small status dialog with a text, an image and a cancel button, and lets other threads
 * change its texts or close it. A caller builds it with an owner window, and Anzeigen sets title
 * and status text and then waits in ShowDialog until Schliessen closes the form. The StatusText
 * and TitelText setters and Schliessen switch to the UI thread with Invoke when called from
 * another thread. A worker can therefore update the text and end the dialog while the UI thread
 * sits in ShowDialog. Clicking the cancel button only raises VorgangAbbrechenEvent and does not
 * close the form itself.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GalmeVio.Common.Framework.GUI;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.GUI
{
    public class NcStatusAnzeige : Form, NiStatusAnzeige
    {
        #region Eigenschaften *******************************************************

        public string StatusText
        {
            get
            {
                try
                {
                    return txtStatusText.Text;
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    //
                    // Delegate auswerten
                    //
                    if (InvokeRequired == true)
                    {
                        // Value merken...
                        string lStr = value;

                        // Methode per Invoke aufrufen...
                        this.Invoke((EventHandler)delegate
                            {
                                try
                                {
                                    // Runs on the UI thread. Invoke blocks the calling thread
                                    // until this assignment has finished, and an exception thrown
                                    // here reaches the caller of the setter.
                                    txtStatusText.Text = lStr;
                                }
                                catch (Exception ex)
                                {
                                    throw;
                                }
                            }
                        );
                    }
                    else
                    {
                        // InvokeRequired is also false while no window handle exists yet. Anzeigen
                        // sets the text before ShowDialog, so the text box is then written
                        // directly.
                        txtStatusText.Text = value;
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }

        public string TitelText
        {
            get
            {
                try
                {
                    return this.Text;
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    //
                    // Delegate auswerten
                    //
                    if (InvokeRequired == true)
                    {
                        // Value merken...
                        string lStr = value;

                        // Methode per Invoke aufrufen...
                        this.Invoke((EventHandler)delegate
                            {
                                try
                                {
                                    // Same pattern as StatusText: the calling thread waits until
                                    // the title has been set on the UI thread.
                                    this.Text = lStr;
                                }
                                catch (Exception ex)
                                {
                                    throw;
                                }
                            }
                        );
                    }
                    else
                    {
                        // Reached when Anzeigen sets the title before the handle exists, or when
                        // the caller is already on the UI thread.
                        this.Text = value;
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }

        #endregion


        #region Events +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

        public event NdVorgangAbbrechen VorgangAbbrechenEvent
        {
            // Synchronized locks on the form instance, so concurrent add or remove calls from
            // different threads cannot overwrite each other's combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                try
                {
                    /// Das EVENT in das Delegate eintragen...
                    mVorgangAbbrechenEvent = (NdVorgangAbbrechen)Delegate.Combine(mVorgangAbbrechenEvent, value);
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                try
                {
                    /// Das EVENT aus dem Delegate austragen...
                    mVorgangAbbrechenEvent = (NdVorgangAbbrechen)Delegate.Remove(mVorgangAbbrechenEvent, value);
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }

        #endregion


        #region Attribute ***********************************************************

        /// <summary>
        /// Invocation list for VorgangAbbrechenEvent. It is null while no handler is subscribed,
        /// and removing the last handler sets it back to null.
        /// </summary>
        private NdVorgangAbbrechen mVorgangAbbrechenEvent;

        /// <summary>
        /// Owner passed to ShowDialog in Anzeigen. Because StartPosition is CenterParent, the
        /// dialog opens centered over this window.
        /// </summary>
        private IWin32Window mParentControl;

        #endregion


        #region Designer erzeugte Attribute *****************************************
        
        ///
        /// Erforderliche Designervariable
        ///
        private GalmeVio.Framework.GUI.Steuerelemente.NcButton btnAbbrechen;
        private GalmeVio.Framework.GUI.Steuerelemente.NcPictureBox pbBild;
        private TextBox txtStatusText;
        /// <summary>
        /// Container the picture box and button are created with in InitializeComponent; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        #endregion


        #region Subs ****************************************************************

        public NcStatusAnzeige(IWin32Window pParentControl)
        {
            try
            {
                InitializeComponent();
                // Only read by Anzeigen when the dialog is shown.
                mParentControl = pParentControl;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void btnAbbrechen_Click(object sender, EventArgs e)
        {
            try
            {
                // With no subscribers the click does nothing, and the dialog stays open until
                // Schliessen is called.
                if (mVorgangAbbrechenEvent != null)
                {
                    // Handlers run on the UI thread inside the click, so a long-running handler
                    // leaves the dialog unresponsive until it returns.
                    mVorgangAbbrechenEvent();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void Anzeigen(string pTitelText, string pStatusText)
        {
            try
            {
                TitelText = pTitelText;
                StatusText = pStatusText;
                // Blocks the caller until the form is closed. Schliessen must therefore come from
                // another thread or from code running in this dialog's message loop.
                ShowDialog(mParentControl);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void Schliessen()
        {
            try
            {
                // If the form has already been disposed, Invoke or Close can throw
                // ObjectDisposedException. It is caught below, so a second call to Schliessen has
                // no effect.
                try
                {
                    // On the UI thread the form is closed directly. From another thread the same
                    // two steps are run through Invoke, and the caller waits for them.
                    if (InvokeRequired == false)
                    {
                        // modal gezeigt endet die Anzeige mit Close, damit ShowDialog das Hauptfenster wieder freigibt
                        if (Modal) Close(); else Hide();
                        NcEnvironment.Design.ToFront();
                    }
                    else
                    {
                        Invoke((EventHandler)delegate
                        {
                            if (Modal) Close(); else Hide();
                            NcEnvironment.Design.ToFront();
                        }
                        );
                    }
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        #region Vom Windows Form-Designer generierter Code --------------------------


        /// <summary>
        /// Die benutzten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // components is non-null only after InitializeComponent has run. Disposing it also
                // releases the controls created with it.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            try
            {
                this.components = new System.ComponentModel.Container();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NcStatusAnzeige));
                txtStatusText = new System.Windows.Forms.TextBox();
                pbBild = new GalmeVio.Framework.GUI.Steuerelemente.NcPictureBox(this.components);
                btnAbbrechen = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
                ((System.ComponentModel.ISupportInitialize)(pbBild)).BeginInit();
                this.SuspendLayout();
                // 
                // txtStatusText
                // 
                txtStatusText.BackColor = System.Drawing.SystemColors.Control;
                txtStatusText.BorderStyle = System.Windows.Forms.BorderStyle.None;
                txtStatusText.Location = new System.Drawing.Point(98, 12);
                txtStatusText.Multiline = true;
                txtStatusText.Name = "txtStatusText";
                txtStatusText.ReadOnly = true;
                txtStatusText.Size = new System.Drawing.Size(248, 54);
                txtStatusText.TabIndex = 2;
                // 
                // pbBild
                // 
                pbBild.Image = global::GalmeVio.Framework.Properties.Resources.DrehendePfeile;
                pbBild.Location = new System.Drawing.Point(12, 12);
                pbBild.Name = "pbBild";
                pbBild.Size = new System.Drawing.Size(80, 80);
                pbBild.TabIndex = 1;
                pbBild.TabStop = false;
                // 
                // btnAbbrechen
                // 
                btnAbbrechen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                btnAbbrechen.Location = new System.Drawing.Point(271, 76);
                btnAbbrechen.Name = "btnAbbrechen";
                btnAbbrechen.Size = new System.Drawing.Size(75, 23);
                btnAbbrechen.TabIndex = 0;
                btnAbbrechen.Text = "Abbrechen";
                btnAbbrechen.UseVisualStyleBackColor = true;
                btnAbbrechen.Click += new EventHandler(btnAbbrechen_Click);
                // 
                // NcStatusAnzeige
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(353, 107);
                this.Controls.Add(txtStatusText);
                this.Controls.Add(pbBild);
                this.Controls.Add(btnAbbrechen);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "NcStatusAnzeige";
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = "NcStatusForm";
                ((System.ComponentModel.ISupportInitialize)(pbBild)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();

            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #endregion
    }
}
