using System;
#pragma warning disable 1591

namespace M4.Annotations
{
    /// <summary>
    /// Indicates that the value of the marked element could be <c>null</c> sometimes,
    /// so the check for <c>null</c> is necessary before its usage.
    /// 
    /// <example><code>
    /// [CanBeNull] public object Test() { return null; }
    /// public void UseTest() {
    ///   var p = Test();
    ///   var s = p.ToString(); // Warning: Possible 'System.NullReferenceException'
    /// }
    /// </code></example>
    /// </summary>
    [AttributeUsage(
      AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
      AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Delegate)]
    public sealed class CanBeNullAttribute : Attribute { }

    /// <summary>
    /// Indicates that the value of the marked element could never be <c>null</c>
    /// 
    /// <example><code>
    /// [NotNull] public object Foo() {
    ///   return null; // Warning: Possible 'null' assignment
    /// }
    /// </code></example>
    /// </summary>
    [AttributeUsage(
      AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
      AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Delegate)]
    public sealed class NotNullAttribute : Attribute { }

    /// <summary>
    /// Can be appplied to symbols of types derived from IEnumerable as well as to symbols of type 
    /// System.Collections.IEnumerable, System.Collections.Generic.IEnumerator&lt;T&gt;,
    /// System.Collections.Generic.IEnumerable&lt;T&gt;
    /// 
    /// <code>
    /// Stack&lt;int&gt; numbers = ...;
    /// [ItemNotNull] public IEnumerable&lt;int&gt; Filter(IEnumerable&lt;int&gt; numbers)
    /// {
    ///   return numbers.Where(n => n > 0);
    /// }
    /// 
    /// Stack&lt;string&gt; strings = ...;
    /// var x = strings.Filter(); // Warning: Possible null references
    /// 
    /// var y = numbers.Filter(); // no warnings
    /// </code>
    /// 
    /// <example>
    /// <code>
    /// [ItemNotNull] public object[] Foo() {
    ///   return new object[] {1, null, 2}; // Warning: Possible 'null' assignment
    /// }
    /// </code>
    /// </example>
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Field | AttributeTargets.Delegate)]
    public sealed class ItemNotNullAttribute : Attribute { }

    /// <summary>
    /// Can be appplied to symbols of types derived from IEnumerable as well as to symbols of type 
    /// System.Collections.IEnumerable, System.Collections.Generic.IEnumerator&lt;T&gt;,
    /// System.Collections.Generic.IEnumerable&lt;T&gt;
    /// 
    /// 
    /// <code>
    /// Stack&lt;string&gt; strings = ...;
    /// string first = strings.FirstOrDefault(str => strings.Length == 2); // Warning: Possible 'System.NullReferenceException'
    /// [ItemCanBeNull] string FirstOrDefault(IEnumerable&lt;string&gt; strings, Func&lt;string, bool&gt; condition) {...}
    /// </code>
    /// 
    /// <example>
    /// <code>
    /// [ItemCanBeNull]
    /// public object[] FindAll(object[] objs, Func&lt;object, bool&gt; condition) {
    ///   var result = FindAll(objs, condition);
    ///   return result.Length == 0 ? null : result;
    /// }
    /// </code>
    /// </example>
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Field | AttributeTargets.Delegate)]
    public sealed class ItemCanBeNullAttribute : Attribute { }

    /// <summary>
    /// Indicates that marked element should be localized or use null value:
    /// 
    /// <example><code>
    ///   [LocalRequired(true)] List&lt;string&gt; myStrings;
    ///   myString.Add("0"); // Warning: Localizable value is not localized
    ///   myString.Add(null); // Ok
    ///   </code>
    /// </example>
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// The parameterless form chains to the bool constructor with true, so a bare
        /// [LocalizationRequired] means Required is true. Only an explicit false argument turns the
        /// requirement off.
        /// </summary>
        public LocalizationRequiredAttribute() : this(true) {}
        /// <summary>
        /// Attribute arguments must be compile-time constants, so the flag stored here is fixed
        /// where the attribute is written and cannot depend on runtime state.
        /// </summary>
        public LocalizationRequiredAttribute(bool required)
        {
            // The flag is stored as given, with no other processing, so this assignment is the
            // attribute's whole effect.
            Required = required;
        }

        /// <summary>
        /// Because the setter is private, only the constructors can set the value, and it never
        /// changes after the attribute instance exists.
        /// </summary>
        public bool Required { get; private set; }
    }

    /// <summary>
    /// Prohibits use of the class/struct/interface in <code>x == y</code> expressions
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public sealed class CannotApplyEqualityOperatorAttribute : Attribute { }

    /// <summary>
    /// When applied to target attribute, specifies a requirement for any type marked
    /// with the target attribute to implement or inherit specific type or types.
    /// 
    /// <example><code>
    /// [BaseTypeRequired(typeof(IComponent)] // Specify requirement 
    /// public class ComponentAttribute : Attribute {}
    /// 
    /// [Component] // ComponentAttribute requires implementing IComponent interface
    /// public class MyComponent : IComponent { }
    /// </code></example>
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        /// <summary>
        /// The type is stored without a check. The [BaseTypeRequired(typeof(Attribute))] on this
        /// class applies the class's own rule to itself: it is meant only for classes that derive
        /// from Attribute. AllowMultiple lets one attribute class carry several of these, one
        /// required type each.
        /// </summary>
        public BaseTypeRequiredAttribute([NotNull] Type baseType)
        {
            // With AllowMultiple, each applied instance keeps exactly one required type, so a
            // class that needs two base types lists the attribute twice.
            BaseType = baseType;
        }

        /// <summary>
        /// The NotNull mark states what callers may expect. Nothing in this class enforces it at
        /// runtime, and the value can change only through the constructor.
        /// </summary>
        [NotNull] public Type BaseType { get; private set; }
    }

    /// <summary>
    /// Allows for string-literal to be formattable-and-checkable by static analysis.
    /// Can be applied to:
    /// - Method or Constructor, which has a string literal as a parameter (literal will be checked);
    /// - Delegate type declaration to check all it’s usages;
    /// - Any method, returning String, to check all its invocation (non-string-literal return values accepted).
    /// <example>
    /// <code>
    /// [StringFormatMethod("message")]
    /// void ShowError(string message, params object[] args) { /* do something */ }
    /// 
    /// void Foo() {
    ///   ShowError("Failed: {0}"); // Warning: Non-existing argument in format string
    /// }
    /// </code>
    /// </example>
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Delegate)]
    public sealed class StringFormatMethodAttribute : Attribute
    {
        /// <param name="formatParameterName">Specifies which parameter of an annotated method should be treated as format-string</param>
        public StringFormatMethodAttribute(string formatParameterName)
        {
            // Stores the parameter's name as a string, not the parameter itself. Nothing here
            // checks that the annotated member has a parameter with that name.
            FormatParameterName = formatParameterName;
        }

        /// <summary>
        /// Set only by the constructor, so it keeps the name passed in, unchanged, for the life of
        /// the attribute.
        /// </summary>
        public string FormatParameterName { get; private set; }
    }

    /// <summary>
    /// Indicates that the symbol-value can be checked by static 
    /// analysis with respect to it set of possible enumeration values.
    /// Can be appplied to symbols of enum types.  
    /// 
    /// <example><code>
    /// public class WeekdayValueProvider {
    ///  static readonly string[] WeekdayEnumValues = new string [] {
    ///    "Monday",
    ///    "Tuesday",
    ///    "Wednesday",
    ///    "Thursday",
    ///    "Friday",
    ///    "Saturday",
    ///    "Sunday",
    ///  };
    /// }
    /// </code> 
    /// <code>[ValueProvider("DayEnumValues")] public string Weekday {get;set;}</code>
    /// </example>
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class ValueProviderAttribute : Attribute
    {
        /// <summary>
        /// Stores the given name as passed. This class does not resolve the name to any member or
        /// validate it.
        /// </summary>
        public ValueProviderAttribute(string name)
        {
            // The name refers to something outside this class, and this class never looks it up,
            // so a misspelt name goes unnoticed here.
            Name = name;
        }

        /// <summary>
        /// Only the constructor sets this, so it always holds the constructor's argument.
        /// </summary>
        [NotNull] public string Name { get; private set; }
    }

    /// <summary>
    /// Indicates that the method is contained in a type that implements
    /// <c>System.ComponentModel.INotifyPropertyChanged</c> interface and this method
    /// is used to notify that some property value has changed.
    /// 
    /// <remarks>
    /// The method should be non-static and conform to one of the supported signatures:
    /// <list>
    /// <item><c>NotifyChanged(string)</c></item>
    /// <item><c>NotifyChanged(params string[])</c></item>
    /// <item><c>NotifyChanged{T}(Expression{Func{T}})</c></item>
    /// <item><c>NotifyChanged{T,U}(Expression{Func{T,U}})</c></item>
    /// <item><c>SetProperty{T}(ref T, T, string)</c></item>
    /// </list>
    /// </remarks> 
    /// 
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
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        /// <summary>
        /// This form leaves ParameterName at its default of null. That null is what tells it apart
        /// from the form that names a parameter.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute() { }

        /// <summary>
        /// Records a parameter name of the marked method exactly as given. Nothing here checks the
        /// name against the method's signature.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute(string parameterName)
        {
            // Together with the parameterless constructor, this makes ParameterName either null or
            // the string passed here.
            ParameterName = parameterName;
        }

        /// <summary>
        /// The private setter keeps the name fixed after construction. Code reading the attribute
        /// must handle the null left by the parameterless form.
        /// </summary>
        public string ParameterName { get; private set; }
    }

    /// <summary>
    /// Describes dependency between method input and output
    /// 
    /// <example>
    /// <para>Function Definition Table syntax:</para>
    /// 
    /// <para>FDT      ::= FDTRow [;FDTRow]*</para>
    /// <para>FDTRow   ::= Input =&gt; Output | Output &lt;= Input</para>
    /// <para>Input    ::= ParameterName: Value [, Input]*</para>
    /// <para>Output   ::= [ParameterName: Value]* {halt|stop|void|nothing|Value}</para>
    /// <para>Value    ::= true | false | null | notnull | canbenull</para>
    /// 
    /// <para>Method does not contain parameters:</para>
    /// 
    /// <code>
    ///    [ContractAnnotation("=&gt; halt")]
    ///    public void TerminationMethod()
    /// </code>
    /// 
    /// 
    /// <para>Method that returns true if a parameter is null, and false otherwise:</para>
    /// 
    /// <code>
    ///     [ContractAnnotation("null =&gt; true; notnull =&gt; false")]
    ///     public bool IsNull([CanBeNull] Object o)
    /// </code>
    /// 
    /// <para>Method that returns true if a parameter is null:</para>
    /// 
    /// <code>
    ///     [ContractAnnotation("null =&gt; true")]
    ///     public bool IsNull([CanBeNull] Object o) // true: null =&gt; true
    /// </code>
    /// 
    /// <para>Method that returns true if a parameter is not null:</para>
    /// 
    /// <code>
    ///     [ContractAnnotation("notnull =&gt; true")]
    ///     public bool IsNull([CanBeNull] Object o) // true: notnull =&gt; true
    /// </code>
    /// 
    /// <para>Method that throws System.NullReferenceException if a parameter is null:</para>
    /// 
    /// <code>
    ///     [ContractAnnotation("notnull =&gt; ,null =&gt; halt")]
    ///     public void Assert([CanBeNull] object condition)
    /// </code>
    /// 
    /// <para>Method that throws System.ArgumentNullException if the input parameter is null:</para>
    /// 
    /// <code>
    ///     [ContractAnnotation("notnull =&gt; ,null =&gt; halt")]
    ///     public void AssertNotNull([Notnull] object something)
    /// </code>
    ///
    /// <para>Method that throws System.ArgumentException if an input parameter is null:</para>
    /// <code>
    ///     [ContractAnnotation("param1:null =&gt; halt; param2:null =&gt; halt")]
    ///     public void Foo([NotNull] string param1, [NotNull] object param2) {
    ///         if (param1 == null)
    ///             throw new System.ArgumentNullException("param1");
    ///         if (param2 == null)
    ///             throw new System.ArgumentException("param2")
    ///     }
    /// </code>
    /// </example>
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] 
    public sealed class ContractAnnotationAttribute : Attribute {
        /// <summary>
        /// The single-argument form delegates with forceFullStates false, so ForceFullStates is
        /// true only when the two-argument form is used with true.
        /// </summary>
        public ContractAnnotationAttribute([NotNull] string contract)
            : this(contract, false) {}

        /// <summary>
        /// The contract text is stored verbatim and not parsed here. The FDT grammar in the summary
        /// is therefore kept only by convention wherever the attribute is applied.
        /// </summary>
        public ContractAnnotationAttribute([NotNull] string contract, bool forceFullStates)
        {
            // The string is kept exactly as written, including its spacing and separators such as
            // ';' between rows and '=>' or '<=' within a row.
            Contract = contract;
            // The flag is passed through untouched and has no effect inside this class.
            ForceFullStates = forceFullStates;
        }

        /// <summary>
        /// Because the class allows multiple uses, one method can carry several contracts. Each
        /// instance then holds its own Contract and ForceFullStates pair.
        /// </summary>
        public string Contract { get; private set; }
        public bool ForceFullStates { get; private set; }
    }

    /// <summary>
    /// A marker with no members or constructor arguments. AttributeUsage limits it to parameters,
    /// so putting it on a method, property or field does not compile.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : Attribute { }
}
