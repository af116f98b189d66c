using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types.Event
{
  [DataContract]
  [DebuggerDisplay("Id: {RackId} / {RailId} / {ElementId}; Position: {Position}; Code: {ContainerCode};")]
  public class PosEvent
  {
    [DataMember]
    public virtual Guid? Id { get; set; }

    [DataMember]
    public virtual int Type { get; set; }

    [DataMember]
    public virtual string RackId { get; set; }

    [DataMember]
    public virtual string RailId { get; set; }

    [DataMember]
    public virtual string ElementId { get; set; }

    [DataMember]
    public virtual string BlockId { get; set; }

    [DataMember]
    public virtual string ParentElementId { get; set; }

    [DataMember]
    public virtual double Position { get; set; }

    /// <summary>
    /// Optional second position; null when the source gives none.
    /// </summary>
    [DataMember]
    public virtual double? Aux_Position { get; set; }

    [DataMember]
    public virtual DateTime Date { get; set; }

    [DataMember]
    public virtual string ContainerId { get; set; }

    [DataMember]
    public virtual string ContainerCode { get; set; }

    [DataMember]
    public virtual string ContainerType { get; set; }

    [DataMember]
    public virtual string ContainerData { get; set; }

    [DataMember]
    public virtual string ContainerDescription { get; set; }

    [DataMember]
    public virtual Guid? TaskId { get; set; }
    
    [DataMember]
    public virtual string ExtTaskId { get; set; }

    /// <summary>
    /// Kept as a plain int, with no enum check on the value.
    /// </summary>
    [DataMember]
    public virtual int ElementState { get; set; }
  }
}
