/*
 * Exposes the user's chosen language as a readable and writable setting.
 */
namespace JalmeZa.Core
{
    public interface ISettingsService
    {
        string UserLanguage { get; set; }
    }
}
