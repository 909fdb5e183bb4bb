/*
 * Lets the user pick a CSV order export and turns each of its lines into order rows. It shows
 * those rows as a tree, where parcel heads list their child rows, and lets the user change the
 * production method of a selected row. Finally it creates an order or offer from the rows.
 * InitializeUIForCustomer must run before the form loads, because Load binds whatever view model
 * is current at that moment. Shown starts a short timer whose tick opens the file picker. The CSV
 * reader calls ProcesspConFile once per line to fill pcon_items, which ApplicationController
 * translates into the _rows array shared by the tree, the production-method handler and the create
 * step.
 */
using BELNOLIO.Adk;
using pConOrderImport.Controllers;
using pConOrderImport.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace pConOrderImport.Dialogs
{
    public partial class ImportOrderDialog : Form
    {
        /// <summary>
        /// Current rows, where child rows point to their head through ParentId. The whole array is
        /// replaced on each successful file load and on each production-method change.
        /// </summary>
        AdminOrderRow[] _rows;
        /// <summary>
        /// Items parsed from the chosen CSV file; cleared before each new file is read.
        /// </summary>
        List<Models.pConItem> pcon_items;

        internal ImportpConOrderViewModel ImportpConOrderVM { get; private set; }

        public ImportOrderDialog()
        {
            InitializeComponent();
            // A default view model exists from construction, so Load has something to bind even if
            // InitializeUIForCustomer is never called.
            this.ImportpConOrderVM = new ImportpConOrderViewModel();
            pcon_items = new List<Models.pConItem>();
        }

        /// <summary>
        /// Builds a fresh view model for the customer and document kind and fills it from Admin.
        /// DisconnectFromAdk runs in finally even when connecting or InitFromAdmin throws, and the
        /// exception still reaches the caller.
        /// </summary>
        public void InitializeUIForCustomer(string customerNumber, DocumentKind kindOfDocument)
        {
            ImportpConOrderVM = new ImportpConOrderViewModel();
            ImportpConOrderVM.KindOfDocument = kindOfDocument;
            try
            {
                ApplicationController.ConnectToAdmin();
                ImportpConOrderVM.CustomerNumber = customerNumber;
                ImportpConOrderVM.InitFromAdmin();
            }
            finally
            {
                AdminController._Instance.DisconnectFromAdk();
            }
        }

        private void SelectFileButton_Click(object sender, EventArgs e)
        {
            // Cancelling the picker returns before anything is cleared, so the previous file,
            // items and tree stay as they were.
            if (DialogResult.OK != this.OpenCSVFileDialog.ShowDialog())
            {
                return;
            }

            try
            {
                pcon_items.Clear();

                // ProcesspConFile is called back for each line of the file, which is read with
                // Encoding.Default.
                Controllers.CSVController.Load(OpenCSVFileDialog.FileName,
                    ProcesspConFile,
                    System.Text.Encoding.Default);

                // If translation throws, _rows and the tree keep the previous rows while
                // pcon_items already holds the new file's items.
                _rows = ApplicationController.TranslatepConItemsToAdminArticles(pcon_items.ToArray());

                PopulateTree(_rows);

                // Set only once the file has loaded, so that a file that fails keeps the last file
                // with its rows.
                ImportpConOrderVM.OrderFile = this.OpenCSVFileDialog.FileName;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Fel", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Handles one CSV line: column 0 is the position, 1 the article id and 2 the quantity.
        /// Empty lines and lines with a blank position add nothing.
        /// </summary>
        private void ProcesspConFile(int lineNo, string[] cols, string[] values)
        {
            if (values.Length == 0)
            {
                return;
            }

            var new_item = new pConOrderImport.Models.pConItem
            {
                Position = values[0],
                
            };

            if (String.IsNullOrWhiteSpace(new_item.Position))
            {
                // This is most likely a totalsummary row. Break
                return;
            }

            new_item.ArticleId = values[1];

            double result;
            // Dots become the current culture's decimal separator, so "2.5" parses as 2.5 even
            // where the separator is a comma. If parsing fails, Quantity stays null but the item
            // is still added.
            if (Double.TryParse(values[2].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out result))
            {
                new_item.Quantity = result;
            }
            pcon_items.Add(new_item);
        }

        private void ImportOrderDialog_Load(object sender, EventArgs e)
        {
            InitUI();
        }

        /// <summary>
        /// Labels the form and the create button from the document kind's description. It binds the
        /// read-only customer and file boxes to CustomerInfo and OrderFileNameOnly on the view
        /// model through VMBS.
        /// </summary>
        private void InitUI()
        {
            // The designer only gives VMBS the view model type; this points it at the current
            // instance so the bindings below read its values.
            this.VMBS.DataSource = ImportpConOrderVM;
            this.KindOfDocumentLabel.Text = ImportpConOrderVM.KindOfDocument.GetDescription();
            this.CreateOrderButton.Text = "Skapa " + ImportpConOrderVM.KindOfDocument.GetDescription();
            this.CustomerTB.DataBindings.Add("Text", VMBS, "CustomerInfo", false, DataSourceUpdateMode.OnPropertyChanged);
            this.pConFileTB.DataBindings.Add("Text", VMBS, "OrderFileNameOnly", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Clears the tree and adds a top-level node for each row in _rows that has no ParentId.
        /// Parcel heads also get their children through RefreshChildren. BeginUpdate and EndUpdate
        /// in try/finally stop redraws during the rebuild and resume them even on error.
        /// </summary>
        private void PopulateTree(AdminOrderRow[] rows)
        {
            try
            {
                this.ArticlesTree.BeginUpdate();
                this.ArticlesTree.Nodes.Clear();

                var head_rows = _rows.Where(w => !w.ParentId.HasValue).ToArray();
                foreach (var row in head_rows)
                {
                    var new_node = this.ArticlesTree.Nodes.Add(row.DisplayText);
                    // The row is kept in Tag so the selection and production-method handlers can
                    // get it back from the node.
                    new_node.Tag = row;
                    if (row.IsParcelHead)
                    {
                        RefreshChildren(new_node);
                    }
                }
            }
            finally
            {
                this.ArticlesTree.EndUpdate();
            }
        }

        /// <summary>
        /// Re-reads the node's row from Tag and refreshes its text. It then replaces its child
        /// nodes with the rows in _rows whose ParentId equals that row's Id, and expands it. Only
        /// one level is built; children of children get no nodes here.
        /// </summary>
        private void RefreshChildren(TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            AdminOrderRow the_row = node.Tag as AdminOrderRow;
            node.Text = the_row.DisplayText;

            var children = _rows.Where(w => w.ParentId == the_row.Id).ToArray();

            node.Nodes.Clear();
            foreach (var child in children)
            {
                node.Nodes.Add(child.DisplayText).Tag = child;
            }

            node.Expand();
        }

        /// <summary>
        /// Asks ApplicationController for a new row set when a different production method is
        /// picked for the selected row, then rebuilds that node's children. It returns early with
        /// no selected row, no selected item or an unchanged method. Because of that, the
        /// preselection in ArticlesTree_AfterSelect does not trigger a change.
        /// </summary>
        private void ProductionMethodCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            // The earlier wait-cursor state is saved so finally restores it rather than just
            // switching it off.
            var current_wait_cursor = Application.UseWaitCursor;
            try
            {
                var selected_row = ArticlesTree.SelectedNode?.Tag as AdminOrderRow;
                if (selected_row == null)
                {
                    return;
                }

                if (ProductionMethodCombo.SelectedItem == null)
                {
                    return;
                }

                var production_method = ProductionMethodCombo.SelectedItem?.ToString();
                if (selected_row.ProductionMethod == production_method)
                {
                    //Nothing to do
                    return;
                }

                Application.UseWaitCursor = true;
                // DoEvents lets the wait cursor appear before the blocking call below.
                Application.DoEvents();
                var new_rows = ApplicationController.ChangeProductionMethodFor(selected_row, production_method, _rows);
                this._rows = new_rows;

                RefreshChildren(ArticlesTree.SelectedNode);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Fel", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                Application.UseWaitCursor = current_wait_cursor;
            }
        }

        /// <summary>
        /// Fills the combo with the selected row's available methods and preselects its current
        /// one. If there are none, it disables the label and combo and empties the list. IndexOf
        /// gives -1 when the current method is not in the list, which leaves nothing selected.
        /// </summary>
        private void ArticlesTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var selected_row = ArticlesTree.SelectedNode?.Tag as AdminOrderRow;

            if (selected_row == null
                || selected_row.AvailibleProductionMethods == null
                || !selected_row.AvailibleProductionMethods.Any())
            {
                this.ProductionMethodLabel.Enabled = false;
                this.ProductionMethodCombo.Items.Clear();
                this.ProductionMethodCombo.Enabled = false;
                return;
            }
            this.ProductionMethodLabel.Enabled = true;
            this.ProductionMethodCombo.Enabled = true;
            this.ProductionMethodCombo.Items.Clear();
            this.ProductionMethodCombo.Items.AddRange(selected_row.AvailibleProductionMethods);

            int index = Array.IndexOf(selected_row.AvailibleProductionMethods, selected_row.ProductionMethod);
            this.ProductionMethodCombo.SelectedIndex = index;
        }

        private void SelectFileTimer_Tick(object sender, EventArgs e)
        {
            // Stopped before opening the picker, because the modal dialog keeps pumping messages
            // and the timer would otherwise fire again. The 50 ms delay started in Shown lets the
            // form appear first.
            this.SelectFileTimer.Stop();
            this.SelectFileButton_Click(this, new EventArgs());
        }

        private void ImportOrderDialog_Shown(object sender, EventArgs e)
        {
            this.SelectFileTimer.Start();
        }

        /// <summary>
        /// Creates an order or offer in Admin from _rows for the view model's customer, archives
        /// the imported file and shows the new number. It then closes the dialog with OK. Any
        /// exception, including one for an unhandled document kind, shows an error box and leaves
        /// the dialog open.
        /// </summary>
        private void CreateOrderButton_Click(object sender, EventArgs e)
        {
            try
            {
                long result_number = 0;

                switch (this.ImportpConOrderVM.KindOfDocument)
                {
                    case DocumentKind.Order:
                        result_number = ApplicationController.CreateOrderInAdmin(ImportpConOrderVM.CustomerNumber, _rows);
                        break;
                    case DocumentKind.Offer:
                        result_number = ApplicationController.CreateOfferInAdmin(ImportpConOrderVM.CustomerNumber, _rows);
                        break;
                    default:
                        throw new Exception(String.Format("Dokumenttypen {0} hanteras inte i applikationen.",
                            this.ImportpConOrderVM.KindOfDocument));

                }

                ApplicationController.ArchiveThisFile(ImportpConOrderVM.OrderFile);

             
                MessageBox.Show(String.Format("{0} \"{1}\" har skapats.", 
                    this.ImportpConOrderVM.KindOfDocument.GetDescription(),
                    result_number),
                    this.ImportpConOrderVM.KindOfDocument.GetDescription() + " skapad",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // Setting DialogResult on a modal form closes it; the button itself has
                // DialogResult.None so a failed attempt keeps the dialog open.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Fel", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
    }
}
