/*
 * Wraps one SQL Server connection with a single shared command and data adapter, and also builds
 * WinForms trees from a self-referencing table. The constructor wires the connection, command and
 * adapter together, so both GetData overloads and ExcuteBySQL reconfigure that same command object
 * before each use, and calls on one instance must not overlap. GetFileData runs a query through
 * GetData and writes a binary column to a file under TmpPath. FillTreeByTable picks the root rows
 * and recurses through FillNodes, tagging each node with a NodeTag.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;

namespace com.valdalor.database
{
	public class clsOpenDB
	{
		/// <summary>
		/// Field initializers run before this body, so the three objects already exist here; the
		/// connection uses SQL authentication with the given user name and password.
		/// </summary>
		public clsOpenDB(string Server,string DB,string UserName,string PW)
		{
			string mstrConn="data source="+Server+";initial catalog="+DB+";password="+PW+
				";persist security info=True;user id="+UserName;
			mscnDB.ConnectionString=mstrConn;
			mscmCommand.Connection=mscnDB;
			msadAdapter.SelectCommand=mscmCommand;
		}

		private SqlConnection mscnDB=new SqlConnection();
		private SqlCommand mscmCommand=new SqlCommand();
		private SqlDataAdapter msadAdapter=new SqlDataAdapter();

		public string TmpPath
		{
			get
			{
				return mstrTmpPath;
			}
			set
			{
				mstrTmpPath=value;
			}
		}
		private string mstrTmpPath;

		/// <summary>
		/// Fill opens the connection itself when it is closed and closes it again afterwards; any
		/// failure is rethrown as a plain Exception carrying only the original message.
		/// </summary>
		public void GetData(string SQLString,DataTable ResultData)
		{
			mscmCommand.Parameters.Clear();
			mscmCommand.CommandType = CommandType.Text;
			mscmCommand.CommandText = SQLString;
			try
			{
				msadAdapter.Fill(ResultData);
			}
			catch(System.Exception e)
			{
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// Runs a stored procedure by name; unlike the text overload, it leaves any parameters
		/// already on the shared command in place.
		/// </summary>
		public void GetData(string ProcedName,DataSet ResultData)
		{
			mscmCommand.CommandType = CommandType.StoredProcedure;
			mscmCommand.CommandText = ProcedName;
			try
			{
				msadAdapter.Fill(ResultData);
			}
			catch(System.Exception e)
			{
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// Only the first result row is read, so an empty result fails at Rows[0]. The file name
		/// comes from TypeField: a value of pdf gives TmpPath plus \LoadFile.pdf, and
		/// FileMode.Create overwrites any earlier file with that name.
		/// </summary>
		public string GetFileData(string SQLString,string FileField,string LenField,string TypeField)
		{
			DataTable dt=new DataTable();
			try
			{
				GetData(SQLString,dt);
			}
			catch(System.Exception Exp)
			{
				throw new Exception(Exp.Message);
			}
			FileStream fs;
			string strTmpFile="\\LoadFile."+dt.Rows[0][TypeField].ToString();
			fs=File.Open(mstrTmpPath+strTmpFile,FileMode.Create);
			try
			{
				byte[] buf=(byte[])dt.Rows[0][FileField];
				fs.Write(buf,0,buf.Length);
			}
			finally
			{
				fs.Close();
			}
			return mstrTmpPath+strTmpFile;
		}

		// 填充树
		public void FillTreeByTable(TreeView MyTree,DataTable Datas,string NodeID,string NodeCode,string NodeName,string ParentNode,string IconField)
		{
			// The recursion filters the copy's DefaultView, so the filter on Datas.DefaultView
			// that the root loop below iterates is not replaced mid-loop.
			DataTable DatCopy=Datas.Copy();

			TreeNode nodTmp=null;

			MyTree.BeginUpdate();
			MyTree.Nodes.Clear();
			DataView DatView=Datas.DefaultView;
			// Roots are rows whose parent is 0, or, if there are none, rows whose parent is null;
			// with neither, the tree is left empty.
			DatView.RowFilter=ParentNode+"=0";
			if(DatView.Count==0)
				DatView.RowFilter=ParentNode+" Is Null";
			if(DatView.Count==0)
			{
				MyTree.EndUpdate();
				return;
			}
			for(int i=0;i<DatView.Count;i++)
			{
				nodTmp=new TreeNode();
				// With a code column the text is code, a space, then the name, e.g. 01 Sales.
				if(NodeCode!="")
					nodTmp.Text=DatView[i][NodeCode]+" ";
				nodTmp.Text+=DatView[i][NodeName];

				int intIconIndex;
				intIconIndex=Convert.ToInt32(DatView[i][IconField]);
				nodTmp.ImageIndex=intIconIndex;
				// The tag keeps the id for the child lookup, the icon index as text, and the row
				// view itself.
				nodTmp.Tag=new NodeTag(Convert.ToInt32(DatView[i][NodeID]),intIconIndex.ToString(),DatView[i]);
				MyTree.Nodes.Add(nodTmp);
				FillNodes(nodTmp,DatCopy,NodeID,NodeCode,NodeName,ParentNode,IconField);
			}
			DatView.RowFilter="";
			DatView.Dispose();
			for(int j=0;j<MyTree.Nodes.Count;j++)
				MyTree.Nodes[j].Expand();
			MyTree.EndUpdate();
		}

		private void FillNodes(TreeNode nodParent,DataTable datTree,string NodeID,
				string NodeCode,string NodeName,string ParentNode,string IconField)
		{
			TreeNode nodTmp;
			DataView datLocalView=datTree.DefaultView;
			//对应某结点的某一个子结点
			NodeTag nodTag=(NodeTag)nodParent.Tag;
			// Selects the rows whose parent equals this node's id, read back from its NodeTag.
			datLocalView.RowFilter=ParentNode+"="+nodTag.nodeId;
			for(int i=0;i<datLocalView.Count;i++)
			{
				nodTmp=new TreeNode();
				if(NodeCode!="")
					nodTmp.Text=datLocalView[i][NodeCode]+" ";
				nodTmp.Text+=datLocalView[i][NodeName];
				NodeTag tagTmp=new NodeTag(Convert.ToInt32(datLocalView[i][NodeID]),
					datLocalView[i][IconField].ToString(),datLocalView[i]);
				nodTmp.Tag=tagTmp;
				int intIconIndex;
				intIconIndex=Convert.ToInt32(datLocalView[i][IconField]);
				nodTmp.ImageIndex=intIconIndex;
				nodParent.Nodes.Add(nodTmp);
				FillNodes(nodTmp,datTree,NodeID,NodeCode,NodeName,ParentNode,IconField);
				// Every level shares datTree.DefaultView, so the recursive call above replaced
				// this filter; restoring it keeps Count and the indexes pointing at this parent's
				// children.
				datLocalView.RowFilter=ParentNode+"="+((NodeTag)nodParent.Tag).nodeId;
			}
		}

		//通过SQL语句进行查询处理
		public void ExcuteBySQL(string SQL)
		{
			mscmCommand.Parameters.Clear();
			mscmCommand.CommandType = CommandType.Text;
			mscmCommand.CommandText = SQL;
			// The connection is opened here and closed in finally, so it must be closed on entry.
			mscnDB.Open();
			try
			{
				mscmCommand.ExecuteNonQuery();
			}
			catch(System.Exception exp)
			{
				throw new Exception(exp.Message);
			}
			finally
			{
				mscnDB.Close();
			}
		}

		/// <summary>
		/// 获得一条SQL命令对象,并将使用默认的数据库连接作为命令的进接
		/// </summary>
		/// <param name="sql">所用的sql语言</param>
		/// <returns>SQL命令对象</returns>
		public SqlCommand getSqlCommnd(string sql)
		{
			// The command shares this instance's connection but does not open it; pass it to
			// excuteCommand to run it.
			return(new SqlCommand(sql,this.mscnDB));
		}
		/// <summary>
		/// 执行一条SQL命令,该命令采用默认的数据库连接
		/// </summary>
		/// <param name="cmd">SQL命令对象</param>
		public void excuteCommand(SqlCommand cmd)
		{
			// Opens and closes the shared connection around the call; exceptions pass through
			// unchanged.
			this.mscnDB.Open();
			try
			{
				 cmd.ExecuteNonQuery();
			}
			finally
			{
				this.mscnDB.Close();
			}
		}
	}
	/// <summary>
	/// 此类对应于树中各个结点中含有的信息
	/// </summary>
	public class NodeTag
	{
		public int nodeId;
		public string nodeType;
		public object nodeItem;
		public NodeTag(int nodeId,string nodeType)
		{
			this.nodeId=nodeId;
			this.nodeType=nodeType;
		}
		public NodeTag(int nodeId,string nodeType,object nodeItem)
		{
			this.nodeId=nodeId;
			this.nodeType=nodeType;
			this.nodeItem=nodeItem;
		}
	}
}
