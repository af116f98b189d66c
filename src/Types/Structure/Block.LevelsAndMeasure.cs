/*
 * Block data (id, order, offset and its levels) and a measure of the space the block covers.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Attributes;
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;
using System.Linq;

namespace SymeRo.AutoMAG.API.Types.Structure;

public partial class Block : IMeasurable
{
    [DataMember]
    [XmlAttribute]
    public string Id { get; set; }

    [DataMember]
    [XmlAttribute]
    public int Order { get; set; }

    [DataMember]
    [XmlAttribute]
    public int Offset { get; set; }

    [DataMember]
    [XmlArray(ElementName = "Levels")]
    [XmlArrayItem(ElementName = "Level")]
    public Lvl[] Levels { get; set; }

    [JsonIgnore]
    [XmlIgnore]
    [IgnoreDataMember]
    public Rail LowRail { get; set; }
    
    /// <summary>
    /// Looks up a level by number: null if none matches, and SingleOrDefault throws if two levels
    /// share that number.
    /// </summary>
    [JsonIgnore]
    [XmlIgnore]
    [IgnoreDataMember]
    public Lvl this[int level] =>
        Levels.SingleOrDefault(l => l.Level == level);
    
    /// <summary>
    /// Min corner is (smallest bin span, 0, lowest level number) and max corner is (largest span,
    /// deepest DefaultDepth, highest level number); for levels 1 and 3 with spans 2–5 and depths up
    /// to 4, that gives (2,0,1) to (5,4,3).
    /// </summary>
    Vector3Size<IMeasurable> IMeasurable.Measure()
    {
        // With no levels, both corners are the origin.
        if (Levels == null || !Levels.Any())
            return new Vector3Size<IMeasurable>(this, new Vector3(0, 0, 0), new Vector3(0, 0, 0));

        return new Vector3Size<IMeasurable>(this,
            new Vector3(
                Levels.Min(l => l.Bins.Min(b => b.Span)),
                0,
                Levels.Min(x => x.Level)
            ),
            new Vector3(
                Levels.Max(l => l.Bins.Max(b => b.Span)),
                Levels.Max(l => l.Bins.Max(b => b.DefaultDepth)),
                Levels.Max(x => x.Level)
            ));
    }
}
