/*
 * Drives a folder tree and a file list that preview and apply batch renames or timestamp changes.
 * The tree grows lazily: drives get a placeholder child, and expanding a node replaces the
 * placeholder with real subdirectories. RefreshFileView lists the selected folder; in preview mode
 * it filters the files, computes each change and stores it in the item's Tag as a (ChangeInfo,
 * FileInfo) tuple. executeButton_Click re-runs the preview and then applies every Tag whose
 * ChangeInfo is not null. The settings are restored from Config on load and written back when the
 * form closes.
 */
using System.Text.RegularExpressions;

namespace PeldaVex
{
    public partial class Main : Form
    {
        /// <summary>
        /// Key of the placeholder child that makes a collapsed node show an expand glyph.
        /// BeforeExpand removes it by this key, and failed listings reuse it.
        /// </summary>
        private const string SpecialNodeKey = " ";
        private const string FileListViewDateTimeFormat = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// These arrays let the load and close handlers map a control to its saved Name and back,
        /// so their order does not matter.
        /// </summary>
        private RadioButton[] CalcChoiceRadioButtons;
        private TabPage[] ChoiceTabPages;

        private Config Config;
        private ListViewColumnSorter FileListViewColumnSorter = new ListViewColumnSorter();

        /// <summary>
        /// 対象パスがディレクトリかどうか。
        /// </summary>
        /// <param name="path">パス</param>
        /// <returns>ディレクトリならtrue</returns>
        private bool IsDirectory(string path)
        {
            // GetAttributes throws when the path does not exist or cannot be read, so every caller
            // wraps this in a try block.
            return File.GetAttributes(path).HasFlag(FileAttributes.Directory);
        }

        /// <summary>
        /// 現在のパスに合わせてディレクトリツリー位置を更新する。
        /// </summary>
        private void RefreshTreeView()
        {
            // The path is captured first because selecting nodes below fires AfterSelect, which
            // overwrites the text box with the node's FullPath.
            var path = directoryTextBox.Text;

            // パスを分割してそれを順次展開し、ディレクトリツリー位置を移動
            var dirs = new Queue<string>(path.Split(Path.DirectorySeparatorChar));
            var nodes = directoryTreeView.Nodes;
            while (dirs.Count > 0)
            {
                var dir = dirs.Dequeue();
                // The walk stops at the first segment with no matching child and leaves the
                // deepest match selected. For example, with C:\Users\x the drive node "C:"
                // matches, then "Users"; if "x" is absent, Users stays selected.
                if (!nodes.ContainsKey(dir)) break;
                var node = nodes.Find(dir, false)[0];
                directoryTreeView.SelectedNode = node;
                // Expanding fires BeforeExpand, which fills node.Nodes, so the next segment can be
                // found by key on the next pass.
                node.Expand();
                nodes = node.Nodes;
            }

            // This restores the path the user typed, which AfterSelect replaced with the node
            // path, and then reloads the list for the final selection.
            directoryTextBox.Text = path;
            RefreshFileView();
        }

