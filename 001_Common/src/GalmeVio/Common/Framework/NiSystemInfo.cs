namespace GalmeVio.Common.Framework
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    public interface NiSystemInfo
    {

        /// <summary>
        /// Registers one module's information as name/value pairs for the system info.
        /// </summary>
        void ModulInfoHinzufuegen(string pModulName, Dictionary<string, string> pInfos);

        /// <summary>
        /// zeigt die Systeminformationen des Configurator4 an
        /// (liest nicht die Shopinstallation aus)
        /// </summary>
        void ZeigeSystemInfo(IWin32Window pParentWindow);
    }
}
