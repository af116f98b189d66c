/*
 * Extends a mover with runtime tracking (last activity time, active flag, whether inactivity was
 * reported and current task count), all exposed as data members and XML attributes.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using SymeRo.AutoMAG.API.Objects;
using SymeRo.AutoMAG.API.Types.Structure;

// ReSharper disable CheckNamespace

#pragma warning disable 1591

namespace SymeRo.AutoMAG.API.Types.Elements
{
  public partial class MoverActivity : Mover
  {
    [DataMember]
    [XmlAttribute]
    public DateTime LastActivity { get; set; } = DateTime.Now;

    /// <summary>
    /// Copies identity and configuration from an existing mover into a new array of levels, so the
    /// copy's Levels is separate from the source's; LastActivity starts at construction time.
    /// </summary>
    public MoverActivity(Mover mover)
    {
      this.Id = mover.Id;
      this.Enabled = mover.Enabled;
      this.MaxTasksCount = mover.MaxTasksCount;
      this.Levels = mover.Levels.ToArray();
    }

    [DataMember]
    [XmlAttribute]
    public bool IsActive { get; set; }
    [DataMember]
    [XmlAttribute]
    public bool ReportedNotActive { get; set; }
    [DataMember]
    [XmlAttribute]
    public int TasksCount { get; set; }
    /// <summary>
    /// Gives a compact log form, for example Mover: 5: E:True, A:False, C:2, R: False.
    /// </summary>
    public override string ToString()
    {
      return $"Mover: {Id}: E:{Enabled}, A:{IsActive}, C:{TasksCount}, R: {ReportedNotActive}";
    }
  }
}
