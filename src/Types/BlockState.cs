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
    /// Contains information about the layout of a block of bins on a VSR at some point in time.
    /// </summary>
    [DataContract, DebuggerDisplay("Block: {Id};")]
    public class BlockState : ICloneable<BlockState>
    {
        /// <summary>
        /// Strongly typed clone.
        /// </summary>
        /// <returns></returns>
        public BlockState CloneTyped() => (this as ICloneable).Clone() as BlockState;

        #region ICloneable implementations
        /// <summary>
        /// Copies the Id and clones each level, so changing the levels of the copy leaves this
        /// block untouched; Levels must not be null here, because Select is called on it directly.
        /// </summary>
        object ICloneable.Clone() => new BlockState()
        {
            Id = this.Id,
            Levels = this.Levels.Select(x => x.CloneTyped()).ToArray()
        };
        #endregion ICloneable implementations

        /// <summary>
        /// Id of the block: ["A"|"P"].
        /// </summary>
        [JsonMember(Name = "i"), DataMember]
        public string Id { get; set; }
        [JsonMember(Name = "l")]
        [DataMember]
        public LevelState[] Levels { get; set; }

        /// <summary>
        /// Retrieves the state of a level of the block.
        /// </summary>
        /// <param name="l">Level.</param>
        /// <param name="tex">Throw exception on not found.</param>
        /// <returns>State of the level; null if the level does not exist in the block.</returns>
        /// <exception cref="AutoMAGException">Thrown for non-existing levels.</exception>
        [JsonIgnore]
        public LevelState this[int l, bool tex = true]
        {
            get
            {
                // Lookup uses the Level number stored in each entry, not the array index, and the
                // first match wins if numbers repeat.
                var ls = Levels.FirstOrDefault(x => x.Level == l);
                // With tex false a missing level yields null instead of an exception, so callers
                // passing false must check the result.
                if (ls == null && tex) throw new AutoMAGException("Level {0} does not exist in block {1}", l, Id);
                // Stamps this block's Id on the found level so that the level's bin indexer can
                // name the block in its own error message.
                if (ls != null) ls.BlockId = this.Id;
                return ls;
            }
        }

        /// <summary>
        /// A block counts as mixed when any level has a mixed bin.
        /// </summary>
        internal bool IsMixed()
        {
            return Levels.Any(x => x.IsMixed());
        }
    }
}
