// Stand-in for I2 Localization: English terms read from Resources/I2Languages.csv.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        private static readonly Lazy<Dictionary<string, string>> sTerms = new Lazy<Dictionary<string, string>>(Load);

        private static Dictionary<string, string> Load()
        {
            var terms = new Dictionary<string, string>();
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.csv");
            if (!File.Exists(path))
            {
                Debug.LogWarning("Localization file not found: " + path);
                return terms;
            }
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.TrimEnd('\r');
                int comma = line.IndexOf(',');
                if (line.Trim().Length == 0 || line.StartsWith("#") || comma < 0)
                {
                    continue;
                }
                terms[line.Substring(0, comma).Trim()] = line.Substring(comma + 1).Replace("\\n", "\n");
            }
            return terms;
        }

        /// <summary>
        /// Only the English CSV is read, so overrideLanguage, the RTL settings, applyParameters and
        /// localParametersRoot are ignored; I2 Localization uses them to choose the language and to
        /// fix or fill in the text.
        /// </summary>
        public static string GetTranslation(string Term, string param = null, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null)
        {
            if (Term == null || !sTerms.Value.TryGetValue(Term, out string text))
            {
                Debug.LogWarning("Missing localization term: " + Term);
                return null;
            }
            return param != null ? text.Replace("{0}", param) : text;
        }
    }

    public static class ScriptLocalization
    {
        public static string tio_IronManMode => LocalizationManager.GetTranslation("tio_IronManMode");
        public static string tio_Off => LocalizationManager.GetTranslation("tio_Off");
        public static string tio_On => LocalizationManager.GetTranslation("tio_On");
        public static string tio_XpRate => LocalizationManager.GetTranslation("tio_XpRate");
        public static string tio_InjuryRecovery => LocalizationManager.GetTranslation("tio_InjuryRecovery");
        public static string tio_ContractCostRate => LocalizationManager.GetTranslation("tio_ContractCostRate");
        public static string tio_ReputationRate => LocalizationManager.GetTranslation("tio_ReputationRate");
        public static string tio_no => LocalizationManager.GetTranslation("tio_no");
        public static string tio_yes => LocalizationManager.GetTranslation("tio_yes");
        public static string tio_GuildStorageDesc => LocalizationManager.GetTranslation("tio_GuildStorageDesc");
    }
}
