/*
 * Data-contract event carrying a boolean State for one element addressed by rack, rail, MHA,
 * block, level and span. The string ids start as null and the numbers as 0 until set.
 */
using System;
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types.Event
{
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("State {State}; Id: {RackId} / {RailId} / {MHA} / {BlockId} / {Level} / {Span}")]
    public class ElementStateEvent
    {

        [DataMember]
        public virtual bool State { get; set; }

        [DataMember]
        public virtual string RackId { get; set; } = null;

        [DataMember]
        public virtual string RailId { get; set; } = null;

        [DataMember]
        public virtual string MHA { get; set; } = null;

        [DataMember]
        public virtual string BlockId { get; set; } = null;

        [DataMember]
        public virtual int Level { get; set; }

        [DataMember]
        public virtual int Span { get; set; }



    }
}
