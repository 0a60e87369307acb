/*
 * Fills its parent and offers six layout areas built by InitializeComponent (menu bar, toolbar,
 * main menu, center, logging, status bar) through the NiDesignBereich interface, plus a status
 * display. The constructor hooks one shared handler to every area's VisibilityChangedEvent. Only
 * the logging and main-menu areas change the layout, by collapsing or restoring their panel in a
 * split container. ToFront raises the hosting form and moves to the UI thread when needed.
 */
using System;
using System.Windows.Forms;
using GalmeVio.Framework.GUI.Design;

namespace GalmeVio.Framework.GUI.Design
{
    public partial class NcGUIDesign : UserControl, NiGUIDesgin
    {
        /// <summary>
        /// Created in the constructor with this control passed in, and exposed only as the
        /// NiStatusAnzeige interface.
        /// </summary>
        NcStatusAnzeige mStatusAnzeige;

        public NiDesignBereich Menueleiste
        {
            get { return mMenueleiste; }
        }

        public NiDesignBereich Toolbar
        {
            get { return mToolbar; }
        }

        public NiDesignBereich Hauptmenue
        {
            get { return mHauptmenü; }
        }

        public NiDesignBereich Mitte
        {
            get { return mMitte; }
        }

        public NiDesignBereich Logging
        {
            get { return mLogging; }
        }

        public NiDesignBereich StatusLeiste
        {
            get { return mStatusleiste; }
        }

        public Common.Framework.GUI.NiStatusAnzeige StatusAnzeige
        {
            get { return mStatusAnzeige; }
        }

        public NcGUIDesign()
        {
            // Must run first: the area fields are null until InitializeComponent creates them, and
            // the subscriptions below use them.
            InitializeComponent();
            Dock = DockStyle.Fill;
            mStatusAnzeige = new NcStatusAnzeige(this);
            Menueleiste.VisibilityChangedEvent += DesignBereichVisibilityChangedEventHandler;
            Toolbar.VisibilityChangedEvent += DesignBereichVisibilityChangedEventHandler;
            Hauptmenue.VisibilityChangedEvent += DesignBereichVisibilityChangedEventHandler;
            Mitte.VisibilityChangedEvent += DesignBereichVisibilityChangedEventHandler;
            Logging.VisibilityChangedEvent += DesignBereichVisibilityChangedEventHandler;
            StatusLeiste.VisibilityChangedEvent += DesignBereichVisibilityChangedEventHandler;
        }

        /// <summary>
        /// The sender is compared by reference with the area properties, so events from the other
        /// four areas fall through without any layout change.
        /// </summary>
        void DesignBereichVisibilityChangedEventHandler(object pSender)
        {
            // Collapsing Panel2 lets the upper split take the full height instead of leaving an
            // empty logging strip.
            if(pSender == Logging)
            {
                if(Logging.Visible)
                {
                    // Falls die Logging-Anzeige wieder sichtbar gemacht wird, dann
                    // Layout ändern, also wieder in horizontaler Richtung teilen
                    splitLoggingHauptmenueMitte.Panel2Collapsed = false;
                }
                else
                {
                    // Falls die Logging-Anzeige unsichtbar gemacht wird, dann ausgepaltet
                    // werden, da Lösung dadurch eleganter
                    splitLoggingHauptmenueMitte.Panel2Collapsed = true;
                }
            }
            // Collapsing Panel1 of the inner splitter gives the center area the full width.
            if(pSender == Hauptmenue)
            {
                if(Hauptmenue.Visible)
                {
                    splitHauptmenueMitte.Panel1Collapsed = false;
                }
                else
                {
                    splitHauptmenueMitte.Panel1Collapsed = true;
                }
            }
        }

        public void ToFront()
        {
            Form tmpForm = FindForm();
            if (!tmpForm.InvokeRequired)
            {
                tmpForm.Activate();
                // Setting TopMost to true and back to false lifts the form above other windows
                // once without keeping it permanently on top.
                tmpForm.TopMost = true;
                tmpForm.Activate();
                tmpForm.Refresh();
                tmpForm.BringToFront();
                tmpForm.TopMost = false;
            }
            else
            {
                // Invoke runs the same sequence synchronously on the thread that owns this
                // control; the EventHandler cast gives the lambda a delegate type Invoke accepts.
                Invoke((EventHandler)((x, args) =>
                    {
                        tmpForm.Activate();
                        tmpForm.TopMost = true;
                        tmpForm.Activate();
                        tmpForm.Refresh();
                        tmpForm.BringToFront();
                        tmpForm.TopMost = false;
                    }));
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
