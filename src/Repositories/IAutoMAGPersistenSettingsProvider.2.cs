/*
 * String key-value settings store; SetSetting reports its outcome as a bool.
 */
namespace SymeRo.AutoMAG.API.Repositories
{
    public interface IAutoMAGPersistenSettingsProvider
    {
        string GetSetting(string key);

        bool SetSetting(string key, string value);
    }
}
