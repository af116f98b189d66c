using System.Linq;
using System.Runtime.Serialization;
using SymeRo.AutoMAG.API.Attributes;

namespace SymeRo.AutoMAG.API.Types
{
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("Block: {Id};")]
    public class BlockState : Interfaces.ICloneable<BlockState>, System.ICloneable
    {
        [JsonMember(Name = "i")]
        [DataMember]
        public string Id { get; set; }
        [JsonMember(Name = "l")]
        [DataMember]
        public LevelState[] Levels { get; set; }

        [JsonIgnore]
        public LevelState this[int l, bool tex = true]
        {
            get
            {
                // Levels are looked up by their Level number, not by array index. A missing level
                // throws unless tex is false, in which case null is returned.
                var ls = Levels.FirstOrDefault(ls => ls.Level == l);
                if (ls == null && tex) throw new Exceptions.AutoMAGException("Level {0} does not exist in block {1}", l, Id);
                // The level is stamped with this block's Id on each lookup, so its own error
                // messages can name the block. BlockId is not serialised.
                if (ls != null) ls.BlockId = Id;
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

        // method, because we can't change an automatic property to a function or similar required by the interface
        public BlockState CloneTyped() { return (this as System.ICloneable).Clone() as BlockState; }

        object System.ICloneable.Clone()
        {
            // A deep copy: every level is cloned as well, so changes to the copy never reach this
            // block's levels.
            return new BlockState()
            {
                Id = Id,
                Levels = Levels.Select(x => x.CloneTyped()).ToArray()
            };
        }
    }
}
