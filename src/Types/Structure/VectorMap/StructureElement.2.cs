/*
 * Describes one element of the vector map as a rack position extended with a structure type,
 * description, enabled flag, flip flag, parent and two sibling ids, aliases, role and color. New
 * elements start enabled. The element also supplies its own address and text form.
 */
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure.VectorMap
{
  [DataContract]
  [DebuggerDisplay("T:{Type};R:{RackId};B:{BlockId};L:{Level};S:{Span};P:{Position};E:{Enabled}")]
  public class StructureElement : RackPosition
  {
    [DataMember]
    public virtual StructureType Type { get; set; }

    [DataMember]
    public virtual string Description { get; set; }

    [DataMember]
    public virtual bool Enabled { get; set; } = true;

    [DataMember]
    public virtual bool Flipped { get; set; }

    [DataMember]
    public virtual string ParentId { get; set; }

    [DataMember]
    public virtual string SiblingAId { get; set; }

    [DataMember]
    public virtual string SiblingBId { get; set; }

    [DataMember]
    public string[] Aliases { get; set; }

    [DataMember]
    public int RoleType { get; set; }

    [DataMember]
    public string Color { get; set; }

    public override Address ToAddress()
    {
      // Takes the address the base class builds, then sets its Position from this element before
      // returning it.
      var addr = base.ToAddress();
      addr.Position = Position;
      return addr;
    }

    /// <summary>
    /// Uses the same format as the debugger display, so logged text and debugger views of an
    /// element look the same.
    /// </summary>
    public override string ToString() => $"T:{Type};R:{RackId};B:{BlockId};L:{Level};S:{Span};P:{Position};E:{Enabled}";
  }
}
