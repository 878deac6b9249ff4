using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

/// <summary>
/// A <see cref="TreeView"/> with batched editing through <see cref="EditingLock"/>, a scroll
/// position that can be saved and restored, and enumeration of all its nodes.
/// </summary>
public class TreeViewEx : TreeView, IEnumerable<TreeNode>
{
	/// <summary>
	/// Set while an <see cref="EditingLock"/> is open; the <see cref="TreeViewExModifier"/> clears it
	/// when disposed.
	/// </summary>
	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool _IsEditLocked { get; set; }

	/// <summary>
	/// Suspends drawing until the returned <see cref="TreeViewExModifier"/> is disposed.
	/// </summary>
	public TreeViewExModifier EditingLock()
	{
		if (!_IsEditLocked)
		{
			_IsEditLocked = true;
			BeginUpdate();
		}

		return new TreeViewExModifier(this);
	}

	/// <summary>
	/// The scroll position: Y is the index of the top visible node among the expanded nodes (the
	/// tree scrolls by whole nodes); X is always 0.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Point ScrollPosition
	{
		get
		{
			int index = 0;
			for (TreeNode node = Nodes.Count > 0 ? Nodes[0] : null; node != null; node = node.NextVisibleNode, index++)
			{
				if (node == TopNode)
				{
					return new Point(0, index);
				}
			}

			return Point.Empty;
		}
		set
		{
			TreeNode node = Nodes.Count > 0 ? Nodes[0] : null;
			for (int i = 0; i < value.Y && node?.NextVisibleNode != null; i++)
			{
				node = node.NextVisibleNode;
			}

			if (node != null)
			{
				TopNode = node;
			}
		}
	}

	/// <summary>
	/// Enumerates every node, depth first.
	/// </summary>
	public IEnumerator<TreeNode> GetEnumerator()
	{
		var stack = new Stack<TreeNode>();
		for (int i = Nodes.Count - 1; i >= 0; i--)
		{
			stack.Push(Nodes[i]);
		}

		while (stack.Count > 0)
		{
			TreeNode node = stack.Pop();
			yield return node;
			for (int i = node.Nodes.Count - 1; i >= 0; i--)
			{
				stack.Push(node.Nodes[i]);
			}
		}
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
}
