/*
 * Checks what the import dialog shows for a picked CSV file and which files it refuses. Quoted
 * values are accepted. A line with only separators adds no node, a quantity that is not a number
 * is shown blank, and an article that Visma lacks stops the pick with its position and number in
 * the message.
 */
using pConOrderImport.Helpers;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace pConOrderImport.Tests
{
    public class ImportDialogTests
    {
        static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void A_picked_file_shows_its_name_and_one_node_per_item_with_parcels_under_their_heads()
        {
            var folder = TestCompany.Create();
            using (var dialog = TestCompany.OpenDialog(ApplicationCommandLines.ActionType.ImportpConOrderAction))
            {
                TestCompany.PickFile(dialog, TestCompany.WriteCsv(folder, "Pos;Artikel;Antal",
                    "\"1\";\"SOFA3-BLUE\";\"2\"", ";;", "2;LAMP-9-WHITE;x", "3;TABLE1;3"));

                Assert.Equal("order.csv", TestCompany.Field<TextBox>(dialog, "pConFileTB").Text);
                Assert.Equal("1001, Kontorsbolaget AB\r\n556677-8899", TestCompany.Field<TextBox>(dialog, "CustomerTB").Text);
                var tree = TestCompany.Field<TreeView>(dialog, "ArticlesTree");
                // The sofa shows the S parcel, its first production method found, instead of the
                // item's own number, and the lamp's unreadable quantity is left empty.
                Assert.Equal(new[] { "SOFA3-S Soffa sydd BLUE (2 st)", "LAMP-9-WHITE Lampa WHITE ( st)", "TABLE1 Bord (3 st)" }, Texts(tree.Nodes));
                // CUSHION's 6 is the parcel's 3 per sofa times the 2 sofas.
                Assert.Equal(new[] { "FRAME3 Stomme (2 st)", "CUSHION Dyna (6 st)" }, Texts(tree.Nodes[0].Nodes));
                Assert.True(tree.Nodes[0].IsExpanded);
                Assert.Empty(tree.Nodes[2].Nodes);
            }
        }

        [Fact]
        public void A_line_of_two_values_and_an_article_that_Visma_lacks_are_refused()
        {
            var folder = TestCompany.Create();
            using (var dialog = TestCompany.OpenDialog(ApplicationCommandLines.ActionType.ImportpConOrderAction))
            {
                Assert.Throws<IndexOutOfRangeException>(() =>
                    TestCompany.PickFile(dialog, TestCompany.WriteCsv(folder, "Pos;Artikel;Antal", "1;TABLE1")));

                var exc = Assert.Throws<Exception>(() =>
                    TestCompany.PickFile(dialog, TestCompany.WriteCsv(folder, "Pos;Artikel;Antal", "1;TABLE1;1", "7;CHAIR-RED;2")));
                // The message names both the position 7 and the article number, as its format puts
                // them.
                Assert.Contains("7", exc.Message);
                Assert.Contains("CHAIR-RED", exc.Message);
            }
        }
    }
}
