/*
 * Shows a fixed-size info dialog with support contact labels and a read-only text box filled with
 * system and module details. The model passed to the constructor raises its new-data event, and
 * the handler forwards both dictionaries to ZeigeDaten, which rebuilds the whole text each time.
 * The send button only raises LogEmailSendenEvent and then reports success or the error message,
 * so the sending itself belongs to whoever subscribes. When the user closes the form it is hidden
 * rather than disposed, so the same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalmeVio.Framework.GUI;
using GalmeVio.Framework.GUI.Steuerelemente;
using ICSharpCode.SharpZipLib.Zip;
using System.Resources;

namespace GalmeVio.Framework.Diagnose.Info
{
    public class NcInfoView : Form
    {
        /// <summary>
        /// Container passed to the NcLabel and NcButton constructors and disposed in Dispose.
        /// </summary>
        private IContainer components;
        private TextBox txtInfo;
        private PictureBox pictureBox1;
        private Label lbSupportRufnummer;
        private Label lbSupportRufnummerText;
        private LinkLabel llSupportCenter;
        private Label lbSupportcenterText;
        private Label lbSupportEmail;
        private Label lbSupportEmailText;
        private Label lbHomepage;
        private LinkLabel llLink;
        private NcButton btnLogdatenSenden;
        private NcLabel lbLoggingdatenSenden;

        internal delegate void NdLogEmailSenden();
        /// <summary>
        /// Raised by the send button with no arguments; this form does not send anything itself.
        /// </summary>
        internal event NdLogEmailSenden LogEmailSendenEvent;
        #region Konstruktoren
        /// <summary>
        /// Because the handler is registered on the model, the model keeps a reference to this form
        /// for as long as the handler stays attached.
        /// </summary>
        public NcInfoView(NcInfoModel pModel)
        {
            pModel.mNeueInfoDatenVorhandenEvent -= new NdNeueInfoDatenVorhanden(pModelmNeueInfoDatenVorhandenEventHandler);
            pModel.mNeueInfoDatenVorhandenEvent += new NdNeueInfoDatenVorhanden(pModelmNeueInfoDatenVorhandenEventHandler);
            InitializeComponent();
        }
        #endregion

        #region Events

        private void pModelmNeueInfoDatenVorhandenEventHandler(Dictionary<string, string> pInfoDatenDic, Dictionary<string, Dictionary<string, string>> pModulInfos)
        {
            ZeigeDaten(pInfoDatenDic, pModulInfos);
        }
        #endregion

        #region Methode

        /// <summary>
        /// Every one of the seventeen keys read below must exist in pInfoKundenSystemDaten, or the
        /// indexer throws KeyNotFoundException; a null value throws NullReferenceException from
        /// ToString.
        /// </summary>
        public void ZeigeDaten(Dictionary<string, string> pInfoKundenSystemDaten, Dictionary<string, Dictionary<string, string>> pModulInfos)
        {
            // Placeholders {0} to {16} map by position to the seventeen arguments of the Format
            // call below, so adding a field means extending both in the same order.
            string SystemInfoText = "System-Info:  \r\n\r\nFirma: {0} \r\nName: {1} \r\nVorname: {2} \r\nRegistrierungsschlüssel: {3} \r\n \r\nBetriebssystem: {4} \r\nVersione: {5} \r\nHersteller: {6} \r\nComputername: {7} \r\nWindows-Verzeichnis: {8} \r\nInstallierte .Net-Versionen: {9} \r\nProzessor: {10} \r\nProzessorauslastung: {11} % \r\nProzessorauslastung (Renvitia): {12} % \r\nTaktfrequenz: {13} MHz\r\nFestplattenspeicher: {14} MB\r\nFreier Festplattenspeicher: {15} MB\r\nInstallationsverzeichnis: {16}";

            string strSystemInfos = string.Format(SystemInfoText, pInfoKundenSystemDaten["KundenFirma"].ToString(), pInfoKundenSystemDaten["KundenName"].ToString(), pInfoKundenSystemDaten["KundenVorname"].ToString(), pInfoKundenSystemDaten["KundenRegistrierungsschluessel"].ToString(), pInfoKundenSystemDaten["SystemOS"].ToString(), pInfoKundenSystemDaten["SystemVersion"].ToString(), pInfoKundenSystemDaten["SystemHersteller"].ToString(), pInfoKundenSystemDaten["SystemComputerName"].ToString(), pInfoKundenSystemDaten["SystemWindowsDirectory"].ToString(), pInfoKundenSystemDaten["SystemNetFrameworkVersionen"].ToString(), pInfoKundenSystemDaten["SystemProzessor"].ToString(), pInfoKundenSystemDaten["SystemProzessorAuslastung"].ToString(), pInfoKundenSystemDaten["SystemProzessorAuslastungProzess"].ToString(), pInfoKundenSystemDaten["SystemTaktfrequenz"].ToString(), pInfoKundenSystemDaten["SystemFestplattenspeicher"].ToString(), pInfoKundenSystemDaten["SystemFreierFestplattenspeicher"].ToString(), pInfoKundenSystemDaten["InstallationsVerzeichnis"].ToString());

            this.txtInfo.Text = strSystemInfos;

            string strModulInfos = string.Empty;
            // The module header is appended even when pModulInfos is empty, so the text always
            // ends with it.
            strModulInfos = "\r\n\r\nModul-Infos:\r\n\r\n";

            // pModulInfos must not be null, since Count is read before the loop.
            if (pModulInfos.Count > 0)
            {
                foreach (KeyValuePair<string,Dictionary<string,string>> pModulInfo in pModulInfos)
                {
                    Dictionary<string, string> ModulInfo = new Dictionary<string, string>();

                    strModulInfos += string.Format("ModulName: {0}\r\n", pModulInfo.Key.ToString());

                    ModulInfo = pModulInfo.Value;

                    foreach (KeyValuePair<string, string> item in ModulInfo)
                    {
                        // Each entry ends with a newline followed by a space. With entries a=1 and
                        // b=2 under module M, the lines read "ModulName: M", "- a: 1", " - b: 2",
                        // and a following ModulName line also starts with that space.
                        strModulInfos += string.Format("- {0}: {1}\r\n ", item.Key, item.Value);
                    }
                
                }
            }

            // Replaces the system-only text set above with the system text followed by the module
            // section.
            this.txtInfo.Text = string.Format(@"{0}{1}", strSystemInfos, strModulInfos);
        }

        #endregion

        private void NcInfoView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close becomes a hide; closes for other reasons, such as the application
            // exiting, proceed and dispose the form.
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            this.Hide();
        }

        private void btnLogdatenSenden_Click(object sender, EventArgs e)
        {
            try
            {
                // With no subscriber the click does nothing and shows no message.
                if (this.LogEmailSendenEvent != null)
                {
                    this.LogEmailSendenEvent();
                    MessageBox.Show("Email erfolgreich versendet!", "Email versendet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // Prefers the inner exception's message when a subscriber's exception wraps one;
                // only one level is unwrapped.
                if (ex.InnerException != null)
                {
                    MessageBox.Show(ex.InnerException.Message, "Fehler beim versenden der Email", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(ex.Message, "Fehler beim versenden der Email", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// txtInfo is anchored on all four sides, but the FixedSingle border and disabled maximize
        /// box keep the client size at 643 by 392.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NcInfoView));
            this.txtInfo = new TextBox();
            this.pictureBox1 = new PictureBox();
            this.lbSupportRufnummer = new Label();
            this.lbSupportRufnummerText = new Label();
            this.llSupportCenter = new LinkLabel();
            this.lbSupportcenterText = new Label();
            this.lbSupportEmail = new Label();
            this.lbSupportEmailText = new Label();
            this.lbHomepage = new Label();
            this.llLink = new LinkLabel();
            this.lbLoggingdatenSenden = new NcLabel(this.components);
            this.btnLogdatenSenden = new NcButton(this.components);
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtInfo
            // 
            this.txtInfo.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtInfo.Location = new Point(12, 169);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = ScrollBars.Vertical;
            this.txtInfo.Size = new Size(619, 211);
            this.txtInfo.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(142, 141);
            this.pictureBox1.TabIndex = 49;
            this.pictureBox1.TabStop = false;
            // 
            // lbSupportRufnummer
            // 
            this.lbSupportRufnummer.AutoSize = true;
            this.lbSupportRufnummer.Location = new Point(287, 92);
            this.lbSupportRufnummer.Name = "lbSupportRufnummer";
            this.lbSupportRufnummer.Size = new Size(334, 13);
            this.lbSupportRufnummer.TabIndex = 48;
            this.lbSupportRufnummer.Text = "0900 - 00 00 00 00 (0,62 Euro/Minute aus dem deutschen Festnetz)";
            // 
            // lbSupportRufnummerText
            // 
            this.lbSupportRufnummerText.AutoSize = true;
            this.lbSupportRufnummerText.Location = new Point(172, 92);
            this.lbSupportRufnummerText.Name = "lbSupportRufnummerText";
            this.lbSupportRufnummerText.Size = new Size(104, 13);
            this.lbSupportRufnummerText.TabIndex = 47;
            this.lbSupportRufnummerText.Text = "Support-Rufnummer:";
            // 
            // llSupportCenter
            // 
            this.llSupportCenter.AutoSize = true;
            this.llSupportCenter.Location = new Point(287, 12);
            this.llSupportCenter.Name = "llSupportCenter";
            this.llSupportCenter.Size = new Size(158, 13);
            this.llSupportCenter.TabIndex = 46;
            this.llSupportCenter.TabStop = true;
            this.llSupportCenter.Text = "http://support.vendor.example";
            // 
            // lbSupportcenterText
            // 
            this.lbSupportcenterText.AutoSize = true;
            this.lbSupportcenterText.Location = new Point(172, 12);
            this.lbSupportcenterText.Name = "lbSupportcenterText";
            this.lbSupportcenterText.Size = new Size(81, 13);
            this.lbSupportcenterText.TabIndex = 45;
            this.lbSupportcenterText.Text = "Support-Center:";
            // 
            // lbSupportEmail
            // 
            this.lbSupportEmail.AutoSize = true;
            this.lbSupportEmail.Location = new Point(287, 65);
            this.lbSupportEmail.Name = "lbSupportEmail";
            this.lbSupportEmail.Size = new Size(108, 13);
            this.lbSupportEmail.TabIndex = 44;
            this.lbSupportEmail.Text = "support@vendor.example";
            // 
            // lbSupportEmailText
            // 
            this.lbSupportEmailText.AutoSize = true;
            this.lbSupportEmailText.Location = new Point(172, 65);
            this.lbSupportEmailText.Name = "lbSupportEmailText";
            this.lbSupportEmailText.Size = new Size(75, 13);
            this.lbSupportEmailText.TabIndex = 43;
            this.lbSupportEmailText.Text = "Support-Email:";
            // 
            // lbHomepage
            // 
            this.lbHomepage.AutoSize = true;
            this.lbHomepage.Location = new Point(172, 38);
            this.lbHomepage.Name = "lbHomepage";
            this.lbHomepage.Size = new Size(62, 13);
            this.lbHomepage.TabIndex = 42;
            this.lbHomepage.Text = "Homepage:";
            // 
            // llLink
            // 
            this.llLink.AutoSize = true;
            this.llLink.Location = new Point(287, 38);
            this.llLink.Name = "llLink";
            this.llLink.Size = new Size(120, 13);
            this.llLink.TabIndex = 41;
            this.llLink.TabStop = true;
            this.llLink.Text = "http://www.vendor.example";
            // 
            // lbLoggingdatenSenden
            // 
            this.lbLoggingdatenSenden.AutoSize = true;
            this.lbLoggingdatenSenden.Location = new Point(172, 128);
            this.lbLoggingdatenSenden.Name = "lbLoggingdatenSenden";
            this.lbLoggingdatenSenden.Size = new Size(369, 13);
            this.lbLoggingdatenSenden.TabIndex = 51;
            this.lbLoggingdatenSenden.Text = "Logdaten per Email an den Support von GalmeVio (RenviTia) senden:";
            // 
            // btnLogdatenSenden
            // 
            this.btnLogdatenSenden.Location = new Point(543, 123);
            this.btnLogdatenSenden.Name = "btnLogdatenSenden";
            this.btnLogdatenSenden.Size = new Size(78, 23);
            this.btnLogdatenSenden.TabIndex = 50;
            this.btnLogdatenSenden.Text = "Senden";
            this.btnLogdatenSenden.UseVisualStyleBackColor = true;
            this.btnLogdatenSenden.Click += new EventHandler(this.btnLogdatenSenden_Click);
            // 
            // NcInfoView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(643, 392);
            this.Controls.Add(this.lbLoggingdatenSenden);
            this.Controls.Add(this.btnLogdatenSenden);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbSupportRufnummer);
            this.Controls.Add(this.lbSupportRufnummerText);
            this.Controls.Add(this.llSupportCenter);
            this.Controls.Add(this.lbSupportcenterText);
            this.Controls.Add(this.lbSupportEmail);
            this.Controls.Add(this.lbSupportEmailText);
            this.Controls.Add(this.lbHomepage);
            this.Controls.Add(this.llLink);
            this.Controls.Add(this.txtInfo);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NcInfoView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Info";
            this.FormClosing += new FormClosingEventHandler(this.NcInfoView_FormClosing);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
