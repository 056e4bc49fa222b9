/*
 * One goods item: name, unit and price, keyed by a string Id.
 */
namespace Entity
{
    public class MyGoods
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public decimal Price { get; set; }
    }
}
