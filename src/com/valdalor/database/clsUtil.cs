/*
 * Provides helpers around a caller-supplied Oracle connection, plus a few WinForms utilities. Each
 * database method opens the connection, runs one command and closes it in finally, so the
 * connection must be closed whenever a method is entered. SaveDataByTable turns each row of a
 * DataTable into its own parameterized INSERT or UPDATE and sends it through ExcuteByCommand. The
 * tree builder follows the same pattern as the SQL Server one but tags nodes with the raw id
 * value, and two methods convert colors by swapping the red and blue bytes.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Data.OracleClient;
using System.Windows.Forms;

namespace com.valdalor.database
{
	public class ClsUtil
	{
		public ClsUtil(OracleConnection OracleCNT)
		{
			mcntOracle=OracleCNT;
		}

		private OracleConnection mcntOracle;

		
		// 填充树
		public void FillTreeByTable(TreeView MyTree,DataTable Datas,string NodeID,string NodeCode,string NodeName,string ParentNode,string IconField)
		{
			// The recursion filters the copy's DefaultView, leaving the root filter on
			// Datas.DefaultView intact while the loop below iterates it.
			DataTable DatCopy=Datas.Copy();

			TreeNode nodTmp=null;

			MyTree.BeginUpdate();
			MyTree.Nodes.Clear();
			DataView DatView=Datas.DefaultView;
			DatView.RowFilter=ParentNode+"=0";
			if(DatView.Count==0)
				DatView.RowFilter=ParentNode+" Is Null";
			if(DatView.Count==0)
			{
				MyTree.EndUpdate();
				return;
			}
			// Only child nodes get an ImageIndex here; root nodes keep the tree's default image.
			for(int i=0;i<DatView.Count;i++)
			{

                nodTmp = new TreeNode();
				if(NodeCode!="")
					nodTmp.Text=DatView[i][NodeCode]+" ";
				nodTmp.Text+=DatView[i][NodeName];

				// The tag is the raw id value, which FillNodes concatenates into its row filter.
				nodTmp.Tag=DatView[i][NodeID];
				MyTree.Nodes.Add(nodTmp);
				FillNodes(nodTmp,DatCopy,NodeID,NodeCode,NodeName,ParentNode,IconField);
			}
			DatView.RowFilter="";
			DatView.Dispose();
			for(int i=0;i<MyTree.Nodes.Count;i++)
				MyTree.Nodes[i].Expand();
			MyTree.EndUpdate();
		}

		private void FillNodes(TreeNode nodParent,DataTable datTree,string NodeID,
			string NodeCode,string NodeName,string ParentNode,string IconField)
		{
			TreeNode nodTmp;
			DataView datLocalView=datTree.DefaultView;
			//对应某结点的某一个子结点
			datLocalView.RowFilter=ParentNode+"="+nodParent.Tag;
			for(int i=0;i<datLocalView.Count;i++)
			{
                nodTmp = new TreeNode();
				if(NodeCode!="")
					nodTmp.Text=datLocalView[i][NodeCode]+" ";
				nodTmp.Text+=datLocalView[i][NodeName];
				
				int intIconIndex;
				intIconIndex=Convert.ToInt32(datLocalView[i][IconField]);
				nodTmp.Tag=datLocalView[i][NodeID];
				nodParent.Nodes.Add(nodTmp);
				nodTmp.ImageIndex=intIconIndex;
				FillNodes(nodTmp,datTree,NodeID,NodeCode,NodeName,ParentNode,IconField);
				// Re-applies this parent's filter after the recursion so the loop keeps indexing
				// this parent's children.
				datLocalView.RowFilter=ParentNode+"="+nodParent.Tag;
                
			}

		}

		//保存数据
		public void SaveDataByTable(DataTable TableSave,string TableName,bool IsAddNew,string IDCol)
		{
			string SQL="";
			string SQLListPart="";
			if(IsAddNew)
			{
				// Each row gets its own INSERT and its own execution, so a failing row ends the
				// loop with earlier rows already executed.
				for(int i=0;i<TableSave.Rows.Count;i++)
				{
					OracleCommand saveCommand=new OracleCommand();
					SQL="Insert Into "+TableName+"(";
					SQLListPart=") Values (";
					for(int j=0;j<TableSave.Columns.Count;j++)
					{
						SQL+=TableSave.Columns[j].ColumnName+",";
						// The id column is still listed, but its value comes from
						// hibernate_sequence.nextval instead of the row.
						if(TableSave.Columns[j].ColumnName==IDCol)
						{
							SQLListPart=SQLListPart+"hibernate_sequence.nextval,";
							continue;
						}
						string parmName="p"+j;
						// Parameters are named p plus the column index. Strings are always bound;
						// other types whose text is empty, such as DBNull, become a literal Null.
						// Example: columns ID, NAME and AGE, with IDCol ID and AGE null, give
						// Insert Into T(ID,NAME,AGE) Values (hibernate_sequence.nextval,:p1,Null).
						switch(TableSave.Columns[j].DataType.ToString())
						{
							case "System.String":
								SQLListPart=SQLListPart+":"+parmName+",";
								saveCommand.Parameters.Add(new OracleParameter(parmName,TableSave.Rows[i][j].ToString()));
								break;
							default:
								if(TableSave.Rows[i][j].ToString()=="")
									SQLListPart+="Null,";
								else
								{
									SQLListPart=SQLListPart+":"+parmName+",";
									saveCommand.Parameters.Add(new OracleParameter(parmName,TableSave.Rows[i][j]));
								}
								break;
						}
					}
					// Drops the trailing comma from both lists before joining them.
					SQL=SQL.Substring(0,SQL.Length-1);
					SQLListPart=SQLListPart.Substring(0,SQLListPart.Length-1)+")";
					SQL+=SQLListPart;
					saveCommand.CommandText=SQL;
					ExcuteByCommand(saveCommand);
				}
			}
			else
			{
				for(int i=0;i<TableSave.Rows.Count;i++)
				{
					OracleCommand saveCommand=new OracleCommand();
					// Every column, the id included, is written back, and the id value is bound a
					// second time as :id for the Where clause, e.g. Update T Set ID=:p0,NAME=:p1
					// Where ID=:id.
					SQL="Update "+TableName+" Set ";
					SQLListPart=" Where "+IDCol+"=";
					for(int j=0;j<TableSave.Columns.Count;j++)
					{
						string parmName="p"+j;
						switch(TableSave.Columns[j].DataType.ToString())
						{
							case "System.String":
								SQL=SQL+TableSave.Columns[j].ColumnName+"=:"+parmName+",";
								saveCommand.Parameters.Add(new OracleParameter(parmName,TableSave.Rows[i][j].ToString()));
								if(TableSave.Columns[j].ColumnName==IDCol)
								{
									SQLListPart=SQLListPart+":id";
									saveCommand.Parameters.Add(new OracleParameter("id",TableSave.Rows[i][j].ToString()));
								}
								break;
							default:
								if(TableSave.Rows[i][j].ToString()=="")
									SQL=SQL+TableSave.Columns[j].ColumnName+"=Null,";
								else
								{
									SQL=SQL+TableSave.Columns[j].ColumnName+"=:"+parmName+",";
									saveCommand.Parameters.Add(new OracleParameter(parmName,TableSave.Rows[i][j]));
								}
								if(TableSave.Columns[j].ColumnName==IDCol)
								{
									SQLListPart+=":id";
									saveCommand.Parameters.Add(new OracleParameter("id",TableSave.Rows[i][j]));
								}
								break;
						}
					}
					SQL=SQL.Substring(0,SQL.Length-1);
					SQL+=SQLListPart;
					saveCommand.CommandText=SQL;
					ExcuteByCommand(saveCommand);
				}
			}
		}

		/// <summary>
		/// Builds a new command and adapter on each call and returns a fresh DataTable.
		/// </summary>
		public DataTable GetDataBySQL(string SQL)
		{
			OracleCommand mysqlCommand=new OracleCommand();
			OracleDataAdapter mysqlAdapter=new OracleDataAdapter();
			DataTable mysqlTable=new DataTable();
			mysqlCommand.CommandType = CommandType.Text;
			mysqlCommand.Connection=mcntOracle;
			mysqlCommand.CommandText = SQL;

			mysqlAdapter.SelectCommand=mysqlCommand;
			mcntOracle.Open();
			try
			{
				mysqlAdapter.Fill(mysqlTable);
			}
			catch(System.Exception exp)
			{
				throw new Exception(exp.Message);
			}
			finally
			{
				mcntOracle.Close();
			}
			return mysqlTable;
		}

		//通过SQL语句进行查询处理
		public void ExcuteBySQL(string SQL)
		{
			OracleCommand mysqlCommand=new OracleCommand();
			mysqlCommand.CommandType = CommandType.Text;
			mysqlCommand.Connection=mcntOracle;
			mysqlCommand.CommandText = SQL;
			mcntOracle.Open();
			try
			{
				mysqlCommand.ExecuteNonQuery();
			}
			catch(System.Exception exp)
			{
				throw new Exception(exp.Message);
			}
			finally
			{
				mcntOracle.Close();
			}
		}

		/// <summary>
		/// Forces text mode and this instance's connection onto a command built by SaveDataByTable.
		/// </summary>
		private void ExcuteByCommand(OracleCommand mysqlCommand)
		{
			mysqlCommand.CommandType = CommandType.Text;
			mysqlCommand.Connection=mcntOracle;
			mcntOracle.Open();
			try
			{
				mysqlCommand.ExecuteNonQuery();
			}
			catch(System.Exception exp)
			{
				throw new Exception(exp.Message);
			}
			finally
			{
				mcntOracle.Close();
			}
		}

		/// <summary>
		/// Keeps green and swaps the red and blue bytes: red 255 (0xFF0000) yields 255, and blue
		/// 255 yields 16711680.
		/// </summary>
		public int GetMoColorFromRGB(int RGBValue)
		{
			int RGBB=Color.FromArgb(RGBValue).B;
			int RGBR=Color.FromArgb(RGBValue).R;
			int RGBG=Color.FromArgb(RGBValue).G;
			int MOColor=RGBB*256*256+RGBG*256+RGBR;
			return MOColor;
		}

		/// <summary>
		/// Reverses GetMoColorFromRGB, so 255 gives red 255. The three-argument FromArgb sets alpha
		/// to 255, so the result carries 0xFF in its top byte and is negative as an int.
		/// </summary>
		public int GetRGBFromMoColor(int MOColor)
		{
			int RGBB=Color.FromArgb(MOColor).B;
			int RGBR=Color.FromArgb(MOColor).R;
			int RGBG=Color.FromArgb(MOColor).G;
			int RGBValue=Color.FromArgb(RGBB,RGBG,RGBR).ToArgb();
			return RGBValue;
		}

		/// <summary>
		/// Disables each control currently in Grid.Controls; a disabled control takes no mouse
		/// input.
		/// </summary>
		public void SetGridCanDblClick(DataGrid Grid)
		{
			System.Collections.IEnumerator myEnumerator=Grid.Controls.GetEnumerator();
			while(myEnumerator.MoveNext())
			{
				Control objCon=(Control)myEnumerator.Current;
				objCon.Enabled=false;
			}
		}
	}
}
