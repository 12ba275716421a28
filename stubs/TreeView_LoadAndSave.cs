// Replacement for the outside jhTreeViewTools.TreeView_LoadAndSave: saves the nodes of a
// TreeView (key, text, image indexes, children, the selected one) to an XML file beside the exe
// and reads them back.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace jhTreeViewTools
{
    public static class TreeView_LoadAndSave
    {
        public static string FileName
        {
            get { return Path.Combine(Application.StartupPath, "TreeView.xml"); }
        }

        public static void saveTree(TreeView treeView)
        {
            XElement root = new XElement("TreeView");
            SaveNodes(treeView.Nodes, root);
            root.Save(FileName);
        }

        /// <returns>0 when the tree was read, 1 otherwise.</returns>
        public static int loadTree(TreeView treeView)
        {
            try
            {
                XElement root = XElement.Load(FileName);
                treeView.BeginUpdate();
                treeView.Nodes.Clear();
                LoadNodes(root, treeView.Nodes);
                treeView.ExpandAll();
                treeView.EndUpdate();
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        private static void SaveNodes(TreeNodeCollection nodes, XElement parent)
        {
            foreach (TreeNode node in nodes)
            {
                XElement element = new XElement("Node",
                    new XAttribute("Key", node.Name),
                    new XAttribute("Text", node.Text),
                    new XAttribute("ImageIndex", node.ImageIndex),
                    new XAttribute("SelectedImageIndex", node.SelectedImageIndex),
                    new XAttribute("Selected", node.IsSelected));
                SaveNodes(node.Nodes, element);
                parent.Add(element);
            }
        }

        private static void LoadNodes(XElement parent, TreeNodeCollection nodes)
        {
            foreach (XElement element in parent.Elements("Node"))
            {
                TreeNode node = nodes.Add((string)element.Attribute("Key"), (string)element.Attribute("Text"));
                node.ImageIndex = (int)element.Attribute("ImageIndex");
                node.SelectedImageIndex = (int)element.Attribute("SelectedImageIndex");
                if ((bool)element.Attribute("Selected"))
                {
                    node.TreeView.SelectedNode = node;
                }
                LoadNodes(element, node.Nodes);
            }
        }
    }
}
