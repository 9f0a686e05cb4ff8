using System;

namespace elrolia.Util.Annotations
{
    /// <summary>
    /// Indicates the format string that gets passed to the marked constructor, method,
    /// or property getter and setter, similar to <c>String.Format</c>-compatible methods.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Delegate)]
    public sealed class StringFormatMethodAttribute : Attribute
    {
        /// <summary>
        /// Initializes new instance of <see cref="StringFormatMethodAttribute"/>.
        /// </summary>
        /// <param name="formatParameterName">
        /// Specifies the name of the parameter of the method annotated by
        /// <see cref="StringFormatMethodAttribute"/> that contains a format string.
        /// The parameter must be of the <see cref="System.String"/> type.
        /// </param>
        public StringFormatMethodAttribute([NotNull] string formatParameterName)
        {
            // Null is rejected at construction, so FormatParameterName, marked NotNull, never
            // holds null. The attribute does not check that the name matches a real parameter.
            FormatParameterName = formatParameterName ?? throw new ArgumentNullException(nameof(formatParameterName));
        }

        /// <summary>
        /// Gets the name of the format parameter.
        /// </summary>
        [NotNull] public string FormatParameterName { get; }
    }

    /// <summary>
    /// Use this annotation to specify a type that contains static or const fields
    /// with values for the annotated property/field/parameter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter,
        AllowMultiple = true)]
    public sealed class ValueProviderAttribute : Attribute
    {
        /// <summary>
        /// Initializes the ValueProviderAttribute instance.
        /// </summary>
        /// <param name="name"> The name of another type that contains static or const fields
        /// with values for the annotated property/field/parameter.
        /// </param>
        public ValueProviderAttribute([NotNull] string name)
        {
            // The type is given by name as a string, not as a Type, so nothing here checks that it
            // resolves. Only null is refused.
            Name = name ?? throw new ArgumentNullException(nameof(name));
        }

        /// <summary>
        /// Gets the name of another type that contains static or const fields
        /// with values for the annotated property/field/parameter.
        /// </summary>
        [NotNull] public string Name { get; }
    }

    /// <summary>
    /// This annotation can be applied to method parameter of <see cref="System.String"/> type.
    /// It indicates that parameter is name of some operation or other item.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : Attribute { }

    /// <summary>
    /// A parameter-only marker with no arguments or properties. Its presence alone carries the
    /// meaning.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InstantHandleAttribute : Attribute { }

    /// <summary>
    /// Indicates that the method is contained in a type that implements
    /// <c>System.ComponentModel.INotifyPropertyChanged</c> interface and this method
    /// is used to notify that some property value changed.
    /// </summary>
    /// <remarks>
    /// The method should be non-static and conform to one of the supported signatures:
    /// <list>
    /// <item><c>void NotifyChanged(string)</c></item>
    /// <item><c>void NotifyChanged(params string[])</c></item>
    /// <item><c>void NotifyChanged{T}(Expression{Func{T}})</c></item>
    /// <item><c>void NotifyChanged{T,U}(Expression{Func{T,U}})</c></item>
    /// <item><c>void SetProperty{T}(ref T, T, string)</c></item>
    /// </list>
    /// </remarks>
    /// <example><code>
    /// public class Foo : INotifyPropertyChanged {
    ///   public event PropertyChangedEventHandler PropertyChanged;
    ///
    ///   [NotifyPropertyChangedInvocator]
    ///   protected virtual void NotifyChanged(string propertyName) { ... }
    ///
    ///   string _name;
    ///
    ///   public string Name {
    ///     get { return _name; }
    ///     set { _name = value; NotifyChanged("LastName"); /* Warning */ }
    ///   }
    /// }
    /// </code>
    /// Examples of generated notifications:
    /// <list>
    /// <item><c>NotifyChanged("Property")</c></item>
    /// <item><c>NotifyChanged(() =&gt; Property)</c></item>
    /// <item><c>NotifyChanged((VM x) =&gt; x.Property)</c></item>
    /// <item><c>SetProperty(ref myField, value, "Property")</c></item>
    /// </list>
    /// </example>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        /// <summary>
        /// This form leaves ParameterName null, which is why the property is marked CanBeNull.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute() { }
        public NotifyPropertyChangedInvocatorAttribute([NotNull] string parameterName)
        {
            // Passing null explicitly throws rather than giving the same state as the
            // parameterless constructor.
            ParameterName = parameterName ?? throw new ArgumentNullException(nameof(parameterName));
        }

        /// <summary>
        /// Null only when the parameterless constructor was used.
        /// </summary>
        [CanBeNull] public string ParameterName { get; }
    }

    /// <summary>
    /// Describes dependency between method input and output.
    /// </summary>
    /// <syntax>
    /// <p>Function Definition Table syntax:</p>
    /// <list>
    /// <item>FDT      ::= FDTRow [;FDTRow]*</item>
    /// <item>FDTRow   ::= Input =&gt; Output | Output &lt;= Input</item>
    /// <item>Input    ::= ParameterName: Value [, Input]*</item>
    /// <item>Output   ::= [ParameterName: Value]* {halt|stop|void|nothing|Value}</item>
    /// <item>Value    ::= true | false | null | notnull | canbenull</item>
    /// </list>
    /// If method has single input parameter, it's name could be omitted.<br />
    /// Using <c>halt</c> (or <c>void</c>/<c>nothing</c>, which is the same)
    /// for method output means that the methos doesn't return normally.<br />
    /// <c>canbenull</c> annotation is only applicable for output parameters.<br />
    /// You can use multiple [<see cref="ContractAnnotationAttribute"/>] for each FDT row,
    /// or use single attribute with rows separated by semicolon.<br />
    /// </syntax>
    /// <examples><list>
    /// <item><code>
    /// [ContractAnnotation("s:null=&gt;true")]
    /// public bool IsNullOrEmpty(string s) // Method returns true if s is null
    /// </code></item>
    /// <item><code>
    /// [ContractAnnotation("=&gt; halt")]
    /// public void TerminationMethod()
    /// </code></item>
    /// <item><code>
    /// [ContractAnnotation("halt &lt;= condition: false")]
    /// public void Assert(bool condition, string text) // Regular Assertion method
    /// </code></item>
    /// <item><code>
    /// [ContractAnnotation("null =&gt; null; notnull =&gt; notnull")] // Method returns null if param is null, and not null if param is not null
    /// public string GetName(string name)
    /// </code></item>
    /// </list></examples>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContractAnnotationAttribute : Attribute
    {
        /// <param name="contract">Contract clause.</param>
        public ContractAnnotationAttribute([NotNull] string contract)
          : this(contract, false) { }

        /// <param name="contract">Contract clause.</param>
        /// <param name="forceFullStates">Indicates whether the contract should be applied to all states or only applied to regular states.</param>
        public ContractAnnotationAttribute([NotNull] string contract, bool forceFullStates)
        {
            // The contract text is stored as given and is not parsed, so syntax errors in it are
            // not caught here.
            Contract = contract ?? throw new ArgumentNullException(nameof(contract));
            // False when the one-argument constructor chains here.
            ForceFullStates = forceFullStates;
        }

        /// <summary>
        /// Contract clause.
        /// </summary>
        [NotNull] public string Contract { get; }

        /// <summary>
        /// Indicates whether the contract should be applied to all states or only applied to regular states.
        /// </summary>
        public bool ForceFullStates { get; }
    }

    /// <summary>
    /// Describes a source of localization.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// Defaults to true, so the attribute without arguments means the element must be
        /// localized.
        /// </summary>
        public LocalizationRequiredAttribute() : this(true) { }

        /// <param name="required">Indicates whether the marked element should be localized.</param>
        public LocalizationRequiredAttribute(bool required)
        {
            Required = required;
        }

        /// <summary>
        /// Indicates whether the marked element should be localized.
        /// </summary>
        public bool Required { get; }
    }

    /// <summary>
    /// Indicates that the value of the marked type (or its derivatives)
    /// cannot be compared using '==' or '!=' operators and <c>Equals()</c>
    /// should be used instead. However, using '==' or '!=' for comparison
    /// with <c>null</c> is always permitted.
    /// </summary>
    /// <example><code>
    /// [CannotApplyEqualityOperator]
    /// class NoEquality { }
    ///
    /// class UsesNoEquality {
    ///   public void Test() {
    ///     var ca1 = new NoEquality();
    ///     var ca2 = new NoEquality();
    ///     if (ca1 != null) { // OK
    ///       bool condition = ca1 == ca2; // Warning
    ///     }
    ///   }
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class CannotApplyEqualityOperatorAttribute : Attribute { }

    /// <summary>
    /// When applied to a target attribute, specifies a requirement for any type marked
    /// with the target attribute to implement or inherit specific type or types.
    /// </summary>
    /// <example><code>
    /// [BaseTypeRequired(typeof(IComponent))] // Specify requirement
    /// public class ComponentAttribute : Attribute { }
    ///
    /// [Component]                            // ComponentAttribute requires implementing IComponent interface
    /// public class MyComponent : IComponent { }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        /// <summary>
        /// Initializes new instance of BaseTypeRequiredAttribute.
        /// </summary>
        /// <param name="baseType">Specifies which types are required.</param>
        public BaseTypeRequiredAttribute([NotNull] Type baseType)
        {
            // The self-application above, with typeof(Attribute), restricts this attribute to
            // attribute classes. Null is refused so BaseType is never null.
            BaseType = baseType ?? throw new ArgumentNullException(nameof(baseType));
        }

        /// <summary>
        /// Gets the value of the base type required by annotated attribute.
        /// </summary>
        [NotNull] public Type BaseType { get; }
    }

    /// <summary>
    /// This attribute is intended to mark publicly available API
    /// which should not be removed and so is treated as used.
    /// </summary>
    [MeansImplicitUse(ImplicitUseTargetFlags.WithMembers)]
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class PublicAPIAttribute : Attribute
    {
        /// <summary>
        /// Initializes new instance of <see cref="PublicAPIAttribute"/>.
        /// </summary>
        public PublicAPIAttribute() { }

        /// <param name="comment">Value that will be shown in the inspection messages.</param>
        public PublicAPIAttribute([NotNull] string comment)
        {
            // Null is refused here. The parameterless constructor is the only way Comment ends up
            // null.
            Comment = comment ?? throw new ArgumentNullException(nameof(comment));
        }

        /// <summary>
        /// Text comment for some notes.
        /// </summary>
        [CanBeNull] public string Comment { get; }
    }

    /// <summary>
    /// Indicates that a parameter is a path to a file or a folder within a web project.
    /// Path can be relative or absolute, starting from web root (~).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class PathReferenceAttribute : Attribute
    {
        /// <summary>
        /// BasePath stays null with this constructor.
        /// </summary>
        public PathReferenceAttribute() { }

        /// <summary>
        /// The base path parameter is itself marked PathReference, so the attribute applies to its
        /// own argument.
        /// </summary>
        public PathReferenceAttribute([NotNull, PathReference] string basePath)
        {
            BasePath = basePath ?? throw new ArgumentNullException(nameof(basePath));
        }

        [CanBeNull] public string BasePath { get; }
    }

    /// <summary>
    /// Indicates that a method does not make any observable state changes.
    /// The same as <c>System.Diagnostics.Contracts.PureAttribute</c>.
    /// </summary>
    /// <example><code>
    /// [Pure] int Multiply(int x, int y) => x * y;
    ///
    /// void M() {
    ///   Multiply(123, 42); // Warning: the result of the method is not used
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class PureAttribute : Attribute { }

    /// <summary>
    /// Indicates that the return value of method invocation must be used.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MustUseReturnValueAttribute : Attribute
    {
        /// <summary>
        /// Justification stays null with this constructor.
        /// </summary>
        public MustUseReturnValueAttribute() { }

        public MustUseReturnValueAttribute([NotNull] string justification)
        {
            // Null is refused, so a null Justification always means the parameterless form was
            // used.
            Justification = justification ?? throw new ArgumentNullException(nameof(justification));
        }

        [CanBeNull] public string Justification { get; }
    }
}
