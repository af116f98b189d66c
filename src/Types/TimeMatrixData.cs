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
    /// Pairs a time value with the rack content predicted for that time; members are virtual, so
    /// derived types can override them.
    /// </summary>
    [DataContract, DebuggerDisplay("Time: {Time};")]
    public class TimeMatrixData
    {
        [DataMember]
        public virtual double Time { get; set; }

        /// <summary>
        /// No default is set, so this stays null until assigned or deserialised.
        /// </summary>
        [DataMember]
        public virtual RackContent[] PredictedState { get; set; }
    }
}
