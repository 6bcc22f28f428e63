/*
 * Command values for streaming requests; SUB and UNSUB wrap SUBS and UNSUBS and are typed
 * TDAServiceType, while the implicit conversion builds TDACommandType.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    public class TDACommandType : BaseTDAEnum
    {
        public TDACommandType(string value) : base(value)
        {

        }
        public static TDAServiceType SUB = "SUBS";
        public static TDAServiceType UNSUB = "UNSUBS";

        public static implicit operator TDACommandType(string value)
        {
            return new TDACommandType(value);
        }
    }
}
