/*
 * Describes one rail with two sides of block ids, A and B, plus its movers and lifts, and answers
 * lookups on them. XML stores each side as one comma- or semicolon-separated attribute through the
 * BlockAXml and BlockBXml proxies, while data contracts serialize the arrays directly. The
 * resolved Block objects in BlockADefinition and BlockBDefinition come from no serializer, so code
 * must assign them before ResolveBlockId or the measurement reads them. Lifts are found by alias
 * first, then by id.
 */
using SymeRo.AutoMAG.API.Attributes;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure
{
    [Serializable]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [XmlRoot("Rail", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [XmlInclude(typeof(Variants.Zikoo.ZikooRail))]
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("Rail: {Id}; BlockA: {BlockA}; BlockB: {BlockB};")]
    public partial class Rail : IMeasurable
    {
        /// <summary>
        /// Both separators are accepted on read, but JoinBlockIds writes commas only, so "A1;A2" is
        /// written back as "A1,A2".
        /// </summary>
        private static readonly char[] BlockIdSeparators = { ',', ';' };

        /// <summary>
        /// Any side other than A returns B's ids; GetBlockDefinitions below follows the same rule.
        /// </summary>
        public IEnumerable<string> GetBlockIds(BlockSide side)
        {
            return side == BlockSide.A ? BlockA : BlockB;
        }

        public IEnumerable<Block> GetBlockDefinitions(BlockSide side)
        {
            return side == BlockSide.A ? BlockADefinition : BlockBDefinition;
        }

        public bool HasBlock(string blockId) => BlockA.Contains(blockId) || BlockB.Contains(blockId);

        /// <summary>
        /// Side A is checked first, so an id listed on both sides reports A; an id on neither side
        /// throws AutoMAGException.
        /// </summary>
        public BlockSide GetSide(string blockId)
        {

            if (BlockA.Contains(blockId))
            {

                return BlockSide.A;
            }

            if (BlockB.Contains(blockId))
            {

                return BlockSide.B;
            }

            throw new AutoMAGException($"Block '{blockId}' is not assigned to rail '{Id}'.");
        }

        /// <summary>
        /// A block matches when its level indexer gives a non-null value whose span indexer is also
        /// non-null. Matches are reduced to distinct ids, so two definitions with one id count
        /// once. Exactly one id is returned; none or several throw. Reads the definition arrays,
        /// not the id arrays.
        /// </summary>
        public string ResolveBlockId(BlockSide side, int level, int span)
        {
            var matches = GetBlockDefinitions(side)
                .Where(block => block[level]?[span] != null)
                .Select(block => block.Id)
                .Distinct()
                .ToArray();

            if (matches.Length == 1)
            {
                return matches[0];
            }

            if (matches.Length == 0)
            {
                throw new AutoMAGException($"No block found on rail '{Id}' side '{side}' for level '{level}' and span '{span}'.");
            }

            throw new AutoMAGException($"Multiple blocks found on rail '{Id}' side '{side}' for level '{level}' and span '{span}'.");
        }

        /// <summary>
        /// XML-only view of BlockA, hidden from JSON, data contracts and the editor. Reading "B1;
        /// B2,B3" sets BlockA to B1, B2, B3, each trimmed; an empty BlockA gives null, so the
        /// attribute is left out.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute("BlockA")]
        public string BlockAXml
        {
            get => JoinBlockIds(BlockA);
            set => BlockA = ParseBlockIds(value);
        }

        [JsonIgnore]
        [IgnoreDataMember]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute("BlockB")]
        public string BlockBXml
        {
            get => JoinBlockIds(BlockB);
            set => BlockB = ParseBlockIds(value);
        }

        [DataMember]
        [XmlAttribute]
        public bool LoadingTaskIsNotBlocking { get; set; }

        [DataMember]
        [XmlAttribute]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// The stored id list; XmlIgnore here because XML goes through BlockAXml.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public string[] BlockA { get; set; } = Array.Empty<string>();

        [DataMember]
        [XmlIgnore]
        public string[] BlockB { get; set; } = Array.Empty<string>();

        [JsonIgnore]
        [XmlIgnore]
        [IgnoreDataMember]
        public Block[] BlockADefinition { get; set; } = Array.Empty<Block>();

        [JsonIgnore]
        [XmlIgnore]
        [IgnoreDataMember]
        public Block[] BlockBDefinition { get; set; } = Array.Empty<Block>();

        [DataMember]
        [XmlArray(ElementName = "Movers")]
        [XmlArrayItem(ElementName = "Mover")]
        public Mover[] Movers { get; set; } = Array.Empty<Mover>();

        [DataMember]
        [XmlArray(ElementName = "Lifts")]
        [XmlArrayItem(ElementName = "Lift")]
        public Lift[] Lifts { get; set; } = Array.Empty<Lift>();

        /// <summary>
        /// SingleOrDefault gives null when no mover matches and throws InvalidOperationException
        /// when two share the id.
        /// </summary>
        public Mover GetMover(string id)
        {
            return Movers.SingleOrDefault(l => l.Id == id);
        }


        private static string[] ParseBlockIds(string value)
        {
            if (value == null)
            {
                return Array.Empty<string>();
            }

            return value
                .Split(BlockIdSeparators)
                .Select(item => item.Trim())
                .Where(item => item.Length > 0)
                .ToArray();
        }

        private static string JoinBlockIds(string[] value)
        {
            if (value == null || value.Length == 0)
            {
                return null;
            }

            return string.Join(",", value);
        }

        /// <summary>
        /// X carries span and Z carries level; Y is fixed at 0 and 1. Example: side A levels 2..4
        /// with bin spans 3..9, side B without levels, one lift at span 1 give (0,0,1) and (9,1,4).
        /// Size receives this maximum corner itself. Lifts must not be empty, since Min and Max
        /// throw on an empty sequence.
        /// </summary>
        Vector3Size<IMeasurable> IMeasurable.Measure()
        {
            var minSpanList = new List<int>();
            var maxSpanList = new List<int>();
            var minLvlList = new List<int>();
            var maxLvlList = new List<int>();

            AppendMeasurements(BlockADefinition, minSpanList, maxSpanList, minLvlList, maxLvlList);
            AppendMeasurements(BlockBDefinition, minSpanList, maxSpanList, minLvlList, maxLvlList);

            minSpanList.Add(Lifts.Min(x => x.Span));
            maxSpanList.Add(Lifts.Max(x => x.Span));

            var min = new Vector3(minSpanList.Min(), 0, minLvlList.Min());
            var max = new Vector3(maxSpanList.Max(), 1, maxLvlList.Max());

            return new Vector3Size<IMeasurable>(this, min, max);
        }

        /// <summary>
        /// Adds one value to each list per call. A side with no levels adds span 0 and level 1,
        /// which can pull the rail's minimum span down to 0.
        /// </summary>
        private static void AppendMeasurements(
            IEnumerable<Block> blocks,
            ICollection<int> minSpan,
            ICollection<int> maxSpan,
            ICollection<int> minLvl,
            ICollection<int> maxLvl)
        {
            var levels = blocks.SelectMany(block => block.Levels ?? Array.Empty<Lvl>()).ToArray();
            if (levels.Length == 0)
            {
                minSpan.Add(0);
                maxSpan.Add(0);
                minLvl.Add(1);
                maxLvl.Add(1);
                return;
            }

            minSpan.Add(levels.Min(l => l.Bins.Min(b => b.Span)));
            maxSpan.Add(levels.Max(l => l.Bins.Max(b => b.Span)));
            minLvl.Add(levels.Min(l => l.Level));
            maxLvl.Add(levels.Max(l => l.Level));
        }

        /// <summary>
        /// True when any lift has the Out flag, false for an empty Lifts array; CanStore does the
        /// same with In.
        /// </summary>
        public bool CanGet => Lifts.Any(l => (l.Type & LiftType.Out) == LiftType.Out);
    }
}
