/*
 * Drives the Main form end to end. Each test writes files, and usually a saved config, into its
 * own temp folder, opens the form and works its controls by name. It then checks the listed rows,
 * the files on disk or the saved config. Answering answers message boxes: its timer finds open
 * forms other than Main and sets their DialogResult while the form code waits on them. Dispose
 * disposes leftover forms and restores the current folder before deleting the temp folder.
 */
using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PeldaVex.Tests
{
    /// <summary>
    /// Drives the real Main form as a user would, each test in a temp folder of its own (config.json is read from the current folder).
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Timestamp text as the list shows it; tests compare SubItems text against values
        /// formatted this way.
        /// </summary>
        private const string Format = "yyyy/MM/dd HH:mm:ss";
        /// <summary>
        /// A fresh Guid gives each test instance its own folder, so leftovers from one test cannot
        /// show up in another.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "peldavex-" + Guid.NewGuid().ToString("N"));
        private readonly string files;
        /// <summary>
        /// Captured before the constructor changes it, so that Dispose can put it back.
        /// </summary>
        private readonly string oldDirectory = Environment.CurrentDirectory;

        public MainFormTests()
        {
            // Listed files live in a subfolder, so config.json written into work never appears
            // among them; assertions such as the single name a.txt rely on that.
            files = Directory.CreateDirectory(Path.Combine(work, "files")).FullName;
            Environment.CurrentDirectory = work;
        }

        public void Dispose()
        {
            // Disposes every form still open, such as Main forms a test never closed, so that none
            // carries over into the next test's OpenForms scan.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
            // The process leaves work before the recursive delete removes it.
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(work, true);
        }

        private string File(string name, DateTime? updated = null)
        {
            var path = Path.Combine(files, name);
            // Each file holds its own name as text, which lets a test tell files apart after
            // renames.
            System.IO.File.WriteAllText(path, name);
            // Set after writing, because the write itself stamps the current time.
            if (updated != null) System.IO.File.SetLastWriteTime(path, updated.Value);
            return path;
        }

        private void SavedConfig(Action<Config> change = null)
        {
            // Must run before Open, because the form takes its folder and settings from the saved
            // config when it starts.
            var config = Config.Default;
            config.Directory = files;
            change?.Invoke(config);
            Config.Save(config);
        }

        /// <summary>
        /// Searches nested containers too; Single fails the test if the name matches no control or
        /// more than one.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Row texts in the list's current order, which ListView.Sort rearranges, so sort tests can
        /// compare them directly.
        /// </summary>
        private static List<string> Names(Form form) => Find<ListView>(form, "fileListView").Items.Cast<ListViewItem>().Select(i => i.Text).ToList();

        /// <summary>
        /// Fails if the name is on zero rows or several, so conflict previews with duplicate names
        /// are read through Items instead.
        /// </summary>
        private static ListViewItem Row(Form form, string name) => Find<ListView>(form, "fileListView").Items.Cast<ListViewItem>().Single(i => i.Text == name);

        /// <summary>
        /// Runs the action, answering each message box it shows with the next answer; returns the texts shown.
        /// </summary>
        private static List<string> Answering(Action action, params DialogResult[] answers)
        {
            var shown = new List<string>();
            // A WinForms timer ticks on the UI thread and keeps ticking inside the modal loop that
            // a message box runs, which is how boxes shown during the action get answered.
            using var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Every open form other than Main is taken for a message box; ToList copies the
                // collection before the boxes are closed.
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => !(f is Main)).ToList())
                {
                    // The box text is read by reflection from a non-public instance field named
                    // msgbox_text on the box's form type.
                    shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    // The n-th box gets answers[n-1], so (Yes, OK) gives Yes to a confirmation and
                    // OK to the report that follows; boxes past the end get OK. Setting
                    // DialogResult ends the modal wait.
                    box.DialogResult = shown.Count <= answers.Length ? answers[shown.Count - 1] : DialogResult.OK;
                }
            };
            timer.Start();
            // Runs synchronously, so shown holds only the boxes that appeared before the action
            // returned; the timer is disposed on return.
            action();
            return shown;
        }

        private static Main Open(List<string> shown = null)
        {
            var form = new Main();
            (shown ?? new List<string>()).AddRange(Answering(() => { form.Show(); Application.DoEvents(); }));
            return form;
        }

        private Main Preview(Action<Main> setUp)
        {
            var form = Open();
            setUp(form);
            // No box may appear, so a preview error fails the test here.
            Assert.Empty(Answering(Find<Button>(form, "previewButton").PerformClick));
            return form;
        }

        private static void Rename(Main form, string before, string after, string filter = @"\.txt$")
        {
            // The rename tab is selected first; the default filter keeps only names ending in
            // .txt.
            Find<TabControl>(form, "changerTabControl").SelectedTab = Find<TabPage>(form, "renameTabPage");
            Find<TextBox>(form, "beforeNameRegexTextBox").Text = before;
            Find<TextBox>(form, "afterNameRegexTextBox").Text = after;
            Find<TextBox>(form, "filterNameRegexTextBox").Text = filter;
        }

        [Fact]
        public void StartsWithoutConfigOnTheDrivesAndTheDefaultFolder()
        {
            // No config is saved, so the form falls back to the test host's base folder, which
            // holds PeldaVex.exe.
            var form = Open();

            Assert.Equal("PeldaVex " + Application.ProductVersion, form.Text);
            var tree = Find<TreeView>(form, "directoryTreeView");
            // The drives sit under a root node whose Name is empty, the same node the tree test
            // reaches with Nodes[""].
            Assert.Contains(tree.Nodes.Cast<TreeNode>(), n => n.Name == "");
            Assert.Equal(AppContext.BaseDirectory, Find<TextBox>(form, "directoryTextBox").Text);
            Assert.Contains("PeldaVex.exe", Names(form));
        }

        [Fact]
        public void StartsWithASavedConfigShowingItsFolderAndSettings()
        {
            var updated = new DateTime(2021, 3, 4, 5, 6, 7);
            File("a.txt", updated);
            SavedConfig(c =>
            {
                c.Rename.BeforeNameRegex = "x(.)";
                c.Rename.AfterNameRegex = "y$1";
                c.FilterNameRegex = "a";
                // CalcChoice and TabPageChoice hold control names; Date, Time and CalcTime hold
                // text that the form turns into its picker values.
                c.DateTimeChange = new Config.DateTimeChangeItems
                {
                    UpdateDateTimeChecked = true, AccessDateTimeChecked = true, CalcChoice = "calcSubRadioButton",
                    Date = "2020/01/02", Time = "10:20:30", CalcTime = "01:02:03",
                };
                c.TabPageChoice = "dateTimeChangeTabPage";
            });

            var form = Open();

            var row = Row(form, "a.txt");
            // Column 3 shows the last write time and column 2 the creation time, both in Format.
            Assert.Equal(updated.ToString(Format), row.SubItems[3].Text);
            Assert.Equal(new FileInfo(Path.Combine(files, "a.txt")).CreationTime.ToString(Format), row.SubItems[2].Text);
            Assert.Equal("x(.)", Find<TextBox>(form, "beforeNameRegexTextBox").Text);
            Assert.Equal("y$1", Find<TextBox>(form, "afterNameRegexTextBox").Text);
            Assert.Equal("a", Find<TextBox>(form, "filterNameRegexTextBox").Text);
            Assert.False(Find<CheckBox>(form, "createDateTimeCheckBox").Checked);
            Assert.True(Find<CheckBox>(form, "updateDateTimeCheckBox").Checked);
            Assert.True(Find<CheckBox>(form, "accessDateTimeCheckBox").Checked);
            Assert.True(Find<RadioButton>(form, "calcSubRadioButton").Checked);
            Assert.Equal(new DateTime(2020, 1, 2), Find<DateTimePicker>(form, "dateDateTimePicker").Value.Date);
            Assert.Equal(new TimeSpan(10, 20, 30), Find<DateTimePicker>(form, "timeDateTimePicker").Value.TimeOfDay);
            Assert.Equal(new TimeSpan(1, 2, 3), Find<DateTimePicker>(form, "calcTimeDateTimePicker").Value.TimeOfDay);
            Assert.Equal("dateTimeChangeTabPage", Find<TabControl>(form, "changerTabControl").SelectedTab.Name);
        }

        [Fact]
        public void WarnsOfAConfigValueThatIsNoDateAndGoesOn()
        {
            File("a.txt");
            SavedConfig(c => c.DateTimeChange.Date = "not a date");

            var shown = new List<string>();
            var form = Open(shown);

            // A Date that cannot be read yields one warning naming the key, and the file list
            // still loads.
            Assert.Equal(new[] { "設定ファイルの値「DateTimeChange.Date」を正常に適用できませんでした。" }, shown);
            Assert.Equal(new[] { "a.txt" }, Names(form));
        }

        [Fact]
        public void KeepsTheSettingsOnCloseAndRestoresThemOnTheNextStart()
        {
            SavedConfig();
            var form = Open();
            form.Size = new Size(700, 520);
            Find<SplitContainer>(form, "bodySplitContainer").SplitterDistance = 210;
            Find<ListView>(form, "fileListView").Columns[1].Width = 77;
            Rename(form, "b", "c", "d");
            Find<CheckBox>(form, "createDateTimeCheckBox").Checked = true;
            Find<RadioButton>(form, "calcAddRadioButton").Checked = true;
            Find<DateTimePicker>(form, "dateDateTimePicker").Value = new DateTime(2019, 8, 7);
            // Index 1 is the date-time tab; the config stores it by name, not by index.
            Find<TabControl>(form, "changerTabControl").SelectedIndex = 1;
            // Closing writes the config, which Config.Load then reads back.
            form.Close();

            var saved = Config.Load();
            Assert.Equal(files, saved.Directory);
            Assert.Equal(new Size(700, 520), saved.WindowSize);
            Assert.Equal(210, saved.BodySplitDistance);
            Assert.Equal(77, saved.ColumnWidthes[1]);
            Assert.Equal(("b", "c", "d"), (saved.Rename.BeforeNameRegex, saved.Rename.AfterNameRegex, saved.FilterNameRegex));
            Assert.True(saved.DateTimeChange.CreateDateTimeChecked);
            Assert.Equal("calcAddRadioButton", saved.DateTimeChange.CalcChoice);
            // The picker date is saved as yyyy/MM/dd text.
            Assert.Equal("2019/08/07", saved.DateTimeChange.Date);
            Assert.Equal("dateTimeChangeTabPage", saved.TabPageChoice);

            // A second form restores size, splitter, column width, texts and radio choice from the
            // saved file.
            form = Open();
            Assert.Equal(new Size(700, 520), form.Size);
            Assert.Equal(210, Find<SplitContainer>(form, "bodySplitContainer").SplitterDistance);
            Assert.Equal(77, Find<ListView>(form, "fileListView").Columns[1].Width);
            Assert.Equal("b", Find<TextBox>(form, "beforeNameRegexTextBox").Text);
            Assert.True(Find<RadioButton>(form, "calcAddRadioButton").Checked);
        }

        [Fact]
        public void PreviewsRenamesMarkingConflictsAndLeavingOutFilteredFiles()
        {
            File("a1.txt");
            File("b2.txt");
            File("2b.txt");
            File("c3.log");
            SavedConfig();

            // Worked example: a1.txt becomes 1a.txt and b2.txt becomes 2b.txt, which already
            // exists; 2b.txt itself does not match because b is no digit, and the filter leaves
            // out c3.log.
            var form = Preview(f => Rename(f, @"^(.)(\d)\.txt$", "${2}${1}.txt"));

            // Sorting on name plus mark fixes the order, since two rows share the name 2b.txt: the
            // untouched file with an empty mark, and the planned rename marked as a conflict.
            var rows = Find<ListView>(form, "fileListView").Items.Cast<ListViewItem>().OrderBy(i => i.Text + i.SubItems[1].Text).ToList();
            Assert.Equal(new[] { "1a.txt ○", "2b.txt ", "2b.txt 競合" }, rows.Select(i => i.Text + " " + i.SubItems[1].Text));
            var unchanged = rows[1];
            // XOR with 0xffffff flips the RGB bits and keeps alpha, so a changed row has the
            // inverted back color and a conflict row the inverted fore color, e.g. white
            // 0xFFFFFFFF becomes black 0xFF000000.
            Assert.Equal(unchanged.BackColor.ToArgb() ^ 0xffffff, rows[0].BackColor.ToArgb());
            Assert.Equal(unchanged.ForeColor.ToArgb() ^ 0xffffff, rows[2].ForeColor.ToArgb());
        }

        [Fact]
        public void PreviewsTimesSteppingEachNextFileUpOrDown()
        {
            File("a.txt");
            File("b.txt");
            SavedConfig();
            var set = new DateTime(2020, 1, 2, 10, 20, 30);

            // Each pass steps by one hour per row, up for add and down for subtract.
            foreach (var (radio, step) in new[] { ("calcAddRadioButton", 1), ("calcSubRadioButton", -1) })
            {
                var form = Preview(f =>
                {
                    Find<TabControl>(f, "changerTabControl").SelectedIndex = 1;
                    Find<CheckBox>(f, "updateDateTimeCheckBox").Checked = true;
                    Find<CheckBox>(f, "accessDateTimeCheckBox").Checked = true;
                    Find<DateTimePicker>(f, "dateDateTimePicker").Value = set.Date;
                    Find<DateTimePicker>(f, "timeDateTimePicker").Value = set;
                    // Only the time of day serves as the step, here 01:00.
                    Find<DateTimePicker>(f, "calcTimeDateTimePicker").Value = DateTime.Today.AddHours(1);
                    Find<RadioButton>(f, radio).Checked = true;
                });

                var rows = Find<ListView>(form, "fileListView").Items.Cast<ListViewItem>().ToList();
                for (var i = 0; i < rows.Count; i++)
                {
                    // Row i gets the set time plus step times i hours; e.g. with subtract the
                    // second row shows 2020/01/02 09:20:30.
                    var expected = set.AddHours(step * i).ToString(Format);
                    Assert.Equal(expected, rows[i].SubItems[3].Text);
                    Assert.Equal(expected, rows[i].SubItems[4].Text);
                    // Creation time is unchecked, so it keeps the file's own value.
                    Assert.NotEqual(expected, rows[i].SubItems[2].Text);
                }
                // Closing saves this pass's settings, which the next Open loads before setUp
                // overwrites them.
                form.Close();
            }
        }

        [Fact]
        public void ExecutesOnlyWhenConfirmedAndReportsTheOutcome()
        {
            File("a1.txt");
            SavedConfig();
            var form = Open();
            Rename(form, @"^(.)(\d)\.txt$", "${2}${1}.txt");
            var execute = Find<Button>(form, "executeButton");

            // Answering No leaves the file in place.
            Assert.Equal(new[] { "変更を適用しますか？" }, Answering(execute.PerformClick, DialogResult.No));
            Assert.True(System.IO.File.Exists(Path.Combine(files, "a1.txt")));

            Assert.Equal(new[] { "変更を適用しますか？", "変更を全て適用しました。" },
                         Answering(execute.PerformClick, DialogResult.Yes, DialogResult.OK));
            Assert.Equal(new[] { "1a.txt" }, Directory.GetFiles(files).Select(Path.GetFileName));
            Assert.Equal(new[] { "1a.txt" }, Names(form));

            // On the second run a1.txt would become 1a.txt, which now exists, so it is left alone
            // while b2.txt becomes 2b.txt; this yields the partial-success report.
            File("a1.txt");
            File("b2.txt");
            Assert.Equal(new[] { "変更を適用しますか？", "変更を適用しましたが、一部適用できませんでした。" },
                         Answering(execute.PerformClick, DialogResult.Yes, DialogResult.OK));
            Assert.Equal(new[] { "1a.txt", "2b.txt", "a1.txt" }, Directory.GetFiles(files).Select(Path.GetFileName).OrderBy(n => n));
            // The remaining a1.txt still holds its own text, so nothing was written over it.
            Assert.Equal("a1.txt", System.IO.File.ReadAllText(Path.Combine(files, "a1.txt")));
        }

        [Fact]
        public void ExecutesTheCheckedTimes()
        {
            var path = File("a.txt", new DateTime(2001, 1, 1));
            SavedConfig();
            var set = new DateTime(2020, 1, 2, 10, 20, 30);
            var form = Open();
            Find<TabControl>(form, "changerTabControl").SelectedIndex = 1;
            Find<CheckBox>(form, "updateDateTimeCheckBox").Checked = true;
            Find<DateTimePicker>(form, "dateDateTimePicker").Value = set.Date;
            Find<DateTimePicker>(form, "timeDateTimePicker").Value = set;

            // Yes confirms the change and OK dismisses the report.
            Answering(Find<Button>(form, "executeButton").PerformClick, DialogResult.Yes, DialogResult.OK);

            // Only the checked write time is set; the unchecked access time stays different.
            Assert.Equal(set, System.IO.File.GetLastWriteTime(path));
            Assert.NotEqual(set, System.IO.File.GetLastAccessTime(path));
            // The row is refreshed with the new time.
            Assert.Equal(set.ToString(Format), Row(form, "a.txt").SubItems[3].Text);
        }

        [Fact]
        public void ShowsAnExceptionForABadRegexAndClearsTheList()
        {
            File("a.txt");
            SavedConfig();
            var form = Open();
            // "(" is not a valid pattern, so the preview reports the exception instead of listing
            // files.
            Rename(form, "(", "x", ".");

            var shown = Answering(Find<Button>(form, "previewButton").PerformClick, DialogResult.OK);

            Assert.StartsWith("[Exception]System.ArgumentException", Assert.Single(shown));
            Assert.Empty(Names(form));
        }

        [Fact]
        public void SortsByTheClickedColumnAndReversesOnASecondClick()
        {
            File("b.txt", new DateTime(2020, 1, 1));
            File("a.txt", new DateTime(2022, 1, 1));
            File("c.txt", new DateTime(2021, 1, 1));
            SavedConfig();
            var form = Open();
            var list = Find<ListView>(form, "fileListView");
            // The sorter is taken from the list and ColumnClick is called directly, as a header
            // click would call it.
            var sorter = (ListViewColumnSorter)list.ListViewItemSorter;

            // Column 3 holds write times, so ascending order is b 2020, c 2021, a 2022.
            ListViewColumnSorter.ColumnClick(list, new ColumnClickEventArgs(3), sorter);
            Assert.Equal(new[] { "b.txt", "c.txt", "a.txt" }, Names(form));
            // Clicking the same column again reverses the order.
            ListViewColumnSorter.ColumnClick(list, new ColumnClickEventArgs(3), sorter);
            Assert.Equal(new[] { "a.txt", "c.txt", "b.txt" }, Names(form));
            // A new column restarts ascending, here by name.
            ListViewColumnSorter.ColumnClick(list, new ColumnClickEventArgs(0), sorter);
            Assert.Equal(new[] { "a.txt", "b.txt", "c.txt" }, Names(form));
        }

        [Fact]
        public void BrowsesTheTreeAndListsTheSelectedFolder()
        {
            File("a.txt");
            Directory.CreateDirectory(Path.Combine(files, "sub"));
            Directory.CreateDirectory(Path.Combine(files, "gone"));
            System.IO.File.WriteAllText(Path.Combine(files, "sub", "s.txt"), "");
            SavedConfig();
            var form = Open();
            var tree = Find<TreeView>(form, "directoryTreeView");

            // The form starts with the config folder selected; its child nodes are the subfolders,
            // not the files.
            var folder = tree.SelectedNode;
            Assert.Equal(files, folder.FullPath);
            Assert.Equal(new[] { "a.txt" }, Names(form));
            Assert.Equal(new[] { "gone", "sub" }, folder.Nodes.Cast<TreeNode>().Select(n => n.Name).OrderBy(n => n));

            Directory.Delete(Path.Combine(files, "gone"));
            // Collapsing and expanding again reads the folder anew, so the deleted folder drops
            // out.
            folder.Collapse();
            folder.Expand();
            Assert.Equal(new[] { "sub" }, folder.Nodes.Cast<TreeNode>().Select(n => n.Name));

            var sub = folder.Nodes["sub"];
            // sub has no subfolders, so expanding it leaves no children.
            sub.Expand();
            Assert.Empty(sub.Nodes);
            // Selecting a node lists its folder and shows its path without any box.
            Assert.Empty(Answering(() => tree.SelectedNode = sub));
            Assert.Equal(Path.Combine(files, "sub"), Find<TextBox>(form, "directoryTextBox").Text);
            Assert.Equal(new[] { "s.txt" }, Names(form));

            var root = tree.Nodes[""];
            // Worked example: files at /tmp/peldavex-x/files splits into "", "tmp" and so on, so
            // the root node must hold a child whose FullPath is /tmp.
            Assert.Contains(root.Nodes.Cast<TreeNode>(), n => n.FullPath == Path.GetPathRoot(files) + files.Split('/')[1]);
            // Selecting the root node raises no box.
            Assert.Empty(Answering(() => tree.SelectedNode = root));
        }
    }
}
