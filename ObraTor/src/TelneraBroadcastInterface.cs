using ObraTor.Entities;

namespace ObraTor
{
    /// <summary>
    /// What callers send through Broadcast.Do, whichever transport stands behind it.
    /// </summary>
    public interface TelneraBroadcastInterface
    {
        ResultRec DoTransactionRequest(SendingRec sr);
        bool PrintNote(ResultRec rr);
        bool PutTransactionAcknowledge(string stTransId);
    }
}
