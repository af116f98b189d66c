/*
 * Gives the transport container constructors that copy each field from rack content or from the
 * types-layer container, whose implicit conversions call the latter, plus a ToString showing Id
 * and Code.
 */
using System;
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types.Transport
{
    /// <summary>
    /// Stret container
    /// </summary>
    public partial class Container : System.ICloneable
    {
        public Container() { }
        public Container(RackContent rc)
        {
            Id = rc.Id;
            Code = rc.Code;
            Data = rc.Data;
            Description = rc.Description;
            // An unset rack position becomes -1, as in the types-layer constructor.
            Position = rc.Position ?? -1;
            Type = rc.Type;
        }

        public Container(Types.Container c)
        {
            Id = c.Id;
            Code = c.Code;
            Data = c.Data;
            Description = c.Description;
            Position = c.Position;
            Type = c.Type;
        }

        public override string ToString()
        {
            return $"ID: {Id}; Code: {Code}";
        }
    }
}
