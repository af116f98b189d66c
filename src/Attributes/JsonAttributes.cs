/*
 * Two JSON marker attributes; the member one carries an optional Name string.
 */
using System;

namespace SymeRo.AutoMAG.API.Attributes
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class JsonIgnoreAttribute : Attribute
    {
        public JsonIgnoreAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public class JsonMemberAttribute : Attribute
    {
        /// <summary>
        /// Stays null unless set where the attribute is applied.
        /// </summary>
        public string Name { get; set; }

        public JsonMemberAttribute()
        {
        }
    }
}
