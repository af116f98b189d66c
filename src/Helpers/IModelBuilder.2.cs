using System;
using System.Reflection;

namespace SymeRo.AutoMAG.API.Helpers
{
    public interface IModelBuilder: IDisposable
    {
        /// <summary>
        /// Builds the model chosen when the factory created this builder.
        /// </summary>
        void PerformBuild();
    }

    public interface IModelBuilderFactory
    {
        /// <summary>
        /// The assembly is optional and defaults to null.
        /// </summary>
        IModelBuilder CreateStore<T>(Assembly assembly = null);
        IModelBuilder Create<T>(string name, Assembly assembly = null);
    }
}
