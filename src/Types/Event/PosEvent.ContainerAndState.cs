/*
 * Extends the position event with a parent element id, the container's id, code, data and
 * description, and an integer element state. Each of these properties is marked as a data member.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types.Event
{
  public partial class PosEvent
  {

    [DataMember]
    public virtual string ParentElementId { get; set; }

    [DataMember]
    public virtual string ContainerId { get; set; }

    [DataMember]
    public virtual string ContainerCode { get; set; }

    [DataMember]
    public virtual string ContainerData { get; set; }

    [DataMember]
    public virtual string ContainerDescription { get; set; }

    [DataMember]
    public virtual int ElementState { get; set; }
  }
}
