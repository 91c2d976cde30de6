/*
 * A form reporting supported device types and versions, taking a communicator and services, and
 * signaling language changes.
 */
using System;

namespace JalmeZa.Core
{
    public interface IConfigurationForm
    {
        ushort[] SupportedDeviceTypes { get; }
        ushort[] SupportedVersions { get; }
        void SetCommunicator(IModbusCommunicator communicator, ISettingsService settingsService, IKUIService uiService);
        event EventHandler LanguageChanged;
        void Close();
    }
}
