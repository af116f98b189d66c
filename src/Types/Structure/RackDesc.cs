/*
 * Data-contract rack description by id; a new instance has Enabled true and Type RackType.AutoMAG.
 */
using SymeRo.AutoMAG.API.Enums;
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
        public RackType Type { get; set; } = RackType.AutoMAG;
    }
}
