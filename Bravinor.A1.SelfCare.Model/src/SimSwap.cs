/*
 * SIM swap result holding a Status and a Message, with status constants and fixed message texts
 * for the success, general error, suspended and stolen outcomes.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class SimSwap
    {
        public const string SimSuspended = "Suspended";
        public const string SimStolen = "SIM Stolen";
        public const string SimSwaped = "SimSwaped";
        public const string GeneralError = "GeneralError";

        /// <summary>
        /// The message texts are literal constants kept next to the status codes they belong with.
        /// </summary>
        public const string SuccessMessage = "Zahteva za menjavo kartice SIM je bila uspešno poslana.";
        public const string GeneralErrorMessage = "Aktivacija izbrane SIM kartice ni možna. Prosimo, ponovno preverite vpisano številko ali kontaktirajte vašega skrbnika.";
        public const string SimSuspendedMessage = "Menjava sim kartice SIM za izbrano številko ni na voljo. Številka je bila blokriana s strani podjetja A1 zato se za dodatne informacije obrnite na vašega skrbnika.";
        public const string SimStolenMessage = "Menjava sim kartice SIM za izbrano številko ni na voljo. Zaradi prijavljene kraje oziroma izgube kartice SIM je potrebno pred menjavo kartice SIM opraviti ponovni priklop telefonske številke, kar lahko opravite v meniju Spremembe/Dodatne možnosti/Izguba kartice.";

        /// <summary>
        /// The property itself does not restrict Status to the constants above; any string can be
        /// set.
        /// </summary>
        public string Status { get; set; }

        public string Message { get; set; }
    }
}
