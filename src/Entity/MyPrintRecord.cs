/*
 * Header of one print: number, customer, remark and time; detail lines refer to its Id.
 */
using System;

namespace Entity
{
    public class MyPrintRecord
    {
        public string Id { get; set; }
        public string No { get; set; }
        public string Customer { get; set; }
        public string Remark { get; set; }
        public DateTime PrintTime { get; set; }
    }
}
