/*
 * A serializable record of one element's on/off state, located by rack, rail, MHA, block, level
 * and span ids. The debugger display shows the state followed by all six location parts, separated
 * by slashes.
 */
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types.Event
{
  [DataContract]
  [DebuggerDisplay("State {State}; Id: {RackId} / {RailId} / {MHA} / {BlockId} / {Level} / {Span}")]
  public class ElementStateEvent
  {
    [DataMember]
    public virtual bool State { get; set; }

    [DataMember]
    public virtual string RackId { get; set; }

    [DataMember]
    public virtual string RailId { get; set; }

    [DataMember]
    public virtual string MHA { get; set; }

    [DataMember]
    public virtual string BlockId { get; set; }

    [DataMember]
    public virtual int Level { get; set; }

    [DataMember]
    public virtual int Span { get; set; }
  }
}
