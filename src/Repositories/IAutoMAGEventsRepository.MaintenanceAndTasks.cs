/*
 * Event-repository operations: a check for events support, maintenance switches set by block
 * position or by structure, and submitting a new transport task under a Guid.
 */
using System;
using System.Collections.Generic;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Objects;
using SymeRo.AutoMAG.API.Types;
using SymeRo.AutoMAG.API.Types.Event;

namespace SymeRo.AutoMAG.API.Repositories
{
    public partial interface IAutoMAGEventsRepository
    {
        public void Test();
        bool HasEventsSupport();
        /// <summary>
        /// blockId, level and span default to null, so a whole rack needs only enabled and rackId.
        /// </summary>
        public bool EventMaintenanceEnable(bool enabled, string rackId, string blockId = null, int? level = null, int? span = null);
        public bool EventMaintenanceEnableStruct(bool enabled, string rackId, string railId = null, string mha = null);
        public bool EventNewTask(TransportTask tsk, Guid id);
    }
}
