/*
 * Two data-less marker attributes for properties; any effect comes from code that reads them by
 * reflection.
 */
using System;

namespace SymeRo.AutoMAG.API.Helpers
{
    [AttributeUsage(AttributeTargets.Property)]
    public class NotNullAttribute : Attribute
    {
        public NotNullAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class IdentityAttribute : Attribute
    {
        public IdentityAttribute()
        {
        }
    }
}
