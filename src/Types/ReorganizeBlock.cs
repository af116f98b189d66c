using SymeRo.AutoMAG.API.Types;
using SymeRo.AutoMAG.API.Types.Structure;
using SymeRo.AutoMAG.API.Types.Transport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SymeRo.AutoMAG.API.Attributes;
using System.Runtime.Serialization;
using System.Diagnostics;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types
{
    /// <summary>
    /// Reorganize block
    /// </summary>
    [DataContract]
    public class ReorganizeBlock
    {
        /// <summary>
        /// The container the request refers to, paired with the Address below.
        /// </summary>
        [DataMember]
        public virtual Container Container { get; set; }
        //
        // Summary:
        //     Address on which container is stored.
        public virtual Address Address { get; set; }
        //
        // Summary:
        //     Date and time of moving.
        public DateTime? Date { get; set; }

        /// <summary>
        /// Defaults to 1 for instances built with new; DataContractSerializer does not run
        /// initialisers, so a deserialised instance gets 1 only when the data holds that value.
        /// </summary>
        [DataMember]
        public int OtherLevels { get; set; } = 1;
    }
}
