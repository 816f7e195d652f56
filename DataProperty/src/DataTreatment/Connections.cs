/*
 * Declares an internal class with only an empty constructor.
 */
namespace DataTreatment
{
    class Connections
    {
        public Connections()
        {}
    }
}
