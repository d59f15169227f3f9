namespace selviZa
{
    partial class FilterDialog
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
            this.radioAll = new System.Windows.Forms.RadioButton();
            this.radioUntagged = new System.Windows.Forms.RadioButton();
            this.radioTags = new System.Windows.Forms.RadioButton();
            this.buttonTags = new System.Windows.Forms.Button();
            this.labelTags = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.dateFrom = new System.Windows.Forms.DateTimePicker();
            this.dateTo = new System.Windows.Forms.DateTimePicker();
            this.labelNumber = new System.Windows.Forms.Label();
            this.numericLow = new System.Windows.Forms.NumericUpDown();
            this.numericHigh = new System.Windows.Forms.NumericUpDown();
            this.labelTo1 = new System.Windows.Forms.Label();
            this.labelTo2 = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.textTitle = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radioAll
            // 
            this.radioAll.Location = new System.Drawing.Point(12, 12);
            this.radioAll.Name = "radioAll";
            this.radioAll.Size = new System.Drawing.Size(90, 20);
            this.radioAll.TabIndex = 0;
            this.radioAll.Text = "All notes";
            // 
            // radioUntagged
            // 
            this.radioUntagged.Location = new System.Drawing.Point(108, 12);
            this.radioUntagged.Name = "radioUntagged";
            this.radioUntagged.Size = new System.Drawing.Size(100, 20);
            this.radioUntagged.TabIndex = 1;
            this.radioUntagged.Text = "Without tag";
            // 
            // radioTags
            // 
            this.radioTags.Location = new System.Drawing.Point(214, 12);
            this.radioTags.Name = "radioTags";
            this.radioTags.Size = new System.Drawing.Size(60, 20);
            this.radioTags.TabIndex = 2;
            this.radioTags.Text = "Tags";
            // 
            // buttonTags
            // 
            this.buttonTags.Location = new System.Drawing.Point(280, 10);
            this.buttonTags.Name = "buttonTags";
            this.buttonTags.Size = new System.Drawing.Size(75, 23);
            this.buttonTags.TabIndex = 3;
            this.buttonTags.Text = "Choose...";
            this.buttonTags.Click += new System.EventHandler(this.buttonTags_Click);
            // 
            // labelTags
            // 
            this.labelTags.Location = new System.Drawing.Point(12, 40);
            this.labelTags.Name = "labelTags";
            this.labelTags.Size = new System.Drawing.Size(343, 16);
            this.labelTags.AutoEllipsis = true;
            // 
            // labelDate
            // 
            this.labelDate.Location = new System.Drawing.Point(12, 68);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(90, 16);
            this.labelDate.Text = "Last update";
            // 
            // dateFrom
            // 
            this.dateFrom.Location = new System.Drawing.Point(108, 64);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(110, 20);
            this.dateFrom.TabIndex = 6;
            this.dateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // dateTo
            // 
            this.dateTo.Location = new System.Drawing.Point(245, 64);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(110, 20);
            this.dateTo.TabIndex = 7;
            this.dateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // labelNumber
            // 
            this.labelNumber.Location = new System.Drawing.Point(12, 98);
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Size = new System.Drawing.Size(90, 16);
            this.labelNumber.Text = "Number";
            // 
            // numericLow
            // 
            this.numericLow.Location = new System.Drawing.Point(108, 94);
            this.numericLow.Name = "numericLow";
            this.numericLow.Size = new System.Drawing.Size(110, 20);
            this.numericLow.TabIndex = 9;
            this.numericLow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericLow.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            // 
            // numericHigh
            // 
            this.numericHigh.Location = new System.Drawing.Point(245, 94);
            this.numericHigh.Name = "numericHigh";
            this.numericHigh.Size = new System.Drawing.Size(110, 20);
            this.numericHigh.TabIndex = 10;
            this.numericHigh.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericHigh.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            // 
            // labelTo1
            // 
            this.labelTo1.Location = new System.Drawing.Point(224, 68);
            this.labelTo1.Name = "labelTo1";
            this.labelTo1.Size = new System.Drawing.Size(18, 16);
            this.labelTo1.Text = "to";
            // 
            // labelTo2
            // 
            this.labelTo2.Location = new System.Drawing.Point(224, 98);
            this.labelTo2.Name = "labelTo2";
            this.labelTo2.Size = new System.Drawing.Size(18, 16);
            this.labelTo2.Text = "to";
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(12, 128);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(90, 16);
            this.labelTitle.Text = "Title holds";
            // 
            // textTitle
            // 
            this.textTitle.Location = new System.Drawing.Point(108, 124);
            this.textTitle.Name = "textTitle";
            this.textTitle.Size = new System.Drawing.Size(247, 20);
            this.textTitle.TabIndex = 14;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(199, 158);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 15;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(280, 158);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 16;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Text = "Cancel";
            // 
            // FilterDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(367, 193);
            this.Controls.Add(this.radioAll);
            this.Controls.Add(this.radioUntagged);
            this.Controls.Add(this.radioTags);
            this.Controls.Add(this.buttonTags);
            this.Controls.Add(this.labelTags);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.dateFrom);
            this.Controls.Add(this.dateTo);
            this.Controls.Add(this.labelNumber);
            this.Controls.Add(this.numericLow);
            this.Controls.Add(this.numericHigh);
            this.Controls.Add(this.labelTo1);
            this.Controls.Add(this.labelTo2);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textTitle);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.RadioButton radioAll;
        internal System.Windows.Forms.RadioButton radioUntagged;
        internal System.Windows.Forms.RadioButton radioTags;
        private System.Windows.Forms.Button buttonTags;
        private System.Windows.Forms.Label labelTags;
        private System.Windows.Forms.Label labelDate;
        internal System.Windows.Forms.DateTimePicker dateFrom;
        internal System.Windows.Forms.DateTimePicker dateTo;
        private System.Windows.Forms.Label labelNumber;
        internal System.Windows.Forms.NumericUpDown numericLow;
        internal System.Windows.Forms.NumericUpDown numericHigh;
        private System.Windows.Forms.Label labelTo1;
        private System.Windows.Forms.Label labelTo2;
        private System.Windows.Forms.Label labelTitle;
        internal System.Windows.Forms.TextBox textTitle;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
