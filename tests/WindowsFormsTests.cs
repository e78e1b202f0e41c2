/*
 * Tests the tree-filling, colour and grid helpers of clsOpenDB and ClsUtil, plus one prompt text,
 * using WinForms controls that are never shown. Tree builds a five-row table with two roots whose
 * parent is rootParent. The first root has two children and one grandchild, and each row's icon
 * value becomes its node's ImageIndex.
 */
using System.Data;
using System.Windows.Forms;
using com.valdalor.database;
using Xunit;

namespace BackEnd.Tests
{
    public class WindowsFormsTests
    {
        static DataTable Tree(object rootParent)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("code", typeof(string));
            dt.Columns.Add("name", typeof(string));
            dt.Columns.Add("parent_id", typeof(int));
            dt.Columns.Add("icon", typeof(int));
            dt.Rows.Add(1, "A", "Root", rootParent, 0);
            dt.Rows.Add(2, "B", "Child", 1, 1);
            dt.Rows.Add(3, "C", "Grandchild", 2, 2);
            dt.Rows.Add(4, "D", "Other root", rootParent, 0);
            dt.Rows.Add(5, "E", "Second child", 1, 1);
            return dt;
        }

        [Fact]
        public void ClsOpenDBFillTreeByTableNestsRowsUnderTheirParents()
        {
            // Roots are recognised whether their parent value is 0 or DBNull.
            foreach (object rootParent in new object[] { 0, System.DBNull.Value })
            {
                TreeView tree = new TreeView();
                new clsOpenDB("127.0.0.1,1433", "backend", "backend", "backend").FillTreeByTable(tree, Tree(rootParent), "id", "code", "name", "parent_id", "icon");

                Assert.Equal(2, tree.Nodes.Count);
                // clsOpenDB labels each node with its code and name separated by a space.
                Assert.Equal("A Root", tree.Nodes[0].Text);
                Assert.Equal(new[] { "B Child", "E Second child" }, new[] { tree.Nodes[0].Nodes[0].Text, tree.Nodes[0].Nodes[1].Text });
                Assert.Equal("C Grandchild", tree.Nodes[0].Nodes[0].Nodes[0].Text);
                Assert.Equal(2, tree.Nodes[0].Nodes[0].Nodes[0].ImageIndex);
                // Each node's tag is a NodeTag that holds the row id.
                Assert.Equal(3, ((NodeTag)tree.Nodes[0].Nodes[0].Nodes[0].Tag).nodeId);
            }
        }

        [Fact]
        public void ClsUtilFillTreeByTableNestsRowsUnderTheirParents()
        {
            TreeView tree = new TreeView();
            // With an empty code column name, ClsUtil shows the name alone and tags each node with
            // the bare id.
            new ClsUtil(null).FillTreeByTable(tree, Tree(0), "id", "", "name", "parent_id", "icon");

            Assert.Equal(new[] { "Root", "Other root" }, new[] { tree.Nodes[0].Text, tree.Nodes[1].Text });
            Assert.Equal(1, tree.Nodes[0].Tag);
            Assert.Equal("Grandchild", tree.Nodes[0].Nodes[0].Nodes[0].Text);
            Assert.Equal(2, tree.Nodes[0].Nodes[0].Nodes[0].ImageIndex);
            Assert.Equal(2, tree.Nodes[0].Nodes.Count);
        }

        [Fact]
        public void ClsUtilSwapsRedAndBlueBothWays()
        {
            ClsUtil util = new ClsUtil(null);

            // 0xFF8000 becomes 0x0080FF, because the low byte and the third byte swap places.
            Assert.Equal(0x0080FF, util.GetMoColorFromRGB(0xFF8000));
            // The reverse swap gives 0xFFFF8000, with FF in the top byte, so the int is negative.
            Assert.Equal(unchecked((int)0xFFFF8000), util.GetRGBFromMoColor(0x0080FF));
        }

        [Fact]
        public void ShowMsgGivesThePromptText()
        {
            Assert.Equal("测试提示信息!", new DataBase.Common.Message().ShowMsg());
        }

        [Fact]
        public void SetGridCanDblClickDisablesTheGridsChildControls()
        {
            DataGrid grid = new DataGrid();
            grid.Controls.Add(new TextBox());
            grid.Controls.Add(new TextBox());

            // After the call, every child control of the grid is disabled.
            new ClsUtil(null).SetGridCanDblClick(grid);

            foreach (Control control in grid.Controls)
                Assert.False(control.Enabled);
        }
    }
}
