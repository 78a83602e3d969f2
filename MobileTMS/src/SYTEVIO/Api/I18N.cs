/*
 * Maps fixed keys to display texts held in one static dictionary that is built when the type is
 * first used. Translate and Message return the same result; for example, "CheckIn" gives "Inslag".
 */
using System.Collections.Generic;

namespace SYTEVIO.Api
{
    /// <summary>
    /// The app's texts, in Dutch; an unknown key is shown as it is.
    /// </summary>
    public static class I18N
    {
        /// <summary>
        /// The dictionary uses the default comparer, which is case-sensitive, so "checkin" misses
        /// "CheckIn" and comes back unchanged.
        /// </summary>
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            ["loginFailed"] = "Gebruikersnaam of wachtwoord onjuist.",
            ["loginFailedTitle"] = "Inloggen mislukt",
            ["title.internet"] = "Geen verbinding",
            ["title.noUsers"] = "Geen verlofgegevens",
            ["serverError"] = "De server heeft de actie geweigerd.",
            ["errorTitle"] = "Fout",
            ["Articles"] = "Artikel",
            ["CheckIn"] = "Inslag",
            ["CheckOut"] = "Uitslag",
            ["Location"] = "Locatie",
            ["Loading"] = "Laden...",
            ["photoSent"] = "De foto is verzonden.",
            ["photoFailed"] = "De foto kon niet worden verzonden.",
            ["photoTitle"] = "Foto",
            ["unknownSscc"] = "Onbekende SSCC."
        };

        /// <summary>
        /// A null key makes TryGetValue throw ArgumentNullException instead of returning the key.
        /// </summary>
        public static string Translate(string key) => Texts.TryGetValue(key, out var text) ? text : key;

        /// <summary>
        /// This only forwards to Translate; no formatting or arguments are applied.
        /// </summary>
        public static string Message(string key) => Translate(key);
    }
}
