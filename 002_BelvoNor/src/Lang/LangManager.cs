/*
 * Looks up localized text through one lazily created instance: GetText forwards to it, and it
 * queries the lang resource manager with the culture captured at creation, falling back to the
 * key.
 */
using System.Text;

using System.Globalization;

namespace BelvoNor.Lang
{
    public class LangManager
    {
        /** \brief instance of this class 
        */
        private static LangManager _instance;
        /** \brief language information
        */
        private CultureInfo _culture;

        public static LangManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LangManager();
                }

                return _instance;
            }
        }

        /** \brief constructor
        */
        private LangManager()
        {
            // Read once, so later changes to the current culture do not affect lookups.
            _culture = CultureInfo.CurrentCulture;
        }

        public static string GetText(string textName)
        {
            return Instance.GetString(textName);
        }

        public string GetString(string textName)
        {
            string result = lang.ResourceManager.GetString(textName, this._culture);
            // Missing or empty entries fall back to the key, so an unknown name shows as itself.
            if (string.IsNullOrEmpty(result))
            {
                return textName;
            }
            return result;
        }

    }
}
