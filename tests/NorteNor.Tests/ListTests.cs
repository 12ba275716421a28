/*
 * Drives the list window from start to finish: folders and pictures are created, scanned into the
 * database, the view-list action opens the window and its private controls are read through
 * reflection. The facts check the folder tree, the files of the selected folder with the first one
 * selected, the file count in the status bar, opening a second time, no window on an empty
 * database, and the error image for a file that can't be decoded.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NorteNor.WindowsForms;
using Xunit;

namespace NorteNor.Tests
{
    public class ListTests
    {
        private static T Field<T>(Form form, string name)
        {
            // The field is looked up by name at run time, so renaming a control in the form makes
            // GetField return null and the call fail, not the build.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static FRM_List OpenList()
        {
            ManageAction.ExecAction(Actions.ViewListFile);
            // DoEvents lets pending window messages run so the form is in OpenForms;
            // SingleOrDefault gives null when no list window opened.
            Application.DoEvents();
            return Application.OpenForms.OfType<FRM_List>().SingleOrDefault();
        }

        [Fact]
        public void ViewListShowsTheFoldersAndTheFilesOfTheFirstOne()
        {
            TestData.NewDatabase();
            // Removes the file named by TreeView_LoadAndSave.FileName so nothing left by an
            // earlier fact is present when the window first opens.
            File.Delete(jhTreeViewTools.TreeView_LoadAndSave.FileName);
            string first = TestData.NewDirectory();
            string second = TestData.NewDirectory();
            TestData.Picture(first, "a.png", 10, 10);
            TestData.Picture(first, "b.png", 20, 20);
            TestData.Picture(second, "c.png", 10, 10);
            new DB_WallpaperDirectories(first, false).Insert();
            new DB_WallpaperDirectories(second, false).Insert();
            TestData.Scan();
            // Folder names hold random GUIDs, so which folder comes first varies; the expectations
            // assume the tree lists folders in ordinal order and pick the files and status text to
            // match.
            bool firstIsFirst = string.CompareOrdinal(first, second) < 0;

            FRM_List list = OpenList();
            TreeView tree = Field<TreeView>(list, "TV_LstRep");
            ListView files = Field<ListView>(list, "LV_LstWall");

            Assert.Equal(2, tree.Nodes.Count);
            Assert.Equal(firstIsFirst ? new[] { "a.png", "b.png" } : new[] { "c.png" },
                files.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToArray());
            Assert.True(files.Items[0].Selected);
            Assert.Equal(firstIsFirst ? "2 fichiers" : "1 fichier", Field<ToolStripStatusLabel>(list, "StatusLabel_NbFile").Text);

            // Selecting the other folder must reload the list with that folder's files only.
            tree.SelectedNode = tree.Nodes[1];
            Assert.Equal(firstIsFirst ? 1 : 2, files.Items.Count);

            list.Close();
            // A second opening must still show both folders.
            list = OpenList();
            Assert.Equal(2, Field<TreeView>(list, "TV_LstRep").Nodes.Count);
            list.Close();
        }

        [Fact]
        public void ViewListOpensNothingWhenTheDatabaseIsEmpty()
        {
            TestData.NewDatabase();

            Assert.Null(OpenList());
        }

        [Fact]
        public void AnUnreadablePictureShowsTheErrorImage()
        {
            TestData.NewDatabase();
            File.Delete(jhTreeViewTools.TreeView_LoadAndSave.FileName);
            string pictures = TestData.NewDirectory();
            TestData.Picture(pictures, "a.png", 10, 10);
            // Text under a .png name is listed like the real picture but can't be decoded as an
            // image.
            File.WriteAllText(Path.Combine(pictures, "b.png"), "not a picture");
            new DB_WallpaperDirectories(pictures, false).Insert();
            TestData.Scan();

            FRM_List list = OpenList();
            // Index 1 relies on the list order a.png then b.png; selecting the bad file should put
            // the preview's ErrorImage in place.
            Field<ListView>(list, "LV_LstWall").Items[1].Selected = true;

            PictureBox preview = Field<PictureBox>(list, "PB_Preview");
            Assert.Same(preview.ErrorImage, preview.Image);
            list.Close();
        }
    }
}
