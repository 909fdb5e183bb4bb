/*
 * Holds one parsed CSV order line, with helpers that split the article id at its last dash.
 */
using System;

namespace pConOrderImport.Models
{
    class pConItem
    {
        public string Position { get; set; }
        public string ArticleId { get; set; }
        public double? Quantity { get; set; }

        /// <summary>
        /// "A-B-12" gives "A-B", or "A-B-X" with productionType "X". An id without a dash is
        /// returned unchanged and productionType is ignored.
        /// </summary>
        public string AdminParcelArticleNumber(string productionType = null)
        {
            var dashindex = this.ArticleId.LastIndexOf("-");
            if (dashindex == -1) return this.ArticleId;

            string retval = this.ArticleId.Substring(0, dashindex);
            if (productionType != null)
                retval = retval + "-" + productionType;
            return retval;
        }

        /// <summary>
        /// "A-B-12" gives "12"; an id without a dash gives an empty string.
        /// </summary>
        public string ColorArticleNumber()
        {
            var dashindex = this.ArticleId.LastIndexOf("-");
            if (dashindex == -1) return string.Empty;
            return this.ArticleId.Substring(dashindex + 1);
        }


    }
}
