/*
 * A serializable rack descriptor with an id; property initializers make new instances enabled and
 * typed as AutoMAG racks.
 */
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure
{
  [DataContract]
  public class RackDesc
  {
    [DataMember]
    public string Id { get; set; }

    [DataMember]
    public bool Enabled { get; set; } = true;

    [DataMember]
    public Enums.RackType Type { get; set; } = Enums.RackType.AutoMAG;
  }
}
