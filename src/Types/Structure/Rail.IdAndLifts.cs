/*
 * Part of the rail class, holding its id and color and looking up its lifts.
 */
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
  public partial class Rail : IMeasurable
  {

    #region Load Types

    [DataMember]
    [XmlAttribute]
    public string Id { get; set; }

    [DataMember]
    [XmlAttribute]
    public virtual string Color { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Searches in two passes: first for a lift whose Aliases contain the id, then for a lift whose
    /// own Id matches. When a type is given, a lift qualifies only if it has every flag of that
    /// type, so asking for In|Out skips a lift flagged only In.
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

      if (ret == null)
        ret = Lifts.FirstOrDefault(x => x.Id == id && (!type.HasValue || (x.Type & type.Value) == type.Value));

      // Both operands are bool, so this is true only when no lift matched and tex is set;
      // otherwise the caller receives null when nothing matched.
      if (ret == null & tex)
        throw new AutoMAGException($"Lift with id: '{id}' not found.");

      return ret;
    }
    /// <summary>
    /// True when at least one lift has the In flag.
    /// </summary>
    public bool CanStore => Lifts.Any(l => (l.Type & LiftType.In) == LiftType.In);

    #endregion
  }
}
