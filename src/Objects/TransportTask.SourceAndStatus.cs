/*
 * Adds to a transport task its commission, task type, source and destination coordinates, status,
 * pallet type and optional task id. SourceCombined is a packed integer view over the source side,
 * level and span. Reading it and writing it back keeps the same values when level and span stay
 * within 0–99.
 */
using System;
using System.Security.AccessControl;
using System.ServiceModel;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types;
using SymeRo.AutoMAG.API.Objects;
using SymeRo.AutoMAG.API.Attributes;

namespace SymeRo.AutoMAG.API.Objects {
    public partial class TransportTask {
        public virtual long Commission { get; set; }
        public virtual TransportTaskType TaskType { get; set; }
        public virtual string SourceMHA { get; set; }
        public virtual short SourceSpan { get; set; }
        public virtual int SourcePosition { get; set; }
        public virtual BlockSide SourceSide { get; set; }
        public virtual short DestinationLevel { get; set; }
        public virtual int DestinationPosition { get; set; }
        public virtual BlockSide DestinationSide { get; set; }
        public virtual TransportTaskState Status { get; set; }
        [JsonIgnore]
        public virtual Guid? Task_Id { get; set; }
        public virtual string PaletType { get; set; }

        [JsonIgnore]
        public virtual int SourceCombined {
            get {
                // Side fills the ten-thousands digits, level the hundreds and span the units.
                // Level and span are cut to their last two digits. For example, side 2, level 5
                // and span 13 give 20000 + 500 + 13 = 20513.
                return (((int)SourceSide) * 10000) + (SourceLevel % 100 * 100) + (SourceSpan % 100);
            }
            set {
                // The setter reverses the getter. From 20513, span is 20513 % 100 = 13, level is
                // (20513 / 100) % 100 = 5, and side is 20513 / 10000 = 2.
                SourceSpan = (short)(value % 100);
                SourceLevel = (short)((value / 100) % 100);
                SourceSide = (BlockSide)(value / 10000);
            }
        }
    }
}
