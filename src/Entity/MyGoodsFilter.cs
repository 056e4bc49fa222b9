/*
 * Filter for goods lists; Name matches any goods whose name contains it.
 */
namespace Entity
{
    public class MyGoodsFilter
    {
        public string Name { get; set; }
    }
}
