/*
 * Edits a file-processor configuration in a window with a tree on the left and one editor control
 * at a time on the right. The Configuration object in _Configuration holds the data.
 * LoadTreeControl rebuilds the tree from it: a root, four category nodes tagged with fixed
 * strings, and item nodes tagged with each item's ID. Selecting a leaf finds its category through
 * the parent's tag and loads the matching user control, whose update event writes the new name
 * back into the tree through UpdateTreeViewItem. Add, delete and reload actions change the
 * configuration lists and the tree together and set _Modified, and Save and Save as serialize the
 * object to XML.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using System.Diagnostics;

using PrileVia.FileProcessor.Settings;

namespace PrileVia.FileProcessor
{
    public partial class frmConfigurationEditor : Form
    {
        /// <summary>
        /// Null until New or Open runs, and LoadTreeControl builds no nodes while it is null.
        /// </summary>
        private Configuration _Configuration;
        /// <summary>
        /// An empty string means no file has been chosen yet; Save compares against string.Empty to
        /// decide whether to ask for a path.
        /// </summary>
        private string _Filename;
        /// <summary>
        /// Set by each change to the configuration or the tree and cleared only after a completed
        /// write; Exit reads it to decide whether to ask about saving.
        /// </summary>
        private bool _Modified;
        /// <summary>
        /// Category tag ("CONFIG", "DIRECTORY", "FILETYPE" or "WORKFLOW") of the parent of the leaf
        /// selected last; UpdateTreeViewItem uses it to find the category node that holds the item
        /// an editor reports on.
        /// </summary>
        private string _ParentTreeNodeID;

        public frmConfigurationEditor()
        {
            InitializeComponent();
            // With no configuration and no file name, the tree stays empty and the first Save asks
            // for a path.
            _Configuration = null;
            _Filename = string.Empty;
            _Modified = false;
        }

        /// <summary>
        /// Builds an empty configuration with a fresh Services object; the Directories, FileTypes
        /// and Workflows lists are not assigned here, and the Add handlers create a list when they
        /// find null.
        /// </summary>
        private void NewConfiguration()
        {
            _Configuration = new Configuration();
            _Configuration.Services = new ConfigurationServices();
        }

        /// <summary>
        /// Adds to the configuration list only and leaves the tree and _Modified unchanged, so a
        /// caller also has to add a node and mark the change; the next two methods do the same for
        /// file types and workflows.
        /// </summary>
        private void AddDirectoryToConfiguration(ConfigurationDirectory directory)
        {
            _Configuration.Directories.Add(directory);
        }

        private void AddFileTypeToConfiguration(ConfigurationFileType fileType)
        {
            _Configuration.FileTypes.Add(fileType);
        }

        private void AddWorkflowToConfiguration(ConfigurationWorkflow workFlow)
        {
            _Configuration.Workflows.Add(workFlow);
        }

        /// <summary>
        /// Serializes the whole configuration as XML with XmlSerializer, writing to the path held
        /// in _Filename; both callers set that field to the chosen path just before the call.
        /// StreamWriter creates the file or overwrites it. _Modified is cleared only after the
        /// using block completes, so a write that throws leaves the configuration marked as
        /// changed.
        /// </summary>
        private void WriteConfigurationToFile(string fileName)
        {
            // http://msdn.microsoft.com/en-us/library/3ck8tef7(v=VS.80).aspx
            using (StreamWriter stream = new StreamWriter(_Filename))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(PrileVia.FileProcessor.Settings.Configuration));
                serializer.Serialize(stream, _Configuration);
                stream.Flush();
            }
            _Modified = false;
        }

        /// <summary>
        /// Empties the editor panel and the tree, then rebuilds the tree from _Configuration; with
        /// no configuration the tree is left empty.
        /// </summary>
        private void LoadTreeControl()
        {
            ClearPanel();
            tvConfiguration.Nodes.Clear();

            if (null == _Configuration)
            {
                // No configuration file loaded
            }
            else
            {
                // add the root node to the tree as a special node
                TreeNode root = new TreeNode("File Processor Configuration");
                // These category tags are also lookup keys: GetParentNode, GetWorkflowNode,
                // AddNodeMenuItem, AddParentMenuItem and tvConfiguration_AfterSelect compare
                // against these exact strings, so renaming one means changing all of them.
                root.Tag = "CONFIG";
                AddParentMenuItem(root);

                // add 4 sub nodes to the root
                TreeNode fileTypeNode = new TreeNode("File Types");
                fileTypeNode.Tag = "FILETYPE";
                AddParentMenuItem(fileTypeNode);

                TreeNode dirNode = new TreeNode("Directories");
                dirNode.Tag = "DIRECTORY";
                AddParentMenuItem(dirNode);

                TreeNode workflowsNode = new TreeNode("Workflows");
                workflowsNode.Tag = "WORKFLOW";
                AddParentMenuItem(workflowsNode);

                TreeNode servicesNode = new TreeNode("Services");
                // The Services node never gets children, so selecting it takes the leaf path in
                // tvConfiguration_AfterSelect, where parent tag CONFIG and node tag SERVICE load
                // the service editor.
                servicesNode.Tag = "SERVICE";
                // no menu item for the services

                // for each workflow, create a treenode to the list of workflows
                if (null != _Configuration.Workflows)
                {
                    foreach (ConfigurationWorkflow workFlow in _Configuration.Workflows)
                    {
                        TreeNode wfNode = new TreeNode(workFlow.Name);
                        // Item nodes carry the item's ID as their tag; the selection handler and
                        // the delete handlers use that ID to find the matching object in the
                        // configuration.
                        wfNode.Tag = workFlow.ID;
                        // The node is added to its category before AddNodeMenuItem runs, because
                        // that method reads node.Parent.Tag to choose the delete action.
                        workflowsNode.Nodes.Add(wfNode);
                        // this will allow us to delete the workflows in the context menu
                        AddNodeMenuItem(wfNode);
                    }
                }
                // for each directory, create a treenode to the list of directories
                if (null != _Configuration.Directories)
                {
                    foreach (ConfigurationDirectory dir in _Configuration.Directories)
                    {
                        TreeNode dirItem = new TreeNode(dir.Name);
                        dirItem.Tag = dir.ID;
                        dirNode.Nodes.Add(dirItem);
                        // this will allow us to delete the dir in the context menu
                        AddNodeMenuItem(dirItem);
                    }
                }

                // for each FileType, create a treenode to the listof file types
                if (null != _Configuration.FileTypes)
                {
                    foreach (ConfigurationFileType fileType in _Configuration.FileTypes)
                    {
                        TreeNode fileTypeItem = new TreeNode(fileType.Name);
                        fileTypeItem.Tag = fileType.ID;
                        fileTypeNode.Nodes.Add(fileTypeItem);
                        AddNodeMenuItem(fileTypeItem);
                    }
                }

                // Children are attached in this order, so the tree shows Services, Workflows, File
                // Types, Directories; lookups search by tag, not position, so the order only
                // affects display.
                root.Nodes.Add(servicesNode);
                root.Nodes.Add(workflowsNode);
                root.Nodes.Add(fileTypeNode);
                root.Nodes.Add(dirNode);

                tvConfiguration.Nodes.Add(root);

                tvConfiguration.ExpandAll();
            }
        }

        /// <summary>
        /// Appends a new item node under the category whose tag is parent, gives it a delete menu
        /// and marks the configuration changed. The node must be added before AddNodeMenuItem,
        /// which reads its parent. Selecting it works because it has no children, so the selection
        /// handler takes the leaf path.
        /// </summary>
        private void AddNodeToTree(string parent, TreeNode node)
        {
            TreeNode parentNode = GetParentNode(parent);

            parentNode.Nodes.Add(node);

            AddNodeMenuItem(node);
            _Modified = true;

            // this will select the node and make the control show up in the other panel
            tvConfiguration.SelectedNode = node;
        }

        /// <summary>
        /// Searches only the root's direct children, the category nodes, comparing their tags with
        /// parentID. The tree must hold a root, since Nodes[0] throws otherwise, and an unknown ID
        /// raises ApplicationException rather than returning null.
        /// </summary>
        private TreeNode GetParentNode(string parentID)
        {
            TreeNode root;
            root = tvConfiguration.Nodes[0];


            foreach (TreeNode node in root.Nodes)
            {
                if (parentID == (string)node.Tag)
                {
                    return node;
                }
            }

            throw new ApplicationException("Cannot find parent node");

        }

        /// <summary>
        /// Returns the first direct child whose tag equals childID, or null when the parent has no
        /// children or none matches; grandchildren are not searched.
        /// </summary>
        private TreeNode GetChildNode(TreeNode parentNode, string childID)
        {
            if (0 == parentNode.Nodes.Count)
            {
                return null;
            }

            foreach (TreeNode node in parentNode.Nodes)
            {
                if (childID == (string)node.Tag)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Called through the editors' FinishedUpdate event with an item's new display name and ID.
        /// It swaps the item's node under the category recorded in _ParentTreeNodeID for a fresh
        /// node at the same position: a node at index 2 is removed and the new one inserted at 2.
        /// When no node has that ID, index stays 0 and the new node goes first. The new node gets
        /// its own delete menu after insertion, since that method reads its parent.
        /// </summary>
        private void UpdateTreeViewItem(string displayName, string id)
        {
            int index = 0;
            TreeNode parentNode;
            TreeNode childNode;
            TreeNode newChildNode;

            parentNode = GetParentNode(_ParentTreeNodeID);
            childNode = GetChildNode(parentNode, id);
            newChildNode = new TreeNode();

            newChildNode.Text = displayName;
            newChildNode.Tag = id;

            if (null != childNode)
            {
                index = childNode.Index;
                parentNode.Nodes.Remove(childNode);
            }

            parentNode.Nodes.Insert(index, newChildNode);
            AddNodeMenuItem(newChildNode);
            _Modified = true;
        }

        /// <summary>
        /// Removes the current editor from the right panel; each editor loader calls it before
        /// adding its own control, so the panel holds at most one editor.
        /// </summary>
        private void ClearPanel()
        {
            splitContainer1.Panel2.Controls.Clear();
        }

        /// <summary>
        /// Deletes the file type whose ID is the selected node's tag, from both the tree and the
        /// configuration. The loop breaks right after Remove, so the enumeration does not continue
        /// over the changed list. If no file type matches, nothing is removed.
        /// </summary>
        private void DeleteFileType_Click(object sender, EventArgs e)
        {
            TreeNode node = tvConfiguration.SelectedNode;

            if (null == node)
            {
                return;
            }

            foreach (ConfigurationFileType fileType in _Configuration.FileTypes)
            {
                if (fileType.ID == (string)node.Tag)
                {
                    node.Remove();
                    _Configuration.FileTypes.Remove(fileType);
                    _Modified = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Same steps as DeleteFileType_Click, applied to the Directories list.
        /// </summary>
        private void DeleteDirectory_Click(object sender, EventArgs e)
        {
            TreeNode node = tvConfiguration.SelectedNode;

            if (null == node)
            {
                return;
            }

            foreach (ConfigurationDirectory directory in _Configuration.Directories)
            {
                if (directory.ID == (string)node.Tag)
                {
                    node.Remove();
                    _Configuration.Directories.Remove(directory);
                    _Modified = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Same steps as DeleteFileType_Click, applied to the Workflows list.
        /// </summary>
        private void DeleteWorkFlow_Click(object sender, EventArgs e)
        {
            TreeNode node = tvConfiguration.SelectedNode;

            if (null == node)
            {
                return;
            }

            foreach (ConfigurationWorkflow workflow in _Configuration.Workflows)
            {
                if (workflow.ID == (string)node.Tag)
                {
                    node.Remove();
                    _Configuration.Workflows.Remove(workflow);
                    _Modified = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Gives an item node a one-entry context menu whose delete action depends on its
        /// category's tag. The node must already have a parent, or reading node.Parent.Tag throws;
        /// a parent tag other than the three categories leaves the node without a menu.
        /// </summary>
        private void AddNodeMenuItem(TreeNode node)
        {
            ContextMenu itemMenu = new ContextMenu();
            MenuItem menuItem = new MenuItem();
            // A right-click does not select the node, so the menu selects its own node before
            // the delete handlers below act on the selected one.
            menuItem.Click += delegate(object sender, EventArgs e) { tvConfiguration.SelectedNode = node; };

            string parentTag = (string)node.Parent.Tag;

            switch (parentTag)
            {
                case "FILETYPE":
                    {
                        menuItem.Text = "Delete FileType";
                        menuItem.Click += new EventHandler(DeleteFileType_Click);
                        break;
                    }
                case "DIRECTORY":
                    {
                        menuItem.Text = "Delete Directory";
                        menuItem.Click += new EventHandler(DeleteDirectory_Click);
                        break;
                    }
                case "WORKFLOW":
                    {
                        menuItem.Text = "Delete Workflow";
                        menuItem.Click += new EventHandler(DeleteWorkFlow_Click);
                        break;
                    }
                default:
                    {
                        // No menu item
                        return;
                    }
            }
            itemMenu.MenuItems.Add(menuItem);
            node.ContextMenu = itemMenu;


        }

        /// <summary>
        /// Fills a category menu with three entries: add a blank workflow, reload all workflows
        /// from the assembly directory, and start the external workflow editor.
        /// </summary>
        private void AddWorkflowMenuItem(ContextMenu menu)
        {
            MenuItem menuAddWorkflow = new MenuItem();
            menuAddWorkflow.Text = "Add Workflow";
            menuAddWorkflow.Click += new EventHandler(addWorkflowToolStripMenuItem_Click);

            MenuItem menuItem = new MenuItem();
            menuItem.Text = "Reload workflows";
            menuItem.Click += new EventHandler(menuReloadWorkflows_Click);

            MenuItem menuCreateNewWorkflow = new MenuItem();
            menuCreateNewWorkflow.Text = "Create new workflow";
            menuCreateNewWorkflow.Click += new EventHandler(menuCreateNewWorkflow_Click);

            menu.MenuItems.Add(menuAddWorkflow);
            menu.MenuItems.Add(menuItem);
            menu.MenuItems.Add(menuCreateNewWorkflow);

        }

        /// <summary>
        /// Gives a category node its add menu. Workflows gets the three entries from
        /// AddWorkflowMenuItem, while CONFIG and any other tag return before a menu is set.
        /// </summary>
        private void AddParentMenuItem(TreeNode node)
        {
            ContextMenu itemMenu = new ContextMenu();
            MenuItem menuItem = new MenuItem();

            string tag = (string)node.Tag;

            switch (tag)
            {
                case "FILETYPE":
                    {
                        menuItem.Text = "Add FileType";
                        menuItem.Click += new EventHandler(addFileTypeToolStripMenuItem_Click);
                        itemMenu.MenuItems.Add(menuItem);
                        break;
                    }
                case "DIRECTORY":
                    {
                        menuItem.Text = "Add Directory";
                        menuItem.Click += new EventHandler(addDirectoryToolStripMenuItem_Click);
                        itemMenu.MenuItems.Add(menuItem);
                        break;
                    }
                case "WORKFLOW":
                    {
                        AddWorkflowMenuItem(itemMenu);
                        break;
                    }
                // Cannot add services right now
                default:
                    {
                        // Allow nothing else to be added
                        return;
                    }
            }
            node.ContextMenu = itemMenu;


        }

        #region User Control Load Methods

        /// <summary>
        /// Shows the service editor for the configuration's single Services object; its
        /// UpdateServiceSettings event hands back a ConfigurationServices that UpdateServices
        /// stores in place of the old one.
        /// </summary>
        private void LoadServiceControl()
        {
            ClearPanel();

            ucService serviceControl = new ucService();

            serviceControl.LoadServiceConfiguration(_Configuration.Services);
            serviceControl.UpdateServiceSettings += new ucService.UpdateServiceSettingsDelegate(UpdateServices);

            splitContainer1.Panel2.Controls.Add(serviceControl);
        }

        /// <summary>
        /// Shows the directory editor for one directory, passing the whole configuration with it;
        /// the editor's FinishedUpdate event goes to UpdateTreeViewItem, which renames the tree
        /// node. The file type and workflow loaders below follow the same pattern.
        /// </summary>
        private void LoadDirectoryControl(ConfigurationDirectory configDir)
        {
            ClearPanel();

            ucDirectory directoryControl = new ucDirectory();
            directoryControl.LoadDirectory(_Configuration, configDir);
            directoryControl.FinishedUpdate += new ucDirectory.FinishedUpdateDelegate(UpdateTreeViewItem);

            splitContainer1.Panel2.Controls.Add(directoryControl);
        }

        /// <summary>
        /// Loads the file type control.
        /// </summary>
        /// <param name="fileType"></param>
        private void LoadFileType(ConfigurationFileType fileType)
        {
            ClearPanel();

            ucFileType fileTypeControl = new ucFileType();
            fileTypeControl.LoadFileType(_Configuration, fileType);
            fileTypeControl.FinishedUpdate += new ucFileType.FinishedUpdateDelegate(UpdateTreeViewItem);

            splitContainer1.Panel2.Controls.Add(fileTypeControl);
        }

        private void LoadWorkFlow(ConfigurationWorkflow workFlow)
        {
            ClearPanel();

            ucWorkFlow workFlowControl = new ucWorkFlow();
            workFlowControl.LoadWorkflow(_Configuration, workFlow);
            workFlowControl.FinishedUpdate += new ucWorkFlow.FinishedUpdateDelegate(UpdateTreeViewItem);

            splitContainer1.Panel2.Controls.Add(workFlowControl);
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// This will retrieve the tree node with workflow as the tag
        /// </summary>
        /// <returns></returns>
        private TreeNode GetWorkflowNode()
        {
            // Works like GetParentNode with a fixed tag, but returns null instead of throwing when
            // the Workflows category is missing; it still needs a root node at index 0.
            TreeNode root = tvConfiguration.Nodes[0];

            foreach (TreeNode node in root.Nodes)
            {
                if ("WORKFLOW" == (string)node.Tag)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears only the tree; menuReloadWorkflows_Click empties the configuration list itself.
        /// </summary>
        private void RemoveWorkflowsFromTree()
        {
            TreeNode wfNode = GetWorkflowNode();

            if (null == wfNode)
            {
                // could not find workflows to remove.  general error
                return;
            }

            if (null != wfNode.Nodes)
            {
                wfNode.Nodes.Clear();
            }
        }

        /// <summary>
        /// Appends a workflow node under Workflows with its ID as tag and adds its delete menu once
        /// it has a parent. It does not select the node, so the editor panel stays as it was.
        /// </summary>
        private void AddWorkflowToTree(ConfigurationWorkflow workflow)
        {
            TreeNode wfNode = GetWorkflowNode();

            if (null == wfNode)
            {
                // could not find the workflows node.  general error
                return;
            }

            TreeNode wfChild = new TreeNode();
            wfChild.Text = workflow.Name;
            wfChild.Tag = workflow.ID;

            wfNode.Nodes.Add(wfChild);
            AddNodeMenuItem(wfChild);
        }

        /// <summary>
        /// This will reload the workflows from the workflows directory
        /// </summary>
        private void LoadWorkflows()
        {
            // Scans the .dll files in the Services assembly directory, loads each with
            // Assembly.LoadFile and adds one workflow for every type deriving, directly or not,
            // from SequentialWorkflowActivity; the base class itself does not count.
            string[] assemblies = Directory.GetFiles(_Configuration.Services.AssemblyDirectory, "*.dll");

            foreach (string assemblyName in assemblies)
            {
                Assembly newAssembly = Assembly.LoadFile(assemblyName);
                Type[] types = newAssembly.GetTypes();

                // we want to be able to display only workflows
                foreach (Type type in types)
                {
                    if (type.IsSubclassOf(typeof(System.Workflow.Activities.SequentialWorkflowActivity)))
                    {
                        // The strong name is the type's full name, a comma, then the assembly's
                        // full name: type N.Flow in an assembly whose full name is F gives
                        // "N.Flow,F", the shape of an assembly-qualified type name.
                        string strongName = string.Format("{0},{1}", type.FullName, newAssembly.FullName);
                        ConfigurationWorkflow workFlow = new ConfigurationWorkflow();
                        workFlow.WorkflowStrongName = strongName;
                        workFlow.Name = type.Name;
                        // Reloaded workflows get GUID IDs, while ones added by hand get a
                        // timestamp ID; both are plain strings compared only for equality.
                        workFlow.ID = System.Guid.NewGuid().ToString();

                        _Configuration.Workflows.Add(workFlow);
                        AddWorkflowToTree(workFlow);
                    }
                }
            }
        }

        #endregion

        #region Events

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {


            // have the resource changed.  not saved
            // give the user a chance to save it
            if ((null != _Configuration) &&
                _Modified)
            {
                // Answering Yes returns and leaves the form open; Close runs when no configuration
                // is loaded, nothing has changed, or the user answers No.
                if (DialogResult.Yes == MessageBox.Show("Save the configuration before exiting?", "Save?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    return;
                }
            }

            Close();
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // no events need to be handled
            NewConfiguration();
            LoadTreeControl();
            // Set after LoadTreeControl so a brand-new configuration counts as unsaved even before
            // any edit.
            _Modified = true;
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();

            if (DialogResult.OK == openDialog.ShowDialog())
            {
                _Filename = openDialog.FileName;
                // Reads through the project's own ConfigurationManager, not
                // System.Configuration's; the file name is kept so a later Save writes back to the
                // same path.
                _Configuration = ConfigurationManager.ReadConfiguration(_Filename);
                LoadTreeControl();
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (null == _Configuration)
            {
                return;
            }

            // Asks for a path only while none is known; cancelling leaves _Filename empty and
            // writes nothing.
            if (string.Empty == _Filename)
            {
                SaveFileDialog saveDialog = new SaveFileDialog();

                if (DialogResult.OK == saveDialog.ShowDialog())
                {
                    _Filename = saveDialog.FileName;
                }
                else
                {
                    return;
                }
            }

            // Keeps one backup: for config.xml the existing file becomes config.xml.backup, and an
            // older config.xml.backup is deleted first because File.Move throws when the
            // destination already exists. The write then creates config.xml anew.
            if (File.Exists(_Filename))
            {
                if (File.Exists(_Filename + ".backup"))
                {
                    File.Delete(_Filename + ".backup");
                }

                File.Move(_Filename, _Filename + ".backup");
            }

            WriteConfigurationToFile(_Filename);

        }

        /// <summary>
        /// Always asks for a path and switches _Filename to it, so later Saves go to the new file;
        /// unlike Save it makes no .backup copy.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (null == _Configuration)
            {
                return;
            }

            SaveFileDialog saveDialog = new SaveFileDialog();

            if (DialogResult.OK == saveDialog.ShowDialog())
            {
                _Filename = saveDialog.FileName;
            }
            else
            {
                return;
            }

            WriteConfigurationToFile(_Filename);
        }

        /// <summary>
        /// Handles the selected item in the tree.  
        /// 
        /// This is all based on the tag.
        /// 
        /// +ConfigurationHeader
        ///     -Services  (only ever one)
        ///         -ucService
        ///     -Workflows (collection of workflow assemblies)
        ///         -ucWorkFlow
        ///     -FileTypes (collection of file types)
        ///         -ucFileType
        ///     -Directories (collection of directories)   
        ///         -ucDirectory
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvConfiguration_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Item nodes hold an ID as tag, while category and root nodes hold a fixed string.
            TreeNode node = e.Node;
            string nodeType = (string)node.Tag;

            // if there are child nodes, do not handle this event
            if (0 < node.Nodes.Count)
            {
                // Nodes with children, the root or a category with items, only clear the panel.
                ClearPanel();
                return;
            }

            // handle the selected node's parent
            TreeNode parentNode = e.Node.Parent;

            // Only leaves reach this line, and each leaf sits under the root or a category, so the
            // root never needs a parent here.
            string parentType = (string)parentNode.Tag;

            // Stored before an editor loads so UpdateTreeViewItem can later find this node's
            // category when the editor reports a change.
            _ParentTreeNodeID = parentType;


            switch (parentType)
            {
                // Under CONFIG only the Services node opens an editor; an empty category node,
                // such as Workflows with no items, also lands here and shows nothing.
                case "CONFIG":
                    {
                        if ("SERVICE" == nodeType)
                        {
                            LoadServiceControl();
                        }
                        break;
                    }
                case "DIRECTORY":
                    {
                        // The node's tag is the item ID looked up in the configuration.
                        LoadDirectoryControl(
                            ConfigurationManager.GetDirectoryByID(_Configuration, nodeType));
                        break;
                    }
                case "FILETYPE":
                    {
                        LoadFileType(
                            ConfigurationManager.GetFileTypeByID(_Configuration, nodeType));
                        break;
                    }
                case "WORKFLOW":
                    {
                        LoadWorkFlow(
                            ConfigurationManager.GetWorkflowByID(_Configuration, nodeType));
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

        }

        /// <summary>
        /// Replaces the Services object wholesale with the one the service editor built.
        /// </summary>
        private void UpdateServices(ConfigurationServices service)
        {
            _Configuration.Services = service;
            _Modified = true;
        }



        /// <summary>
        /// Adds a workflow named NEW to the configuration, creating the list if absent, then
        /// appends and selects its node through AddNodeToTree, which opens its editor. Both the
        /// main menu and the Workflows context menu call it.
        /// </summary>
        private void addWorkflowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigurationWorkflow newFlow = new ConfigurationWorkflow();

            newFlow.Name = "NEW";
            // The ID is the current local time to the millisecond as 17 digits: four for the year,
            // two each for month, day, hour, minute and second, and three for milliseconds.
            newFlow.ID = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");

            if (null == _Configuration.Workflows)
            {
                _Configuration.Workflows = new List<ConfigurationWorkflow>();
            }

            _Configuration.Workflows.Add(newFlow);

            TreeNode node = new TreeNode();
            node.Text = newFlow.Name;
            node.Tag = newFlow.ID;

            AddNodeToTree("WORKFLOW", node);
        }

        private void menuReloadWorkflows_Click(object sender, EventArgs e)
        {
            // OK empties the configuration's workflow list and the Workflows branch of the tree,
            // then rescans the assembly directory, so workflows added by hand are dropped. Cancel
            // changes nothing.
            if (DialogResult.OK == MessageBox.Show("This will remove all of the workflows and replace them with the workflows\n in the workflows directory.",
                "Are you sure?", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
            {
                if (null == _Configuration.Workflows)
                {
                    _Configuration.Workflows = new List<ConfigurationWorkflow>();
                }
                // clear the workflow configuration settings
                _Configuration.Workflows.Clear();
                RemoveWorkflowsFromTree();
                _Modified = true;

                LoadWorkflows();
            }
        }

        private void menuCreateNewWorkflow_Click(object sender, EventArgs e)
        {
            // The editor path comes from the application's appSettings key WFEditor; Process.Start
            // launches it and returns without waiting for it to exit.
            string wfEditor = System.Configuration.ConfigurationManager.AppSettings["WFEditor"];

            if (string.IsNullOrEmpty(wfEditor))
            {
                MessageBox.Show("The path to the editor has not been configured.  please fix and try again.", 
                                "Configuration error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
            else
            {
                Process.Start(wfEditor);
            }
            
        }

        /// <summary>
        /// Same steps as the workflow handler, for a file type: a NEW entry with a timestamp ID, a
        /// list created if null, and a selected node under File Types.
        /// </summary>
        private void addFileTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigurationFileType newFileType = new ConfigurationFileType();

            newFileType.Name = "NEW";
            newFileType.ID = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");

            if (null == _Configuration.FileTypes)
            {
                _Configuration.FileTypes = new List<ConfigurationFileType>();
            }

            _Configuration.FileTypes.Add(newFileType);

            TreeNode node = new TreeNode();
            node.Text = newFileType.Name;
            node.Tag = newFileType.ID;

            AddNodeToTree("FILETYPE", node);
        }

        /// <summary>
        /// Same steps again for a directory, with its node placed under the Directories category.
        /// </summary>
        private void addDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigurationDirectory newDir = new ConfigurationDirectory();

            newDir.Name = "NEW";
            newDir.ID = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");

            if (null == _Configuration.Directories)
            {
                _Configuration.Directories = new List<ConfigurationDirectory>();
            }

            _Configuration.Directories.Add(newDir);

            TreeNode node = new TreeNode();
            node.Text = newDir.Name;
            node.Tag = newDir.ID;

            AddNodeToTree("DIRECTORY", node);
        }

        #endregion

    }
}
