/*
 * Creates builders for a type T, either as a store or under a name, optionally with a given
 * assembly.
 */
namespace SymeRo.AutoMAG.API.Helpers {
  using System.Reflection;

  public interface IModelBuilderFactory {
    IModelBuilder CreateStore<T>(Assembly assembly = null);
    IModelBuilder Create<T>(string name, Assembly assembly = null);
  }
}
