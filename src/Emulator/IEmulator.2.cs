using SymeRo.AutoMAG.API.Types.Structure.VectorMap;
using System;

namespace SymeRo.AutoMAG.API.Emulator
{
    public interface IEmulator : IDisposable
    {
        void Setup(IServiceProvider provider);
        /// <summary>
        /// The scale is a float multiplier on emulated time.
        /// </summary>
        void SetTimeScale(float scale);

        void Start();

        /// <summary>
        /// Reports whether Start has run without a following Stop.
        /// </summary>
        bool IsStarted { get; }

        void Stop();
    }
}
