using BELNOLIO.Adk;
using pConOrderImport.Helpers;
using pConOrderImport.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace pConOrderImport.Controllers
{
    static class ApplicationController
    {
        public static void ConnectToAdmin()
        {
            AdminController._Instance.ConnectToAdk(Globals.Instance.Settings.CompanyPath);
        }

        /// <summary>
        /// Each item becomes a parcel head for its first production method, followed by the parcel's
        /// components, or else a plain row for the article with the item's own ID.
        /// </summary>
        public static AdminOrderRow[] TranslatepConItemsToAdminArticles(pConItem[] items)
        {
            return InAdmin(() =>
            {
                var rows = new List<AdminOrderRow>();
                foreach (var item in items)
                {
                    var row = new AdminOrderRow
                    {
                        Id = rows.Count + 1,
                        Item = item,
                        Quantity = item.Quantity,
                        AvailibleProductionMethods = ProductionMethodsFor(item)
                    };
                    rows.Add(row);

                    if (row.AvailibleProductionMethods.Any())
                    {
                        rows.AddRange(SetParcel(row, row.AvailibleProductionMethods[0], rows.Count + 1));
                        continue;
                    }

                    var article = AdminController._Instance.GetArticle(item.ArticleId);
                    if (article == null)
                        throw new Exception(String.Format("Artikeln {1} på position {0} finns inte i Visma.",
                            item.Position, item.ArticleId));
                    SetArticle(row, article);
                }
                return rows.ToArray();
            });
        }

        /// <summary>
        /// Turns the head into the parcel of the method; its old components are replaced by the new
        /// parcel's. The other rows keep their order.
        /// </summary>
        public static AdminOrderRow[] ChangeProductionMethodFor(AdminOrderRow head, string productionMethod, AdminOrderRow[] rows)
        {
            return InAdmin(() =>
            {
                var children = SetParcel(head, productionMethod, rows.Max(r => r.Id) + 1);
                var new_rows = rows.Where(r => r.ParentId != head.Id).ToList();
                new_rows.InsertRange(new_rows.IndexOf(head) + 1, children);
                return new_rows.ToArray();
            });
        }

        public static long CreateOrderInAdmin(string customerNumber, AdminOrderRow[] rows)
        {
            return CreateDocumentInAdmin(DocumentKind.Order, customerNumber, rows);
        }

        public static long CreateOfferInAdmin(string customerNumber, AdminOrderRow[] rows)
        {
            return CreateDocumentInAdmin(DocumentKind.Offer, customerNumber, rows);
        }

        public static void ArchiveThisFile(string file)
        {
            FilesystemHelper.MoveToFolder(file, FilesystemHelper.ImportWorkFolders.Behandlade);
        }

        /// <summary>
        /// The rows go in the tree's order: each top row followed by its components, which name the
        /// row number of their head.
        /// </summary>
        static long CreateDocumentInAdmin(DocumentKind kind, string customerNumber, AdminOrderRow[] rows)
        {
            var ordered = rows.Where(r => !r.ParentId.HasValue)
                .SelectMany(head => new[] { head }.Concat(rows.Where(r => r.ParentId == head.Id)))
                .ToList();
            var document_rows = ordered.Select(r => new AdkDocumentRow
            {
                ArticleNumber = r.ArticleNumber,
                Text = r.Text,
                Quantity = r.Quantity,
                HeadRow = r.ParentId.HasValue ? ordered.FindIndex(h => h.Id == r.ParentId) + 1 : (int?)null
            }).ToArray();

            return InAdmin(() => AdminController._Instance.CreateDocument(kind.ToString(), customerNumber, document_rows));
        }

        /// <summary>
        /// Runs the work connected to Visma and disconnects afterwards, also when it throws.
        /// </summary>
        static T InAdmin<T>(Func<T> work)
        {
            try
            {
                ConnectToAdmin();
                return work();
            }
            finally
            {
                AdminController._Instance.DisconnectFromAdk();
            }
        }

        /// <summary>
        /// The suffixes m, in Visma's order, for which Visma has a parcel numbered
        /// item.AdminParcelArticleNumber(m).
        /// </summary>
        static string[] ProductionMethodsFor(pConItem item)
        {
            var prefix = item.AdminParcelArticleNumber() + "-";
            return AdminController._Instance.FindArticles(prefix)
                .Where(a => a.Components.Any())
                .Select(a => a.Number.Substring(prefix.Length))
                .Where(m => item.AdminParcelArticleNumber(m) == prefix + m)
                .ToArray();
        }

        /// <summary>
        /// Makes the head the parcel of the production method and returns the parcel's components as
        /// new rows under it, numbered from nextId.
        /// </summary>
        static List<AdminOrderRow> SetParcel(AdminOrderRow head, string productionMethod, int nextId)
        {
            var number = head.Item.AdminParcelArticleNumber(productionMethod);
            var parcel = AdminController._Instance.GetArticle(number);
            if (parcel == null)
                throw new Exception(String.Format("Paketartikeln {0} finns inte i Visma.", number));

            SetArticle(head, parcel);
            head.ProductionMethod = productionMethod;
            return parcel.Components.Select((component, i) => new AdminOrderRow
            {
                Id = nextId + i,
                ParentId = head.Id,
                ArticleNumber = component.ArticleNumber,
                Text = AdminController._Instance.GetArticle(component.ArticleNumber)?.Name,
                Quantity = component.Quantity * head.Item.Quantity
            }).ToList();
        }

        /// <summary>
        /// The row's text is the article's name followed by the pCon item's colour.
        /// </summary>
        static void SetArticle(AdminOrderRow row, AdkArticle article)
        {
            row.ArticleNumber = article.Number;
            row.Text = (article.Name + " " + row.Item.ColorArticleNumber()).Trim();
        }
    }
}
