/*
 * Defines event-argument types carrying the tree nodes involved in a node-to-node drag and drop, a
 * deletion, or a hover change. Each type takes its nodes in the constructor. The drag-drop and
 * deletion types keep private setters, while the hovering type's init accessors also allow setting
 * them in an object initializer.
 */
namespace Velberex.Windows.Forms;
public class TreeViewExNodeToNodeDragDropEventArgs : EventArgs
{
	public TreeViewExNodeToNodeDragDropEventArgs(TreeNode source, TreeNode destination)
	{
		this.Source = source;
		this.Destination = destination;
	}

	public TreeNode Source { get; private set; }
	public TreeNode Destination { get; private set; }
}

public class TreeViewExDeletingEventArgs : EventArgs
{
	public TreeViewExDeletingEventArgs(TreeNode node)
	{
		this.Node = node;
	}

	public TreeNode Node { get; private set; }
}

public class TreeViewExHoveringEventArgs : EventArgs
{
	
	public TreeViewExHoveringEventArgs(TreeNode newNode, TreeNode oldNode)
	{
		this.NewNode = newNode;
		this.OldNode = oldNode;
	}

	public TreeNode NewNode { get; init; }
	public TreeNode OldNode { get; init; }
}
