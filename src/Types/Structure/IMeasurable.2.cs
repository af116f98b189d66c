/*
 * Internal contract for elements that report their 3D size through Measure.
 */
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;

namespace SymeRo.AutoMAG.API.Types.Structure
{
    internal interface IMeasurable
    {
        Vector3Size<IMeasurable> Measure();
    }
}
