/*
 * Goes from a picked CSV file, through the dialog's rows, to a document saved in the company file,
 * and checks that a failed creation leaves both the dialog and the file in place. Each test builds
 * a new test company and reads company.xml back itself.
 */
using BELNOLIO.Adk;
using pConOrderImport.Controllers;
using pConOrderImport.Helpers;
using pConOrderImport.Models;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

namespace pConOrderImport.Tests
{
    public class CreateDocumentTests
    {
        static AdkCompany ReadCompany(string folder)
        {
            using (var stream = File.OpenRead(Path.Combine(folder, AdminController.CompanyFileName)))
                return (AdkCompany)new XmlSerializer(typeof(AdkCompany)).Deserialize(stream);
        }

        [Fact]
        public void The_order_holds_the_rows_of_the_tree_and_the_file_is_archived()
        {
            var folder = TestCompany.Create();
            using (var dialog = TestCompany.OpenDialog(ApplicationCommandLines.ActionType.ImportpConOrderAction))
            {
                var file = TestCompany.WriteCsv(folder, "Pos;Artikel;Antal", "1;SOFA3-BLUE;2", "2;TABLE1;1");
                TestCompany.PickFile(dialog, file);
                var tree = TestCompany.Field<TreeView>(dialog, "ArticlesTree");
                tree.SelectedNode = tree.Nodes[0];
                TestCompany.Field<ComboBox>(dialog, "ProductionMethodCombo").SelectedItem = "L";
                // _rows is read after the method change, so the sofa's head is the L parcel and
                // its components come from that parcel.
                var rows = TestCompany.Field<AdminOrderRow[]>(dialog, "_rows");

                Assert.Equal(1, ApplicationController.CreateOrderInAdmin("1001", rows));
                ApplicationController.ArchiveThisFile(file);

                var order = ReadCompany(folder).Documents.Single();
                Assert.Equal("Order", order.Kind);
                Assert.Equal("1001", order.CustomerNumber);
                Assert.Equal(new[] { "SOFA3-L", "FRAME3", "GLUE", "TABLE1" }, order.Rows.Select(r => r.ArticleNumber));
                // HeadRow 1 points at the sofa's head, the first row of the order, and the table
                // is a top row.
                Assert.Equal(new int?[] { null, 1, 1, null }, order.Rows.Select(r => r.HeadRow));
                // A component's quantity is its parcel quantity times the item's 2, so FRAME3 at 2
                // and GLUE at 4 mean the parcel lists 1 and 2.
                Assert.Equal(new double?[] { 2, 2, 4, 1 }, order.Rows.Select(r => r.Quantity));
                Assert.Equal("Soffa limmad BLUE", order.Rows[0].Text);
                Assert.False(File.Exists(file));
                Assert.True(File.Exists(Path.Combine(folder, Defs.FolderName, "import", "behandlade", "order.csv")));

                // Offers are numbered apart from orders, so the first offer is 1 while the next
                // order is 2.
                Assert.Equal(1, ApplicationController.CreateOfferInAdmin("1001", rows));
                Assert.Equal(2, ApplicationController.CreateOrderInAdmin("1001", rows));
            }
        }

        [Fact]
        public void When_the_order_fails_the_dialog_stays_open_and_the_file_stays()
        {
            var folder = TestCompany.Create();
            using (var dialog = TestCompany.OpenDialog(ApplicationCommandLines.ActionType.ImportpConOrderAction))
            using (var closer = new Timer { Interval = 200 })
            {
                var file = TestCompany.WriteCsv(folder, "Pos;Artikel;Antal", "2;TABLE1;1");
                TestCompany.PickFile(dialog, file);
                // Without company.xml, connecting to Visma throws, so the order cannot be created.
                File.Delete(Path.Combine(folder, AdminController.CompanyFileName));
                // Closes the error message, which the click shows modally.
                closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != dialog).ToList().ForEach(f => f.Close());
                // Started before the click, since PerformClick returns only after the modal
                // message has been closed.
                closer.Start();

                TestCompany.Field<Button>(dialog, "CreateOrderButton").PerformClick();

                // DialogResult None shows that the dialog was not closed, and the CSV file was not
                // archived.
                Assert.Equal(DialogResult.None, dialog.DialogResult);
                Assert.True(File.Exists(file));
            }
        }
    }
}
