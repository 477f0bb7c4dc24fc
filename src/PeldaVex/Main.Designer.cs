namespace PeldaVex
{
    public partial class Main : Form
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            directoryTreeView = new TreeView();
            bodySplitContainer = new SplitContainer();
            subSplitContainer = new SplitContainer();
            changerTabControl = new TabControl();
            renameTabPage = new TabPage();
            beforeNameRegexTextBox = new TextBox();
            afterNameRegexTextBox = new TextBox();
            label2 = new Label();
            label1 = new Label();
            dateTimeChangeTabPage = new TabPage();
            calcSubRadioButton = new RadioButton();
            calcAddRadioButton = new RadioButton();
            calcNoneRadioButton = new RadioButton();
            calcTimeDateTimePicker = new DateTimePicker();
            timeDateTimePicker = new DateTimePicker();
            dateDateTimePicker = new DateTimePicker();
            updateDateTimeCheckBox = new CheckBox();
            accessDateTimeCheckBox = new CheckBox();
            createDateTimeCheckBox = new CheckBox();
            fileListView = new ListView();
            name = new ColumnHeader();
            status = new ColumnHeader();
            createDateTime = new ColumnHeader();
            updateDateTime = new ColumnHeader();
            accessDateTime = new ColumnHeader();
            commandTableLayoutPanel = new TableLayoutPanel();
            executeButton = new Button();
            previewButton = new Button();
            filterNameRegexTextBox = new TextBox();
            label3 = new Label();
            directoryTextBox = new TextBox();
            ((System.ComponentModel.ISupportInitialize)bodySplitContainer).BeginInit();
            bodySplitContainer.Panel1.SuspendLayout();
            bodySplitContainer.Panel2.SuspendLayout();
            bodySplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)subSplitContainer).BeginInit();
            subSplitContainer.Panel1.SuspendLayout();
            subSplitContainer.Panel2.SuspendLayout();
            subSplitContainer.SuspendLayout();
            changerTabControl.SuspendLayout();
            renameTabPage.SuspendLayout();
            dateTimeChangeTabPage.SuspendLayout();
            commandTableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // directoryTreeView
            // 
            directoryTreeView.Dock = DockStyle.Fill;
            directoryTreeView.HideSelection = false;
            directoryTreeView.Location = new Point(0, 0);
            directoryTreeView.Name = "directoryTreeView";
            directoryTreeView.Size = new Size(165, 427);
            directoryTreeView.TabIndex = 2;
            directoryTreeView.BeforeExpand += directoryTreeView_BeforeExpand;
            directoryTreeView.AfterSelect += directoryTreeView_AfterSelect;
            // 
            // bodySplitContainer
            // 
            bodySplitContainer.Dock = DockStyle.Fill;
            bodySplitContainer.Location = new Point(0, 23);
            bodySplitContainer.Name = "bodySplitContainer";
            // 
            // bodySplitContainer.Panel1
            // 
            bodySplitContainer.Panel1.Controls.Add(directoryTreeView);
            bodySplitContainer.Panel1MinSize = 100;
            // 
            // bodySplitContainer.Panel2
            // 
            bodySplitContainer.Panel2.Controls.Add(subSplitContainer);
            bodySplitContainer.Size = new Size(800, 427);
            bodySplitContainer.SplitterDistance = 165;
            bodySplitContainer.TabIndex = 1;
            // 
            // subSplitContainer
            // 
            subSplitContainer.Dock = DockStyle.Fill;
            subSplitContainer.Location = new Point(0, 0);
            subSplitContainer.Name = "subSplitContainer";
            subSplitContainer.Orientation = Orientation.Horizontal;
            // 
            // subSplitContainer.Panel1
            // 
            subSplitContainer.Panel1.Controls.Add(changerTabControl);
            subSplitContainer.Panel1MinSize = 100;
            // 
            // subSplitContainer.Panel2
            // 
            subSplitContainer.Panel2.Controls.Add(fileListView);
            subSplitContainer.Panel2.Controls.Add(commandTableLayoutPanel);
            subSplitContainer.Size = new Size(631, 427);
            subSplitContainer.SplitterDistance = 213;
            subSplitContainer.TabIndex = 1;
            // 
            // changerTabControl
            // 
            changerTabControl.Controls.Add(renameTabPage);
            changerTabControl.Controls.Add(dateTimeChangeTabPage);
            changerTabControl.Dock = DockStyle.Fill;
            changerTabControl.Location = new Point(0, 0);
            changerTabControl.Name = "changerTabControl";
            changerTabControl.SelectedIndex = 0;
            changerTabControl.Size = new Size(631, 213);
            changerTabControl.TabIndex = 0;
            // 
            // renameTabPage
            // 
            renameTabPage.Controls.Add(beforeNameRegexTextBox);
            renameTabPage.Controls.Add(afterNameRegexTextBox);
            renameTabPage.Controls.Add(label2);
            renameTabPage.Controls.Add(label1);
            renameTabPage.Location = new Point(4, 24);
            renameTabPage.Name = "renameTabPage";
            renameTabPage.Padding = new Padding(3);
            renameTabPage.Size = new Size(623, 185);
            renameTabPage.TabIndex = 0;
            renameTabPage.Text = "リネーム";
            renameTabPage.UseVisualStyleBackColor = true;
            // 
            // beforeNameRegexTextBox
            // 
            beforeNameRegexTextBox.Location = new Point(125, 4);
            beforeNameRegexTextBox.Name = "beforeNameRegexTextBox";
            beforeNameRegexTextBox.Size = new Size(253, 23);
            beforeNameRegexTextBox.TabIndex = 11;
            // 
            // afterNameRegexTextBox
            // 
            afterNameRegexTextBox.Location = new Point(125, 33);
            afterNameRegexTextBox.Name = "afterNameRegexTextBox";
            afterNameRegexTextBox.Size = new Size(253, 23);
            afterNameRegexTextBox.TabIndex = 12;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(4, 36);
            label2.Name = "label2";
            label2.Size = new Size(115, 15);
            label2.TabIndex = 0;
            label2.Text = "変更後（正規表現）";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(4, 7);
            label1.Name = "label1";
            label1.Size = new Size(115, 15);
            label1.TabIndex = 0;
            label1.Text = "変更前（正規表現）";
            // 
            // dateTimeChangeTabPage
            // 
            dateTimeChangeTabPage.Controls.Add(calcSubRadioButton);
            dateTimeChangeTabPage.Controls.Add(calcAddRadioButton);
            dateTimeChangeTabPage.Controls.Add(calcNoneRadioButton);
            dateTimeChangeTabPage.Controls.Add(calcTimeDateTimePicker);
            dateTimeChangeTabPage.Controls.Add(timeDateTimePicker);
            dateTimeChangeTabPage.Controls.Add(dateDateTimePicker);
            dateTimeChangeTabPage.Controls.Add(updateDateTimeCheckBox);
            dateTimeChangeTabPage.Controls.Add(accessDateTimeCheckBox);
            dateTimeChangeTabPage.Controls.Add(createDateTimeCheckBox);
            dateTimeChangeTabPage.Location = new Point(4, 24);
            dateTimeChangeTabPage.Name = "dateTimeChangeTabPage";
            dateTimeChangeTabPage.Padding = new Padding(3);
            dateTimeChangeTabPage.Size = new Size(623, 185);
            dateTimeChangeTabPage.TabIndex = 1;
            dateTimeChangeTabPage.Text = "日時変更";
            dateTimeChangeTabPage.UseVisualStyleBackColor = true;
            // 
            // calcSubRadioButton
            // 
            calcSubRadioButton.AutoSize = true;
            calcSubRadioButton.Location = new Point(231, 53);
            calcSubRadioButton.Name = "calcSubRadioButton";
            calcSubRadioButton.Size = new Size(70, 19);
            calcSubRadioButton.TabIndex = 28;
            calcSubRadioButton.Text = "右を減算";
            calcSubRadioButton.UseVisualStyleBackColor = true;
            // 
            // calcAddRadioButton
            // 
            calcAddRadioButton.AutoSize = true;
            calcAddRadioButton.Location = new Point(231, 28);
            calcAddRadioButton.Name = "calcAddRadioButton";
            calcAddRadioButton.Size = new Size(70, 19);
            calcAddRadioButton.TabIndex = 27;
            calcAddRadioButton.Text = "右を加算";
            calcAddRadioButton.UseVisualStyleBackColor = true;
            // 
            // calcNoneRadioButton
            // 
            calcNoneRadioButton.AutoSize = true;
            calcNoneRadioButton.Checked = true;
            calcNoneRadioButton.Location = new Point(231, 4);
            calcNoneRadioButton.Name = "calcNoneRadioButton";
            calcNoneRadioButton.Size = new Size(89, 19);
            calcNoneRadioButton.TabIndex = 26;
            calcNoneRadioButton.TabStop = true;
            calcNoneRadioButton.Text = "加減算しない";
            calcNoneRadioButton.UseVisualStyleBackColor = true;
            // 
            // calcTimeDateTimePicker
            // 
            calcTimeDateTimePicker.CustomFormat = "HH:mm:ss";
            calcTimeDateTimePicker.Format = DateTimePickerFormat.Custom;
            calcTimeDateTimePicker.Location = new Point(326, 4);
            calcTimeDateTimePicker.Name = "calcTimeDateTimePicker";
            calcTimeDateTimePicker.ShowUpDown = true;
            calcTimeDateTimePicker.Size = new Size(127, 23);
            calcTimeDateTimePicker.TabIndex = 29;
            // 
            // timeDateTimePicker
            // 
            timeDateTimePicker.CustomFormat = "HH:mm:ss";
            timeDateTimePicker.Format = DateTimePickerFormat.Custom;
            timeDateTimePicker.Location = new Point(97, 33);
            timeDateTimePicker.Name = "timeDateTimePicker";
            timeDateTimePicker.ShowUpDown = true;
            timeDateTimePicker.Size = new Size(127, 23);
            timeDateTimePicker.TabIndex = 25;
            // 
            // dateDateTimePicker
            // 
            dateDateTimePicker.CustomFormat = "yyyy/MM/dd";
            dateDateTimePicker.Format = DateTimePickerFormat.Custom;
            dateDateTimePicker.Location = new Point(97, 4);
            dateDateTimePicker.Name = "dateDateTimePicker";
            dateDateTimePicker.Size = new Size(127, 23);
            dateDateTimePicker.TabIndex = 24;
            // 
            // updateDateTimeCheckBox
            // 
            updateDateTimeCheckBox.AutoSize = true;
            updateDateTimeCheckBox.Location = new Point(4, 29);
            updateDateTimeCheckBox.Name = "updateDateTimeCheckBox";
            updateDateTimeCheckBox.Size = new Size(74, 19);
            updateDateTimeCheckBox.TabIndex = 22;
            updateDateTimeCheckBox.Text = "更新日時";
            updateDateTimeCheckBox.UseVisualStyleBackColor = true;
            // 
            // accessDateTimeCheckBox
            // 
            accessDateTimeCheckBox.AutoSize = true;
            accessDateTimeCheckBox.Location = new Point(4, 54);
            accessDateTimeCheckBox.Name = "accessDateTimeCheckBox";
            accessDateTimeCheckBox.Size = new Size(87, 19);
            accessDateTimeCheckBox.TabIndex = 23;
            accessDateTimeCheckBox.Text = "アクセス日時";
            accessDateTimeCheckBox.UseVisualStyleBackColor = true;
            // 
            // createDateTimeCheckBox
            // 
            createDateTimeCheckBox.AutoSize = true;
            createDateTimeCheckBox.Location = new Point(4, 4);
            createDateTimeCheckBox.Name = "createDateTimeCheckBox";
            createDateTimeCheckBox.Size = new Size(74, 19);
            createDateTimeCheckBox.TabIndex = 21;
            createDateTimeCheckBox.Text = "作成日時";
            createDateTimeCheckBox.UseVisualStyleBackColor = true;
            // 
            // fileListView
            // 
            fileListView.Columns.AddRange(new ColumnHeader[] { name, status, createDateTime, updateDateTime, accessDateTime });
            fileListView.Dock = DockStyle.Fill;
            fileListView.HideSelection = false;
            fileListView.Location = new Point(0, 60);
            fileListView.Name = "fileListView";
            fileListView.Size = new Size(631, 150);
            fileListView.TabIndex = 103;
            fileListView.UseCompatibleStateImageBehavior = false;
            fileListView.View = View.Details;
            fileListView.ColumnClick += fileListView_ColumnClick;
            // 
            // name
            // 
            name.Text = "名前";
            name.Width = 144;
            // 
            // status
            // 
            status.Text = "状態";
            status.Width = 48;
            // 
            // createDateTime
            // 
            createDateTime.Text = "作成日時";
            createDateTime.Width = 128;
            // 
            // updateDateTime
            // 
            updateDateTime.Text = "更新日時";
            updateDateTime.Width = 128;
            // 
            // accessDateTime
            // 
            accessDateTime.Text = "アクセス日時";
            accessDateTime.Width = 128;
            // 
            // commandTableLayoutPanel
            // 
            commandTableLayoutPanel.ColumnCount = 2;
            commandTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            commandTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            commandTableLayoutPanel.Controls.Add(executeButton, 1, 1);
            commandTableLayoutPanel.Controls.Add(previewButton, 0, 1);
            commandTableLayoutPanel.Controls.Add(filterNameRegexTextBox, 1, 0);
            commandTableLayoutPanel.Controls.Add(label3, 0, 0);
            commandTableLayoutPanel.Dock = DockStyle.Top;
            commandTableLayoutPanel.Location = new Point(0, 0);
            commandTableLayoutPanel.Name = "commandTableLayoutPanel";
            commandTableLayoutPanel.RowCount = 2;
            commandTableLayoutPanel.RowStyles.Add(new RowStyle());
            commandTableLayoutPanel.RowStyles.Add(new RowStyle());
            commandTableLayoutPanel.Size = new Size(631, 60);
            commandTableLayoutPanel.TabIndex = 1;
            // 
            // executeButton
            // 
            executeButton.Dock = DockStyle.Fill;
            executeButton.Location = new Point(318, 32);
            executeButton.Name = "executeButton";
            executeButton.Size = new Size(310, 25);
            executeButton.TabIndex = 103;
            executeButton.Text = "実行";
            executeButton.UseVisualStyleBackColor = true;
            executeButton.Click += executeButton_Click;
            // 
            // previewButton
            // 
            previewButton.Dock = DockStyle.Fill;
            previewButton.Location = new Point(3, 32);
            previewButton.Name = "previewButton";
            previewButton.Size = new Size(309, 25);
            previewButton.TabIndex = 102;
            previewButton.Text = "プレビュー";
            previewButton.UseVisualStyleBackColor = true;
            previewButton.Click += previewButton_Click;
            // 
            // filterNameRegexTextBox
            // 
            filterNameRegexTextBox.Dock = DockStyle.Fill;
            filterNameRegexTextBox.Location = new Point(318, 3);
            filterNameRegexTextBox.Name = "filterNameRegexTextBox";
            filterNameRegexTextBox.Size = new Size(310, 23);
            filterNameRegexTextBox.TabIndex = 101;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Location = new Point(139, 7);
            label3.Name = "label3";
            label3.Size = new Size(173, 15);
            label3.TabIndex = 104;
            label3.Text = "処理対象ファイル名（正規表現）";
            // 
            // directoryTextBox
            // 
            directoryTextBox.Dock = DockStyle.Top;
            directoryTextBox.Location = new Point(0, 0);
            directoryTextBox.Name = "directoryTextBox";
            directoryTextBox.Size = new Size(800, 23);
            directoryTextBox.TabIndex = 1;
            directoryTextBox.KeyUp += directoryTextBox_KeyUp;
            // 
            // Main
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Controls.Add(bodySplitContainer);
            Controls.Add(directoryTextBox);
            MinimumSize = new Size(640, 480);
            Name = "Main";
            Text = "Form1";
            FormClosed += Main_FormClosed;
            Load += Main_Load;
            SizeChanged += Main_SizeChanged;
            bodySplitContainer.Panel1.ResumeLayout(false);
            bodySplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bodySplitContainer).EndInit();
            bodySplitContainer.ResumeLayout(false);
            subSplitContainer.Panel1.ResumeLayout(false);
            subSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)subSplitContainer).EndInit();
            subSplitContainer.ResumeLayout(false);
            changerTabControl.ResumeLayout(false);
            renameTabPage.ResumeLayout(false);
            renameTabPage.PerformLayout();
            dateTimeChangeTabPage.ResumeLayout(false);
            dateTimeChangeTabPage.PerformLayout();
            commandTableLayoutPanel.ResumeLayout(false);
            commandTableLayoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TreeView directoryTreeView;
        private System.Windows.Forms.SplitContainer bodySplitContainer;
        private System.Windows.Forms.TabControl changerTabControl;
        private System.Windows.Forms.TabPage renameTabPage;
        private System.Windows.Forms.TabPage dateTimeChangeTabPage;
        private System.Windows.Forms.TextBox directoryTextBox;
        private System.Windows.Forms.SplitContainer subSplitContainer;
        private System.Windows.Forms.TableLayoutPanel commandTableLayoutPanel;
        private System.Windows.Forms.ListView fileListView;
        private System.Windows.Forms.ColumnHeader createDateTime;
        private System.Windows.Forms.ColumnHeader updateDateTime;
        private System.Windows.Forms.ColumnHeader accessDateTime;
        private System.Windows.Forms.ColumnHeader name;
        private System.Windows.Forms.TextBox beforeNameRegexTextBox;
        private System.Windows.Forms.TextBox afterNameRegexTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button executeButton;
        private System.Windows.Forms.Button previewButton;
        private System.Windows.Forms.ColumnHeader status;
        private CheckBox updateDateTimeCheckBox;
        private CheckBox createDateTimeCheckBox;
        private CheckBox accessDateTimeCheckBox;
        private DateTimePicker dateDateTimePicker;
        private DateTimePicker timeDateTimePicker;
        private RadioButton calcNoneRadioButton;
        private RadioButton calcSubRadioButton;
        private RadioButton calcAddRadioButton;
        private DateTimePicker calcTimeDateTimePicker;
        private TextBox filterNameRegexTextBox;
        private Label label3;
    }
}
