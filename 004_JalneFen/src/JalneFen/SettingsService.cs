using JalneFen.Properties;

namespace JalneFen
{
    /// <summary>
    /// Provides a centralized service for managing application settings and user language preferences.
    /// </summary>
    public class SettingsService : ISettingsService
    {
        public string UserLanguage
        {
            get => Settings.Default.UserLanguage;
            // Every assignment is saved at once, even when the value is unchanged.
            set
            {
                Settings.Default.UserLanguage = value;
                Settings.Default.Save();
            }
        }
    }
}
