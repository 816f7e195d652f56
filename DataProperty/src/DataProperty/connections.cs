/*
 * Pairs a connection string with an integer, both set by the constructor.
 */
namespace DataProperty
{
    public struct connections
    {
        public string CnString;
        public int i;

        public connections(string CnStr,int j)
        {
            CnString = CnStr; i = j;
        }
    }
}
