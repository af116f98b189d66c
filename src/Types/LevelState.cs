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
    /// Contains information about a level of bins on a VSR at some point in time.
    /// </summary>
    [DataContract, DebuggerDisplay("Level: {Level};")]
    public class LevelState : ICloneable<LevelState>
    {

        // method, because we can't change an automatic property to a function or similar required by the interface
        public LevelState CloneTyped() { return (this as System.ICloneable).Clone() as LevelState; }

        #region ICloneable implementations
        /// <summary>
        /// Clones each bin and carries BlockId across, so a cloned level keeps the block Id it was
        /// last stamped with.
        /// </summary>
        object ICloneable.Clone() => new LevelState()
        {
            Level = this.Level,
            Bins = this.Bins.Select(x => x.CloneTyped()).ToArray(),
            BlockId = this.BlockId
        };
        #endregion ICloneable implementations

        /// <summary>
        /// Indicates the level of the bins: [1: top level,...,4: bottom level].
        /// </summary>
        [JsonMember(Name = "l"), DataMember]
        public int Level { get; set; }

        /// <summary>
        /// Contains state of each bin of a level.
        /// </summary>
        [JsonMember(Name = "b"), DataMember]
        public BinState[] Bins { get; set; }

        /// <summary>
        /// ID of the containing block. This is set to make life easier.
        /// </summary>
        [JsonIgnore]
        internal string BlockId { get; set; }

        /// <summary>
        /// Retrieves the bin state of a bin at a defined level.
        /// </summary>
        /// <param name="b">Bin.</param>
        /// <param name="tex">Throw exception on not found.</param>
        /// <returns>Bin state of the bin at the level; null if the bin does not exist on the level.</returns>
        /// <exception cref="AutoMAGException">Thrown for non-existing bins/levels.</exception>
        [JsonIgnore]
        public BinState this[int b, bool tex = true]
        {
            get
            {
                // Matches on each bin's Span value, so b is a span number as stored, not an index
                // into Bins.
                var binState = Bins.FirstOrDefault(bs => bs.Span == b);
                // The block part of this message is filled in only when BlockId was stamped by the
                // block indexer or copied by a clone.
                if (binState == null && tex) throw new AutoMAGException("Bin {0} does not exist on level {1} of block {2}", b, Level, BlockId);
                return binState;
            }
        }

        /// <summary>
        /// Checks if the level has mixed containers.
        /// </summary>
        /// <returns></returns>
        public bool IsMixed() => this.Bins.Any(x => x.IsMixed());
    }
}
