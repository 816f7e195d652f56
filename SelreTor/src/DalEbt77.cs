/*
 * A DataAssistant whose constructor binds it to the ebt77 table.
 */
using nsDataAssistant;

namespace SelreTor
{
    public class DalEbt77 : DataAssistant
    {
        public DalEbt77()
            : base()
        {
            stTableName = "ebt77";
        }
    }
}
