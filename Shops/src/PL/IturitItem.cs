namespace Shops.PL
{
    /// <summary>
    /// The product pick list: the look-up list of Iturit, over the products.
    /// </summary>
    public class IturitItem : Iturit
    {
        public IturitItem()
        {
            Name = "IturitItem";
            Text = "איתור פריט";
        }
    }
}
