using System;
using System.Reflection;
using System.Linq;

namespace SymeRo.AutoMAG.API.Helpers
{
    public partial interface IModelBuilder: IDisposable
    {
        /// <summary>
        /// Builds the model chosen when the factory created this builder.
        /// </summary>
        void PerformBuild();
    }

}
