/*
 * Adds a parameterless PerformBuild step to the disposable model-builder contract.
 */
using System;
using System.Reflection;

namespace SymeRo.AutoMAG.API.Helpers
{
    public partial interface IModelBuilder: IDisposable
    {
        void PerformBuild();
    }

}
