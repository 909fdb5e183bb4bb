using System;

namespace pConOrderImport.Models
{
    /// <summary>
    /// One row of the Visma document: a plain article, a parcel head or one of its components.
    /// </summary>
    class AdminOrderRow
    {
        public int Id { get; set; }
        /// <summary>Null for a top row; a parcel component's parent is its parcel head.</summary>
        public int? ParentId { get; set; }
        public string ArticleNumber { get; set; }
        public string Text { get; set; }
        public double? Quantity { get; set; }
        public string ProductionMethod { get; set; }
        public string[] AvailibleProductionMethods { get; set; }
        /// <summary>The pCon item the row was made from; null for a parcel component.</summary>
        public pConItem Item { get; set; }

        public bool IsParcelHead
        {
            get { return ProductionMethod != null; }
        }

        public string DisplayText
        {
            get { return String.Format("{0} {1} ({2} st)", ArticleNumber, Text, Quantity); }
        }
    }
}
