/*
 * Declares async saving and loading of configuration models by file path, and a default.
 */
using System.Threading.Tasks;

namespace JalmeZa.Core
{
    public interface IConfigPersistenceService
    {
        Task SaveAsync(ConfigurationModel model, string filePath);
        Task<ConfigurationModel> LoadAsync(string filePath);
        ConfigurationModel GetDefaultConfiguration();
    }
}
