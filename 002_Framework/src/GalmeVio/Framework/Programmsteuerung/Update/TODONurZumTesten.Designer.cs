using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace GalmeVio.Framework.Programmsteuerung.Update {
    using GalmeVio.Framework.General;
    
    
    public class TODONurZumTesten : global::System.Windows.Forms.Form {
        
        private global::System.ComponentModel.IContainer components;
        
        private global::GalmeVio.Framework.GUI.Steuerelemente.NcButton btnTestButton;
        
        private global::GalmeVio.Framework.GUI.Steuerelemente.NcButton btnTestButton2;
        
        protected override void Dispose(bool disposing) {
            if ((disposing && (components != null))) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.components = new global::System.ComponentModel.Container();
            this.btnTestButton = new global::GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
            this.btnTestButton2 = new global::GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
            this.SuspendLayout();
            // 
            // btnTestButton
            // 
            this.btnTestButton.Location = new global::System.Drawing.Point(105, 69);
            this.btnTestButton.Name = "btnTestButton";
            this.btnTestButton.RechteAktiviert = true;
            this.btnTestButton.RechteVerwaltung = "Lexware";
            this.btnTestButton.Size = new global::System.Drawing.Size(75, 23);
            this.btnTestButton.TabIndex = 2;
            this.btnTestButton.Text = "ncButton2";
            this.btnTestButton.UseVisualStyleBackColor = true;
            // 
            // btnTestButton2
            // 
            this.btnTestButton2.Location = new global::System.Drawing.Point(105, 121);
            this.btnTestButton2.Name = "btnTestButton2";
            this.btnTestButton2.RechteAktiviert = true;
            this.btnTestButton2.RechteVerwaltung = "Lexware";
            this.btnTestButton2.Size = new global::System.Drawing.Size(75, 23);
            this.btnTestButton2.TabIndex = 3;
            this.btnTestButton2.Text = "ncButton2";
            this.btnTestButton2.UseVisualStyleBackColor = true;
            // 
            // TODONurZumTesten
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(284, 264);
            this.Controls.Add(this.btnTestButton2);
            this.Controls.Add(this.btnTestButton);
            this.Name = "TODONurZumTesten";
            this.Text = "TODONurZumTesten";
            this.ResumeLayout(false);
        }
        
        public TODONurZumTesten() {
            this.InitializeComponent();
        }
    }
}
