/*
 * One term in a category, such as a customer or a unit.
 */
namespace Entity
{
    public class MyNoun
    {
        public string Id { get; set; }
        public string Cate { get; set; }
        public string Name { get; set; }
    }
}
