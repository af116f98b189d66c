/*
 * Holds a ready or not-ready mark for each pair of component and scope id. MarkReady and
 * MarkNotReady set the mark, and IsReady reads it for the same pair.
 */
namespace SymeRo.AutoMAG.API.Helpers {
  using SymeRo.AutoMAG.API.Enums;

  public interface IServiceInitializationState {
    bool IsReady(ServiceInitializationComponent component, string scopeId);
    void MarkReady(ServiceInitializationComponent component, string scopeId);
    void MarkNotReady(ServiceInitializationComponent component, string scopeId);
  }
}
