/*
 * Trading sessions as string-wrapped values, read into TDAOrderStrategy.Session; the member names
 * differ from the wrapped text, e.g. AllDay wraps SEAMLESS and Morning wraps AM.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    public class TDASession : BaseTDAEnum
    {
        public TDASession(string value) : base(value)
        {

        }

        public static TDASession Normal = "NORMAL";
        public static TDASession Morning = "AM";
        public static TDASession Evening = "PM";
        public static TDASession AllDay = "SEAMLESS";

        public static implicit operator TDASession(string value)
        {
            return new TDASession(value);
        }
    }
}
