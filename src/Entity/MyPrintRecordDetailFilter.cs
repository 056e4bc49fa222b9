/*
 * Filter for detail lines; GoodsName matches any line whose goods name contains it.
 */
namespace Entity
{
    public class MyPrintRecordDetailFilter
    {
        public string GoodsName { get; set; }
    }
}
