/*
 * Models an instrument symbol keyed by a name and an optional source, along with its pricing and
 * identifier attributes. When no source is set and the name text counts as an expression, the name
 * is parsed lazily into an NCalc Expression, and its parameter names are extracted. That result is
 * cached until Name changes or Source switches between null and non-null. Equality and hashing use
 * only the name and the source. The expression cache is kept out of serialization, and
 * StructuredSymbol is registered as the protobuf subtype under tag 500.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using NCalc;
namespace CommonObjects
{
    [Serializable]
    [ProtoBuf.ProtoContract]
    [ProtoBuf.ProtoInclude(500, typeof(StructuredSymbol))]
    public class ManagerSymbol
    {
        #region Private Fields
        
        private string _name;

        private ISource _source;

        /// <summary>
        /// Cache flag: when false, the next read of IsExpression, Expression or ExpressionParams
        /// reruns CheckForExpression.
        /// </summary>
        [NonSerialized, ProtoBuf.ProtoIgnore]
        private bool _isExpressionChecked;

        [NonSerialized, ProtoBuf.ProtoIgnore]
        private List<string> _expressionParams;

        [NonSerialized, ProtoBuf.ProtoIgnore]
        private Expression _expression;

        /// <summary>
        /// Defaults to 5. Protobuf skips this field and carries the value through the Decimals
        /// property as member 3 instead.
        /// </summary>
        [ProtoBuf.ProtoIgnore]
        private int _decimals = 5;

        #endregion
        
        #region Constructors

        public ManagerSymbol()
        {
        }

        public ManagerSymbol(string name)
        {
            Name = name;
        }

        public ManagerSymbol(string name, ISource source)
        {
            Name = name;
            Source = source;
        }

        /// <summary>
        /// Copies Name, Source and the numeric attributes only, so Description, Currency, Account
        /// and the identifier strings start empty. The source reference is shared, and assigning it
        /// repeats the serializability check.
        /// </summary>
        public ManagerSymbol(ManagerSymbol symbol)
        {
            Name = symbol.Name;
            Source = symbol.Source;
            Decimals = symbol.Decimals;
            PipSize = symbol.PipSize;
            Entry = symbol.Entry;
            PipFraction = symbol.PipFraction;
            Multiplier = symbol.Multiplier;
            TickSize = symbol.TickSize;
            Quantity = symbol.Quantity;
        }

        #endregion

        #region Public Properties

        #region Flags
        /// <summary>
        /// Each read builds a new instance, and its empty name makes IsBlank true.
        /// </summary>
        public static ManagerSymbol Blank
        {
            get { return new ManagerSymbol(string.Empty); }
        }

        [ProtoBuf.ProtoMember(1)]
        public string Name
        {
            get { return _name; }
            set
            {
                // Null is stored as an empty string, so after any assignment Name is never null.
                var newName = string.Empty;
                if (value != null)
                {
                    newName = value;
                }
                // The comparison is trimmed, so setting "ABC " over "ABC" keeps the old text and
                // leaves the cache intact.
                if (_name == null || _name.Trim() != newName.Trim())
                {
                    _name = newName;
                    _isExpressionChecked = false;
                }
            }
        }

        [XmlIgnore, ProtoBuf.ProtoMember(2)]
        public ISource Source
        {
            get { return _source; }
            set
            {
                // Rejects a source whose runtime type lacks the Serializable attribute.
                if (value != null && !value.GetType().IsSerializable)
                    throw new ArgumentException("Need to be serializable");
                
                // Invalidates only when the source goes from null to non-null or back, because the
                // expression check depends only on whether a source exists.
                if ((value != null || _source != null) && (value == null || _source == null))
                {
                    _isExpressionChecked = false;
                }
                _source = value;
            }
        }
        [XmlIgnore, ProtoBuf.ProtoIgnore]
        public bool IsExpression
        {
            get
            {
                if (!_isExpressionChecked)
                    CheckForExpression();
                // True only when the lazy check parsed the name into an Expression.
                return Expression != null;
            }
        }
        [XmlIgnore, ProtoBuf.ProtoIgnore]
        public List<string> ExpressionParams
        {
            get
            {
                if (!_isExpressionChecked)
                    CheckForExpression();
                return _expressionParams;
            }
            private set { _expressionParams = value; }
        }

        [XmlIgnore, ProtoBuf.ProtoIgnore]
        public Expression Expression
        {
            get
            {
                if (!_isExpressionChecked)
                    CheckForExpression();
                return _expression;
            }
            private set { _expression = value; }
        }
        #endregion

        [ProtoBuf.ProtoMember(3)]
        public int Decimals
        {
            get { return _decimals; }
            set { _decimals = value; }
        }

        #region Public Properties

        public string Description { get; set; }

        public int? PipSize { get; set; }

        public int? PipFraction { get; set; }

        public double Entry { get; set; }

        public double? TickSize { get; set; }

        public double Quantity { get; set; }

        public double Multiplier { get; set; }

        public CurrencyType Currency { get; set; }

        public string Account { get; set; }

        public string Category { get; set; }

        public string StraderName { get; set; }

        public string IxnovikName { get; set; }

        public string CustodianName { get; set; }

        public string Exchange { get; set; }

        public string ISIN { get; set; }

        public string CUSIP { get; set; }

        #endregion

        #region Public Methods and Operators

        public bool IsBlank
        {
            get { return string.IsNullOrEmpty(Name); }
        }

        private void CheckForExpression()
        {
            _isExpressionChecked = true;
            // A symbol with a source is never treated as an expression. In that case
            // ExpressionParams becomes an empty list rather than null.
            bool isExpression = _source == null && _name != null && CommonUtils.IsTextIsExpression(_name);
            Expression = isExpression ? new Expression(Name) : null;
            ExpressionParams = isExpression ? CommonUtils.GetExpressionParameters(Expression) : new List<string>();
        }

        #endregion

        public override int GetHashCode()
        {
            // Combines the name and source hashes, so symbols that compare equal produce the same
            // hash.
            return _source != null ? Name.GetHashCode() + _source.GetHashCode() : Name.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ManagerSymbol))
                return false;
            var symbol = (ManagerSymbol) obj;
            // The static object.Equals tolerates nulls on either side. Names are compared exactly,
            // without trimming, and sources are compared by their own Equals.
            return Equals(Name, symbol.Name) && Equals(_source, symbol._source);
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}
