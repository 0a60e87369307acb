using System.Collections.Generic;

namespace GalmeVio.Framework.Diagnose.Info
{
    /// <summary>
    /// KomplettdiagnoseNeueInfoDatenVorhandenDelegate
    /// </summary>
    public delegate void NdNeueInfoDatenVorhanden(Dictionary<string, string> pInfoDatenDic, Dictionary<string, Dictionary<string, string>> pModulDatenDic);
}
