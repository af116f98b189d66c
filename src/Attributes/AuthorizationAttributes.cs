/*
 * Markers that tag service methods or interfaces with authentication needs; they only carry data,
 * and checking them falls to code that reads them.
 */
using System;

namespace SymeRo.AutoMAG.API.Attributes
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Interface, AllowMultiple = false)]
    public class RequiresAuthenticationAttribute : Attribute
    {
        public RequiresAuthenticationAttribute()
        {
        }
    }

    /// <summary>
    /// Several can be stacked on one target, each naming one permission key.
    /// </summary>
    [AttributeUsage( AttributeTargets.Method | AttributeTargets.Interface, AllowMultiple = true )]
    public class RequiresPermissionAttribute : Attribute
    {
        public RequiresPermissionAttribute( string permission )
        {
            Permission = permission;
        }

        public String Permission { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class AllowAnonymousAttribute : Attribute
    {
        public AllowAnonymousAttribute()
        {
        }
    }
}
