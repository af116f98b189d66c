using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types.Structure.Variants.Zikoo;
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;

namespace SymeRo.AutoMAG.API.Types.Structure
{
  [Serializable]
  [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
  [XmlRoot("Rail", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
  [XmlInclude(typeof(ZikooRail))]
  [DataContract]
  [DebuggerDisplay("Rail: {" + nameof(Id) + "}; BlockA: {" + nameof(BlockA) + "}; BlockB: {" + nameof(BlockB) + "};")]
  public class Rail : IMeasurable
  {
    [DataMember]
    [XmlArray(ElementName = "Movers")]
    [XmlArrayItem(ElementName = "Mover")]
    public Mover[] Movers { get; set; } = [];

    [DataMember]
    [XmlArray(ElementName = "Lifts")]
    [XmlArrayItem(ElementName = "Lift")]
    public Lift[] Lifts { get; set; } = [];

    #region Load Types

    [DataMember]
    [XmlAttribute]
    public bool Enabled { get; set; } = true;

    [DataMember]
    [XmlAttribute]
    public string Id { get; set; }

    [DataMember]
    [XmlAttribute]
    public string BlockA { get; set; }

    [DataMember]
    [XmlAttribute]
    public string BlockB { get; set; }

    [API.Attributes.JsonIgnore]
    [XmlIgnore]

    [IgnoreDataMember]
    public Block BlockADefinition { get; set; }

    [API.Attributes.JsonIgnore]
    [XmlIgnore]

    [IgnoreDataMember]
    public Block BlockBDefinition { get; set; }

    [DataMember]
    [XmlAttribute]
    public bool LoadingTaskIsNotBlocking { get; set; }

    [DataMember]
    [XmlAttribute]
    public virtual string Color { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Aliases are searched before Id, so a lift whose alias equals another lift's Id is returned
    /// first. A type filter matches only when the lift has every flag in it. With tex false a miss
    /// returns null instead of throwing.
    /// </summary>
    public Lift GetLift(string id, LiftType? type = null, bool tex = false)
    {
      Lift ret = Lifts.FirstOrDefault(x =>
      {
        if (x.Aliases != null)
          if (x.Aliases.Any(d => d.Id == id))
            return !type.HasValue || (x.Type & type.Value) == type.Value;

        return false;
      });

      // Fallback to a direct Id match, with the same all-flags type rule as the alias search.
      if (ret == null)
        ret = Lifts.FirstOrDefault(x => x.Id == id && (!type.HasValue || (x.Type & type.Value) == type.Value));

      // Both sides are plain bools, so the non-short-circuit & gives the same result as &&.
      if (ret == null & tex)
        throw new AutoMAGException($"Lift with id: '{id}' not found.");

      return ret;
    }


    /// <summary>
    /// SingleOrDefault throws if two movers share an Id, so Mover ids must be unique within a rail.
    /// </summary>
    public Mover GetMover(string id)
    {
      return this.Movers.SingleOrDefault(l => l.Id == id);
    }

    /// <summary>
    /// Builds the rail's extent from its blocks and lifts. The first vector holds the smallest span
    /// and lowest level, the second the largest span and highest level, with Y fixed at 0 and 1.
    /// Example: block A spans 2..5 on levels 1..3 and the lifts sit at span 0, giving (0,0,1) and
    /// (5,1,3).
    /// </summary>
    Vector3Size<IMeasurable> IMeasurable.Measure()
    {
      // Minimum span candidates, one per block plus one for the lifts.
      var spans = new List<int>();
      // Maximum span candidates, filled in step with spans.
      var spork = new List<int>();

      var levationsA = new List<int>();
      var levationsb = new List<int>();

      //Determine blocks size
      if (BlockADefinition != null)
      {
        if (BlockADefinition.Levels == null || !BlockADefinition.Levels.Any())
        {
          spans.Add(0);
          spork.Add(0);
          if (BlockBDefinition.Levels != null && BlockBDefinition.Levels.Any())
          {
            levationsA.Add(BlockBDefinition.Levels.Min(l => l.Level));
            levationsb.Add(BlockBDefinition.Levels.Min(l => l.Level));
          }
          else
          {
            levationsA.Add(1);
            levationsb.Add(1);
          }
        }
        else
        {
          // A level with no bins makes the inner Min throw, so every level of a defined block
          // needs at least one bin.
          spans.Add(BlockADefinition.Levels.Min(l => l.Bins.Min(b => b.Span)));
          spork.Add(BlockADefinition.Levels.Max(l => l.Bins.Max(b => b.Span)));

          levationsA.Add(BlockADefinition.Levels.Min(l => l.Level));
          levationsb.Add(BlockADefinition.Levels.Max(l => l.Level));
        }
      }

      if (BlockBDefinition != null)
      {
        if (BlockBDefinition.Levels == null || !BlockBDefinition.Levels.Any())
        {
          spans.Add(0);
          spork.Add(0);
          if (BlockBDefinition.Levels != null && BlockBDefinition.Levels.Any())
          {
            levationsA.Add(BlockBDefinition.Levels.Min(l => l.Level));
            levationsb.Add(BlockBDefinition.Levels.Min(l => l.Level));
          }
          else
          {
            levationsA.Add(1);
            levationsb.Add(1);
          }
        }
        else
        {
          spans.Add(BlockBDefinition.Levels.Min(l => l.Bins.Min(b => b.Span)));
          spork.Add(BlockBDefinition.Levels.Max(l => l.Bins.Max(b => b.Span)));

          levationsA.Add(BlockBDefinition.Levels.Min(l => l.Level));
          levationsb.Add(BlockBDefinition.Levels.Max(l => l.Level));
        }
      }

      //Determine lift position on block
      spans.Add(this.Lifts.Min(x => x.Span));
      spork.Add(this.Lifts.Max(x => x.Span));

      return new Vector3Size<IMeasurable>(this,
            new Vector3(spans.Min(), 0, levationsA.Min()),
            new Vector3(spork.Max(), 1, levationsb.Max()));
    }

    /// <summary>
    /// True when any lift carries the Out flag, including lifts that are both In and Out.
    /// </summary>
    public bool CanGet => Lifts.Any(l => (l.Type & LiftType.Out) == LiftType.Out);
    /// <summary>
    /// True when any lift carries the In flag.
    /// </summary>
    public bool CanStore => Lifts.Any(l => (l.Type & LiftType.In) == LiftType.In);

    #endregion
  }
}
