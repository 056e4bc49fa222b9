/*
 * One paper size: a unique name with its width and height.
 */
namespace Entity
{
    public class MyPaper
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }
}
