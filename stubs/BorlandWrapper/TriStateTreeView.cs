// Replaces the SIL FieldWorks TriStateTreeView control (SIL.FieldWorks.Common.Controls): a tree
// view whose nodes are checked, unchecked or partly checked; checking a node checks its subtree
// and each parent shows the state of its children.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SIL.FieldWorks.Common.Controls
{
    public class TriStateTreeView : TreeView
    {
        public enum CheckState { Unchecked, Checked, GrayChecked }

        public TriStateTreeView() { CheckBoxes = false; StateImageList = MakeImages(); }

        static ImageList MakeImages()
        {
            ImageList L = new ImageList { ImageSize = new Size(16, 16) };
            for (int s = 0; s < 3; s++)
            {
                Bitmap B = new Bitmap(16, 16);
                using (Graphics G = Graphics.FromImage(B))
                {
                    G.Clear(Color.Transparent);
                    G.FillRectangle(Brushes.White, 2, 2, 12, 12);
                    G.DrawRectangle(Pens.Black, 2, 2, 12, 12);
                    if (s == 1) { G.DrawLine(Pens.Black, 4, 8, 7, 11); G.DrawLine(Pens.Black, 7, 11, 12, 4); }
                    if (s == 2) G.FillRectangle(Brushes.Gray, 5, 5, 7, 7);
                }
                L.Images.Add(B);
            }
            return L;
        }

        public CheckState GetChecked(TreeNode Node) { return Node.StateImageIndex < 0 ? CheckState.Unchecked : (CheckState)Node.StateImageIndex; }

        /// <summary>Sets the node's state, the same state on its subtree, and updates its parents.</summary>
        public void SetChecked(TreeNode Node, CheckState State)
        {
            if (Node == null) return;
            SetSubtree(Node, State);
            for (TreeNode P = Node.Parent; P != null; P = P.Parent) P.StateImageIndex = (int)Combined(P);
        }

        void SetSubtree(TreeNode Node, CheckState State)
        {
            Node.StateImageIndex = (int)State;
            foreach (TreeNode C in Node.Nodes) SetSubtree(C, State);
        }

        static CheckState Combined(TreeNode P)
        {
            bool AnyOn = false, AnyOff = false;
            foreach (TreeNode C in P.Nodes)
            {
                CheckState S = C.StateImageIndex < 0 ? CheckState.Unchecked : (CheckState)C.StateImageIndex;
                if (S != CheckState.Unchecked) AnyOn = true;
                if (S != CheckState.Checked) AnyOff = true;
            }
            return AnyOn && AnyOff ? CheckState.GrayChecked : AnyOn ? CheckState.Checked : CheckState.Unchecked;
        }

        /// <summary>Sets State on every node whose Tag is one of Tags.</summary>
        public void SetCheckedFromTagData(IEnumerable Tags, CheckState State)
        {
            ArrayList L = new ArrayList();
            foreach (object T in Tags) L.Add(T);
            ForAll(Nodes, N => { if (N.Tag != null && L.Contains(N.Tag)) SetChecked(N, State); });
        }

        /// <summary>The tags of the checked nodes that have tags.</summary>
        public ArrayList GetCheckedTagData()
        {
            ArrayList R = new ArrayList();
            ForAll(Nodes, N => { if (N.Tag != null && GetChecked(N) == CheckState.Checked) R.Add(N.Tag); });
            return R;
        }

        static void ForAll(TreeNodeCollection L, Action<TreeNode> A) { foreach (TreeNode N in L) { A(N); ForAll(N.Nodes, A); } }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (e.X < e.Node.Bounds.Left && e.X >= e.Node.Bounds.Left - 18)
                SetChecked(e.Node, GetChecked(e.Node) == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Space && SelectedNode != null)
                SetChecked(SelectedNode, GetChecked(SelectedNode) == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
        }
    }
}
