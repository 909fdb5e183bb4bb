/*
 * Drives the import dialog through the TestCompany helpers to check switching a parcel's
 * production method: the combo offers the methods for the selected head row, a choice rewrites
 * that node and its component children, and a method with no matching article throws and leaves
 * the row untouched.
 */
using pConOrderImport.Controllers;
using pConOrderImport.Helpers;
using pConOrderImport.Models;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace pConOrderImport.Tests
{
    public class ProductionMethodTests
    {
        [Fact]
        public void Choosing_another_method_replaces_the_parcel_and_its_components_in_the_tree()
        {
            var folder = TestCompany.Create();
            using (var dialog = TestCompany.OpenDialog(ApplicationCommandLines.ActionType.ImportpConOrderAction))
            {
                TestCompany.PickFile(dialog, TestCompany.WriteCsv(folder, "Pos;Artikel;Antal", "1;SOFA3-BLUE;2", "2;TABLE1;1"));
                var tree = TestCompany.Field<TreeView>(dialog, "ArticlesTree");
                var combo = TestCompany.Field<ComboBox>(dialog, "ProductionMethodCombo");
                var head = tree.Nodes[0];

                tree.SelectedNode = head;
                // SOFA3-X also exists in the company file but has no components, and only S and L
                // are expected here.
                Assert.Equal(new object[] { "S", "L" }, combo.Items.Cast<object>());
                Assert.Equal("S", combo.SelectedItem);

                combo.SelectedItem = "L";
                // The head text follows the chosen article: SOFA3-L is named Soffa limmad, the
                // BLUE suffix is kept, and the ordered quantity of 2 stays.
                Assert.Equal("SOFA3-L Soffa limmad BLUE (2 st)", head.Text);
                // Each component quantity is multiplied by the row quantity: FRAME3 1 × 2 = 2 and
                // GLUE 2 × 2 = 4.
                Assert.Equal(new[] { "FRAME3 Stomme (2 st)", "GLUE Lim (4 st)" }, head.Nodes.Cast<TreeNode>().Select(n => n.Text));

                tree.SelectedNode = tree.Nodes[1];
                // TABLE1 has no method variants in the company file, so the combo is expected to
                // be disabled for it.
                Assert.False(combo.Enabled);
                tree.SelectedNode = head;
                // Reselecting the head shows L again, so the choice is kept on the row and not
                // only in the combo.
                Assert.Equal("L", combo.SelectedItem);
            }
        }

        [Fact]
        public void A_method_whose_parcel_Visma_lacks_is_refused_and_the_rows_stay()
        {
            var folder = TestCompany.Create();
            using (var dialog = TestCompany.OpenDialog(ApplicationCommandLines.ActionType.ImportpConOrderAction))
            {
                TestCompany.PickFile(dialog, TestCompany.WriteCsv(folder, "Pos;Artikel;Antal", "1;SOFA3-BLUE;2"));
                var rows = TestCompany.Field<AdminOrderRow[]>(dialog, "_rows");

                // The company file has no SOFA3-Q, and the message is expected to name that
                // missing article.
                var exc = Assert.Throws<Exception>(() => ApplicationController.ChangeProductionMethodFor(rows[0], "Q", rows));

                Assert.Contains("SOFA3-Q", exc.Message);
                Assert.Equal("S", rows[0].ProductionMethod);
                Assert.Equal("SOFA3-S", rows[0].ArticleNumber);
            }
        }
    }
}
