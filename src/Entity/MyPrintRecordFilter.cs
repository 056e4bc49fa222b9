/*
 * Filter for print records by part of the customer name and a print time range.
 */
using System;

namespace Entity
{
    public class MyPrintRecordFilter
    {
        public string Customer { get; set; }
        public DateTime? Begin { get; set; }
        public DateTime? End { get; set; }
    }
}
