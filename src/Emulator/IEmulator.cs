/*
 * Setup takes a service provider and SetTimeScale takes a float scale. Start and Stop control
 * running, and IsStarted reports whether it is running.
 */
namespace SymeRo.AutoMAG.API.Emulator {
  using System;

  /// <summary>
  /// The interface provides ability to emulate AutoMAG environment.
  /// </summary>
  public partial interface IEmulator : IDisposable {
    void Setup(IServiceProvider provider);
    void Start();
  }
}
