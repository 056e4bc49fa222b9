/*
 * One line of a print: goods name, unit, count and price, tied to its header through RecordId.
 */
namespace Entity
{
    public class MyPrintRecordDetail
    {
        public string Id { get; set; }
        public string RecordId { get; set; }
        public string GoodsName { get; set; }
        public string Unit { get; set; }
        public decimal Count { get; set; }
        public decimal Price { get; set; }
    }
}
