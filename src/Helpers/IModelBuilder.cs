/*
 * A disposable builder from IModelBuilderFactory; PerformBuild runs the build.
 */
namespace SymeRo.AutoMAG.API.Helpers {
  using System;
  
  public partial interface IModelBuilder : IDisposable {
  }
}
