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
    public partial class MoverActivity : Mover {

        public MoverActivity() {
        }
    }
}
