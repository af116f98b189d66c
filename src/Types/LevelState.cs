using System.Linq;
using System.Runtime.Serialization;
using SymeRo.AutoMAG.API.Attributes;

namespace SymeRo.AutoMAG.API.Types
{
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("Level: {Level};")]
    public class LevelState : Interfaces.ICloneable<LevelState>, System.ICloneable
    {
        [JsonMember(Name = "l")]
        [DataMember]
        public int Level { get; set; }
        [JsonMember(Name = "b")]
        [DataMember]
        public BinState[] Bins { get; set; }

        [JsonIgnore]
        internal string BlockId { get; set; }

        [JsonIgnore]
        public BinState this[int b, bool tex = true]
        {
            get
            {
                // Bins are looked up by Span, not by array index. A missing span throws unless tex
                // is false.
                var bs = Bins.FirstOrDefault(bs => bs.Span == b);
                if (bs == null && tex) throw new Exceptions.AutoMAGException("Bin {0} does not exist on level {1} of block {2}", b, Level, BlockId);
                return bs;
            }
        }

        /// <summary>
        /// A level counts as mixed when any of its bins reports mixed stock.
        /// </summary>
        public bool IsMixed()
        {
            return Bins.Any(x => x.IsMixed());
        }

        // method, because we can't change an automatic property to a function or similar required by the interface
        public LevelState CloneTyped() { return (this as System.ICloneable).Clone() as LevelState; }

        object System.ICloneable.Clone()
        {
            // BlockId is copied over by hand because it is not a data member. Bins are
            // deep-cloned.
            return new LevelState()
            {
                Level = Level,
                Bins = Bins.Select(x => x.CloneTyped()).ToArray(),
                BlockId = BlockId
            };
        }
    }
}
