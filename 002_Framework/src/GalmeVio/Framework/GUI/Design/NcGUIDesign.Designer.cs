using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Design
{
    partial class NcGUIDesign : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.splitLoggingHauptmenueMitte = new System.Windows.Forms.SplitContainer();
            this.splitHauptmenueMitte = new System.Windows.Forms.SplitContainer();
            this.mHauptmenü = new GalmeVio.Framework.GUI.Design.NcDesignBereich();
            this.mMitte = new GalmeVio.Framework.GUI.Design.NcDesignBereich();
            this.mLogging = new GalmeVio.Framework.GUI.Design.NcDesignBereich();
            this.mToolbar = new GalmeVio.Framework.GUI.Design.NcDesignBereich();
            this.mStatusleiste = new GalmeVio.Framework.GUI.Design.NcDesignBereich();
            this.mMenueleiste = new GalmeVio.Framework.GUI.Design.NcDesignBereich();
            this.splitLoggingHauptmenueMitte.Panel1.SuspendLayout();
            this.splitLoggingHauptmenueMitte.Panel2.SuspendLayout();
            this.splitLoggingHauptmenueMitte.SuspendLayout();
            this.splitHauptmenueMitte.Panel1.SuspendLayout();
            this.splitHauptmenueMitte.Panel2.SuspendLayout();
            this.splitHauptmenueMitte.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitLoggingHauptmenueMitte
            // 
            this.splitLoggingHauptmenueMitte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitLoggingHauptmenueMitte.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitLoggingHauptmenueMitte.Location = new System.Drawing.Point(0, 54);
            this.splitLoggingHauptmenueMitte.Name = "splitLoggingHauptmenueMitte";
            this.splitLoggingHauptmenueMitte.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitLoggingHauptmenueMitte.Panel1
            // 
            this.splitLoggingHauptmenueMitte.Panel1.Controls.Add(this.splitHauptmenueMitte);
            // 
            // splitLoggingHauptmenueMitte.Panel2
            // 
            this.splitLoggingHauptmenueMitte.Panel2.Controls.Add(this.mLogging);
            this.splitLoggingHauptmenueMitte.Size = new System.Drawing.Size(723, 429);
            this.splitLoggingHauptmenueMitte.SplitterDistance = 289;
            this.splitLoggingHauptmenueMitte.TabIndex = 5;
            // 
            // splitHauptmenueMitte
            // 
            this.splitHauptmenueMitte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitHauptmenueMitte.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitHauptmenueMitte.Location = new System.Drawing.Point(0, 0);
            this.splitHauptmenueMitte.Name = "splitHauptmenueMitte";
            // 
            // splitHauptmenueMitte.Panel1
            // 
            this.splitHauptmenueMitte.Panel1.Controls.Add(this.mHauptmenü);
            // 
            // splitHauptmenueMitte.Panel2
            // 
            this.splitHauptmenueMitte.Panel2.Controls.Add(this.mMitte);
            this.splitHauptmenueMitte.Size = new System.Drawing.Size(723, 289);
            this.splitHauptmenueMitte.SplitterDistance = 192;
            this.splitHauptmenueMitte.TabIndex = 0;
            // 
            // mHauptmenü
            // 
            this.mHauptmenü.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mHauptmenü.Control = null;
            this.mHauptmenü.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mHauptmenü.Location = new System.Drawing.Point(0, 0);
            this.mHauptmenü.Name = "mHauptmenü";
            this.mHauptmenü.Size = new System.Drawing.Size(192, 289);
            this.mHauptmenü.TabIndex = 0;
            // 
            // mMitte
            // 
            this.mMitte.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mMitte.Control = null;
            this.mMitte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMitte.Location = new System.Drawing.Point(0, 0);
            this.mMitte.Name = "mMitte";
            this.mMitte.Size = new System.Drawing.Size(527, 289);
            this.mMitte.TabIndex = 0;
            // 
            // mLogging
            // 
            this.mLogging.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mLogging.Control = null;
            this.mLogging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mLogging.Location = new System.Drawing.Point(0, 0);
            this.mLogging.Name = "mLogging";
            this.mLogging.Size = new System.Drawing.Size(723, 136);
            this.mLogging.TabIndex = 3;
            // 
            // mToolbar
            // 
            this.mToolbar.Control = null;
            this.mToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.mToolbar.Location = new System.Drawing.Point(0, 25);
            this.mToolbar.Name = "mToolbar";
            this.mToolbar.Size = new System.Drawing.Size(723, 29);
            this.mToolbar.TabIndex = 4;
            this.mToolbar.Visible = false;
            // 
            // mStatusleiste
            // 
            this.mStatusleiste.Control = null;
            this.mStatusleiste.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mStatusleiste.Location = new System.Drawing.Point(0, 483);
            this.mStatusleiste.Name = "mStatusleiste";
            this.mStatusleiste.Size = new System.Drawing.Size(723, 25);
            this.mStatusleiste.TabIndex = 1;
            this.mStatusleiste.Visible = false;
            // 
            // mMenueleiste
            // 
            this.mMenueleiste.Control = null;
            this.mMenueleiste.Dock = System.Windows.Forms.DockStyle.Top;
            this.mMenueleiste.Location = new System.Drawing.Point(0, 0);
            this.mMenueleiste.Name = "mMenueleiste";
            this.mMenueleiste.Size = new System.Drawing.Size(723, 25);
            this.mMenueleiste.TabIndex = 0;
            // 
            // NcGUIDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitLoggingHauptmenueMitte);
            this.Controls.Add(this.mToolbar);
            this.Controls.Add(this.mStatusleiste);
            this.Controls.Add(this.mMenueleiste);
            this.Name = "NcGUIDesign";
            this.Size = new System.Drawing.Size(723, 508);
            this.splitLoggingHauptmenueMitte.Panel1.ResumeLayout(false);
            this.splitLoggingHauptmenueMitte.Panel2.ResumeLayout(false);
            this.splitLoggingHauptmenueMitte.ResumeLayout(false);
            this.splitHauptmenueMitte.Panel1.ResumeLayout(false);
            this.splitHauptmenueMitte.Panel2.ResumeLayout(false);
            this.splitHauptmenueMitte.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private NcDesignBereich mMenueleiste = null;
        private NcDesignBereich mStatusleiste = null;
        private NcDesignBereich mToolbar;
        private NcDesignBereich mHauptmenü = null;
        private NcDesignBereich mMitte = null;
        private NcDesignBereich mLogging = null;
        private SplitContainer splitLoggingHauptmenueMitte;
        private SplitContainer splitHauptmenueMitte;
    }
}
