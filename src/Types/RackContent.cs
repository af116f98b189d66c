/*
 * Holds what sits at a rack position: the inherited location fields plus id, code, description,
 * data, type and an availability flag. ToContainer passes the whole object to a Container
 * constructor.
 */
using System.Runtime.Serialization;
using SymeRo.AutoMAG.API;
namespace SymeRo.AutoMAG.API.Types
{
	[DataContract]
	[System.Diagnostics.DebuggerDisplay("B:{BlockId};L={Level};S={Span};P:{Position};C:{Id};A:{Available}")]
	public partial class RackContent : RackPosition
	{
	}
}
