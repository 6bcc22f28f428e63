/*
 * Holds four serializable strings pairing a value found in a file with a Talnetor property and
 * value.
 */
using System;

namespace CommonObjects
{
    [Serializable]
    public class Translation
    {
        public string TalnetorProperty { get; set; }
        public string Filevalue { get; set; }
        public string TalnetorValue { get; set; }
        public string TranslationConditions { get; set; }

    }
}
