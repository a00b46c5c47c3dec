/*
 * A tree node that holds one query condition's field, table, kind and dialog settings, and builds
 * filter text from its checked children. The root, inner and leaf roles come from the IsRoot and
 * IsLeaf flags. The QueryString getter recurses through checked children, so reading it on the top
 * node gives the whole filter. Every child must be an eTierQueryTreeNode, because the getter casts
 * each one.
 */
using System.Windows.Forms;
using etier.util;
using etier.business;

namespace etier.windows.ui
{
	/// <summary>
	/// eTierQueryTreeNode 的摘要说明。
	/// </summary>
	public class eTierQueryTreeNode : System.Windows.Forms.TreeNode
	{
		private string[] rangenum;

		private bool bLeaf=false;
		private bool bRoot=false;
		private string queryDialogType=null;
		private string queryString=null;
		private string fieldName=null;
		private string fieldType="";

		private string kindname;

		private string queryNodeName;

		private string tableName=null;

		private string querynodeid=null;

		private bool bAnd=false;

		public eTierQueryTreeNode()
		{
			InitializeComponent();
			this.ImageIndex=0;
			this.SelectedImageIndex=1;

		}
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Only setting a flag to true changes the icons (0/1 for root, 2 for leaf). Setting it to
		/// false leaves them unchanged.
		/// </summary>
		public bool IsRoot{
			get{return bRoot;}
			set{bRoot=value;
				if(bRoot){
					this.ImageIndex=0;
					this.SelectedImageIndex=1;
				}
			}
		}
		public bool IsLeaf{
			get{return bLeaf;}
			set{bLeaf=value;
				if(bLeaf){
					this.ImageIndex=2;
					this.SelectedImageIndex=2;
				}
			}
		}
		public string QueryDialogType{
			get{return queryDialogType;}
			set{queryDialogType=value;}
		}

		public string[] RangeNumber{
			get{
				return rangenum;
			}
			set{
				rangenum=value;
			}
		}		
		public string QueryNodeID{
			get{return querynodeid;}
			set{querynodeid=value;}
		}		
		public string TableName{
			get{return tableName;}
			set{tableName=value;}
		}
		public string FieldName{
			get{return fieldName;}
			set{fieldName=value;}
		}
		public string FieldType{
			get{return fieldType;}
			set{fieldType=value;}
		}
		/// <summary>
		/// A leaf returns its stored text. The root joins the non-empty strings of its checked
		/// children with AND. Any other node joins them with AND or OR, chosen by each later
		/// child's IsAnd, and wraps the result in parentheses. For example, checked leaves "a&gt;1"
		/// and "a&lt;5", where the second has IsAnd false, give "(a&gt;1 OR a&lt;5)". The first
		/// child's IsAnd is never consulted, and an empty result is returned without parentheses.
		/// </summary>
		public string QueryString{
			get{
				if(this.IsLeaf){
					return this.queryString;
				}
				if(this.IsRoot){
					string qs="";
					for(int i=0;i<this.Nodes.Count;i++){
						if(this.Nodes[i].Checked){
							string oqs=((eTierQueryTreeNode)this.Nodes[i]).QueryString;
							if(oqs!=null && oqs.Length>0){
								if(qs.Length>0){
									qs+=" AND ";
								}
								qs+=oqs;
							}
						}
					}
					return qs;
				}
				else{
					string qs="";
					for(int i=0;i<this.Nodes.Count;i++){
						if(this.Nodes[i].Checked){
							eTierQueryTreeNode node=(eTierQueryTreeNode)this.Nodes[i];
							string oqs=node.QueryString;
							if(oqs!=null && oqs.Length>0){
								if(qs.Length>0){
									if(node.IsAnd){
										qs+=" AND ";
									}
									else{
										qs+=" OR ";
									}
								}
								qs+=oqs;
							}
						}
					}
					if(qs.Length>0){
						qs="("+qs+")";
					}
					return qs;
				}
			}
			// The stored text is returned only while IsLeaf is true. For other nodes the getter
			// ignores it and builds text from the children.
			set{
				this.queryString=value;
			}
		}

		public string KindName{
			get{ return kindname;}
			set{ kindname=value;}
		}

		public string QueryNodeName{
			get{ return queryNodeName;}
			set{ queryNodeName=value;}
		}

		public bool IsAnd{
			get{ return bAnd;}
			set{ bAnd=value;}
		}
	}
}
