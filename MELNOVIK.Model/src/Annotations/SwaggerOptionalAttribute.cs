using System;

namespace MELNOVIK.Model.Annotations
{
    /// <summary>
    /// Marks a data member that the service may leave out of a message.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class SwaggerOptionalAttribute : Attribute
    {
    }
}
