/*
 * Describes one algorithm move: a task type, source and destination addresses, and the container
 * being moved. All four are data contract members.
 */
using SymeRo.AutoMAG.API.Enums;
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types {
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("[T:{TaskType};S:{Source};D:{Destination};C:{Container}]")]
    public class AlgorithmMove {
        [DataMember]
        public virtual TransportTaskType TaskType { get; set; }
        [DataMember]
        public virtual Address Source { get; set; }
        [DataMember]
        public virtual Address Destination { get; set; }
        [DataMember]
        public virtual Container Container { get; set; }

        /// <summary>
        /// Uses the same bracketed pattern as the DebuggerDisplay attribute, so logged text matches
        /// what the debugger shows.
        /// </summary>
        public override string ToString() {
            return $"[T:{TaskType};S:{Source};D:{Destination};C:{Container}]";
        }
    }
}
