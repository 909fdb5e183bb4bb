/*
 * Builds the fixtures the dialog tests share: Create writes a fresh company folder with the
 * company XML and points Globals at it, OpenDialog opens the dialog for customer 1001, and
 * PickFile loads a CSV through the dialog's private members, reached by reflection. Because
 * Globals.Instance holds one company path for the whole process, parallel test runs are turned off
 * for the assembly so that one test's Create cannot redirect another test's dialog.
 */
using BELNOLIO.Adk;
using pConOrderImport.Controllers;
using pConOrderImport.Dialogs;
using pConOrderImport.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pConOrderImport.Tests
{
    /// <summary>
    /// A company folder of its own for each test, with the Visma stand-in's company file, and the
    /// dialog as the start opens it.
    /// </summary>
    static class TestCompany
    {
        /// <summary>
        /// The data the tests' expectations are traced from, for example SOFA3-L with FRAME3 × 1
        /// and GLUE × 2, and customer 1001 with its organisation number.
        /// </summary>
        const string CompanyXml = @"<Company>
  <Customers><Customer Number=""1001"" Name=""Kontorsbolaget AB"" OrganisationNumber=""556677-8899"" /></Customers>
  <Articles>
    <Article Number=""SOFA3-S"" Name=""Soffa sydd""><Component ArticleNumber=""FRAME3"" Quantity=""1"" /><Component ArticleNumber=""CUSHION"" Quantity=""3"" /></Article>
    <Article Number=""SOFA3-L"" Name=""Soffa limmad""><Component ArticleNumber=""FRAME3"" Quantity=""1"" /><Component ArticleNumber=""GLUE"" Quantity=""2"" /></Article>
    <Article Number=""SOFA3-X"" Name=""Soffa utan komponenter"" />
    <Article Number=""FRAME3"" Name=""Stomme"" />
    <Article Number=""CUSHION"" Name=""Dyna"" />
    <Article Number=""GLUE"" Name=""Lim"" />
    <Article Number=""TABLE1"" Name=""Bord"" />
    <Article Number=""TABLE1-BIG"" Name=""Stort bord""><Component ArticleNumber=""TABLE1"" Quantity=""2"" /></Article>
    <Article Number=""LAMP-9-WHITE"" Name=""Lampa"" />
  </Articles>
  <Documents />
</Company>";

        public static string Create()
        {
            // The "N" format gives 32 hex digits without dashes, so each call gets a separate
            // folder; folders are not deleted afterwards.
            var folder = Path.Combine(Path.GetTempPath(), "pConOrderImportTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The file takes AdminController's own file name so that the controller's loading
            // finds it in the folder.
            File.WriteAllText(Path.Combine(folder, AdminController.CompanyFileName), CompanyXml);
            // Globals is process-wide, so each Create replaces the company seen by every later
            // call.
            Globals.Instance.VismaPath = folder;
            Globals.Instance.Load();
            return folder;
        }

        public static string WriteCsv(string folder, params string[] lines)
        {
            // The name is fixed, so a second call for the same folder overwrites the earlier file.
            var file = Path.Combine(folder, "order.csv");
            File.WriteAllLines(file, lines);
            return file;
        }

        /// <summary>
        /// The dialog as the start opens it, shown without a modal loop. Its timer, which would open
        /// the file dialog, is swapped for one that does nothing.
        /// </summary>
        public static ImportOrderDialog OpenDialog(int action)
        {
            // 1001 is the only customer in the company XML; any other number is refused.
            var dialog = Program.CreateImportDialog(action, "1001");
            DialogField("SelectFileTimer").SetValue(dialog, new Timer());
            dialog.Show();
            return dialog;
        }

        /// <summary>
        /// What SelectFileButton_Click does once the file dialog has answered.
        /// </summary>
        public static void PickFile(ImportOrderDialog dialog, string file)
        {
            // Empties the list that ProcesspConFile fills, so items from an earlier pick are not
            // carried over.
            Field<List<pConItem>>(dialog, "pcon_items").Clear();
            // Binds the private instance method by name as the per-line callback; CreateDelegate
            // throws if its signature does not match the Action type.
            CSVController.Load(file, (Action<int, string[], string[]>)Delegate.CreateDelegate(
                typeof(Action<int, string[], string[]>), dialog, "ProcesspConFile"), Encoding.Default);
            var rows = ApplicationController.TranslatepConItemsToAdminArticles(Field<List<pConItem>>(dialog, "pcon_items").ToArray());
            // The same array is stored in _rows and drawn into the tree, so later changes to these
            // rows are the ones the dialog holds.
            DialogField("_rows").SetValue(dialog, rows);
            typeof(ImportOrderDialog).GetMethod("PopulateTree", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { rows });
            dialog.ImportpConOrderVM.OrderFile = file;
        }

        /// <summary>
        /// If the name matches no field, DialogField returns null and the GetValue call throws.
        /// </summary>
        public static T Field<T>(ImportOrderDialog dialog, string name)
        {
            return (T)DialogField(name).GetValue(dialog);
        }

        static FieldInfo DialogField(string name)
        {
            // Only non-public instance fields declared on ImportOrderDialog itself are found;
            // private fields of a base class are not.
            return typeof(ImportOrderDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }
    }
}
