/*
 * Adds time-scale control, a started flag and Stop to the disposable emulator contract.
 */
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;
using System;

namespace SymeRo.AutoMAG.API.Emulator
{
    public partial interface IEmulator : IDisposable
    {
        void SetTimeScale(float scale);

        bool IsStarted { get; }

        void Stop();
    }
}
