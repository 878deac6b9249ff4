using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;

namespace Velberex.Windows.Forms
{
	/// <summary>
	/// Records tree node expansion states and stores them in byte array.
	/// </summary>
	[Serializable]
	public class TreeNodeExpandState
	{
		/// <summary>
		/// Keyed by TreeNode.FullPath, so sibling nodes with the same text share one entry and the
		/// last one recorded wins.
		/// </summary>
		private readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();
		private Point scroll;

		internal TreeNodeExpandState()
		{
		}

		/// <summary>
		/// Gets whether specified node is expanded or not.<br/>
		/// If the node is not included in arguments in <i>TreeNodeExpandState.FromTreeViewEx(TreeViewEx)</i> or <i>TreeNodeExpandState.FromByteArray(byte[])</i>, <i>false</i> is returned.<br/>
		/// 
		/// 指定されたノードが展開されているかどうかを取得します。<br/>
		/// もし、指定したノードが<i>TreeNodeExpandState.FromTreeViewEx(TreeViewEx)</i>または<i>TreeNodeExpandState.FromByteArray(byte[])</i>の
		/// 引数の中になかった場合、<i>false</i>を返します。
		/// </summary>
		/// <param name="nodePath">
		/// The full path of the node.<br/>
		/// The format is same as <i>TreeNode.FullPath</i>.<br/>
		/// 
		/// ノードのフルパスを指定してください。<br/>
		/// フォーマットは、<i>TreeNode.FullPath</i>と同様です。
		/// </param>
		/// <returns>
		/// <i>true</i> if the specified node is expanded, otherwise <i>false</i>.<br/>
		/// 
		/// 指定されたノードが展開されていた場合は<i>true</i>、そうでない場合は<i>false</i>を返します。
		/// </returns>
		public bool IsExpanded(string nodePath)
		{
			// Paths never recorded read as collapsed; a null path throws from the dictionary.
			if (this.flags.TryGetValue(nodePath, out bool value))
			{
				return value;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Apply states to the tree node expansion states.<br/>
		/// 
		/// ツリーのノード展開状態を適用します。
		/// </summary>
		/// <param name="tree">
		/// A <i>TreeViewEx</i> instance.<br/>
		/// 
		/// <i>TreeViewEx</i>のインスタンスを指定してください。
		/// </param>
		public void ToTreeViewEx(TreeViewEx tree, bool restoreScrollPosition = true)
		{
			// Set each node expand state.
			// 個々のノードの展開状態を設定する。
			foreach (TreeNode node in tree)
			{
				// A failure on one node is ignored so the remaining nodes are still processed.
				// Nodes absent from the saved state are collapsed.
				try
				{
					if (IsExpanded(node.FullPath))
					{
						node.Expand();
					}
					else
					{
						node.Collapse();
					}
				}
				catch { }
			}

			// Restore the scroll position.
			// スクロール位置を復元する。
			if (restoreScrollPosition)
			{
				// Set after expanding and collapsing, since those changes can move the view.
				// Without a remembered position this is (0, 0).
				tree.ScrollPosition = this.scroll;
			}
		}

		/// <summary>
		/// Converts this instance to serialized byte array to be able to recover from <i>TreeNodeExpandState.FromByteArray()</i>.<br/>
		/// 
		/// このインスタンスを、<i>TreeNodeExpandState.FromByteArray()</i>で再変換出来る様に、シリアライズされたバイト配列へ変換します。
		/// </summary>
		/// <returns>
		/// A serialized byte array.<br/>
		/// 
		/// シリアライズされたバイト配列。
		/// </returns>
		public byte[] ToSerializedByteArray()
		{
			using (MemoryStream ms = new MemoryStream())
			{
				using (BinaryWriter writer = new BinaryWriter(ms))
				{
					// Layout: X and Y as 4-byte integers, then per entry a length-prefixed UTF-8
					// string and a one-byte boolean, with no count. Scroll (0, 20) plus "A"
					// expanded takes 4 + 4 + 2 + 1 = 11 bytes.
					writer.Write(this.scroll.X);
					writer.Write(this.scroll.Y);
					foreach (KeyValuePair<string, bool> pair in flags)
					{
						writer.Write(pair.Key);
						writer.Write(pair.Value);
					}
					return ms.ToArray();
				}
			}
		}

		/// <summary>
		/// Converts this instance to serialized string to be able to recover from <i>TreeNodeExpandState.FromSerializedString()</i>.<br/>
		/// 
		/// このインスタンスを、<i>TreeNodeExpandState.FromSerializedString()</i>で再変換出来る様に、シリアライズされた文字列へ変換します。
		/// </summary>
		/// <returns>
		/// A serialized string.<br/>
		/// 
		/// シリアライズされた文字列。
		/// </returns>
		public string ToSerializedString()
		{
			return Convert.ToBase64String(this.ToSerializedByteArray());
		}

		/// <summary>
		/// Generates instance from serialized byte array.<br/>
		/// 
		/// シリアライズされたバイト配列から、インスタンスを生成します。
		/// </summary>
		/// <param name="data">
		/// A serialized byte array.<br/>
		/// 
		/// シリアライズされたバイト配列。
		/// </param>
		/// <returns>
		/// A <i>TreeNodeExpandState</i> instance.<br/>
		/// 
		/// <i>TreeNodeExpandState</i>インスタンス。
		/// </returns>
		public static TreeNodeExpandState FromByteArray(byte[] data)
		{
			var result = new TreeNodeExpandState();

			// Any exception, including null or truncated data, is swallowed; the result keeps what
			// was read before the failure, or (0, 0) and no entries.
			try
			{
				using (MemoryStream ms = new MemoryStream(data))
				{
					using (BinaryReader reader = new BinaryReader(ms))
					{
						var x = reader.ReadInt32();
						var y = reader.ReadInt32();
						result.scroll = new Point(x, y);

						// With no entry count, entries are read until the stream ends; a repeated
						// key overwrites the earlier value.
						while (reader.PeekChar() > -1)
						{
							var key = reader.ReadString();
							var value = reader.ReadBoolean();

							result.flags[key] = value;
						}
					}
				}
			}
			catch { }
			return result;
		}

		/// <summary>
		/// Generates instance from serialized string.<br/>
		/// 
		/// シリアライズされた文字列から、インスタンスを生成します。
		/// </summary>
		/// <param name="text">
		/// A serialized string.<br/>
		/// 
		/// シリアライズされた文字列。
		/// </param>
		/// <returns>
		/// A <i>TreeNodeExpandState</i> instance.<br/>
		/// 
		/// <i>TreeNodeExpandState</i>インスタンス。
		/// </returns>
		public static TreeNodeExpandState FromSerializedString(string text)
		{
			// Base64 decoding sits outside the try in FromByteArray, so malformed text throws
			// instead of yielding an empty state.
			return TreeNodeExpandState.FromByteArray(Convert.FromBase64String(text));
		}

		/// <summary>
		/// Generates instance from <i>TreeViewEx</i> instance.<br/>
		/// 
		/// <i>TreeViewEx</i>インスタンスからインスタンスを生成します。
		/// </summary>
		/// <param name="tree">
		/// A <i>TreeViewEx</i> instance.<br/>
		/// 
		/// <i>TreeViewEx</i>のインスタンスを指定してください。
		/// </param>
		/// <returns>
		/// A <i>TreeNodeExpandState</i> instance.<br/>
		/// 
		/// <i>TreeNodeExpandState</i>のインスタンス。
		/// </returns>
		public static TreeNodeExpandState FromTreeViewEx(TreeViewEx tree, bool rememberScrollPosition = true)
		{
			TreeNodeExpandState result = new TreeNodeExpandState();
			foreach (TreeNode node in tree)
			{
				result.flags[node.FullPath] = node.IsExpanded;
			}

			// Remeber scroll position.
			// スクロール位置も記憶する。
			if (rememberScrollPosition)
			{
				result.scroll = tree.ScrollPosition;
			}

			return result;
		}

		/// <summary>
		/// Appends informations by <i>TreeViewEx</i> to this instance.<br/>
		/// 
		/// このインスタンスに<i>TreeViewEx</i>から取得した情報を追加します。
		/// </summary>
		/// <param name="tree">
		/// A <i>TreeViewEx</i> instance.<br/>
		/// 
		/// <i>TreeViewEx</i>のインスタンスを指定してください。
		/// </param>
		public void AppendFromTreeViewEx(TreeViewEx tree, bool rememberScrollPosition = true)
		{
			foreach (TreeNode node in tree)
			{
				this.flags[node.FullPath] = node.IsExpanded;
			}

			// Remeber scroll position.
			// スクロール位置も記憶する。
			if (rememberScrollPosition)
			{
				// Entries for paths no longer in the tree are kept; matching paths are
				// overwritten.
				this.scroll = tree.ScrollPosition;
			}
		}
	}
}
