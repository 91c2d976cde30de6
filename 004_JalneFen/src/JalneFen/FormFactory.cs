/*
 * Finds every non-abstract class implementing IConfigurationForm in the .dll files under a plugin
 * folder and its subfolders, and creates instances that match a device type and version. The
 * constructor scans once and caches the types in a list. Each lookup then creates an instance of
 * every cached type through its parameterless constructor, reads its supported device types and
 * versions, and returns a new instance of the chosen type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace JalneFen
{
    public class FormFactory
    {
        private readonly List<Type> _formTypes = new List<Type>();

        public FormFactory(string pluginPath)
        {
            LoadFormsFromPlugins(pluginPath);
        }

        private void LoadFormsFromPlugins(string path)
        {
            // A missing folder leaves the list empty, so both lookups return null.
            if (!Directory.Exists(path)) return;

            var pluginFiles = Directory.GetFiles(path, "*.dll", SearchOption.AllDirectories);

            foreach (var file in pluginFiles)
            {
                try
                {
                    // If a file fails to load, or its types cannot all be read, the whole file is
                    // reported on the console and skipped, while other files still contribute
                    // their forms.
                    var assembly = Assembly.LoadFrom(file);
                    var types = assembly.GetTypes().Where(t =>
                        typeof(IConfigurationForm).IsAssignableFrom(t) && !t.IsInterface && !t.IsAbstract);
                    _formTypes.AddRange(types);
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Could not load forms from {file}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Returns the first cached type, in load order, whose instance lists both the device type
        /// and the version. A null list counts as no match, and null is returned when nothing
        /// matches.
        /// </summary>
        public IConfigurationForm GetForm(ushort deviceType, ushort version)
        {
            foreach (var formType in _formTypes)
            {
                var formInstance = (IConfigurationForm)Activator.CreateInstance(formType);
                // Check if the instance supports both the device type and the desired version
                if (formInstance.SupportedDeviceTypes?.Contains(deviceType) == true &&
                    formInstance.SupportedVersions?.Contains(version) == true)
                {
                    return (IConfigurationForm)Activator.CreateInstance(formType);
                }
            }
            return null;
        }

        /// <summary>
        /// Among forms listing the device type, picks the one whose highest supported version is
        /// largest, with a null or empty version list ranking as 0. Example: form A supports {1, 3}
        /// and form B supports {2}, giving maxima 3 and 2, so A is created. OrderByDescending is
        /// stable, so ties go to the earlier-loaded type.
        /// </summary>
        public IConfigurationForm GetFormLatestVersion(ushort deviceType)
        {
            // Create a list of all compatible forms with their type and maximum version.
            var compatibleForms = _formTypes
                .Select(formType => new { FormType = formType, Instance = (IConfigurationForm)Activator.CreateInstance(formType) })
                .Where(f => f.Instance.SupportedDeviceTypes?.Contains(deviceType) == true)
                .Select(f => new { f.FormType, MaxVersion = f.Instance.SupportedVersions?.Any() == true ? f.Instance.SupportedVersions.Max() : (ushort)0 })
                .ToList();

            if (!compatibleForms.Any())
            {
                return null;
            }

            // From the compatible forms, select the one with the highest maximum version.
            var latestForm = compatibleForms.OrderByDescending(f => f.MaxVersion).FirstOrDefault();

            return latestForm != null ? (IConfigurationForm)Activator.CreateInstance(latestForm.FormType) : null;
        }
    }
}
