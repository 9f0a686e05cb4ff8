/*
 * Declares five marker attributes that each carry one format string and can be applied to
 * assemblies, properties and fields. The types differ only in name: each stores the constructor
 * argument unchanged and exposes it read-only as Format. A constructor rejects null, so Format is
 * never null on a constructed instance.
 */
using System;

namespace elrolia.Util.Annotations
{
    // ASP.NET MVC attributes

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field,
      AllowMultiple = true)]
    public sealed class AspMvcAreaMasterLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// Passing null throws ArgumentNullException.
        /// </summary>
        public AspMvcAreaMasterLocationFormatAttribute([NotNull] string format)
        {
            Format = format ?? throw new ArgumentNullException(nameof(format));
        }

        [NotNull] public string Format { get; }
    }

    /// <summary>
    /// AllowMultiple lets several formats be attached to the same assembly, property or field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field,
      AllowMultiple = true)]
    public sealed class AspMvcAreaPartialViewLocationFormatAttribute : Attribute
    {
        public AspMvcAreaPartialViewLocationFormatAttribute([NotNull] string format)
        {
            Format = format ?? throw new ArgumentNullException(nameof(format));
        }

        /// <summary>
        /// Set once in the constructor and read-only afterwards.
        /// </summary>
        [NotNull] public string Format { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field,
      AllowMultiple = true)]
    public sealed class AspMvcAreaViewLocationFormatAttribute : Attribute
    {
        public AspMvcAreaViewLocationFormatAttribute([NotNull] string format)
        {
            Format = format ?? throw new ArgumentNullException(nameof(format));
        }

        [NotNull] public string Format { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field,
      AllowMultiple = true)]
    public sealed class AspMvcMasterLocationFormatAttribute : Attribute
    {
        public AspMvcMasterLocationFormatAttribute([NotNull] string format)
        {
            Format = format ?? throw new ArgumentNullException(nameof(format));
        }

        [NotNull] public string Format { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Property | AttributeTargets.Field,
      AllowMultiple = true)]
    public sealed class AspMvcPartialViewLocationFormatAttribute : Attribute
    {
        public AspMvcPartialViewLocationFormatAttribute([NotNull] string format)
        {
            Format = format ?? throw new ArgumentNullException(nameof(format));
        }

        [NotNull] public string Format { get; }
    }
}
