/*
 * Drives the configuration editor's WinForms controls as a user would: text is typed into boxes
 * found by control name, grid rows are added and the Update button is clicked. Each test then
 * checks what the control wrote to the configuration and what it reported through its event. The
 * last test runs frmConfigurationEditor through its menus and tree, reaching its private
 * LoadWorkflows method and _Filename and _Modified fields by reflection. Every lookup goes by
 * designer control name, so renaming a control breaks these tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PrileVia.FileProcessor;
using PrileVia.FileProcessor.Settings;
using Xunit;

// Run one test at a time: under Mono, now and then the editor tests could not open the X display
// (or the test host crashed) while other test classes ran beside them.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrileVia.Tests
{
    /// <summary>
    /// The configuration editor's controls, edited as a user would; these need a display (Xvfb).
    /// </summary>
    public class EditorTests
    {
        /// <summary>
        /// Searches the whole child tree and takes the first match; a name that is absent throws
        /// IndexOutOfRangeException, and a control of another type throws InvalidCastException.
        /// </summary>
        private static T Find<T>(Control control, string name) where T : Control
        {
            return (T)control.Controls.Find(name, true)[0];
        }

        private static void Type(Control control, string name, string text)
        {
            Find<TextBox>(control, name).Text = text;
        }

        private static void Update(Control control)
        {
            // Clicks the first button named btnUpdate found anywhere under the given control,
            // which for the editor is the panel currently shown.
            Find<Button>(control, "btnUpdate").PerformClick();
        }

        private static Configuration NewConfiguration()
        {
            // The strong name A.Flow, A is what the workflow test reads back from txtStrongName
            // before editing it.
            return TestData.NewConfiguration(TestData.NewFolder(), "A.Flow, A");
        }

        [Fact]
        public void WorkflowControlWritesItsEditsAndReportsThem()
        {
            Configuration configuration = NewConfiguration();
            ConfigurationWorkflow workflow = configuration.Workflows[0];
            ucWorkFlow control = new ucWorkFlow();
            control.LoadWorkflow(configuration, workflow);
            // Stays null unless FinishedUpdate fires, so the final assertion also proves the event
            // was raised.
            string[] reported = null;
            control.FinishedUpdate += delegate(string displayName, string id) { reported = new[] { displayName, id }; };

            Assert.Equal("A.Flow, A", Find<TextBox>(control, "txtStrongName").Text);
            Type(control, "txtName", "Renamed");
            Type(control, "txtStrongName", "testWorkflow1.wftestWorkflow1, testWorkflow1");
            Update(control);

            // The loaded entry itself changed, because ucWorkFlow edits the object it was given;
            // the reported ID is still W1.
            Assert.Equal(new[] { "Renamed", "testWorkflow1.wftestWorkflow1, testWorkflow1" }, new[] { workflow.Name, workflow.WorkflowStrongName });
            Assert.Equal(new[] { "Renamed", "W1" }, reported);
        }

        [Fact]
        public void FileTypeControlWritesItsEditsAndReportsThem()
        {
            Configuration configuration = NewConfiguration();
            // A second workflow W2 gives the combo box another item to move the selection to, away
            // from the file type's current W1.
            configuration.Workflows.Add(new ConfigurationWorkflow { ID = "W2", Name = "Second" });
            ConfigurationFileType fileType = configuration.FileTypes[0];
            ucFileType control = new ucFileType();
            control.LoadFileType(configuration, fileType);
            string[] reported = null;
            control.FinishedUpdate += delegate(string displayName, string id) { reported = new[] { displayName, id }; };

            ComboBox workflows = Find<ComboBox>(control, "cboWorkflow");
            Assert.Same(configuration.Workflows[0], workflows.SelectedItem);
            workflows.SelectedItem = configuration.Workflows[1];
            Type(control, "txtName", "Orders");
            Type(control, "txtFilePattern", "*.csv");
            Find<DataGridView>(control, "dgvParameters").Rows.Add("Client", "Acme");
            Update(control);

            Assert.Equal(new[] { "Orders", "*.csv", "W2" }, new[] { fileType.Name, fileType.FilePattern, fileType.WorkflowID });
            // The test expects an OUT parameter at index zero, so the grid's Client row comes back
            // at index one.
            Assert.Equal(new[] { "OUT", "Client", "Acme" }, new[] { fileType.Parameters[0].Name, fileType.Parameters[1].Name, fileType.Parameters[1].Value });
            Assert.Equal(new[] { "Orders", "T1" }, reported);
        }

        [Fact]
        public void DirectoryControlWritesItsEditsAndReportsThem()
        {
            Configuration configuration = NewConfiguration();
            // A second file type T2 gives the checked list two items: the directory's own T1
            // starts checked and T2 unchecked.
            configuration.FileTypes.Add(new ConfigurationFileType { ID = "T2", Name = "Csv" });
            ConfigurationDirectory directory = configuration.Directories[0];
            ucDirectory control = new ucDirectory();
            control.LoadDirectory(configuration, directory);
            string[] reported = null;
            control.FinishedUpdate += delegate(string displayName, string id) { reported = new[] { displayName, id }; };

            CheckedListBox fileTypes = Find<CheckedListBox>(control, "clbFileTypes");
            Assert.Equal(new[] { true, false }, new[] { fileTypes.GetItemChecked(0), fileTypes.GetItemChecked(1) });
            fileTypes.SetItemChecked(0, false);
            fileTypes.SetItemChecked(1, true);
            Type(control, "txtName", "Drop");
            Type(control, "txtPath", "/data/drop");
            Find<DataGridView>(control, "dgvParameters").Rows.Add("Region", "North");
            Update(control);

            Assert.Equal(new[] { "Drop", "/data/drop" }, new[] { directory.Name, directory.Path });
            // Unchecking T1 and checking T2 leaves T2 as the only file type of the directory.
            Assert.Equal(new List<string> { "T2" }, directory.DirectoryFileTypes);
            Assert.Equal(new[] { "Region", "North" }, new[] { directory.Parameters[0].Name, directory.Parameters[0].Value });
            Assert.Equal(new[] { "Drop", "D1" }, reported);
        }

        [Fact]
        public void ServiceControlHandsBackNewSettings()
        {
            ConfigurationServices services = NewConfiguration().Services;
            services.Parameters = new[] { new ConfigurationServicesParameter { Name = "Host", Value = "localhost" } };
            ucService control = new ucService();
            control.LoadServiceConfiguration(services);
            ConfigurationServices reported = null;
            control.UpdateServiceSettings += delegate(ConfigurationServices updated) { reported = updated; };

            Assert.Equal(services.ArchiveDirectory, Find<TextBox>(control, "txtArchiveDirectory").Text);
            Type(control, "txtWorkingDirectory", "/data/work");
            Type(control, "txtAssemblyDirectory", "/data/flows");
            Type(control, "txtPollingTime", "30");
            Find<DataGridView>(control, "dgvParameters").Rows.Add("Port", "25");
            Update(control);

            // A new object is handed back rather than the loaded one; the archive folder, left
            // untouched, carries over from its text box.
            Assert.NotSame(services, reported);
            Assert.Equal(new[] { "/data/work", services.ArchiveDirectory, "/data/flows", "30" },
                new[] { reported.WorkingDirectory, reported.ArchiveDirectory, reported.AssemblyDirectory, reported.PollingTime });
            // The loaded Host row stays first and the added Port row follows it.
            Assert.Equal(new[] { "Host", "Port", "25" }, new[] { reported.Parameters[0].Name, reported.Parameters[1].Name, reported.Parameters[1].Value });
        }

        [Fact]
        public void EditorAddsEditsReloadsAndDeletesWorkflowsInTheTree()
        {
            frmConfigurationEditor editor = new frmConfigurationEditor();
            editor.Show();
            ToolStripItemCollection menus = editor.MainMenuStrip.Items;
            ((ToolStripMenuItem)menus["fileToolStripMenuItem"]).DropDownItems["newToolStripMenuItem"].PerformClick();
            TreeView tree = Find<TreeView>(editor, "tvConfiguration");
            TreeNodeCollection groups = tree.Nodes[0].Nodes;
            // File then New builds a root holding four groups in this order; groups are indexed by
            // position below, so reordering them breaks the test.
            Assert.Equal(new[] { "Services", "Workflows", "File Types", "Directories" }, new[] { groups[0].Text, groups[1].Text, groups[2].Text, groups[3].Text });

            ((ToolStripMenuItem)menus["configurationToolStripMenuItem"]).DropDownItems["addWorkflowToolStripMenuItem"].PerformClick();
            Type(editor, "txtName", "Renamed");
            Update(editor);
            // Update on the new workflow's panel renames its node in the tree, and the node gets a
            // context menu whose first item deletes it.
            Assert.Equal("Renamed", groups[1].Nodes[0].Text);
            Assert.Equal("Delete Workflow", groups[1].Nodes[0].ContextMenu.MenuItems[0].Text);

            // Reload workflows from a folder that holds the sample workflow; its strong name must be
            // one that FileProcessor loads: the type's full name, then the assembly.
            tree.SelectedNode = groups[0];
            string folder = TestData.NewFolder();
            // testWorkflow1.dll must sit beside the test assembly; it is copied into a fresh
            // folder that the Services panel is then pointed at.
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "testWorkflow1.dll"), Path.Combine(folder, "testWorkflow1.dll"));
            Type(editor, "txtAssemblyDirectory", folder);
            Update(editor);
            // LoadWorkflows is private, so it is invoked by reflection; the workflow it finds is
            // added after the renamed one, at index one.
            typeof(frmConfigurationEditor).GetMethod("LoadWorkflows", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, null);
            tree.SelectedNode = groups[1].Nodes[1];
            Assert.Equal("wftestWorkflow1", Find<TextBox>(editor, "txtName").Text);
            // The strong name has no space after the type name's comma, and the version varies, so
            // only the part before Version= is checked.
            Assert.StartsWith("testWorkflow1.wftestWorkflow1,testWorkflow1, Version=", Find<TextBox>(editor, "txtStrongName").Text);
            Assert.NotNull(tree.SelectedNode.ContextMenu);

            // Once saved, the configuration is unmodified; a Delete taken from another item's
            // context menu removes that item, not the selected one, and marks it modified.
            BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
            // _Filename is set by reflection so that Save writes into the test folder.
            typeof(frmConfigurationEditor).GetField("_Filename", field).SetValue(editor, Path.Combine(folder, "saved.xml"));
            ((ToolStripMenuItem)menus["fileToolStripMenuItem"]).DropDownItems["saveToolStripMenuItem"].PerformClick();
            Assert.False((bool)typeof(frmConfigurationEditor).GetField("_Modified", field).GetValue(editor));
            // The Delete item comes from the first node's own menu while the second node is
            // selected, so the test shows deletion follows the menu's node.
            groups[1].Nodes[0].ContextMenu.MenuItems[0].PerformClick();
            Assert.Equal("wftestWorkflow1", Assert.Single(groups[1].Nodes.Cast<TreeNode>()).Text);
            Assert.True((bool)typeof(frmConfigurationEditor).GetField("_Modified", field).GetValue(editor));
        }
    }
}
