/*
 * Adds emulator event creation from a PosEvent and a repository-wide CleanUp.
 */
using System;
using System.Collections.Generic;
using SymeRo.AutoMAG.API.Objects;
using SymeRo.AutoMAG.API.Types.Event;

namespace SymeRo.AutoMAG.API.Repositories
{
    public partial interface IAutoMAGPositionsRepository
    {
        bool EmulatorCreateEvent(PosEvent ev);

        void CleanUp();
    }
}
