/*
 * Declares a handler type that takes a single ByteArgs argument and returns nothing.
 */
namespace Shops
{
    public delegate void BytesDownloadedEventHandler(ByteArgs e);
}
