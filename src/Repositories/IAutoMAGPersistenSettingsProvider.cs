namespace SymeRo.AutoMAG.API.Repositories {
  /// <summary>
  /// Reads/stores persistent settings from DB.
  /// </summary>
  public interface IAutoMAGPersistenSettingsProvider {
    /// <summary>
    /// Gets persistent setting value for specified key.
    /// </summary>
    /// <param name="key">Setting key should be unique.</param>
    /// <returns></returns>
    string GetSetting(string key);

    /// <summary>
    /// Changes/creates new persistent setting value for specified key.
    /// </summary>
    /// <param name="key">Settings key should be unique.</param>
    /// <param name="value"></param>
    /// <returns></returns>
    bool SetSetting(string key, string value);
  }
}
