/*
 * An outgoing email: to, CC and BCC recipient lists, subject, body, attachments with a packing
 * flag, and Senden to send it.
 */
namespace GalmeVio.Common.Interface
{
    using System.Collections.Generic;

    public interface NiEmail
    {
        List<string> Empfaenger { get; set; }

        List<string> EmpfaengerCC { get; set; }

        List<string> EmpfaengerBCC { get; set; }

        string Betreff { get; set; }

        string Text { get; set; }

        bool AnlagenPacken { get; set; }

        List<string> Anlagen { get; set; }
        void Senden();
    }
}
