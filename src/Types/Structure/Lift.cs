/*
 * Describes a lift at a span, with its side, in and out type, an integer Buffer value, aliases,
 * buffers, a color and an enabled flag. All of it is saved as settings XML and as data contracts.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types.Structure
{
	[Serializable]
	[DataContract]
	[XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
	[XmlRoot(ElementName = "Lift", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
	[DebuggerDisplay("Lift: {Id}; Span: {Span}; Side: {Side}; Type: {Type}; Buffer: {Buffer};")]
	public class Lift
	{
		/// <summary>
		/// A new or deserialized lift starts as both In and Out on side B. Attributes present in
		/// the XML then override these values.
		/// </summary>
		public Lift()
		{
			Type = LiftType.In | LiftType.Out;
			Side = LiftSide.B;
		}

		[DataMember]
		[XmlAttribute]
		public string Id { get; set; }

		[DataMember]
		[XmlAttribute]
		public int Span { get; set; }

		[DataMember]
		[XmlAttribute]
		public int Buffer { get; set; }

		[DataMember]
		[XmlAttribute]
		public LiftType Type { get; set; }

		[DataMember]
		[XmlAttribute]
		public LiftSide Side { get; set; }

		[DataMember]
		[XmlArray(ElementName = "Aliases")]
		[XmlArrayItem(ElementName = "Alias")]
		public Alias[] Aliases { get; set; }

		/// <summary>
		/// Written as repeated Buffer elements directly under Lift, unlike Aliases, which sit
		/// inside an Aliases wrapper.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "Buffer")]
		public Buffer[] Buffers { get; set; }

		[DataMember]
		[XmlAttribute]
		public virtual string Color { get; set; }

		[DataMember]
		[XmlAttribute]
		public bool Enabled { get; set; } = true;
	}
}
