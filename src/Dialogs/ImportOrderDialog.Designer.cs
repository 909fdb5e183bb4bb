namespace pConOrderImport.Dialogs
{
    partial class ImportOrderDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CustomerLabel = new System.Windows.Forms.Label();
            this.CustomerTB = new System.Windows.Forms.TextBox();
            this.pConFileLabel = new System.Windows.Forms.Label();
            this.pConFileTB = new System.Windows.Forms.TextBox();
            this.SelectFileButton = new System.Windows.Forms.Button();
            this.OpenCSVFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.ArticlesLabel = new System.Windows.Forms.Label();
            this.ArticlesTree = new System.Windows.Forms.TreeView();
            this.ProductionMethodLabel = new System.Windows.Forms.Label();
            this.ProductionMethodCombo = new System.Windows.Forms.ComboBox();
            this.SelectFileTimer = new System.Windows.Forms.Timer(this.components);
            this.CreateOrderButton = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.VMBS = new System.Windows.Forms.BindingSource(this.components);
            this.KindOfDocumentLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.VMBS)).BeginInit();
            this.SuspendLayout();
            // 
            // CustomerLabel
            // 
            this.CustomerLabel.AutoSize = true;
            this.CustomerLabel.Location = new System.Drawing.Point(12, 12);
            this.CustomerLabel.Name = "CustomerLabel";
            this.CustomerLabel.Size = new System.Drawing.Size(35, 15);
            this.CustomerLabel.TabIndex = 0;
            this.CustomerLabel.Text = "&Kund";
            // 
            // CustomerTB
            // 
            this.CustomerTB.Location = new System.Drawing.Point(15, 30);
            this.CustomerTB.Multiline = true;
            this.CustomerTB.Name = "CustomerTB";
            this.CustomerTB.ReadOnly = true;
            this.CustomerTB.Size = new System.Drawing.Size(364, 52);
            this.CustomerTB.TabIndex = 1;
            this.CustomerTB.Text = "Kundnummer, Namn\r\nOrgnummer";
            // 
            // pConFileLabel
            // 
            this.pConFileLabel.AutoSize = true;
            this.pConFileLabel.Location = new System.Drawing.Point(400, 12);
            this.pConFileLabel.Name = "pConFileLabel";
            this.pConFileLabel.Size = new System.Drawing.Size(51, 15);
            this.pConFileLabel.TabIndex = 2;
            this.pConFileLabel.Text = "&pCon-fil";
            // 
            // pConFileTB
            // 
            this.pConFileTB.Location = new System.Drawing.Point(403, 30);
            this.pConFileTB.Name = "pConFileTB";
            this.pConFileTB.ReadOnly = true;
            this.pConFileTB.Size = new System.Drawing.Size(200, 23);
            this.pConFileTB.TabIndex = 3;
            // 
            // SelectFileButton
            // 
            this.SelectFileButton.Location = new System.Drawing.Point(522, 59);
            this.SelectFileButton.Name = "SelectFileButton";
            this.SelectFileButton.Size = new System.Drawing.Size(75, 23);
            this.SelectFileButton.TabIndex = 4;
            this.SelectFileButton.Text = "V&älj";
            this.SelectFileButton.UseVisualStyleBackColor = true;
            this.SelectFileButton.Click += new System.EventHandler(this.SelectFileButton_Click);
            // 
            // OpenCSVFileDialog
            // 
            this.OpenCSVFileDialog.DefaultExt = "csv";
            this.OpenCSVFileDialog.Filter = "p.Con Order (*.csv)|*.csv";
            // 
            // ArticlesLabel
            // 
            this.ArticlesLabel.AutoSize = true;
            this.ArticlesLabel.Location = new System.Drawing.Point(12, 141);
            this.ArticlesLabel.Name = "ArticlesLabel";
            this.ArticlesLabel.Size = new System.Drawing.Size(45, 15);
            this.ArticlesLabel.TabIndex = 5;
            this.ArticlesLabel.Text = "&Artiklar";
            // 
            // ArticlesTree
            // 
            this.ArticlesTree.HideSelection = false;
            this.ArticlesTree.Location = new System.Drawing.Point(15, 159);
            this.ArticlesTree.Name = "ArticlesTree";
            this.ArticlesTree.Size = new System.Drawing.Size(400, 300);
            this.ArticlesTree.TabIndex = 6;
            this.ArticlesTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ArticlesTree_AfterSelect);
            // 
            // ProductionMethodLabel
            // 
            this.ProductionMethodLabel.AutoSize = true;
            this.ProductionMethodLabel.Location = new System.Drawing.Point(421, 159);
            this.ProductionMethodLabel.Name = "ProductionMethodLabel";
            this.ProductionMethodLabel.Size = new System.Drawing.Size(106, 15);
            this.ProductionMethodLabel.TabIndex = 7;
            this.ProductionMethodLabel.Text = "&Produktionsmetod";
            // 
            // ProductionMethodCombo
            // 
            this.ProductionMethodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProductionMethodCombo.FormattingEnabled = true;
            this.ProductionMethodCombo.Location = new System.Drawing.Point(424, 177);
            this.ProductionMethodCombo.Name = "ProductionMethodCombo";
            this.ProductionMethodCombo.Size = new System.Drawing.Size(121, 23);
            this.ProductionMethodCombo.TabIndex = 8;
            this.ProductionMethodCombo.SelectedValueChanged += new System.EventHandler(this.ProductionMethodCombo_SelectedValueChanged);
            // 
            // SelectFileTimer
            // 
            this.SelectFileTimer.Interval = 50;
            this.SelectFileTimer.Tick += new System.EventHandler(this.SelectFileTimer_Tick);
            // 
            // CreateOrderButton
            // 
            this.CreateOrderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CreateOrderButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.CreateOrderButton.Location = new System.Drawing.Point(416, 466);
            this.CreateOrderButton.Name = "CreateOrderButton";
            this.CreateOrderButton.Size = new System.Drawing.Size(100, 23);
            this.CreateOrderButton.TabIndex = 9;
            this.CreateOrderButton.Text = "&Spara order";
            this.CreateOrderButton.UseVisualStyleBackColor = true;
            this.CreateOrderButton.Click += new System.EventHandler(this.CreateOrderButton_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(522, 466);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(100, 23);
            this.CancelBtn.TabIndex = 10;
            this.CancelBtn.Text = "Avbryt";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // VMBS
            // 
            this.VMBS.DataSource = typeof(pConOrderImport.Models.ImportpConOrderViewModel);
            // 
            // KindOfDocumentLabel
            // 
            this.KindOfDocumentLabel.AutoSize = true;
            this.KindOfDocumentLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KindOfDocumentLabel.Location = new System.Drawing.Point(12, 116);
            this.KindOfDocumentLabel.Name = "KindOfDocumentLabel";
            this.KindOfDocumentLabel.Size = new System.Drawing.Size(53, 21);
            this.KindOfDocumentLabel.TabIndex = 11;
            this.KindOfDocumentLabel.Text = "Order";
            // 
            // ImportOrderDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(634, 501);
            this.Controls.Add(this.KindOfDocumentLabel);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.CreateOrderButton);
            this.Controls.Add(this.ProductionMethodCombo);
            this.Controls.Add(this.ProductionMethodLabel);
            this.Controls.Add(this.ArticlesTree);
            this.Controls.Add(this.ArticlesLabel);
            this.Controls.Add(this.SelectFileButton);
            this.Controls.Add(this.pConFileTB);
            this.Controls.Add(this.pConFileLabel);
            this.Controls.Add(this.CustomerTB);
            this.Controls.Add(this.CustomerLabel);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ImportOrderDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Importera pCon-fil";
            this.Load += new System.EventHandler(this.ImportOrderDialog_Load);
            this.Shown += new System.EventHandler(this.ImportOrderDialog_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.VMBS)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.BindingSource VMBS;
        private System.Windows.Forms.Label CustomerLabel;
        private System.Windows.Forms.TextBox CustomerTB;
        private System.Windows.Forms.Label pConFileLabel;
        private System.Windows.Forms.TextBox pConFileTB;
        private System.Windows.Forms.Button SelectFileButton;
        private System.Windows.Forms.OpenFileDialog OpenCSVFileDialog;
        private System.Windows.Forms.Label ArticlesLabel;
        private System.Windows.Forms.TreeView ArticlesTree;
        private System.Windows.Forms.Label ProductionMethodLabel;
        private System.Windows.Forms.ComboBox ProductionMethodCombo;
        private System.Windows.Forms.Timer SelectFileTimer;
        private System.Windows.Forms.Button CreateOrderButton;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Label KindOfDocumentLabel;
    }
}
