/*
 * Defines the data used for relative strength work: price series, user formulas stored encrypted
 * under a password, chart and grid result rows, and the selection settings that identify a
 * calculation. RelativeStrengthFormula encrypts its text through the nested Crypto helper. Crypto
 * derives an AES key from a secret and a fixed salt, and puts the random IV in front of the
 * output. RelativeStrengthSelection defines equality over its calculation settings, with symbol
 * lists compared separately. The PriceField extension reduces one bar to the single price a
 * selection asks for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonObjects;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using ProtoBuf;
using System.Text;
using System.Threading.Tasks;

namespace M4
{
    public class RelativeStrengthPrice
    {
        public DateTime Date;
        public Double? Value;
    }

    public class RelativeStrengthSource
    {
        /// <summary>
        /// Starts as an empty key and an empty list, so a new source never exposes null.
        /// </summary>
        public string Key = "";
        public List<RelativeStrengthPrice> Values = new List<RelativeStrengthPrice>();
    }

    [ProtoContract, Serializable]
    public class RelativeStrengthFormula
    {
        [ProtoMember(1)]
        public string Name;
        [ProtoMember(2)]
        public string Password;
        [ProtoMember(3)]
        public string Formula;
        [ProtoMember(4)]
        public string Description;
        [ProtoMember(5)]
        public List<Variable> CustomVariables { get; set; }
        /// <summary>
        /// IsRequired makes a false value get written. Without it, false would be left out and a
        /// load would keep the initializer's true.
        /// </summary>
        [ProtoMember(6, IsRequired = true)]
        public Boolean AddToNewPanel { get; set; } = true;

        /// <summary>
        /// This flag is not serialized. So every deserialized or property-initialized instance
        /// reads as unencrypted, even when Password and Formula already hold cipher text.
        /// </summary>
        [ProtoIgnore] private bool _encrypted = false;

        public RelativeStrengthFormula()
        {
        }

        /// <summary>
        /// When both values are given, the formula is encrypted under the password and the password
        /// under a fixed key, which is the form GetFormula expects. If either is empty, the formula
        /// is stored as plain text and Password stays null.
        /// </summary>
        public RelativeStrengthFormula(string password, string formula)
        {
            if (!string.IsNullOrEmpty(password) && !string.IsNullOrEmpty(formula))
            {
                Formula = Crypto.EncryptText(formula, password);
                Password = Crypto.EncryptText(password, "PLACEHOLDER_PASSWORD_KEY");
                _encrypted = true;
            }
            else
            {
                Formula = formula;
            }
        }

        /// <summary>
        /// Brings a plainly assigned Password and Formula into the encrypted form. Call it once,
        /// before GetFormula, and only on plain values: after deserialization _encrypted is false
        /// again, and a second call would encrypt the cipher text a second time.
        /// </summary>
        public void EncryptValues()
        {
            if (!_encrypted && !string.IsNullOrEmpty(Password) && !string.IsNullOrEmpty(Formula))
            {
                Formula = Crypto.EncryptText(Formula, Password);
                Password = Crypto.EncryptText(Password, "PLACEHOLDER_PASSWORD_KEY");
                _encrypted = true;
            }
        }

        /// <summary>
        /// Password always holds encrypted text here, so it is decrypted with the fixed key. An
        /// empty Password gives an empty string.
        /// </summary>
        public async Task<string> GetPassword()
        {
            if (!string.IsNullOrEmpty(Password))
            {
                return await Crypto.DecryptText(Password, "PLACEHOLDER_PASSWORD_KEY");
            }
            return String.Empty;
        }

        public async Task<string> GetFormula()
        {
            try
            {
                // When both values are present, the password is decrypted first and then used as
                // the key for the formula, mirroring the order in EncryptValues.
                if (!string.IsNullOrEmpty(Password) && !string.IsNullOrEmpty(Formula))
                {
                    string decodedPassword = await GetPassword();
                    string decodedFormula = await Crypto.DecryptText(Formula, decodedPassword);
                    return decodedFormula;
                }
                // Without a password the formula is treated as plain text. Any other combination,
                // such as a password with an empty formula, falls through to an empty string.
                if (String.IsNullOrEmpty(Password) && !_encrypted) return Formula;
            }
            catch (Exception ex)
            {
                // Decryption failures, such as a padding error from a wrong key or malformed
                // Base64, are rethrown with the formula's name attached.
                throw new InvalidDataException("Failed to load custom studie " + this.Name + " : " + ex.Message, ex);
            }
            return String.Empty;
        }

        public override string ToString()
        {
            return this.Name;
        }

        class Crypto
        {
            private static readonly byte[] _salt = Encoding.ASCII.GetBytes("PLACEHOLDER_SALT");

            public static string EncryptText(string plainText, string sharedSecret)
            {
                if (string.IsNullOrEmpty(plainText))
                    throw new ArgumentNullException("plainText");
                if (string.IsNullOrEmpty(sharedSecret))
                    throw new ArgumentNullException("sharedSecret");

                // The output is a 4-byte IV length in machine byte order, then the IV, then the
                // cipher text, all Base64 encoded. With the default 128-bit block the prefix holds
                // 16, and the IV is 16 random bytes made per call. The key is 256 / 8 = 32 bytes
                // derived with PBKDF2.
                using (var memoryStream = new MemoryStream())
                using (var aesAlg = new RijndaelManaged())
                {
                    var key = new Rfc2898DeriveBytes(sharedSecret, _salt);
                    aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);

                    // write first IV
                    memoryStream.Write(BitConverter.GetBytes(aesAlg.IV.Length), 0, 4);
                    memoryStream.Write(aesAlg.IV, 0, aesAlg.IV.Length);

                    var encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);
                    using (var csEncrypt = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    using (var swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(plainText);
                    }

                    // ToArray runs only after the writer and CryptoStream are disposed, because
                    // disposal flushes the final padded block. MemoryStream still allows ToArray
                    // once it is closed.
                    return Convert.ToBase64String(memoryStream.ToArray());
                }
            }

            /// <summary>
            /// Reverses EncryptText. The same secret and salt derive the same key, the IV is read
            /// back from the prefix, and the rest of the stream is decrypted as text. A wrong
            /// secret usually fails with a padding error, which GetFormula wraps.
            /// </summary>
            public static async Task<string> DecryptText(string cipherText, string sharedSecret)
            {
                if (string.IsNullOrEmpty(cipherText))
                    throw new ArgumentNullException("cipherText");
                if (string.IsNullOrEmpty(sharedSecret))
                    throw new ArgumentNullException("sharedSecret");

                // Declare the RijndaelManaged object
                // used to decrypt the data.

                // Create the streams used for decryption.     
                byte[] bytes = Convert.FromBase64String(cipherText);
                using (var msDecrypt = new MemoryStream(bytes))
                using (var aesAlg = new RijndaelManaged())
                {
                    var key = new Rfc2898DeriveBytes(sharedSecret, _salt);
                    aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);

                    // set iv
                    aesAlg.IV = await ReadByteArray(msDecrypt);

                    // Create a decrytor to perofrm the stream transform.
                    var decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                    // Create the streams used for decryption.
                    using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    using (var srDecrypt = new StreamReader(csDecrypt))
                    {
                        // Read the decrypted bytes from the decrypting stream
                        // and place them in a string.
                        return await srDecrypt.ReadToEndAsync();
                    }
                }
            }

            /// <summary>
            /// Reads an Int32 length prefix and then exactly that many bytes, leaving the stream
            /// where the cipher text starts. A stream shorter than the prefix or the stated length
            /// throws SystemException.
            /// </summary>
            private static async Task<byte[]> ReadByteArray(Stream s)
            {
                byte[] rawLength = new byte[sizeof(int)];
                if (await s.ReadAsync(rawLength, 0, rawLength.Length) != rawLength.Length)
                {
                    throw new SystemException("Stream did not contain properly formatted byte array");
                }

                byte[] buffer = new byte[BitConverter.ToInt32(rawLength, 0)];
                if (await s.ReadAsync(buffer, 0, buffer.Length) != buffer.Length)
                {
                    throw new SystemException("Did not read byte array properly");
                }
                return buffer;
            }
        }
    }

    [Serializable]
    public class FormulaGroupItem
    {
        public String GroupName;
        public List<RelativeStrengthFormula> Formulas;
    }

    [ProtoContract, Serializable]
    public class RelativeStrengthChartItem
    {
        [ProtoMember(1)]
        public DateTime Date;
        [ProtoMember(2)]
        public double SeriesValue;
        [ProtoMember(3)]
        public double FormulaValue;
        [ProtoMember(4)]
        public double ReverseValue;

    }

    [ProtoContract, Serializable]
    public class RelativeStrengthChartData
    {
        [ProtoIgnore]
        public string FormulaName
        {
            // Throws NullReferenceException when Formula is null.
            get { return this.Formula.Name; }
        }
        [ProtoMember(1)]
        public string SymbolCombo;
        [ProtoMember(2)]
        public ItemWrapper Formula;
        [ProtoMember(3)]
        public TimeFrame TimeFrame;
        [ProtoMember(4)]
        public List<RelativeStrengthChartItem> Values;
        [ProtoMember(5)]
        public PriceField PriceField;
        [ProtoMember(6)]
        public ManagerSymbol Expression;
        [ProtoMember(7)]
        public int? InitialCount;
    }

    [ProtoContract]
    public class RelativeStrengthGridData
    {
        [ProtoMember(1)]
        public string Symbol;
        [ProtoMember(2)]
        public double? FormulaValue;
        [ProtoMember(3)]
        public double? ReverseValue;
    }

    [ProtoContract, Serializable]
    public class RelativeStrengthSelection
    {
        /// <summary>
        /// Protobuf tags are the wire identity and are not in declaration order here. Keep each
        /// number tied to its field so that stored selections still load.
        /// </summary>
        [ProtoMember(12)]
        public string Name { get; set; }

        [ProtoMember(1)]
        public int LeftFactor;
        [ProtoMember(2)]
        public MathOperator MathOperator;
        [ProtoMember(3)]
        public int RightFactor;
        [ProtoMember(4)]
        public PriceField PriceField;
        [ProtoMember(8)]
        public DateTime LastCalculatedDate = DateTime.MinValue;
        [ProtoMember(7)]
        public DateTime EndDate;
        [ProtoMember(9)]
        public ItemWrapper Formula;
        [ProtoMember(11)]
        public List<StructuredSymbol> Symbols = new List<StructuredSymbol>();
        [ProtoMember(14)]
        public bool FillGaps;
        [ProtoMember(15)]
        public Boolean SeekCommonDates;
        [ProtoMember(16)]
        public string FeedKey;

        [ProtoMember(17)] public Dictionary<TimeFrame, Dictionary<string, string>> DataFilesByTimeFrame = new Dictionary<TimeFrame, Dictionary<string, string>>();

        [ProtoMember(18)] public bool ApplyStudyOnRatio;
        
        [ProtoMember(19)] public bool BuildRatioOfStudies;

        /// <summary>
        /// Sums the hashes of a subset of the fields Equals compares, so equal selections always
        /// hash alike. Formula must not be null.
        /// </summary>
        public override int GetHashCode()
        {
            return this.LeftFactor.GetHashCode() + this.MathOperator.GetHashCode() + this.RightFactor.GetHashCode() + this.PriceField.GetHashCode() + this.Formula.Name.GetHashCode();
        }

        /// <summary>
        /// Requires equal counts, and that each symbol in this list occurs in the other list under
        /// StructuredSymbol's own equality. Order is ignored and duplicates are not tallied, so [A,
        /// A, B] matches [A, B, B].
        /// </summary>
        public Boolean SymbolsEquals(RelativeStrengthSelection obj)
        {
            return obj != null && Symbols.Count == obj.Symbols.Count && Symbols.All(symbol => obj.Symbols.Contains(symbol));
        }

        /// <summary>
        /// Compares calculation settings only. Name, EndDate, LastCalculatedDate, FeedKey,
        /// DataFilesByTimeFrame and Symbols are left out, so also call SymbolsEquals when the
        /// symbol lists matter. Formula must not be null on either side.
        /// </summary>
        public override bool Equals(object obj)
        {
            var selection = obj as RelativeStrengthSelection;
            if (selection == null)
            {
                return false;
            }

            return Object.Equals(this.LeftFactor, selection.LeftFactor) &&
                   Object.Equals(this.MathOperator, selection.MathOperator) &&
                   Object.Equals(this.RightFactor, selection.RightFactor) &&
                   Object.Equals(this.PriceField, selection.PriceField) &&
                   Object.Equals(this.Formula.Name, selection.Formula.Name) &&
                   Object.Equals(this.FillGaps, selection.FillGaps) &&
                   Object.Equals(this.SeekCommonDates, selection.SeekCommonDates) &&
                   Object.Equals(this.ApplyStudyOnRatio, selection.ApplyStudyOnRatio) &&
                   Object.Equals(this.BuildRatioOfStudies, selection.BuildRatioOfStudies);
        }
    }

    public static class RelativeStrengthExtensions
    {
        /// <summary>
        /// Close, and any field not listed, yields the close price. For a bar with O=10, H=16, L=8,
        /// C=12: OpenPlusClosePer2 gives 11, HighPlusLowPer2 gives 12, and OHLCSumPer4 gives 46 / 4
        /// = 11.5.
        /// </summary>
        public static Double Calculate(this PriceField field, BarData bar)
        {
            var converted = bar.ClosePrice;
            switch (field)
            {
                case PriceField.Open:
                    converted = bar.OpenPrice;
                    break;
                case PriceField.High:
                    converted = bar.HighPrice;
                    break;
                case PriceField.Low:
                    converted = bar.LowPrice;
                    break;
                case PriceField.Close:
                    converted = bar.ClosePrice;
                    break;
                case PriceField.OpenPlusClosePer2:
                    converted = (bar.OpenPrice + bar.ClosePrice) / 2;
                    break;
                case PriceField.HighPlusLowPer2:
                    converted = (bar.HighPrice + bar.LowPrice) / 2;
                    break;
                case PriceField.OHLCSumPer4:
                    converted = (bar.OpenPrice + bar.HighPrice + bar.LowPrice + bar.ClosePrice) / 4;
                    break;
            }
            return converted;
        }
    }
}