        /// <summary>
        /// 変換プレビューを行う。で、プレビューが成功したらそれを表示する。
        /// </summary>
        /// <param name="preview">プレビューするならtrue</param>
        /// <returns>プレビューに成功したらtrue</returns>
        private bool RefreshFileView(bool preview = false)
        {
            // Items are cleared first so that an exception caught below leaves an empty list
            // rather than a half-built one.
            var success = true;
            fileListView.Items.Clear();

            if (directoryTreeView.SelectedNode != null)
            {
                try
                {
                    // Builds the target timestamp from the date of one picker and the time of the
                    // other. Both pickers carry a full DateTime, so only the needed parts are
                    // taken.
                    var dateTime = new DateTime(
                        dateDateTimePicker.Value.Year,
                        dateDateTimePicker.Value.Month,
                        dateDateTimePicker.Value.Day,
                        timeDateTimePicker.Value.Hour,
                        timeDateTimePicker.Value.Minute,
                        timeDateTimePicker.Value.Second);

                    // The trailing separator makes a bare drive node such as "C:" resolve to the
                    // drive root instead of that drive's current directory.
                    var paths = Directory.GetFiles(directoryTreeView.SelectedNode.FullPath + Path.DirectorySeparatorChar);
                    foreach (var path in paths)
                    {
                        //ファイル名一致による処理対象フィルタ
                        if (preview && !Regex.IsMatch(path, filterNameRegexTextBox.Text))
                            continue;

                        var fileInfo = new FileInfo(path);
                        var item = new ListViewItem
                        {
                            Text = fileInfo.Name,
                            Tag = (null as ChangeInfo, fileInfo),
                        };
                        item.SubItems.AddRange(new[]
                        {
                            string.Empty,
                            fileInfo.CreationTime.ToString(FileListViewDateTimeFormat),
                            fileInfo.LastWriteTime.ToString(FileListViewDateTimeFormat),
                            fileInfo.LastAccessTime.ToString(FileListViewDateTimeFormat)
                        });

                        fileListView.Items.Add(item);
                    }

                    if (preview)
                    {
                        foreach (ListViewItem item in fileListView.Items)
                        {
                            // The Tag is unpacked as the same tuple type stored above; the cast
                            // throws if another type were ever stored there.
                            var tag = ((ChangeInfo changeInfo, FileInfo fileInfo))item.Tag;
                            var fileInfo = tag.fileInfo;

                            var name = item.Text;
                            var status = string.Empty;
                            var createDateTime = fileInfo.CreationTime;
                            var updateDateTime = fileInfo.LastWriteTime;
                            var accessDateTime = fileInfo.LastAccessTime;
                            // XOR with 0xffffff flips the RGB bits and keeps alpha, so a default
                            // white background 0xFFFFFFFF becomes 0xFF000000 (black). Changed rows
                            // are shown inverted.
                            var backColor = Color.FromArgb(item.BackColor.ToArgb() ^ 0xffffff);
                            var foreColor = Color.FromArgb(item.ForeColor.ToArgb() ^ 0xffffff);
                            var exists = false;
                            var changeInfo = new ChangeInfo();

                            if (changerTabControl.SelectedTab == renameTabPage)
                            {
                                // Files whose names do not match the before-regex keep exists
                                // false and a null ChangeInfo, so they appear unchanged and are
                                // skipped on execute.
                                if (Regex.IsMatch(fileInfo.Name, beforeNameRegexTextBox.Text))
                                {
                                    name = Regex.Replace(fileInfo.Name, beforeNameRegexTextBox.Text, afterNameRegexTextBox.Text);
                                    changeInfo.FullName = Path.Combine(Path.GetDirectoryName(fileInfo.FullName), name);

                                    // The status is "conflict" when the target name already
                                    // exists; such an item is marked not changable, and execute
                                    // counts it as not applied.
                                    if (File.Exists(changeInfo.FullName))
                                    {
                                        status = "競合";
                                        changeInfo.Changable = false;
                                    }
                                    else
                                    {
                                        status = "○";
                                        changeInfo.Changable = true;
                                    }
                                    exists = true;
                                }
                            }

                            if (changerTabControl.SelectedTab == dateTimeChangeTabPage)
                            {
                                // Each checked box stores the same dateTime for its timestamp;
                                // unchecked ones stay null in ChangeInfo, and execute leaves them
                                // untouched.
                                if (createDateTimeCheckBox.Checked)
                                {
                                    createDateTime = dateTime;
                                    changeInfo.CreateDateTime = dateTime;
                                    changeInfo.Changable = true;
                                    exists = true;
                                }
                                if (updateDateTimeCheckBox.Checked)
                                {
                                    updateDateTime = dateTime;
                                    changeInfo.UpdateDateTime = dateTime;
                                    changeInfo.Changable = true;
                                    exists = true;
                                }
                                if (accessDateTimeCheckBox.Checked)
                                {
                                    accessDateTime = dateTime;
                                    changeInfo.AccessDateTime = dateTime;
                                    changeInfo.Changable = true;
                                    exists = true;
                                }

                                // The offset is applied after the current file has taken dateTime,
                                // so it accumulates file by file. With 10:00:00 and an addition of
                                // 00:01:00, the first file gets 10:00:00, the second 10:01:00, the
                                // third 10:02:00, in list order.
                                if (calcAddRadioButton.Checked)
                                {
                                    dateTime = dateTime.Add(calcTimeDateTimePicker.Value.TimeOfDay);
                                }
                                else if (calcSubRadioButton.Checked)
                                {
                                    dateTime = dateTime.Subtract(calcTimeDateTimePicker.Value.TimeOfDay);
                                }
                            }

                            // The sub-items are rebuilt because index 0 is the item text; clearing
                            // and re-adding keeps the column order name, status, then the three
                            // timestamps.
                            item.SubItems.Clear();
                            item.SubItems.AddRange(new[]
                            {
                                status,
                                createDateTime.ToString(FileListViewDateTimeFormat),
                                updateDateTime.ToString(FileListViewDateTimeFormat),
                                accessDateTime.ToString(FileListViewDateTimeFormat),
                            });

                            item.Text = name;

                            // Only rows with a planned change get the inverted colors and the new
                            // Tag, so the Tag's ChangeInfo is not null exactly when a change was
                            // computed.
                            if (exists)
                            {
                                item.BackColor = backColor;
                                item.ForeColor = foreColor;
                                item.Tag = (changeInfo, tag.fileInfo);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("[Exception]" + ex.ToString(), Application.ProductName);
                    fileListView.Items.Clear();
                }
            }

            return success;
        }

        public Main()
        {
            InitializeComponent();
            // FullPath joins node texts with this separator, so a node path like C:\Users matches
            // real file system paths.
            directoryTreeView.PathSeparator = Path.DirectorySeparatorChar.ToString();
            CalcChoiceRadioButtons = new[] { calcNoneRadioButton, calcAddRadioButton, calcSubRadioButton };
            ChoiceTabPages = new[] { renameTabPage, dateTimeChangeTabPage };

            // The sorter must be attached before any column click so ListViewColumnSorter can sort
            // through it.
            fileListView.ListViewItemSorter = FileListViewColumnSorter;
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // Config must be assigned here before any setting below is read; Main_SizeChanged
            // skips recording until it is not null.
            Text = Application.ProductName + " " + Application.ProductVersion;

            // 設定を読む
            Config = Config.Load();

            // ドライブリストをディレクトリツリーの1階層とする
            foreach (var drive in DriveInfo.GetDrives())
            {
                var driveName = drive.Name.Trim(Path.DirectorySeparatorChar);
                // Each drive node is keyed by its name without the trailing separator, so
                // RefreshTreeView's split path segments such as "C:" find it by key.
                directoryTreeView.Nodes.Add(driveName, driveName).Nodes.Add(SpecialNodeKey, "[Loading]");
            }

            // 設定を適用
            Size = Config.WindowSize;
            // Max keeps the saved distance at or above Panel1MinSize (100 in the designer), so a
            // smaller saved value cannot collapse the panel.
            bodySplitContainer.SplitterDistance = Math.Max(Config.BodySplitDistance, bodySplitContainer.Panel1MinSize);
            subSplitContainer.SplitterDistance = Math.Max(Config.SubSplitDistance, subSplitContainer.Panel1MinSize);

            if (string.IsNullOrEmpty(Config.Directory))
                directoryTextBox.Text = Path.GetDirectoryName(Application.ExecutablePath);
            else
                directoryTextBox.Text = Config.Directory;

            beforeNameRegexTextBox.Text = Config.Rename.BeforeNameRegex;
            afterNameRegexTextBox.Text = Config.Rename.AfterNameRegex;

            createDateTimeCheckBox.Checked = Config.DateTimeChange.CreateDateTimeChecked;
            updateDateTimeCheckBox.Checked = Config.DateTimeChange.UpdateDateTimeChecked;
            accessDateTimeCheckBox.Checked = Config.DateTimeChange.AccessDateTimeChecked;

            foreach (var rb in CalcChoiceRadioButtons)
            {
                // Matching is by control Name; if no button matches, the designer default,
                // calcNoneRadioButton, stays checked.
                if (rb.Name == Config.DateTimeChange.CalcChoice)
                {
                    rb.Checked = true;
                }
            }

            if (!string.IsNullOrEmpty(Config.DateTimeChange.Date))
            {
                // An invalid stored date only shows a warning, and the picker keeps its current
                // value.
                if (DateTime.TryParse(Config.DateTimeChange.Date, out var date))
                {
                    dateDateTimePicker.Value = date;
                }
                else
                {
                    MessageBox.Show("設定ファイルの値「DateTimeChange.Date」を正常に適用できませんでした。",
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            if (!string.IsNullOrEmpty(Config.DateTimeChange.Time))
            {
                // Time is parsed as a TimeSpan and combined with the date picker's date, since the
                // time picker still carries a full DateTime.
                if (TimeSpan.TryParse(Config.DateTimeChange.Time, out var time))
                {
                    timeDateTimePicker.Value = new DateTime(
                        dateDateTimePicker.Value.Year,
                        dateDateTimePicker.Value.Month,
                        dateDateTimePicker.Value.Day,
                        time.Hours, time.Minutes, time.Seconds);
                }
                else
                {
                    MessageBox.Show("設定ファイルの値「DateTimeChange.Time」を正常に適用できませんでした。",
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            if (!string.IsNullOrEmpty(Config.DateTimeChange.CalcTime))
            {
                if (TimeSpan.TryParse(Config.DateTimeChange.CalcTime, out var calcTime))
                {
                    calcTimeDateTimePicker.Value = new DateTime(
                        dateDateTimePicker.Value.Year,
                        dateDateTimePicker.Value.Month,
                        dateDateTimePicker.Value.Day,
                        calcTime.Hours, calcTime.Minutes, calcTime.Seconds);
                }
                else
                {
                    MessageBox.Show("設定ファイルの値「DateTimeChange.CalcTime」を正常に適用できませんでした。",
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            filterNameRegexTextBox.Text = Config.FilterNameRegex;


            foreach (var tabPage in ChoiceTabPages)
            {
                if (tabPage.Name == Config.TabPageChoice)
                {
                    changerTabControl.SelectedTab = tabPage;
                }
            }

            // The loop stops at the shorter of the column count and the saved array, and is
            // skipped when no widths were saved.
            for (var i = 0; i < fileListView.Columns.Count && Config.ColumnWidthes != null && i < Config.ColumnWidthes.Length; i++)
            {
                fileListView.Columns[i].Width = Config.ColumnWidthes[i];
            }

            // This runs last so the tree walk and the file list use the restored directory and
            // settings.
            RefreshTreeView();
        }

        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 設定を更新
            Config.Directory = directoryTextBox.Text;

            // Widths are saved in column order, matching how Main_Load reapplies them by index.
            Config.ColumnWidthes = fileListView.Columns.Cast<ColumnHeader>().Select(s => s.Width).ToArray();
            Config.BodySplitDistance = bodySplitContainer.SplitterDistance;
            Config.SubSplitDistance = subSplitContainer.SplitterDistance;

            Config.Rename.BeforeNameRegex = beforeNameRegexTextBox.Text;
            Config.Rename.AfterNameRegex = afterNameRegexTextBox.Text;

            Config.DateTimeChange.CreateDateTimeChecked = createDateTimeCheckBox.Checked;
            Config.DateTimeChange.UpdateDateTimeChecked = updateDateTimeCheckBox.Checked;
            Config.DateTimeChange.AccessDateTimeChecked = accessDateTimeCheckBox.Checked;

            foreach (var rb in CalcChoiceRadioButtons)
            {
                if (rb.Checked)
                {
                    Config.DateTimeChange.CalcChoice = rb.Name;
                }
            }
            // Each value is formatted with its picker's own CustomFormat so Main_Load can parse it
            // back with DateTime.TryParse or TimeSpan.TryParse.
            Config.DateTimeChange.Date = dateDateTimePicker.Value.ToString(dateDateTimePicker.CustomFormat);
            Config.DateTimeChange.Time = timeDateTimePicker.Value.ToString(timeDateTimePicker.CustomFormat);
            Config.DateTimeChange.CalcTime = calcTimeDateTimePicker.Value.ToString(calcTimeDateTimePicker.CustomFormat);

            Config.FilterNameRegex = filterNameRegexTextBox.Text;

            foreach (var tabPage in ChoiceTabPages)
            {
                if (changerTabControl.SelectedTab == tabPage)
                {
                    Config.TabPageChoice = tabPage.Name;
                }
            }

            // 設定を保存
            Config.Save(Config);
        }

        private void directoryTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // 決定キーで現在位置を更新
            if (e.KeyCode == Keys.Enter)
            {
                // Only Enter triggers navigation, so typing a partial path does not walk the tree
                // on each key.
                RefreshTreeView();
            }
        }

        private void directoryTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // ディレクトリ展開時の[Loading]を削除
            e.Node.Nodes.RemoveByKey(SpecialNodeKey);

            string[] entries;

            try
            {
                // ディレクトリではなかったので帰る
                if (!IsDirectory(e.Node.FullPath + Path.DirectorySeparatorChar)) return;

                // This lists files and directories together; files are filtered out below by
                // IsDirectory, but their names still count as existing entries when stale nodes
                // are pruned.
                entries = Directory.GetFileSystemEntries($"{e.Node.FullPath}{Path.DirectorySeparatorChar}")
                                    .Select(m => Path.GetFileName(m))
                                    .ToArray();
            }
            catch (Exception ex)
            {
                // A listing failure is shown as a child under the placeholder key, so the next
                // expansion removes it and tries again.
                e.Node.Nodes.Add(SpecialNodeKey, "[Exception]" + ex.ToString());
                return;
            }

            // 存在するディレクトリを挿入
            foreach (var entry in entries)
            {
                // Existing child nodes are kept with their expansion state; only names not already
                // present are added.
                if (!e.Node.Nodes.ContainsKey(entry))
                {
                    try
                    {
                        // ディレクトリだったので[Loading]を挿入
                        if (IsDirectory(Path.Combine(e.Node.FullPath + Path.DirectorySeparatorChar, entry)))
                        {
                            e.Node.Nodes.Add(entry, entry).Nodes.Add(SpecialNodeKey, "[Loading]");
                        }
                    }
                    catch (Exception ex)
                    {
                        // A per-entry failure becomes a child keyed by that entry, so it survives
                        // pruning while the entry still exists.
                        e.Node.Nodes.Add(entry, "[Exception]" + ex.ToString());
                    }
                }
            }

            // 削除されたディレクトリを削除
            var nodes = e.Node.Nodes.Cast<TreeNode>().Where(node => !entries.Contains(node.Name)).ToList();
            foreach (var node in nodes)
            {
                e.Node.Nodes.RemoveByKey(node.Name);
            }
        }

        private void directoryTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // ディレクトリ変更
            directoryTextBox.Text = e.Node.FullPath;
            // Selecting a folder always shows the plain, unfiltered listing; a preview must be
            // requested again.
            RefreshFileView();
        }

        private void previewButton_Click(object sender, EventArgs e)
        {
            RefreshFileView(true);
        }

        private void executeButton_Click(object sender, EventArgs e)
        {
            // The preview is recomputed from the current controls so the Tags reflect what the
            // user sees now, not an earlier preview.
            RefreshFileView(true);

            // Button2 makes No the default, so pressing Enter cancels the change.
            if (DialogResult.Yes != MessageBox.Show("変更を適用しますか？", Application.ProductName,
                                         MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                return;
            }

            var complete = true;
            // Only rows given a ChangeInfo during preview are processed; unmatched or unselected
            // files are skipped entirely.
            foreach (ListViewItem item in fileListView.Items.Cast<ListViewItem>().Where(q => (((ChangeInfo changeInfo, FileInfo fileInfo))q.Tag).changeInfo != null))
            {
                var tag = ((ChangeInfo changeInfo, FileInfo fileInfo))item.Tag;

                // A rename conflict found in preview is counted as not applied without touching
                // the file.
                if (!tag.changeInfo.Changable)
                {
                    // 変更不能
                    complete = false;
                }
                else if (File.Exists(tag.changeInfo.FullName))
                {
                    // 変更を制限
                    complete = false;
                }
                else
                {
                    // リネーム
                    if (tag.changeInfo.FullName != null)
                        File.Move(tag.fileInfo.FullName, tag.changeInfo.FullName);

                    // 日時
                    if (tag.changeInfo.CreateDateTime != null)
                        File.SetCreationTime(tag.fileInfo.FullName, tag.changeInfo.CreateDateTime.Value);

                    if (tag.changeInfo.UpdateDateTime != null)
                        File.SetLastWriteTime(tag.fileInfo.FullName, tag.changeInfo.UpdateDateTime.Value);

                    if (tag.changeInfo.AccessDateTime != null)
                        File.SetLastAccessTime(tag.fileInfo.FullName, tag.changeInfo.AccessDateTime.Value);
                }
            }

            // The list is reloaded without preview so it shows the files' real names and
            // timestamps after the changes.
            RefreshFileView(false);

            if (complete)
                MessageBox.Show("変更を全て適用しました。", Application.ProductName);
            else
                MessageBox.Show("変更を適用しましたが、一部適用できませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void Main_SizeChanged(object sender, EventArgs e)
        {
            // 最大化中以外ならウィンドウサイズを記録する
            if (WindowState == FormWindowState.Normal && Config != null)
            {
                Config.WindowSize = Size;
            }
        }

        private void fileListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Sorting is delegated to ListViewColumnSorter, which gets the list, the clicked
            // column and the sorter instance attached in the constructor.
            ListViewColumnSorter.ColumnClick(fileListView, e, FileListViewColumnSorter);
        }
    }
}
