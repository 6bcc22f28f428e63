/*
 * Implements the IBApi EReaderSignal interface with two methods whose bodies are empty.
 */
using IBApi;

namespace M4.Data_Feed.InteractiveBroker
{
    public class IBESignalReader : EReaderSignal
    {
        public void issueSignal()
        {
        }

        public void waitForSignal()
        {
        }
    }
}
