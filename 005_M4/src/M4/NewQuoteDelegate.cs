/*
 * Signature for callbacks that receive a quote together with its feed key.
 */
using CommonObjects;

namespace M4
{
    public delegate void NewQuoteDelegate(string feedKey, WrappedQuote quote);
}
