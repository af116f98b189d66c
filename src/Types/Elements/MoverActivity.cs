/*
 * Mover record extended with activity tracking (last activity time, active and reported-not-active
 * flags, task count), serializable as XML attributes and through DataContract. The copy
 * constructor lifts an existing Mover's configuration fields so activity fields can be layered on
 * top.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Types.Structure;

namespace SymeRo.AutoMAG.API.Types.Elements {
    [Serializable]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [XmlRoot("Mover", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("Mover: {Id}: E:{Enabled}, A:{IsActive}, C:{TasksCount}, R: {ReportedNotActive};")]
    public class MoverActivity : Mover {
        [DataMember]
        [XmlAttribute]
        public DateTime LastActivity { get; set; } = DateTime.Now;

        public MoverActivity() {
        }

        public MoverActivity(Mover mover) {
            Id = mover.Id;
            SatelliteId = mover.SatelliteId;
            Enabled = mover.Enabled;
            MaxTasksCount = mover.MaxTasksCount;
            // Builds a new array rather than sharing the source's, so reassigning its slots later
            // leaves this copy alone; a null Levels or mover throws.
            Levels = mover.Levels.Select(x => x).ToArray();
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

        public override string ToString() {
            return $"Mover: {Id}: E:{Enabled}, A:{IsActive}, C:{TasksCount}, R: {ReportedNotActive}";
        }
    }
}
