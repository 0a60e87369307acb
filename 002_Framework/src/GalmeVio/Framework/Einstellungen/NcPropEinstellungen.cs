/*
 * Holds program-wide settings: how the program minimizes, whether it starts minimized, whether
 * automation starts, and a connection timeout. Each property is a plain wrapper around its field
 * and carries the NaEinstellung attribute with type einstellung. The constructor hands a fixed
 * name string to the NcEinstellungen base.
 */
using System;

namespace GalmeVio.Framework.Einstellungen
{
    public class NcPropEinstellungen : GalmeVio.Framework.General.NcEinstellungen
    {
        private NeProgrammMinimierungsArten mMinimierungsArt;
        private bool mAutomatisierungStarten;
        private bool mMinimiertStarten;
        private int mVerbindungsTimeOut;

        /// <summary>
        /// All four public properties carry this same attribute marking; none of them checks the
        /// values it is given.
        /// </summary>
        [Framework.General.Attribute.NaEinstellung(Framework.General.Attribute.NaEinstellung.NeEinstellungsTyp.einstellung)]
        public NeProgrammMinimierungsArten MinimierungsArt
        {
            get { return mMinimierungsArt; }
            set { mMinimierungsArt = value; }
        }

        [Framework.General.Attribute.NaEinstellung(Framework.General.Attribute.NaEinstellung.NeEinstellungsTyp.einstellung)]
        public bool MinimiertStarten
        {
            get { return mMinimiertStarten; }
            set { mMinimiertStarten = value; }
        }

        [Framework.General.Attribute.NaEinstellung(Framework.General.Attribute.NaEinstellung.NeEinstellungsTyp.einstellung)]
        public bool AutomatisierungStarten
        {
            get { return mAutomatisierungStarten; }
            set { mAutomatisierungStarten = value; }
        }

        [Framework.General.Attribute.NaEinstellung(Framework.General.Attribute.NaEinstellung.NeEinstellungsTyp.einstellung)]
        public int VerbindungsTimeOut
        {
            get { return mVerbindungsTimeOut; }
            set { mVerbindungsTimeOut = value; }
        }

        /// <summary>
        /// Defaults are automation on and a timeout of 10. MinimiertStarten stays false, and
        /// MinimierungsArt keeps the enum's zero value.
        /// </summary>
        public NcPropEinstellungen()
            : base("ProgrammEinstellunegn")
        {
            mAutomatisierungStarten = true;
            mVerbindungsTimeOut = 10;
        }
    }
}
