using System.Configuration;

namespace JalneFen.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Mono's settings provider saves a setting that still holds its default value as empty,
        /// which then reads back as an empty text. Assigning each setting its own value first
        /// saves every one as it is.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
